using UnityEngine;

/// <summary>
/// Base of every scene object the game drives: DCObjectProvider finds it by objectType, starts it
/// up and quits it, and other objects talk to it through message().
/// </summary>
public class DCObject : MonoBehaviour {
	public DCObjectType	objectType;			//! DCObjectProvider에서 찾는 키.
	public DCObject		parentObject;		//! 메시지를 돌려받는 부모 객체.

	/// <summary>
	/// Shows the object.
	/// </summary>
	public virtual void	startup() {
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Starts up with an argument; objects that take none ignore it.
	/// </summary>
	public virtual void	startup(object arg) {
		startup();
	}

	/// <summary>
	/// Hides the object.
	/// </summary>
	public virtual void	quit() {
		gameObject.SetActive(false);
	}

	public virtual void	message(DCMsgType msg) {
	}

	public virtual void	message(DCMsgType msg, object arg) {
	}

	/// <summary>
	/// Shows only the tab at index and hides the others.
	/// </summary>
	public static void	tabSelect(GameObject[] tabs, int index) {
		for(int i = 0; i < tabs.Length; i++) {
			if(tabs[i] != null)	tabs[i].SetActive(i == index);
		}
	}

	/// <summary>
	/// Position of key in list, or -1 when it is not there.
	/// </summary>
	public static int	findIndex(string[] list, string key) {
		return System.Array.IndexOf(list, key);
	}
}
