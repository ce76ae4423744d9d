/*
 * Shows the success screen of an event game. Startup plays the victory sound, grants the daily
 * reward, starts the fireworks count animation and hides the banner. Continue shows an ad and
 * returns to the title intro.
 */
using UnityEngine;

public class EventSuccessControl : DCAnimSimpleObject {
	public BoxCollider fireworkArea;


	public override void startup() {
		base.startup ();
		
		DCUtility.soundPop(gameObject, "victory");
		

		GameControl.Instance.dailyReward();
			
		winAnimation ();
		
		GameControl.Instance.adMedManager.HideBanner();
	}
	
	public void buttonAct_continue() {
		GameControl.Instance.adMedManager.ShowInitializeAd();
		GameControl.Instance.nextGameStep(DCGameStep.titleIntro);
	}

	private void winAnimation() {
		// Passes popFireWork to DCAnimation.addCountAnim as its int handler, so fireworks pop as
		// the count runs.
		DCAnimation.addCountAnim(gameObject, 1, 5, 10, 10f
		                         , new DCHandler.HandlerInt(popFireWork), null);
	}
	
	private void popFireWork(int num) {
		// The count value is ignored, and each call places one firework at a random point inside
		// fireworkArea.
		DCUtility.effectPop(DCObjectType.ptcFireWork
		                    , DCUtility.getRandomPosFromCollider(fireworkArea), "fireWork");
	}
}
