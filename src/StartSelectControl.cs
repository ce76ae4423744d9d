using UnityEngine;

/// <summary>
/// Start screen of master (selectMasterStart) and hunting (selectHuntingStart): continue the
/// saved run or start anew. The continue button and the run's stage, score and arrows show only
/// when a saved run exists; starting anew over a saved run asks first (SwitchDlg newGame, whose
/// yes starts the new run).
/// </summary>
public class StartSelectControl : DCAnimSimpleObject {
	public GameObject	continueBtn;		//! 저장된 게임이 있을 때만 보인다.
	public UILabel		stageLabel;			//! 저장된 스테이지.
	public UILabel		scoreLabel;			//! 저장된 총점.
	public UILabel		arrowLabel;			//! 저장된 남은 화살.

	//! objectType에 따라 마스터 또는 헌팅 진행 데이터.
	MasterGameData	savedRun() {
		UserData uData = GameControl.Instance.userData;
		return objectType == DCObjectType.selectHuntingStart ? uData.huntGameData : uData.masterGameData;
	}

	/// <summary>
	/// A run can go on when it has arrows left and got past its first shot.
	/// </summary>
	bool	hasSavedRun() {
		MasterGameData md = savedRun();
		return md != null && md.ArrowNum > 0 && (md.StageNum > 1 || md.PlayerStep > 0);
	}

	public override void	startup() {
		bool saved = hasSavedRun();
		continueBtn.SetActive(saved);
		MasterGameData md = savedRun();
		stageLabel.text = saved ? md.StageNum.ToString() : "-";
		scoreLabel.text = saved ? md.TotalScore.ToString() : "-";
		arrowLabel.text = saved ? md.ArrowNum.ToString() : "-";
		base.startup();
	}

	public void	buttonAct_continue() {
		if(!hasSavedRun())	return;
		GameControl.Instance.nextGameStep(DCGameStep.stageInfo, 0);
	}

	public void	buttonAct_newGame() {
		if(hasSavedRun()) {
			SwitchDlgControl switchDlg = DCObjectProvider.Instance.getObject(DCObjectType.switchDlg) as SwitchDlgControl;
			switchDlg.DialogueType = SwitchDlgControl.DlgType.newGame;
			switchDlg.startup();
			return;
		}
		GameControl.Instance.nextGameStep(DCGameStep.stageInfo, -1);
	}
}
