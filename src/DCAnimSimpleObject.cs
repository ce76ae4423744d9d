using UnityEngine;

/// <summary>
/// A DCObject with an open animation: startup shows it and plays the default clip of its
/// Animation, quit hides it. The clip's events call the action entries below.
/// </summary>
public class DCAnimSimpleObject : DCObject {
	public event DCHandler.Handler	_OnActionEnd;		//! 동작이 끝났을 때.

	public override void	startup() {
		base.startup();
		if(animation != null && animation.clip != null) {
			animation.Play();
		}
	}

	public override void	quit() {
		if(animation != null)	animation.Stop();
		base.quit();
	}

	//! 애니메이션 이벤트에서 호출.
	public void	actionStartAction() {
		message(DCMsgType.ActionStart);
	}

	public void	actionImpactAction() {
		message(DCMsgType.ActionImpact);
	}

	public void	actionEndAction() {
		message(DCMsgType.ActionEnd);
		baseOnActionEnd();
	}

	//! 애니메이션 이벤트가 DCMsgType을 보낼 때 (예: oppPlayStart).
	public void	actionMessage(DCMsgType msg) {
		message(msg);
	}

	public void	baseOnActionEnd() {
		if(_OnActionEnd != null)	_OnActionEnd();
	}
}
