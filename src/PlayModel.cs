/*
 * Base for playable animated models. Subclasses override startPlay and resurrectPlay and call
 * baseOnPlayEnd with a score, which raises OnPlayEnd once per distinct subscriber.
 */
using System;
using System.Linq;
using UnityEngine;

public class PlayModel : DCAnimSimpleObject {
	private event	DCHandler.HandlerInt onPlayEnd;
	public event DCHandler.HandlerInt OnPlayEnd {
		add {
			if(onPlayEnd == null || onPlayEnd.GetInvocationList().Contains(value) == false) {
				onPlayEnd += value;
			}
		}
		remove {
			onPlayEnd -= value;
		}
	}

	public virtual void	startPlay() {

	}

	public virtual void	resurrectPlay() {

	}

	public void	baseOnPlayEnd(int score) {
		if(onPlayEnd != null)	onPlayEnd(score);
	}
}
