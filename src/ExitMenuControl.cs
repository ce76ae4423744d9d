/*
 * Exit confirmation menu, where no closes the menu and yes quits the application.
 */
using UnityEngine;

public class ExitMenuControl : UIMenuControl {
	public void buttonAct_no() {
		outMenu ();
	}
	
	public void buttonAct_yes() {
		Application.Quit();
	}
}
