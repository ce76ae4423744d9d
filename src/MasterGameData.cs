/*
 * Holds the serializable state of a run: stage, arrows, scores, wind, and target and bow
 * placement. Integer fields with a matching capitalized property hold values encoded by
 * DCUtility.encryptInt and read back through decryptInt, so code must use those properties rather
 * than the raw fields. The init methods reset the per-stage and per-set values.
 */
using UnityEngine;
using System;

[Serializable]
public class MasterGameData
{

	public int stageNum;
	public int arrowNum;
	public int totalScore;
	public int resurrectionTime;
	public
	int[] playerScoreTable;


	public int playerStep;
	public string targetPath;

	public
	float windPower;
	public
	float windDir;
	public
	DCVector3 targetPos;
	public
	DCVector3 bowPos;
	public
	int targetScale;

	public
	int rewardNum;

	public
	int guidedArrowNum;





	/// <summary>
	/// Defaults are stage 1, six arrows, and zero score, step, resurrection and reward, with target
	/// scale -1. guidedArrowNum is written raw, without encoding.
	/// </summary>
	public MasterGameData ()
	{
		StageNum = 1;
		ArrowNum = 6;
		TotalScore = 0;
		PlayerStep = 0;
		TargetScale = -1;
		ResurrectionTime=0;
		initStageCondition ();
		initScoreTable ();
		RewardNum = 0;
		guidedArrowNum = 0;

	}

	public int StageNum {
		get { return DCUtility.decryptInt (stageNum);} 
		set { stageNum = DCUtility.encryptInt (value);}
	}

	public int ArrowNum {
		get { return DCUtility.decryptInt (arrowNum);} 
		set { arrowNum = DCUtility.encryptInt (value);}
	}

	public int TotalScore {
		get { return DCUtility.decryptInt (totalScore);} 
		set { totalScore = DCUtility.encryptInt (value);}
	}

	public int ResurrectionTime {
		get { return DCUtility.decryptInt (resurrectionTime);} 
		set { resurrectionTime = DCUtility.encryptInt (value);}
	}

	public int PlayerStep {
		get { return DCUtility.decryptInt (playerStep);} 
		set { playerStep = DCUtility.encryptInt (value);}
	}
	
	public int RewardNum {
		get { return DCUtility.decryptInt (rewardNum);} 
		set { rewardNum = DCUtility.encryptInt (value);}
	}

	public int TargetScale {
		get { return DCUtility.decryptInt (targetScale);} 
		set { targetScale = DCUtility.encryptInt (value);}
	}

	/// <summary>
	/// Allocates six slots only when the table is null, then zeroes every slot, so an existing
	/// table keeps its length.
	/// </summary>
	public void initScoreTable ()
	{
		if (playerScoreTable == null) {
			playerScoreTable = new int[6];
		}
		for (int i=0; i<playerScoreTable.Length; i++) {
			playerScoreTable [i] = 0;
		}

	}

	public void initStageCondition ()
	{
		targetPath = null;
		targetPos = new DCVector3 (0, 0, 0);
		bowPos = new DCVector3 (0, 0, 0);
		windDir = -10000f;
		windPower = -10000f;

		TargetScale = -1;

	}

	/// <summary>
	/// Unlike initStageCondition, this leaves the target, bow, path and scale untouched.
	/// </summary>
	public void initSetCondition ()
	{
		windDir = -10000f;
		windPower = -10000f;
		RewardNum = 0;
	}
}
