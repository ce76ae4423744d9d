/*
 * Modal dialog that shows a message and pauses the game by setting Time.timeScale to 0 while it is
 * open.
 */
using UnityEngine;

public class InstantDlgControl : DCAnimSimpleObject {
	float timeScaleBackup;
	public UILabel showLabel;
	

	public void setMessage(string msg) {
		showLabel.text = msg;
	}
	
	public override void startup (object arg) {
		// An argument that is not a string sets the label text to null.
		setMessage( arg as string);
		startup();
	}
		
	public override void startup()  {
		// Saved so that quit restores the scale in use before the dialog opened.
		timeScaleBackup = Time.timeScale;
		Time.timeScale = 0;
				
		base.startup ();
	}

	public override void quit() {
		Time.timeScale = timeScaleBackup;
		base.quit ();
	}

	public void buttonAct_ok() {
		quit();
	}

}
