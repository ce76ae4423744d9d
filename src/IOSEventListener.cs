/*
 * Turns string messages received by this component into log lines and events. inAppOK raises the
 * static OnInAppSucceedeEvent and inAppFailed raises the per-instance OnInAppFailedEvent, each
 * passing the message on.
 */
using UnityEngine;
using System.Linq;

public class IOSEventListener : MonoBehaviour {

	private static event DCHandler.HandlerString onInAppSucceedeEvent;
	/// <summary>
	/// Like the failure event below, its add accessor ignores a handler that is already subscribed.
	/// </summary>
	public static event DCHandler.HandlerString OnInAppSucceedeEvent {
		add {
			if (onInAppSucceedeEvent == null || !onInAppSucceedeEvent.GetInvocationList ().Contains (value)) {
				onInAppSucceedeEvent += value;
			}
		}
		remove {
			onInAppSucceedeEvent -= value;
		}
	}

	private event DCHandler.HandlerString onInAppFailedEvent;
	public event DCHandler.HandlerString OnInAppFailedEvent {
		add {
			if (onInAppFailedEvent == null || !onInAppFailedEvent.GetInvocationList ().Contains (value)) {
				onInAppFailedEvent += value;
			}
		}
		remove {
			onInAppFailedEvent -= value;
		}
	}

	public void testMsg(string pMsg){
		Debug.Log("Unity msg:"+pMsg);
	}

	public void inAppOK(string pMsg){
		Debug.Log ("inAppOK : "+pMsg);
		onInAppSucceedeEvent (pMsg);
	}

	public void inAppFailed(string pMsg){
		Debug.Log ("inAppFailed!");
		onInAppFailedEvent (pMsg);
	}
}
