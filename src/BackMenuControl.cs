using UnityEngine;

/// <summary>
/// The back button of the menus: a mode's select screen goes back to the game-mode select, and
/// the game-mode select goes back to the title.
/// </summary>
public class BackMenuControl : DCAnimSimpleObject {
	public void	buttonAct_back() {
		switch(GameControl.Instance.gameStep) {
		case DCGameStep.stageSelect:
		case DCGameStep.singleStageSelect:
		case DCGameStep.masterStartSelect:
		case DCGameStep.huntStartSelect:
		case DCGameStep.kokStartSelect:
			GameControl.Instance.nextGameStep(DCGameStep.gameModeSelect);
			break;
		case DCGameStep.gameModeSelect:
			GameControl.Instance.nextGameStep(DCGameStep.titleIntro);
			break;
		}
	}
}
