/*
 * In-game pause menu. Startup loads the sound and language settings into the controls and sends
 * bowPause to the bow. OptionChange applies changes to the user data and the volume, and quit
 * saves them. Resume sends bowPause again before closing. Exit hides the banner, shows an ad and
 * returns to the title intro.
 */
using UnityEngine;

public class PauseMenuControl : DCAnimSimpleObject {
	public UILabel soundLabel;
	
	public UIToggle soundToggle;
	
	public UIPopupList languagePopup;
	private UserData uData;

	public override void startup() {
		uData = GameControl.Instance.getUserData();
		
		soundToggle.value = uData.isSoundEnable;
		languagePopup.value = uData.languageName;
		
		BowControl bow = DCObjectProvider.Instance.getObject (DCObjectType.bow) as BowControl;
		// Resume sends this same message again before closing.
		bow.message(DCMsgType.bowPause);
		
		
		base.startup();
	}
	
	public void OptionChange() {
		
		uData.isSoundEnable = soundToggle.value;
		uData.languageName = languagePopup.value;
		GameControl.Instance.languageSetup(uData.languageName);
		
		if(uData.isSoundEnable) {
			soundLabel.text = Localization.Get("on");
		}
		else {
			soundLabel.text = Localization.Get("off");
		}
		
		// Sets the global listener volume, so turning sound off mutes all audio.
		AudioListener.volume = uData.isSoundEnable?1f:0f;
	}
	
	public override void quit() {
		GameControl.Instance.saveUserData();
		
		base.quit();
	}
	
	public void buttonAct_resume() {
		BowControl bow = DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
		bow.message(DCMsgType.bowPause);
		
		quit();
	}
	
	public void buttonAct_exitGame() {
		GameControl.Instance.adMedManager.HideBanner();
		GameControl.Instance.adMedManager.ShowInitializeAd();
		// The step change comes first, so quit saves the user data after the move to the title
		// intro.
		GameControl.Instance.nextGameStep(DCGameStep.titleIntro);
		quit();
	}
}
