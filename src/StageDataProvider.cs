/*
 * A singleton that picks, for a stage number and an optional tag, the StageData rule that applies
 * and turns its curves into values. Each getter scans every rule, keeps those whose stageRange
 * contains the stage and whose matching Use flag is set, prefers higher prority, and when
 * priorities are equal lets the later entry win. A getter returns 0, or null for the path, when no
 * rule matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageDataProvider : MonoBehaviour {
	public List<StageData> stageData;

	private static StageDataProvider instance;
	
	/// <summary>
	/// When no provider exists yet, it creates a bare one on a new GameObject.
	/// </summary>
	public static StageDataProvider Instance {
		get {
			if(instance == null) {
				Debug.LogWarning("No singleton exists! Creating new one.");
				GameObject go = new GameObject("StageDataProvider");
				instance = go.AddComponent<StageDataProvider>();
			}
			return instance;
		}
	}

	/// <summary>
	/// The first instance persists across scene loads; a later one removes only its own component,
	/// not its GameObject.
	/// </summary>
	void Awake() {
		if(instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if(instance != this) {
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy(this);
		}
	}

	public StageData getStageData(int stageNum,string tagStr = null) {
		StageData result = null;
		foreach(StageData sd in stageData) {
			if(sd.stageRange.isRangeIn(stageNum)) {
				// The tag test sits inside the priority test, so a rule with the wrong tag never
				// replaces the current choice. Example: rules with priority 0 and 1 that both
				// cover stage 12 resolve to the priority-1 rule.
				if(result == null || result.prority <= sd.prority) { 
					if(string.IsNullOrEmpty(tagStr) || sd.tag == tagStr) {
						result = sd;
					}
				}
			}
		}

		return result;
	}

	public float getWindStrength(int stageNum ,string tagStr = null) {
		StageData	rD = null;
		foreach(StageData sd in stageData) {
			if(sd.stageRange.isRangeIn(stageNum) && sd.windUse) {
				if(rD == null || rD.prority <= sd.prority) { 
					if(string.IsNullOrEmpty(tagStr) || sd.tag == tagStr) {
						rD = sd;
					}
				}
			}
		}
		if(rD == null)	return 0;
		// The float overload of Random.Range includes both ends.
		return Random.Range(rD.windMinPerStage.Evaluate(stageNum) ,rD.windMaxPerStage.Evaluate(stageNum));
	}

	public int getOppScore(int stageNum ,string tagStr = null) {
		StageData	rD = null;
		foreach(StageData sd in stageData) {
			if(sd.stageRange.isRangeIn(stageNum) && sd.oppScoreUse) {
				if(rD == null || rD.prority <= sd.prority) { 
					if(string.IsNullOrEmpty(tagStr) || sd.tag == tagStr) {
						rD = sd;
					}
				}
			}
		}
		if(rD == null)	return 0;
		// The curve values are truncated, and the int overload excludes its maximum, so 40.7 to
		// 50.2 yields 40..49.
		return Random.Range((int)rD.oppScoreMinPerStage.Evaluate(stageNum) ,(int)rD.oppScoreMaxPerStage.Evaluate(stageNum));
	}

	public string getTargetPath(int stageNum ,string tagStr = null) {
		StageData	rD = null;
		foreach(StageData sd in stageData) {
			if(sd.stageRange.isRangeIn(stageNum) && sd.targetParhUse) {
				if(rD == null || rD.prority <= sd.prority) { 
					if(string.IsNullOrEmpty(tagStr) || sd.tag == tagStr) {
						rD = sd;
					}
				}
			}
		}
		if(rD == null)	return null;
		// A comma list gives one entry chosen at random, with empty entries dropped.
		if(rD.pathName.IndexOf(",") >= 0) {
			string[] tArray = rD.pathName.Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
			return tArray[Random.Range(0,tArray.Length)];
		}
		return rD.pathName;
	}

	public float getTargetSpeed(int stageNum,string tagStr = null) {
		StageData	rD = null;
		foreach(StageData sd in stageData) {
			if(sd.stageRange.isRangeIn(stageNum) && sd.targetSpeedUse) {
				if(rD == null || rD.prority <= sd.prority) { 
					if(string.IsNullOrEmpty(tagStr) || sd.tag == tagStr) {
						rD = sd;
					}
				}
			}
		}
		if(rD == null)	return 0;
		return rD.targetSpeed.Evaluate(stageNum);
	}

	public int getTargetScale(int stageNum,string tagStr = null) {
		StageData	rD = null;
		foreach(StageData sd in stageData) {
			if(sd.stageRange.isRangeIn(stageNum) && sd.targetScaleUse) {
				if(rD == null || rD.prority <= sd.prority) { 
					if(string.IsNullOrEmpty(tagStr) || sd.tag == tagStr) {
						rD = sd;
					}
				}
			}
		}
		if(rD == null)	return 0;
		// Floored, then clamped to 0..2, so bounds of 0.4 to 2.9 yield 0, 1 or 2.
		int result = Mathf.FloorToInt(Random.Range(rD.targetMinScale.Evaluate(stageNum),rD.targetMaxScale.Evaluate(stageNum)));
		if(result < 0)		result = 0;
		else if(result > 2)	result = 2;
		return result;
	}

}
