/*
 * Shows the failed result of an event game: plays the failed sound, records the failed daily
 * reward and hides the banner, and continue shows an ad before returning to the title intro.
 */
using UnityEngine;

public class EventFailedControl : DCAnimSimpleObject {
	public override void startup() {
		base.startup ();
		
		DCUtility.soundPop(gameObject, "failed");
		
		//이벤트 보상 체크
		GameControl.Instance.dailyRewardFailed();
		GameControl.Instance.adMedManager.HideBanner();
		
	}
	
	public void buttonAct_continue() {
		GameControl.Instance.adMedManager.ShowInitializeAd();
		GameControl.Instance.nextGameStep(DCGameStep.titleIntro);
	}
}
