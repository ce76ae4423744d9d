using UnityEngine;

/// <summary>
/// The scoreboard during play (scoreboard): the six arrows and totals of the player and the
/// opponent, arrows left, combo and stage; in the event game the mission range. Its zoom button zooms in once a shot.
/// </summary>
public class ScoreboardControl : DCAnimSimpleObject {
	public UILabel[]	playerScoreLabels;		//! 플레이어의 여섯 발.
	public UILabel[]	oppScoreLabels;			//! 상대의 여섯 발.
	public UILabel		playerTotalLabel;
	public UILabel		oppTotalLabel;
	public UILabel		remainArrowLabel;
	public UILabel		comboLabel;
	public UILabel		stageNumLabel;

	public GameObject	missionInfo;			//! 이벤트 게임에서만 보인다.
	public UILabel		missionLabel;

	public GameObject	additionalInfo;			//! 플레이어 차례에 보이는 정보.
	public GameObject	zoomButton;
	public GameObject[]	zoomTab;				//! 0 줌 가능, 1 이번 발에 사용함.

	bool	isZoomAvailable;

	public override void	startup() {
		GameInfo gameInfo = GameControl.Instance.gameInfo;
		gameInfo.OnArrowChange += updateScore;
		gameInfo.OnComboChange += updateScore;
		updateScore();
		updateMission();
		base.startup();
	}

	/// <summary>
	/// Shots not yet taken stay blank, opponent arrows show only in the versus modes; King of Kings
	/// shows the current set's arrows.
	/// </summary>
	public void	updateScore() {
		GameInfo gameInfo = GameControl.Instance.gameInfo;
		DCGameMode mode = GameControl.Instance.gameMode;
		bool isKOK = mode == DCGameMode.kokMode;
		bool isVersus = isKOK || mode == DCGameMode.classicMode;

		for(int i = 0; i < playerScoreLabels.Length; i++) {
			int score = isKOK ? gameInfo.getStagePlayerKOKScore(i) : gameInfo.getStagePlayerScore(i);
			playerScoreLabels[i].text = i < gameInfo.CurrentPlayerStep ? score.ToString() : string.Empty;
		}
		for(int i = 0; i < oppScoreLabels.Length; i++) {
			int score = isKOK ? gameInfo.getStageOppKOKScore(i) : gameInfo.getStageOppScore(i);
			oppScoreLabels[i].text = isVersus && i < gameInfo.CurrentOppStep ? score.ToString() : string.Empty;
		}
		playerTotalLabel.text = gameInfo.getStageTotalScoreOfPlayer().ToString();
		oppTotalLabel.text = isVersus ? gameInfo.getStageTotalScoreOfOpp().ToString() : string.Empty;

		remainArrowLabel.text = gameInfo.RemainArrow.ToString();
		comboLabel.text = gameInfo.ComboCount.ToString();
		stageNumLabel.text = mode == DCGameMode.eventGame ? string.Empty : gameInfo.StageNum.ToString();
	}

	//! 이벤트 게임의 미션 점수 범위.
	public void	updateMission() {
		GameInfo gameInfo = GameControl.Instance.gameInfo;
		bool isEvent = GameControl.Instance.gameMode == DCGameMode.eventGame;
		missionInfo.SetActive(isEvent);
		if(isEvent)	missionLabel.text = string.Format("{0} ~ {1}", gameInfo.eventGameMissionMin, gameInfo.eventGameMissionMax);
	}

	public void	showAdditionalInfo(bool isShow) {
		additionalInfo.SetActive(isShow);
	}

	public void	showZoomButton(bool isShow) {
		zoomButton.SetActive(isShow);
	}

	//! 새 발마다 줌을 다시 쓸 수 있다.
	public void	updateZoomAvailable() {
		isZoomAvailable = true;
		DCObject.tabSelect(zoomTab, 0);
	}

	public void	buttonAct_zoom() {
		if(!isZoomAvailable)	return;
		isZoomAvailable = false;
		DCObject.tabSelect(zoomTab, 1);
		GameControl.Instance.zoomIn();
	}
}
