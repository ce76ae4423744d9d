/*
 * Compares the stage's stored checkpoint record with the current run's arrows and score. startup
 * calls updateData, which fills the old and new labels. If both values beat the record, it saves
 * at once and shows message tab 0 with button tab 1. Beating only one shows message tab 1 and
 * button tab 0, where buttonAct_update saves. Beating neither shows message tab 2. Both buttons
 * then go on to stage info.
 */
using UnityEngine;

public class CheckPointUpdateControl : DCAnimSimpleObject
{
	public UILabel exStageNumLabel;
	public UILabel exArrowNumLabel;
	public UILabel exScoreNumLabel;
	
	public UILabel newStageNumLabel;
	public UILabel newArrowNumLabel;
	public UILabel newScoreNumLabel;
	
	public GameObject[] messageTabs;
	public GameObject[] buttonTabs;
	
	public void updateData()
	{
		GameInfo gameInfo = GameControl.Instance.gameInfo;
		UserData userData = GameControl.Instance.getUserData();
		CheckPoint exInfo = userData.getCheckPointRecord(gameInfo.StageNum, true);
		
		newStageNumLabel.text = exStageNumLabel.text = gameInfo.StageNum.ToString();
		
		exArrowNumLabel.text = exInfo.ArrowNum.ToString();
		exScoreNumLabel.text = exInfo.ScoreNum.ToString();
		
		newArrowNumLabel.text = gameInfo.RemainArrow.ToString();
		newScoreNumLabel.text = gameInfo.TotalScore.ToString();
		
		// For example, against a record of 5 arrows and 300 points, a run of 7 and 280 improves
		// only arrows, so the choice tabs show.
		if (gameInfo.RemainArrow > exInfo.ArrowNum
			&&	gameInfo.TotalScore > exInfo.ScoreNum)
		{
			updateCheckpoint();
			DCObject.tabSelect(messageTabs, 0);
			DCObject.tabSelect(buttonTabs, 1);
		}
		else
		{
			if (gameInfo.RemainArrow > exInfo.ArrowNum
			||	gameInfo.TotalScore > exInfo.ScoreNum)
			{
				DCObject.tabSelect(messageTabs, 1);
				DCObject.tabSelect(buttonTabs, 0);
			}
			else
			{
				DCObject.tabSelect(messageTabs, 2);
				DCObject.tabSelect(buttonTabs, 1);
			}
		}
	}
	
	public void updateCheckpoint()
	{
		GameInfo gameInfo = GameControl.Instance.gameInfo;
		UserData userData = GameControl.Instance.getUserData();
		CheckPoint exInfo = userData.getCheckPointRecord(gameInfo.StageNum, true);
		
		exInfo.ArrowNum = gameInfo.RemainArrow;
		exInfo.ScoreNum = gameInfo.TotalScore;
		exInfo.isCleared = true;
		GameControl.Instance.saveUserData();
		
		// Saves first, then unlocks the achievement once 40 or more checkpoint records exist.
		if (userData.checkPoint.Count > 39)
		{
			//defeat general
			PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_GENERAL_DEFEAT", true);
		}
	}
	
	public override void startup()
	{
		updateData();
		
		base.startup();
	}
	
	public void buttonAct_continue()
	{
		GameControl.Instance.nextGameStep(DCGameStep.stageInfo, 0);
	}
	
	public void buttonAct_update()
	{
		updateCheckpoint();
		GameControl.Instance.nextGameStep(DCGameStep.stageInfo, 0);
	}
	
	
}
