using UnityEngine;

/// <summary>
/// The game-mode select: one button a mode, each going to that mode's select screen.
/// </summary>
public class SelectGameControl : DCAnimSimpleObject {
	public void	buttonAct_classic() {
		GameControl.Instance.nextGameStep(DCGameStep.stageSelect);
	}

	public void	buttonAct_single() {
		GameControl.Instance.nextGameStep(DCGameStep.singleStageSelect);
	}

	public void	buttonAct_master() {
		GameControl.Instance.nextGameStep(DCGameStep.masterStartSelect);
	}

	public void	buttonAct_hunting() {
		GameControl.Instance.nextGameStep(DCGameStep.huntStartSelect);
	}

	public void	buttonAct_kok() {
		GameControl.Instance.nextGameStep(DCGameStep.kokStartSelect);
	}
}
