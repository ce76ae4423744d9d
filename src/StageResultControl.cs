/*
 * Fills in the stage result screen when startup runs: it hides the next and prev buttons, computes
 * the coin retry cost, picks the mode and button tabs, then dispatches on the game mode to one of
 * five update methods. Those methods write names, scores, the coin bonus and the streak, draw or
 * lose text, and play the matching sound, marks, credit slot or fireworks. On the first startup of
 * a showing it also queues the mode's leaderboard requests through GPGSControl; isStart stops a
 * repeated startup from queueing them again until quit clears it. The button handlers then spend
 * rubies or coins to retry or continue, save user data and move GameControl to the next game step,
 * with kokMode runs first writing their checkpoint record.
 */
using System;

using UnityEngine;

// ステージ終了時の結果表示を制御.
public class StageResultControl : DCAnimSimpleObject {
	public GameObject	winMark;		//次に進むとき出る矢印.
	public GameObject	arrowAddMark;	//勝ったときの矢印追加アニメーション用マーク.
	
	public GameObject	btnNextObj;		// 次へ行くボタン押せるかの処理.
	public GameObject	btnPrevObj;		// 前へ行くボタン押せるかの処理.

	public UISprite		medalStrSprite;		//メダルの文字欄.

	/// <summary>
	/// Only one entry is shown at a time: startup selects index 1 for a classic or kokMode stage
	/// with no straight wins, 2 for kokMode with wins, and 0 otherwise.
	/// </summary>
	public GameObject[]	btnCollectTab;

	public GameObject	creditPosition;
	
	public UILabel		playerNameLabel;
	public UILabel		oppNameLabel;
	public UILabel		playerScoreLabel;
	public UILabel		oppScoreLabel;
	public UILabel		straightWinLabel;
	public UILabel		coinBonusLabel;
	public UILabel	    retryCostLabel;

	public UILabel		playerNameLabel2;
	public UILabel		playerScoreLabel2;

	/// <summary>
	/// Each firework is popped at a random position taken from this collider.
	/// </summary>
	public BoxCollider	fireworkArea;

	public string	    singleMedalName;		// シングルモードのメダル名.
	public string	    classicMedalSprName;	// クラシックモードのメダル名.
	public string	    masterMedalSprName;		// マスターモードのメダル名.
	public string	    huntingMedalSprName;	// ハンティングモードのメダル名.

	public GameObject[]	modeTab;
	/// <summary>
	/// True from the end of startup until quit; while true, a repeated startup redraws the screen
	/// but queues no leaderboard requests.
	/// </summary>
	bool	isStart = false;

	/// <summary>
	/// Coin price of a retry, set in startup and read by buttonAct_retry, so startup must run
	/// before that button is used.
	/// </summary>
	int retryCost;

	// クラシックモードでのデータアップデート.
	private void	updateDataClassicMode()
	{
		medalStrSprite.spriteName	= classicMedalSprName;
		medalStrSprite.MakePixelPerfect();		//多少大きくなっても文字がぼやけるのはイヤだ。。

		GameInfo gameInfo	= GameControl.Instance.gameInfo;

		// データのせってー.
		playerNameLabel.text		= playerNameLabel2.text = MultiLangCorrect.getCorrectString(GameControl.Instance.getPlayerName());
		oppNameLabel.text			= GameControl.Instance.getOppName(gameInfo.StageNum);
		playerScoreLabel.text		= playerScoreLabel2.text = gameInfo.getStageTotalScoreOfPlayer().ToString();
		oppScoreLabel.text			= gameInfo.getStageTotalScoreOfOpp().ToString();
		
		// The coins gained this stage are shown with a plus sign, so zero shows as +0.
		int	addCoin	= GameControl.Instance.getAddCoinInThisStage();
		coinBonusLabel.text			= "+" + addCoin.ToString();
		// The text is chosen in order: any streak above zero shows the formatted streak, else
		// equal stage totals show the draw text, else the lose text. Example: StraightWin 0 with
		// both totals at 120 gives the draw text.
		if ( gameInfo.StraightWin > 0 ) {
			straightWinLabel.text		= String.Format( Localization.Get( "straightWin" ), gameInfo.StraightWin );

		} else if ( gameInfo.getStageTotalScoreOfOpp() == gameInfo.getStageTotalScoreOfPlayer() ) {
			straightWinLabel.text		= Localization.Get( "draw" );

		} else {
			straightWinLabel.text		= Localization.Get( "youLose" );
		}
			
		// The victory path needs both coins gained and a streak; StraightWin 3 with addCoin 0
		// shows the streak text above but still takes the failed branch below.
		if ( addCoin > 0 && gameInfo.StraightWin > 0 ) {
			DCUtility.soundPop( GameControl.Instance.gameObject, "victory" );

			if ( GameControl.Instance.gameMode == DCGameMode.kokMode ) {
				arrowAddMark.SetActive( false );

				// The credit object is fetched from DCObjectProvider, handed creditPosition
				// through an objectPass message, then started.
				CreditSlotControl	credit	= DCObjectProvider.Instance.getObject( DCObjectType.credit ) as CreditSlotControl;
				credit.message( DCMsgType.objectPass, creditPosition );
				credit.startup();

			} else {
				arrowAddMark.SetActive( true );
				arrowAddMark.animation.Play();
			}

			winMark.SetActive( true );
			winMark.animation.Play();

			winAnimation();

		} else {
			DCUtility.soundPop( GameControl.Instance.gameObject, "failed" );

			CreditSlotControl	credit	= DCObjectProvider.Instance.getObject( DCObjectType.credit ) as CreditSlotControl;
			credit.message( DCMsgType.objectPass, creditPosition );
			credit.startup();

			arrowAddMark.SetActive( false );
			winMark.SetActive( false );
		}
		if(!PlayGameServices.isSignedIn()){
			DCObjectProvider.Instance.startupObject( DCObjectType.clearRank );
		}
	}
	
	// キングオブキングモードでのデータアップデート.
	private void	updateDataKOKMode()
	{
		// Same steps as updateDataClassicMode, classic medal sprite included; because startup
		// calls this only in kokMode, the win path below always takes the credit-slot branch
		// rather than the arrow-add animation.
		medalStrSprite.spriteName	= classicMedalSprName;
		medalStrSprite.MakePixelPerfect();		//多少大きくなっても文字がぼやけるのはイヤだ。。

		GameInfo gameInfo	= GameControl.Instance.gameInfo;

		// データのせってー.
		playerNameLabel.text		= playerNameLabel2.text = MultiLangCorrect.getCorrectString(GameControl.Instance.getPlayerName());
		oppNameLabel.text			= GameControl.Instance.getOppName(gameInfo.StageNum);
		playerScoreLabel.text		= playerScoreLabel2.text = gameInfo.getStageTotalScoreOfPlayer().ToString();
		oppScoreLabel.text			= gameInfo.getStageTotalScoreOfOpp().ToString();
		
		int	addCoin	= GameControl.Instance.getAddCoinInThisStage();
		coinBonusLabel.text			= "+" + addCoin.ToString();
		if ( gameInfo.StraightWin > 0 ) {
			straightWinLabel.text		= String.Format( Localization.Get( "straightWin" ), gameInfo.StraightWin );

		} else if ( gameInfo.getStageTotalScoreOfOpp() == gameInfo.getStageTotalScoreOfPlayer() ) {
			straightWinLabel.text		= Localization.Get( "draw" );

		} else {
			straightWinLabel.text		= Localization.Get( "youLose" );
		}
		
		if ( addCoin > 0 && gameInfo.StraightWin > 0 ) {
			DCUtility.soundPop( GameControl.Instance.gameObject, "victory" );

			if ( GameControl.Instance.gameMode == DCGameMode.kokMode ) {
				arrowAddMark.SetActive( false );

				CreditSlotControl	credit	= DCObjectProvider.Instance.getObject( DCObjectType.credit ) as CreditSlotControl;
				credit.message( DCMsgType.objectPass, creditPosition );
				credit.startup();

			} else {
				arrowAddMark.SetActive( true );
				arrowAddMark.animation.Play();
			}

			winMark.SetActive( true );
			winMark.animation.Play();

			winAnimation();

		} else {
			DCUtility.soundPop( GameControl.Instance.gameObject, "failed" );

			CreditSlotControl	credit	= DCObjectProvider.Instance.getObject( DCObjectType.credit ) as CreditSlotControl;
			credit.message( DCMsgType.objectPass, creditPosition );
			credit.startup();

			arrowAddMark.SetActive( false );
			winMark.SetActive( false );
		}
		if(!PlayGameServices.isSignedIn()){
			DCObjectProvider.Instance.startupObject( DCObjectType.clearRank );
		}
	}

	// シングルモードでのデータアップデート.
	private void	updateDataSingleMode()
	{
		// Unlike the classic and kokMode updates, this shows the run total TotalScore, sets no
		// opponent fields, and always takes the victory path with sound, marks and fireworks,
		// whatever the coin gain.
		medalStrSprite.spriteName	= singleMedalName;
		medalStrSprite.MakePixelPerfect();		//多少大きくなっても文字がぼやけるのはイヤだ。。

		GameInfo	gameInfo	= GameControl.Instance.gameInfo;

		playerNameLabel.text		= playerNameLabel2.text = MultiLangCorrect.getCorrectString(GameControl.Instance.getPlayerName());
		playerScoreLabel.text		= playerScoreLabel2.text = gameInfo.TotalScore.ToString();
		
		int	addCoin	= GameControl.Instance.getAddCoinInThisStage();
		coinBonusLabel.text			= "+" + addCoin.ToString();
		straightWinLabel.text		= String.Format( Localization.Get( "straightWin" ), gameInfo.StraightWin );

		DCUtility.soundPop( GameControl.Instance.gameObject, "victory" );
		arrowAddMark.SetActive( true );
		arrowAddMark.animation.Play();
		winMark.SetActive( true );
		winMark.animation.Play();
		winAnimation();
		if(!PlayGameServices.isSignedIn()){
			DCObjectProvider.Instance.startupObject( DCObjectType.clearRank );
		}
	}

	// マスターモードでのデータアップデート. 
	// ひとまずシングルモードと同じでいく
	private void updateDataMasterMode(){
		// Differs from the single-mode update only in the medal sprite name.
		medalStrSprite.spriteName	= masterMedalSprName;
		medalStrSprite.MakePixelPerfect();		//多少大きくなっても文字がぼやけるのはイヤだ。。
		
		GameInfo	gameInfo	= GameControl.Instance.gameInfo;
		
		playerNameLabel.text		= playerNameLabel2.text = MultiLangCorrect.getCorrectString(GameControl.Instance.getPlayerName());
		playerScoreLabel.text		= playerScoreLabel2.text = gameInfo.TotalScore.ToString();
		
		int	addCoin	= GameControl.Instance.getAddCoinInThisStage();
		coinBonusLabel.text			= "+" + addCoin.ToString();
		straightWinLabel.text		= String.Format( Localization.Get( "straightWin" ), gameInfo.StraightWin );
		
		DCUtility.soundPop( GameControl.Instance.gameObject, "victory" );
		arrowAddMark.SetActive( true );
		arrowAddMark.animation.Play();
		winMark.SetActive( true );
		winMark.animation.Play();
		winAnimation();
		if(!PlayGameServices.isSignedIn()){
			DCObjectProvider.Instance.startupObject( DCObjectType.clearRank );
		}
	}

	// ハンティングモードでのデータアップデート.
	// ひとまずマスターモードと同じでいく
	private void updateDataHuntingMode(){
		// Differs from the master-mode update only in the medal sprite name.
		medalStrSprite.spriteName	= huntingMedalSprName;
		medalStrSprite.MakePixelPerfect();		//多少大きくなっても文字がぼやけるのはイヤだ。。
		
		GameInfo	gameInfo	= GameControl.Instance.gameInfo;
		
		playerNameLabel.text		= playerNameLabel2.text = MultiLangCorrect.getCorrectString(GameControl.Instance.getPlayerName());
		playerScoreLabel.text		= playerScoreLabel2.text = gameInfo.TotalScore.ToString();
		
		int	addCoin	= GameControl.Instance.getAddCoinInThisStage();
		coinBonusLabel.text			= "+" + addCoin.ToString();
		straightWinLabel.text		= String.Format( Localization.Get( "straightWin" ), gameInfo.StraightWin );
		
		DCUtility.soundPop( GameControl.Instance.gameObject, "victory" );
		arrowAddMark.SetActive( true );
		arrowAddMark.animation.Play();
		winMark.SetActive( true );
		winMark.animation.Play();
		winAnimation();
		if(!PlayGameServices.isSignedIn()){
			DCObjectProvider.Instance.startupObject( DCObjectType.clearRank );
		}
	}

	/// 勝ったときの花火とか.
	private void	winAnimation()
	{
		// popFireWork is the callback handed to DCAnimation.addCountAnim on this object; each call
		// pops one firework effect.
		DCAnimation.addCountAnim( this.gameObject, 1, 5, 10, 10.0f, popFireWork, null );
	}

	/// 花火を打ち上げる.
	private void	popFireWork( int num )
	{
		DCUtility.effectPop( DCObjectType.ptcFireWork, DCUtility.getRandomPosFromCollider( fireworkArea ), "fireWork" );
	}

	/// 画面表示を開始.
	public override void startup()
	{
		// ひとまず確実にfalseにいておく.
		btnNextObj.SetActive( false );
		btnPrevObj.SetActive( false );

		GameInfo	gameInfo	= GameControl.Instance.gameInfo;

		// The cost is 100 plus a CheckPointCost entry, one entry per block of five stages; past
		// the end of the list the last entry is used. Example: StageNum 12 gives 12 / 5 = 2, so
		// with three or more entries the cost is 100 + CheckPointCost[2], and with two entries it
		// is 100 + CheckPointCost[1]. The list needs at least one entry.
		retryCost = 100 + (gameInfo.StageNum / 5 < GameControl.Instance.CheckPointCost.Count ? 
		                   GameControl.Instance.CheckPointCost[gameInfo.StageNum / 5] : 
		                   GameControl.Instance.CheckPointCost[GameControl.Instance.CheckPointCost.Count - 1]
		                   );
		retryCostLabel.text = retryCost.ToString();

		// modeTab 0 is the classic and kokMode layout; single, master and hunting share index 1.
		if ( GameControl.Instance.gameMode == DCGameMode.classicMode || GameControl.Instance.gameMode == DCGameMode.kokMode ) {
			DCObject.tabSelect( modeTab, 0 );
		} else {
			DCObject.tabSelect( modeTab, 1 );
		}

		// The zero-streak test comes first, so a kokMode stage with no straight wins gets tab 1,
		// not the kokMode tab 2.
		if ( gameInfo.StraightWin == 0 && ( GameControl.Instance.gameMode == DCGameMode.classicMode || GameControl.Instance.gameMode == DCGameMode.kokMode ) ) {
			DCObject.tabSelect( btnCollectTab, 1 );
		} else if ( GameControl.Instance.gameMode == DCGameMode.kokMode ) {
			DCObject.tabSelect( btnCollectTab, 2 );
		} else {
			DCObject.tabSelect( btnCollectTab, 0 );
		}
		
		// Each mode fills its labels before its requests are queued; a mode not listed here, such
		// as eventGame, updates nothing and queues nothing.
		switch ( GameControl.Instance.gameMode ) {
			case DCGameMode.classicMode:
				updateDataClassicMode();
				if(!isStart){
					// Each mode queues three named requests: its own score submission carrying
					// TotalScore, its own daily board request, and the shared leaderboardUpdate.
					GPGSControl.Instance.addTransmit("submitScore", GameControl.Instance.gameInfo.TotalScore, 0);
					GPGSControl.Instance.addTransmit("dailyLeaderBoard", 0);
					GPGSControl.Instance.addTransmit("leaderboardUpdate", 0);
				}
				break;
			case DCGameMode.kokMode:
				updateDataKOKMode();
				if(!isStart){
					GPGSControl.Instance.addTransmit("submitKOKScore", GameControl.Instance.gameInfo.TotalScore, 0);
					GPGSControl.Instance.addTransmit("dailyKOKLeaderBoard", 0);
					GPGSControl.Instance.addTransmit("leaderboardUpdate", 0);
				}
				break;
			case DCGameMode.singleMode:
				updateDataSingleMode();
				if(!isStart){
					GPGSControl.Instance.addTransmit("submitSingleScore", GameControl.Instance.gameInfo.TotalScore, 0);
					GPGSControl.Instance.addTransmit("dailySingleLeaderBoard", 0);
					GPGSControl.Instance.addTransmit("leaderboardUpdate", 0);
				}
				break;
			case DCGameMode.masterMode:
				updateDataMasterMode();
				if(!isStart){
					GPGSControl.Instance.addTransmit("submitMasterScore", GameControl.Instance.gameInfo.TotalScore, 0);
					GPGSControl.Instance.addTransmit("dailyMasterLeaderBoard", 0);
					GPGSControl.Instance.addTransmit("leaderboardUpdate", 0);
				}
				break;
			case DCGameMode.huntingMode:
				updateDataHuntingMode();
				if(!isStart){
					GPGSControl.Instance.addTransmit("submitHuntingScore", GameControl.Instance.gameInfo.TotalScore, 0);
					GPGSControl.Instance.addTransmit("dailyHuntingLeaderBoard", 0);
					GPGSControl.Instance.addTransmit("leaderboardUpdate", 0);
				}
				break;
		}
		
		// Signed in, the rank panel starts here for every mode; signed out, the mode's update above
		// has started it already.
		if(PlayGameServices.isSignedIn()){
			DCObjectProvider.Instance.startupObject( DCObjectType.clearRank );
		}

		// Set only after the requests are queued, so the first startup of a showing sends them;
		// base.startup runs last, after every label is filled.
		isStart	= true;
		base.startup();
	}

	/// 画面表示を終了.
	public override void quit()
	{
		// Clearing isStart lets the next showing queue its leaderboard requests again.
		isStart	= false;

		base.quit();
	}

	// リトライボタンが押されたときの処理.
	public void	buttonAct_retry()
	{
		UserData userData	= GameControl.Instance.userData;

		// kokMode retries cost a flat 10 rubies; other modes cost the retryCost coins from
		// startup. Example: 150 coins against a cost of 120 leaves 30.
		if ( GameControl.Instance.gameMode == DCGameMode.kokMode ) {
			if ( userData.RubyNum >= 10 ) {
				userData.RubyNum	-= 10;
				// Saved before moving to the stageInfo step, so the deduction is stored before the
				// screen changes.
				GameControl.Instance.saveUserData();
				GameControl.Instance.nextGameStep( DCGameStep.stageInfo, -1 );
				// The same three achievements each advance by one on every paid retry or kokMode
				// continue.
				PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_1", 1 );
				PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_2", 1 );
				PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_3", 1 );
				
			} else {
				// With too few rubies nothing is spent or saved; a rubyNotEnough dialog opens and
				// no step change happens.
				SwitchDlgControl switchDlg	= DCObjectProvider.Instance.getObject( DCObjectType.switchDlg ) as SwitchDlgControl;
				switchDlg.DialogueType	= SwitchDlgControl.DlgType.rubyNotEnough;
				switchDlg.startup();
				return;
			}
		} else {
			if ( userData.CoinNum >= retryCost ) {
				userData.CoinNum	-= retryCost;
				GameControl.Instance.saveUserData();
				GameControl.Instance.nextGameStep( DCGameStep.stageInfo, -1 );
				PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_1", 1 );
				PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_2", 1 );
				PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_3", 1 );
				
			} else {
				SwitchDlgControl switchDlg	= DCObjectProvider.Instance.getObject( DCObjectType.switchDlg ) as SwitchDlgControl;
				switchDlg.DialogueType	= SwitchDlgControl.DlgType.coinNotEnough;
				switchDlg.startup();
				return;
			}
		}
	}

	// ゲームオーババトンが押されたときの処理.
	public void	buttonAct_gameover()
	{
		GameControl.Instance.saveUserData();
		GameControl.Instance.nextGameStep( DCGameStep.gameover );
	}
	
	// キングオブキングモードのチェックポイントを更新.
	private void UpdateKOKCheckPoint() {
		GameInfo	gameInfo	= GameControl.Instance.gameInfo;
		UserData	userData	= GameControl.Instance.getUserData();
		
		// キングオブキングチェックポイントを保存.
		CheckPoint	kokCp	= userData.getKOKCheckPointRecord( gameInfo.StageNum );
		// The stored stage record is overwritten only when this run scores at least as much, so a
		// tie also rewrites it and sets isCleared. Example: stored 500 and run 480 leave the
		// record as it was, though it is still saved below.
		if ( gameInfo.TotalScore >= kokCp.ScoreNum ) {
			kokCp.ArrowNum	= 10000000;		// ゲーム中で残った矢を足して保存したかったが、一回の試合時間が長くなるので断念.
			kokCp.ScoreNum	= gameInfo.TotalScore;
			kokCp.isCleared	= true;
		}
		
		GameControl.Instance.saveUserData();
	}

	/// つづけるボタンが押されたときの処理.
	public void	buttonAct_Continue()
	{
		// These resets run before isCheckPointStage is checked.
		if ( GameControl.Instance.gameMode == DCGameMode.masterMode ) {
			GameControl.Instance.resetForStageContinueMasterGameData();
		}
		if ( GameControl.Instance.gameMode == DCGameMode.huntingMode ) {
			GameControl.Instance.resetForStageContinueHuntingGameData();
		}

		GameInfo	gameInfo	= GameControl.Instance.gameInfo;
		
		// Checkpoint stages go to the checkpoint step without the kokMode record update here;
		// other stages write the kokMode record first, then go to stageInfo with 0, where retry
		// passes -1.
		if ( gameInfo.isCheckPointStage() ) {
			GameControl.Instance.nextGameStep( DCGameStep.checkpoint );
		} else {
			if ( GameControl.Instance.gameMode == DCGameMode.kokMode ) {
				UpdateKOKCheckPoint();
			}

			GameControl.Instance.nextGameStep( DCGameStep.stageInfo, 0 );
		}
	}

	/// キングオブキングを抜けるボタンが押されたときの処理.
	public void	buttonAct_exitKOK()
	{
		// The record is written and saved before the gameover step, so leaving keeps the best
		// score.
		UpdateKOKCheckPoint();

		GameControl.Instance.saveUserData();
		GameControl.Instance.nextGameStep( DCGameStep.gameover );
	}
	
	/// キングオブキングを続けるボタンが押されたときの処理.
	public void	buttonAct_ContinueKOK()
	{
		// The record is saved before the ruby check, so it is kept even when too few rubies stop
		// the continue.
		UpdateKOKCheckPoint();
		GameControl.Instance.saveUserData();

		UserData	userData	= GameControl.Instance.userData;
		
		// Continuing costs the same flat 10 rubies as a kokMode retry but moves to stageInfo with
		// 0 instead of -1.
		if ( userData.RubyNum >= 10 ) {
			userData.RubyNum	-= 10;
			GameControl.Instance.saveUserData();
			GameControl.Instance.nextGameStep( DCGameStep.stageInfo, 0 );
			PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_1", 1 );
			PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_2", 1 );
			PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_PLACEHOLDER_3", 1 );
			
		} else {
			SwitchDlgControl switchDlg	= DCObjectProvider.Instance.getObject( DCObjectType.switchDlg ) as SwitchDlgControl;
			switchDlg.DialogueType		= SwitchDlgControl.DlgType.rubyNotEnough;
			switchDlg.startup();
			return;
		}
	}
}
