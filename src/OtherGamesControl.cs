/*
 * Menu listing other games. Each numbered button opens a fixed Google Play store page through
 * Application.OpenURL, and close leaves the menu.
 */
using UnityEngine;

public class OtherGamesControl : UIMenuControl {


	public void buttonAct_close() {
		outMenu();
	}
	
	public void buttonAct_btn1() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=kr.co.valtalix.tanyaroad");
	}
	
	public void buttonAct_btn2() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvino.blingpopkakaoMAL");
	}

	public void buttonAct_btn3() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=kr.co.valtalix.hitBirds");
	}

	public void buttonAct_btn4() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvino.blingpopkakao");
	}

	public void buttonAct_btn5() {

		Application.OpenURL("https://play.google.com/store/apps/details?id=kr.co.lanvomex.glasscrucher");
	}
}
