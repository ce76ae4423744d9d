using UnityEngine;

/// <summary>
/// The title's menu (titleMenu, and titleMenu_ios on other platforms): start, options and help.
/// OptionMenuControl resets its facebook/twitter button pairs on logout.
/// </summary>
public class TitleMenuControl : DCAnimSimpleObject {
	public GameObject[]	facebookBtn;		//! 0 로그인 전, 1 로그인 후.
	public GameObject[]	twitterBtn;			//! 0 로그인 전, 1 로그인 후.

	public void	buttonAct_start() {
		GameControl.Instance.nextGameStep(DCGameStep.gameModeSelect);
	}

	public void	buttonAct_option() {
		UIMenuControl.popMenu(DCObjectType.optionMenu);
	}

	public void	buttonAct_help() {
		UIMenuControl.popMenu(DCObjectType.help);
	}
}
