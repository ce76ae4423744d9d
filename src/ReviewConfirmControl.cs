using UnityEngine;

/// <summary>
/// Asks for a review once: yes opens the store page and sets the "reviewConfirm" flag so the
/// title does not ask again; no only closes.
/// </summary>
public class ReviewConfirmControl : UIMenuControl {
	public void	buttonAct_yes() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=kr.co.valtalix.archer");

		UserData uData = GameControl.Instance.userData;
		if(!uData.isFlagList("reviewConfirm")) {
			uData.flagList.Add("reviewConfirm");
		}
		GameControl.Instance.saveUserData();

		outMenu();
	}

	public void	buttonAct_no() {
		outMenu();
	}
}
