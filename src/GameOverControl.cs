/*
 * Shows the game over screen. On startup it fills the score labels from GameControl's gameInfo.
 * When the player is signed in to Play Games, it queues the score submission and leaderboard
 * refresh for the current mode through GPGSControl; otherwise it shows a not-online message. It
 * then starts the overRank object before running the base startup, and continue moves on to the
 * trophy collection step.
 */
using UnityEngine;

public class GameOverControl : DCAnimSimpleObject {
	public UILabel totalScoreLabel;
	public UILabel addScoreLabel;
	public UILabel maxStraightWinLabel;
	public UILabel rankupLabel;
	
	public GameObject upMarkObject;
	
	public GameObject btnNextObj;
	public GameObject btnPrevObj;
	
	void updateData() {

		// Only master mode plays the failed sound here, on the GameControl object.
		if( GameControl.Instance.gameMode ==DCGameMode.masterMode ) {
			DCUtility.soundPop(GameControl.Instance.gameObject,"failed");
		}

		GameInfo gameInfo = GameControl.Instance.gameInfo;
		
		totalScoreLabel.text = gameInfo.TotalScore.ToString();
		// Shows the points gained in this game: a TotalScore of 1200 with a StartScore of 1000
		// gives "(+200)".
		addScoreLabel.text = string.Format("(+{0})"
		                                   , (gameInfo.TotalScore - gameInfo.StartScore));
		// The localized "maxStraightWin" text is a format string whose {0} receives
		// MaxStraightWin.
		maxStraightWinLabel.text = string.Format(Localization.Get("maxStraightWin")
		                                         , gameInfo.MaxStraightWin);
		
		// Both navigation buttons are hidden on this screen.
		btnNextObj.SetActive(false);
		btnPrevObj.SetActive(false);
		
		if(PlayGameServices.isSignedIn()) {
			rankupLabel.text = string.Empty;
			
			// Each mode queues the same three transmissions under its own submit and daily
			// leaderboard names. A mode not listed, such as eventGame, queues nothing.
			switch(GameControl.Instance.gameMode) {
			case DCGameMode.classicMode:
				GPGSControl.Instance.addTransmit("submitScore"
				                                 , gameInfo.TotalScore, 0);
				GPGSControl.Instance.addTransmit("dailyLeaderBoard"
				                                 , 0);

				GPGSControl.Instance.addTransmit ("leaderboardUpdate", 0);

				break;
			case DCGameMode.singleMode:
				GPGSControl.Instance.addTransmit("submitSingleScore"
				                                 , gameInfo.TotalScore, 0);
				GPGSControl.Instance.addTransmit("dailySingleLeaderBoard"
				                                 , 0);

				GPGSControl.Instance.addTransmit ("leaderboardUpdate", 0);

				break;
			case DCGameMode.masterMode:
				GPGSControl.Instance.addTransmit("submitMasterScore"
				                                 , gameInfo.TotalScore, 0);
				GPGSControl.Instance.addTransmit("dailyMasterLeaderBoard"
				                                 , 0);

				GPGSControl.Instance.addTransmit ("leaderboardUpdate", 0);

				break;
			case DCGameMode.huntingMode:
				GPGSControl.Instance.addTransmit("submitHuntingScore"
				                                 , gameInfo.TotalScore, 0);
				GPGSControl.Instance.addTransmit("dailyHuntingLeaderBoard"
				                                 , 0);

				GPGSControl.Instance.addTransmit ("leaderboardUpdate", 0);

				break;
			case DCGameMode.kokMode:
				GPGSControl.Instance.addTransmit("submitKOKScore"
				                                 , gameInfo.TotalScore, 0);
				GPGSControl.Instance.addTransmit("dailyKOKLeaderBoard"
				                                 , 0);

				GPGSControl.Instance.addTransmit ("leaderboardUpdate", 0);

				break;

			}

			// upMarkObject ends up hidden in both branches.
			upMarkObject.SetActive(false);
		}
		else {
			rankupLabel.text = Localization.Get("notOnline");
			upMarkObject.SetActive(false);
		}
		
		// overRank is started whether or not the player is signed in.
		DCObjectProvider.Instance.startupObject(DCObjectType.overRank);

	}

	/// <summary>
	/// Repeats the sound and label steps of updateData, without the leaderboard transmissions, the
	/// button hiding or the overRank startup.
	/// </summary>
	void iosUpdateData() {
		if(GameControl.Instance.gameMode == DCGameMode.masterMode) {
			DCUtility.soundPop(GameControl.Instance.gameObject, "failed");
		}
		
		GameInfo gameInfo = GameControl.Instance.gameInfo;

		totalScoreLabel.text = gameInfo.TotalScore.ToString();
		addScoreLabel.text = string.Format("(+{0})"
		                                   , (gameInfo.TotalScore - gameInfo.StartScore));
		maxStraightWinLabel.text = string.Format(Localization.Get("maxStraightWin")
		                                         , gameInfo.MaxStraightWin);
	}
	
	public override void startup() {
		// The labels are filled before base.startup runs.
		updateData();
		base.startup();
	}
	
	public override void quit() {
		base.quit();
	}


	private void requestDidFinishEvent( object result ) {
		// Any non-null result counts as success and shows the localized twitterMsg text.
		if(result != null) { 
			DCObjectProvider.Instance.startupObject(DCObjectType.instantMessage, Localization.Get("twitterMsg"));
		}
	}

	public void buttonAct_Continue() {

		GameControl.Instance.nextGameStep(DCGameStep.trophyCollection);

	}
	public void buttonAct_facebookPost() {

	}
	
	public void buttonAct_twitterPost() {

	}
	
}
