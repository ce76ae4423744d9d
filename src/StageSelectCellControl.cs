using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One check point cell of the classic and single stage select (StageSelectPageControl, 12 a
/// page). Cell n is the check point of stage n*5: its start stage, and when cleared its score and
/// arrows; its button (DCSimpltButton) sends n to the page, which charges CheckPointCost[n] coins.
/// </summary>
public class StageSelectCellControl : DCObject
{
	
	/// <summary>
	/// The cleared tabs.
	/// 0:not cleared, 1:cleared
	/// </summary>
	public GameObject[] clearedTabs;
	
	public int checkPointNum;
	public bool isCleared;
	
	///<summary>
	///the stage this check point starts at
	///</summary> 
	public UILabel stageNumLabel;
	
	///<summary>
	///score view
	///</summary> 
	public UILabel scoreLabel;
	///<summary>
	///arrow view
	///</summary> 
	public UILabel arrowLabel;
	///<summary>
	///cost view
	///</summary> 
	public UILabel costLabel;
	public UIButton checkpointBtn;
	
	public string enableBtnName;
	public string disableBtnName;
	
	public void setInteractNum(int num)
	{
		checkPointNum = num;
		checkpointBtn.gameObject.GetComponent<DCSimpltButton>().interactID = num.ToString();
	}
	
	public bool IsCleared
	{
		get {
			return isCleared;
		}
		set {
			isCleared = value;
			// The same cost the page charges: past the list's end, its last entry.
			List<int> costs = GameControl.Instance.CheckPointCost;
			costLabel.text = (checkPointNum < costs.Count ? costs[checkPointNum] : costs[costs.Count - 1]).ToString();
			stageNumLabel.text = (checkPointNum * 5 + 1).ToString();
			tabSelect(clearedTabs, isCleared ? 1 : 0);
			if(isCleared)
			{
				CheckPoint cp = GameControl.Instance.userData.getCheckPointRecord(checkPointNum * 5, true);
				scoreLabel.text = cp.ScoreNum.ToString();
				arrowLabel.text = cp.ArrowNum.ToString();
				checkpointBtn.normalSprite = enableBtnName;
			}
			else
			{
				scoreLabel.text = string.Empty;
				arrowLabel.text = string.Empty;
				checkpointBtn.normalSprite = disableBtnName;
			}
		}
	}
	
}
