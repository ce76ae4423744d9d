using UnityEngine;

/// <summary>
/// Keeps its object at the position of AnchorObj (e.g. the credit slot on the result screen).
/// </summary>
public class DCLinkPosition : MonoBehaviour {
	GameObject	anchorObj;

	//! 설정하면 바로 그 위치로 옮긴다.
	public GameObject AnchorObj {
		get {
			return anchorObj;
		}
		set {
			anchorObj = value;
			follow();
		}
	}

	void Update() {
		follow();
	}

	void follow() {
		if(anchorObj != null)	transform.position = anchorObj.transform.position;
	}
}
