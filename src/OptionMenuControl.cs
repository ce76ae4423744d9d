/*
 * Options menu. Startup copies the sound, premium and language settings from the user data into
 * the controls. OptionChange writes the controls back, applies the language, updates the status
 * labels and sets the global volume, and quitting saves the user data. The login and logout
 * buttons call Play Games sign-in or sign-out and close the menu. The Facebook and Twitter helpers
 * swap their label keys and, on logout, reset the title menu buttons.
 */
using UnityEngine;

public class OptionMenuControl : UIMenuControl {
	public UIToggle soundToggle;
	public UIToggle premiumToggle;
	public UIPopupList languagePopup;
	
	public UILabel soundLabel;
	public UILabel premiumLabel;
	
	public GameObject[] loginoutButton;  //index 0 로그인 1 로그아웃
	public UILabel facebookLoginLabel;
	public UILocalize facebookLoginLocclize;
	public UILabel twitterLoginLabel;
	public UILocalize twitterLoginLocclize;
	
	/// <summary>
	/// Null until startup runs, and OptionChange returns early while it is null.
	/// </summary>
	private UserData uData;
	
	public override void startup() {
		// Assigned before the controls are set, so any change callback they raise already sees the
		// user data.
		uData = GameControl.Instance.getUserData();
		soundToggle.value = uData.isSoundEnable;
		premiumToggle.value = uData.isPremiumMode;
		
		languagePopup.value = uData.languageName;
		
		base.startup();
	}
	
	public void OptionChange() {
		if(uData==null) {
			return;
		}
		
		uData.isSoundEnable = soundToggle.value;
		uData.isPremiumMode = premiumToggle.value;

		// The language is applied before the labels below are read, so they come out in the new
		// language.
		uData.languageName = languagePopup.value;
		GameControl.Instance.languageSetup(uData.languageName);
		
		if(uData.isSoundEnable) {
			soundLabel.text = Localization.Get("on");
		}
		else {
			soundLabel.text = Localization.Get("off");
		}
		
		if(uData.isPremiumMode) {
			premiumLabel.text = Localization.Get("active");
		}
		else {
			premiumLabel.text = Localization.Get("notActive");
		}
		
		// Sets the listener volume to 1 when sound is enabled and to 0 when it is off, which
		// affects all audio.
		AudioListener.volume = GameControl.Instance.userData.isSoundEnable?1f:0f;
	}
	
	public override void quit() {
		// Changes made in OptionChange are saved only here.
		GameControl.Instance.saveUserData();
		
		base.quit();
	}

	void sessionOpenedEvent()
	{
		setFacebookLogin(true);
	}
	
	void twitterLoginSucceeded( string username )
	{
		setTwitterLogin( true );
	}
	
	public void buttonAct_close() {
		outMenu();
	}
	
	public void buttonAct_otherGames() {
		popMenu(DCObjectType.otherGames);
	}
	
	public void buttonAct_login() {
		// The menu closes right after authentication is requested.
		PlayGameServices.authenticate();
		outMenu();
	}
	
	public void buttonAct_logout() {
		PlayGameServices.signOut();
		outMenu();
	}
	
	public void buttonAct_facebookLogin() {
	}
	
	public void buttonAct_twitterLogin() {
	}
	
	private void setFacebookLogin( bool isLogin ) {
		if( isLogin ) {
			// Sets both the UILocalize key and the current text, so the label stays correct when
			// the language changes later.
			facebookLoginLocclize.key = "facebookLogout";
			facebookLoginLabel.text = Localization.Get("facebookLogout");
		}
		else {
			facebookLoginLocclize.key = "facebookLogin";
			facebookLoginLabel.text = Localization.Get("facebookLogin");
			
			TitleMenuControl titleMenu;
			
			// Android and the Windows editor use the titleMenu object, and every other platform
			// uses titleMenu_ios.
			if(Application.platform == RuntimePlatform.Android
			   || Application.platform == RuntimePlatform.WindowsEditor) {
				titleMenu = DCObjectProvider.Instance.getObject (DCObjectType.titleMenu) as TitleMenuControl;
			}
			else {
				titleMenu = DCObjectProvider.Instance.getObject (DCObjectType.titleMenu_ios) as TitleMenuControl;
			}
			
			titleMenu.facebookBtn[0].SetActive(true);
			titleMenu.facebookBtn[1].SetActive(false);
		}
	}
	
	/// <summary>
	/// Follows the same pattern as setFacebookLogin, for the Twitter label and title menu buttons.
	/// </summary>
	private void setTwitterLogin( bool isLogin ) {
		if( isLogin ) {
			twitterLoginLocclize.key = "twitterLogout";
			twitterLoginLabel.text = Localization.Get("twitterLogout");
		}
		else {
			twitterLoginLocclize.key = "twitterLogin";
			twitterLoginLabel.text = Localization.Get("twitterLogin");
			
			TitleMenuControl titleMenu;
			
			if(Application.platform == RuntimePlatform.Android
			   || Application.platform == RuntimePlatform.WindowsEditor) {
				titleMenu = DCObjectProvider.Instance.getObject (DCObjectType.titleMenu) as TitleMenuControl;
			}
			else {
				titleMenu = DCObjectProvider.Instance.getObject (DCObjectType.titleMenu_ios) as TitleMenuControl;
			}
			
			titleMenu.twitterBtn[0].SetActive(true);
			titleMenu.twitterBtn[1].SetActive(false);
			
		}
	}
	
}
