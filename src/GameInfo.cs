/*
 * Holds the state of one archery run: stage number, running score, arrows left, a per-arrow
 * scoreboard for player and opponent, combo counters and win streaks. The private numeric fields
 * are stored through encryptInt and read back through decryptInt, so all access has to go through
 * the properties and get/set methods. setPlayerScore and setOppPlayerScore each write the next
 * scoreboard slot, advance their step counter and raise OnScoreboardChange, and setPlayerScore
 * also checks the row achievements. The start methods and stageChange seed or reset this state,
 * and getBonusCoin and straightUpdate read the finished board under the current GameControl mode.
 */
using System.Linq;
using System;
using UnityEngine;

[Serializable]
public class GameInfo {
	/// <summary>
	/// The private int fields from here on hold encryptInt output, so a raw read gives the encoded
	/// form and not the game value.
	/// </summary>
	private int stageNum;			
	private int targetScaleStep;		
	private int totalScore;			
	private int startScore;
	private int straightWin;
	/// <summary>
	/// The three scores that, in this order and in consecutive slots, unlock the middle-row
	/// achievement.
	/// </summary>
	private int[] middleRow = new int[3]{10,9,8};
	/// <summary>
	/// The scores that one whole six-slot block must match, slot by slot, to unlock the full-row
	/// achievement.
	/// </summary>
	private int[] fullRow = new int[6]{10,9,8,7,6,5};
	private int stageStartScore;
	private int stageStartArrow;
	private int maxStraightWin;
	/// <summary>
	/// Sized to 18 in the constructor; in KOK mode it is split into blocks of six, one block for
	/// each set.
	/// </summary>
	private int[] stagePlayerScore;
	private int[] stageOppScore;
	private int remainArrow;
	private int currentOppStep;
	private int currentPlayerStep;

	public float targetXpos;

	private int comboCount;
	private int comboBullsEye;
	private int comboMisses;
	private int comboZoomShoot;

	public int currentRubyNum;

	/// <summary>
	/// Stored unencrypted; it selects the KOK block, so set 2 maps index 0..5 onto slots 12..17.
	/// </summary>
	public int kokSetTime;

	/// <summary>
	/// Bounds filled by renewEventGameMission.
	/// </summary>
	public int eventGameMissionMin;
	public int eventGameMissionMax;

	/// <summary>
	/// The arrays are created before the init calls so that every slot holds encryptInt(0) and not
	/// a raw 0.
	/// </summary>
	public GameInfo() {
		stagePlayerScore = new int[18]; 
		stageOppScore = new int[18];
		initPlayerScore();
		initOppScore();
	}

	private event	DCHandler.Handler onScoreboardChange;
	public event DCHandler.Handler OnScoreboardChange {
		add {
			// A handler already in the invocation list is skipped, so subscribing twice still
			// gives one call per raise.
			if(onScoreboardChange == null || onScoreboardChange.GetInvocationList().Contains(value) == false) {
				onScoreboardChange += value;
			}
		}
		remove {
			onScoreboardChange -= value;
		}
	}
	private event	DCHandler.Handler onArrowChange;
	public event DCHandler.Handler OnArrowChange {
		add {
			if(onArrowChange == null || onArrowChange.GetInvocationList().Contains(value) == false) {
				onArrowChange += value;
			}
		}
		remove {
			onArrowChange -= value;
		}
	}
	private event	DCHandler.Handler onComboChange;
	public event DCHandler.Handler OnComboChange {
		add {
			if(onComboChange == null || onComboChange.GetInvocationList().Contains(value) == false) {
				onComboChange += value;
			}
		}
		remove {
			onComboChange -= value;
		}
	}

	public int StageStartScore {
		set {stageStartScore = value.encryptInt();}
		get {return stageStartScore.decryptInt();}
	}

	public int StageStartArrow {
		set {stageStartArrow = value.encryptInt();}
		get {return stageStartArrow.decryptInt();}
	}

	public int StageNum {
		set {stageNum = value.encryptInt();}
		get {return stageNum.decryptInt();}
	}

	public int TargetScaleStep {
		set {targetScaleStep = value.encryptInt();}
		get {return targetScaleStep.decryptInt();}
	}

	public int TotalScore {
		set {totalScore = value.encryptInt();}
		get {return totalScore.decryptInt();}
	}

	public int StartScore {
		set {startScore = value.encryptInt();}
		get {return startScore.decryptInt();}
	}

	public int StraightWin {
		set {straightWin = value.encryptInt();}
		get {return straightWin.decryptInt();}
	}

	public int MaxStraightWin {
		set {maxStraightWin = value.encryptInt();}
		get {return maxStraightWin.decryptInt();}
	}

	public int getStagePlayerScore(int index) {
		return stagePlayerScore[index].decryptInt();
	}

	public void setStagePlayerScore(int index, int num) {
		stagePlayerScore[index] = num.encryptInt();
	}

	public int getStageOppScore(int index) {
		return stageOppScore[index].decryptInt();
	}

	public void setStageOppScore(int index, int num) {
		stageOppScore[index] = num.encryptInt();
	}

	/// <summary>
	/// The KOK accessors add kokSetTime * 6 to the index, so index 3 in set 1 reaches slot 9.
	/// </summary>
	public int getStagePlayerKOKScore(int index) {
		return stagePlayerScore[index + kokSetTime * 6].decryptInt();
	}

	public void setStagePlayerKOKScore(int index, int num) {
		stagePlayerScore[index + kokSetTime * 6] = num.encryptInt();
	}

	public int getStageOppKOKScore(int index) {
		return stageOppScore[index + kokSetTime * 6].decryptInt();
	}

	public void setStageOppKOKScore(int index, int num) {
		stageOppScore[index + kokSetTime * 6] = num.encryptInt();
	}

	public int RemainArrow {
		set {
			remainArrow = value.encryptInt();
			// The unlocks test the plain value, and the arrow event fires after the new value is
			// stored, so handlers that read RemainArrow see it.
			if(value == 30)	PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_ARROW_30",true);
			if(value == 40)	PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_ARROW_40",true);
			if(onArrowChange != null)	onArrowChange();
		}
		get {return remainArrow.decryptInt();}
	}

	public int CurrentOppStep {
		set {currentOppStep = value.encryptInt();}
		get {return currentOppStep.decryptInt();}
	}

	public int CurrentPlayerStep {
		set {currentPlayerStep = value.encryptInt();}
		get {return currentPlayerStep.decryptInt();}
	}

	public int ComboCount {
		set {
			comboCount = value.encryptInt();
			if(onComboChange != null)	onComboChange();
		}
		get {return comboCount.decryptInt();}
	}

	public int ComboBullsEye {
		set {
			comboBullsEye = value.encryptInt();
			if(value == 3)
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_COMBO_BULLS_EYE_3",true);
			else if(value == 5)
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_COMBO_BULLS_EYE_5",true);
			else if(value == 10)
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_COMBO_BULLS_EYE_10",true);
		}
		get {return comboBullsEye.decryptInt();}
	}

	public int ComboMisses {
		set {
			comboMisses = value.encryptInt();
			if(value == 3)
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_COMBO_MISSES_3",true);
		}
		get {return comboMisses.decryptInt();}
	}

	public int ComboZoomShoot {
		set {
			comboZoomShoot = value.encryptInt();
			if(value == 6)
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_COMBO_ZOOM_SHOOT_6",true);
		}
		get {return comboZoomShoot.decryptInt();}
	}

	/// <summary>
	/// Adds all 18 slots whatever the mode, so in KOK mode it totals every set played so far.
	/// </summary>
	public int	getStageTotalScoreOfPlayer() {
		int tResult = 0;
		for(int i=0;i<stagePlayerScore.Length;i++) {
			tResult += getStagePlayerScore(i);
		}
		return tResult;
	}

	public int	getStageTotalScoreOfOpp() {
		int tResult = 0;
		for(int i=0;i<stageOppScore.Length;i++) {
			tResult += getStageOppScore(i);
		}
		return tResult;
	}

	public void setOppPlayerScore(int score){
		// Clamps the step to the last slot before the write, so later scores overwrite slot 17.
		if(CurrentOppStep >= stageOppScore.Length)
			CurrentOppStep = stageOppScore.Length -1;
		if(GameControl.Instance.gameMode == DCGameMode.kokMode)
			setStageOppKOKScore(CurrentOppStep,score);
		else
			setStageOppScore(CurrentOppStep,score);
		CurrentOppStep ++;
		if(onScoreboardChange != null)	onScoreboardChange();
	}

	public void setPlayerScore(int score) {
		if(CurrentPlayerStep >= stagePlayerScore.Length)
			CurrentPlayerStep = stagePlayerScore.Length -1;
		if(GameControl.Instance.gameMode == DCGameMode.kokMode)
			setStagePlayerKOKScore(CurrentPlayerStep,score);
		else
			setStagePlayerScore(CurrentPlayerStep,score);
		// TotalScore carries across stages, while the board is cleared by stageChange.
		TotalScore += score;
		CurrentPlayerStep ++;
		if(onScoreboardChange != null)	onScoreboardChange();
		
		// The step has already been advanced, so a multiple of six means a block has just been
		// filled; the check compares the block that kokSetTime selects with fullRow.
		if(CurrentPlayerStep%6 == 0) {
			bool showPerfect = true;
			for(int i=0;i<fullRow.Length;i++) {
				if(fullRow[i] != getStagePlayerScore(i+kokSetTime*6)) {
					showPerfect = false;
					break;
				}
			}
			if(showPerfect == true) {
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_FULL_ROW",true);
			}
		}
		// CurrentPlayerStep is already advanced, so the three slots checked end at the arrow just
		// scored.
		if(CurrentPlayerStep >= 3) {
			bool showMiddle = true;
			for(int i=0;i<middleRow.Length;i++) {
				// Worked example: with CurrentPlayerStep 5 and kokSetTime 0, slots 2, 3 and 4 must
				// read 10, 9 and 8.
				if(middleRow[i] != getStagePlayerScore(i+(CurrentPlayerStep-3)+kokSetTime*6)) {
					showMiddle = false;
					break;
				}
			}
			if(showMiddle == true) {
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_MIDDLE_ROW",true);
			}
		}
	}

	/// <summary>
	/// A retry restores the score and arrows saved by the last non-retry call, and a non-retry call
	/// saves the current values as the new baseline; in both cases the board, the steps and the KOK
	/// set are cleared first.
	/// </summary>
	public void stageChange(int s,bool isRerty) {
		StageNum = s;
		initPlayerScore();
		initOppScore();
		CurrentOppStep = 0;
		CurrentPlayerStep = 0;
		kokSetTime = 0;
		if(isRerty) {
			TotalScore = StageStartScore;
			RemainArrow = StageStartArrow;
		}
		else {
			StageStartScore = TotalScore;
			StageStartArrow = RemainArrow;
		}
	}

	/// <summary>
	/// Moves to the next six-slot block without clearing any slots, so earlier sets still count in
	/// the totals.
	/// </summary>
	public void prepareNewKOKSet() {
		kokSetTime ++;
		CurrentPlayerStep = 0;
		CurrentOppStep = 0;
	}

	/// <summary>
	/// An uncleared checkpoint sets stage 1, zero arrows and zero score, then returns early,
	/// leaving the board, the steps, the streaks and the baselines unchanged. A cleared one resumes
	/// at the stage after the checkpoint.
	/// </summary>
	public void startWithCheckPoint(CheckPoint cp) {
		if(cp.isCleared == false) {
			Debug.Log("this point not cleared");
			StageNum = 1;
			RemainArrow = 0;
			TotalScore = 0;
			StartScore = 0;
			return;
		}
		StageNum = cp.stageNum + 1;
		RemainArrow = cp.ArrowNum;
		TotalScore = cp.ScoreNum;
		StartScore = cp.ScoreNum;
		kokSetTime = 0;

		StageStartScore = cp.ScoreNum;
		StageStartArrow = cp.ArrowNum;
		StraightWin = 0;
		MaxStraightWin = 0;

		initPlayerScore();
		initOppScore();
		CurrentOppStep = 0;
		CurrentPlayerStep = 0;
	}

	/// <summary>
	/// Copies only the first six board slots and restores the step; the other slots, the opponent
	/// board and kokSetTime are left as they were.
	/// </summary>
	public void	startWithMastetGameData(MasterGameData md) {
		StageNum = md.StageNum;
		RemainArrow = md.ArrowNum;
		TotalScore = md.TotalScore;
		StartScore = TotalScore;

		StageStartScore = md.TotalScore;
		StageStartArrow = md.ArrowNum;
		StraightWin = 0;
		MaxStraightWin = 0;
		for(int i=0;i<6;i++) {
			setStagePlayerScore(i,md.playerScoreTable[i]);
		}
		CurrentPlayerStep = md.PlayerStep;
	}

	/// <summary>
	/// Does exactly the same steps as startWithMastetGameData.
	/// </summary>
	public void startWithHuntingGameData(MasterGameData md) {
		StageNum = md.StageNum;
		RemainArrow = md.ArrowNum;
		TotalScore = md.TotalScore;
		StartScore = TotalScore;

		StageStartScore = md.TotalScore;
		StageStartArrow = md.ArrowNum;
		StraightWin = 0;
		MaxStraightWin = 0;
		for(int i=0;i<6;i++) {
			setStagePlayerScore(i,md.playerScoreTable[i]);
		}
		CurrentPlayerStep = md.PlayerStep;
	}

	/// <summary>
	/// An event game always starts at stage 1 with 12 arrows and a zero baseline.
	/// </summary>
	public void startWithEventGame() {
		StageNum = 1;
		RemainArrow = 12;
		TotalScore = 0;
		StartScore = 0;

		StageStartScore = 0;
		StageStartArrow = 0;
		StraightWin = 0;
		MaxStraightWin = 0;

		initPlayerScore();
		initOppScore();
		CurrentOppStep = 0;
		CurrentPlayerStep = 0;
	}

	/// <summary>
	/// Unlike startWithCheckPoint, an uncleared point here gives a full reset with 6 arrows.
	/// </summary>
	public void startWithSingleGameData(CheckPoint cp) {
		if(cp.isCleared == false) {
			Debug.Log("this point not cleared");
			StageNum = 1;
			RemainArrow = 6;
			TotalScore = 0;
			StartScore = 0;

			StageStartScore = 0;
			StageStartArrow = 0;
			StraightWin = 0;
			MaxStraightWin = 0;

			initPlayerScore();
			initOppScore();
			CurrentOppStep = 0;
			CurrentPlayerStep = 0;
			return;
		}
		StageNum = cp.stageNum + 1;
		RemainArrow = cp.ArrowNum;
		TotalScore = cp.ScoreNum;
		StartScore = cp.ScoreNum;

		StageStartScore = cp.ScoreNum;
		StageStartArrow = cp.ArrowNum;
		StraightWin = 0;
		MaxStraightWin = 0;

		initPlayerScore();
		initOppScore();
		CurrentOppStep = 0;
		CurrentPlayerStep = 0;
	}

	public void initPlayerScore() {
		for(int i=0;i<stagePlayerScore.Length;i++) {
			setStagePlayerScore(i,0);
		}
	}

	public void initOppScore() {
		for(int i=0;i<stageOppScore.Length;i++) {
			setStageOppScore(i,0);
		}
	}

	/// <summary>
	/// Other modes return false.
	/// </summary>
	public bool isCheckPointStage() {
		// In single or classic mode every fifth stage up to 600 is a checkpoint, for example 5,
		// 10 … 600.
		int m = StageNum % 5;
		if((GameControl.Instance.gameMode == DCGameMode.singleMode)||(GameControl.Instance.gameMode == DCGameMode.classicMode)) {
			if(m == 0 && StageNum <= 600)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The margin is multiplied by 10, then scaled up by the streak bonus percent. Example: single
	/// mode with a total of 55 gives (55 - 49) * 10 = 60, and a bonus of 20 gives floor(60 * 120 /
	/// 100) = 72. In classic mode, 52 against 48 gives 40 before the bonus. A margin of zero or
	/// less returns 0 before any bonus. Modes not listed keep result 0.
	/// </summary>
	public int	getBonusCoin() {
		int result = 0;
		switch(GameControl.Instance.gameMode) {
		case DCGameMode.classicMode:
		case DCGameMode.kokMode:
			result = getStageTotalScoreOfPlayer() - getStageTotalScoreOfOpp();
			if(result <= 0)		return 0;
			result *= 10;
			break;
		case DCGameMode.singleMode:
			result = getStageTotalScoreOfPlayer() - 49;
			if(result <= 0)		return 0;
			result *= 10;
			break;
		case DCGameMode.masterMode:
			result = getStageTotalScoreOfPlayer() - 49;
			if(result <= 0)		return 0;
			result *= 10;
			break;
		case DCGameMode.huntingMode:
			result = getStageTotalScoreOfPlayer() - 49;
			if(result <= 0)		return 0;
			result *= 10;
			break;
		}
		return Mathf.FloorToInt((float)result * (GameControl.Instance.getBonusCoinPercent(StraightWin) + 100)/ 100);
	}

	/// <summary>
	/// Call it once per finished stage. Single, master and hunting count a win when arrows remain.
	/// Classic and KOK count a win when the player's total is strictly higher, so a tie resets the
	/// streak.
	/// </summary>
	public void straightUpdate() {
		switch(GameControl.Instance.gameMode) {
		case DCGameMode.singleMode:
			if(GameControl.Instance.gameInfo.RemainArrow > 0) {
				StraightWin ++;
				if(StraightWin > MaxStraightWin) MaxStraightWin = StraightWin;
			}
			else {
				StraightWin = 0;
			}
			break;
		case DCGameMode.classicMode:
		case DCGameMode.kokMode:
			if(getStageTotalScoreOfPlayer() > getStageTotalScoreOfOpp()) {
				StraightWin ++;
				if(StraightWin > MaxStraightWin) MaxStraightWin = StraightWin;
			}
			else {
				StraightWin = 0;
			}
			break;
		case DCGameMode.masterMode:
			if(GameControl.Instance.gameInfo.RemainArrow > 0) {
				StraightWin ++;
				if(StraightWin > MaxStraightWin) MaxStraightWin = StraightWin;
			}
			else {
				StraightWin = 0;
			}
			break;
		case DCGameMode.huntingMode:
			if(GameControl.Instance.gameInfo.RemainArrow > 0) {
				StraightWin ++;
				if(StraightWin > MaxStraightWin) MaxStraightWin = StraightWin;
			}
			else {
				StraightWin = 0;
			}
			break;
		}
	}

	/// <summary>
	/// True once the player step reaches 18, which the clamp-then-increment in setPlayerScore keeps
	/// true for later shots.
	/// </summary>
	public bool getPlayerCoverSet() {
		return (CurrentPlayerStep >= stagePlayerScore.Length)?true:false;
	}

	public void renewEventGameMission() {
		// Int Random.Range excludes its maximum, so min is 1..6 and Range(3,4) always adds 3,
		// giving max 4..9.
		eventGameMissionMin = UnityEngine.Random.Range(1,7);
		eventGameMissionMax = eventGameMissionMin + UnityEngine.Random.Range(3,4);
		if(eventGameMissionMax > 10) {
			eventGameMissionMax = 10;
		}
	}

	void unlockAchievement() {

	}
}
