/*
 * Start button object. When it receives ActionImpact, it advances the game to the first play step
 * for the current mode. It then passes every message on to the base class.
 */
using UnityEngine;

public class gameStartBtnControl : DCAnimSimpleObject {

	public override void message(DCMsgType msg) {
		switch (msg) {
		case DCMsgType.ActionImpact:
			//범위를 벗어난 경우는 처리하지 않기로

			if(GameControl.Instance.gameMode==DCGameMode.classicMode) {
				GameControl.Instance.nextGameStep(DCGameStep.oppPlay1);

			} else if(GameControl.Instance.gameMode==DCGameMode.kokMode) {
				GameControl.Instance.nextGameStep(DCGameStep.oppPlay1);
	
			} else if(GameControl.Instance.gameMode==DCGameMode.singleMode) {
				GameControl.Instance.nextGameStep(DCGameStep.userPlay1);
			
			} else if(GameControl.Instance.gameMode==DCGameMode.masterMode) {			
				GameControl.Instance.nextGameStep(DCGameStep.userPlay1);
			} else if(GameControl.Instance.gameMode==DCGameMode.huntingMode) {
				GameControl.Instance.nextGameStep(DCGameStep.userPlay1);
			} else if(GameControl.Instance.gameMode==DCGameMode.eventGame) {
				GameControl.Instance.nextGameStep(DCGameStep.userPlay1);
			}
			break;
		}

		// Runs for every message, and for ActionImpact it runs after the step change.
		base.message(msg);
	}
	
	public override void startup() {

		
		base.startup ();
	}
}
