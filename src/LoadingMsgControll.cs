/*
 * Message panel for loading and connection failures. Each retry button hides the panel and
 * restarts login or connection through UserDataControl, and the update button opens the store
 * page.
 */
using UnityEngine;

public class LoadingMsgControll : MonoBehaviour {

	public UserDataControl dataControlScr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void buttonAct_TryAgain() {
		gameObject.SetActive(false);
		dataControlScr.loginStart();
	}
	
	public void buttonAct_ConnectAgain() {
		gameObject.SetActive(false);
		dataControlScr.connectStart();
	}
	
	public void buttonAct_Update() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=kr.co.valtalix.archer");
	}

	public void buttonAct_Close() {
		gameObject.SetActive(false);
		// Does the same as try again: hides the panel and restarts login.
		dataControlScr.loginStart();
	}
}
