/*
 * One cell of the KOK stage grid. setInteractNum binds the cell to a checkpoint index and gives
 * the button that ID. Setting IsCleared then restyles the tabs, labels, circle, button sprite and
 * button normal sprite from that checkpoint's saved record.
 */
using UnityEngine;

public class StageSelectKOKCellControl : DCObject
{
	
	/// <summary>
	/// The cleared tabs.
	/// 0:none, 1:small 2:cross
	/// </summary>
	public GameObject[] clearedTabs;
	
	public int checkPointNum;
	public bool isCleared;
	
	
	///<summary>
	///number view
	///</summary> 
	public UILabel stageNumLabel;
	
	///<summary>
	///score view
	///</summary> 
	public UILabel scoreLabel;
	///<summary>
	///cost view
	///</summary> 
	public UILabel costLabel;
	public UILabel costStartLabel;
	public UIButton checkpointBtn;
	public UISprite circleSprite;
	public UISprite btnSprite;
	
	public string startBtnName;
	public string enableCircleName;
	public string enableBtnName;
	public string disableCircleName;
	public string disableBtnName;
	
	public void setInteractNum(int num)
	{
		checkPointNum = num;
		// The page's message handler parses this ID with int.Parse, so it stays the plain index
		// string.
		checkpointBtn.gameObject.GetComponent<DCSimpltButton>().interactID = num.ToString();
	}
	
	public bool IsCleared
	{
		get {
			return isCleared;
		}
		set {
			isCleared = value;
			if(isCleared)
			{
				// The record is looked up by checkPointNum, so setInteractNum must run before
				// IsCleared is set, as the page's CheckpointBtnInit does. A cleared record with
				// stageNum 0 gets the cross tab, no number and the start button sprite.
				UserData udata = GameControl.Instance.userData;
				CheckPoint cp = udata.getKOKCheckPointRecord(checkPointNum);
				if(cp.stageNum == 0)
				{
					tabSelect(clearedTabs,2);
					stageNumLabel.text = string.Empty;
				}
				else
				{
					tabSelect(clearedTabs,1);
					// Stage numbers are shown one-based: stageNum 4 displays 5.
					stageNumLabel.text = string.Format("      {0}",(cp.stageNum + 1).ToString());
				}
				scoreLabel.text = cp.ScoreNum.ToString();
				// Both cost labels show a fixed 10, the ruby price the KOK page's startStage
				// charges.
				costLabel.text = 10.ToString();
				if(costStartLabel != null)
				{
					costStartLabel.text = 10.ToString();
				}
				if(circleSprite != null)
				{
					circleSprite.spriteName = enableCircleName;
					circleSprite.MakePixelPerfect();
				}
				
				if(btnSprite != null)
				{
					if(cp.stageNum == 0)
					{
						btnSprite.spriteName = startBtnName;
					}
					else
					{
						btnSprite.spriteName = enableBtnName;
					}
					btnSprite.MakePixelPerfect();
				}
				
				if(cp.stageNum == 0)
				{
					checkpointBtn.normalSprite = startBtnName;
				}
				else
				{
					checkpointBtn.normalSprite = enableBtnName;
				}
			}
			else
			{
				tabSelect(clearedTabs,0);
				// Uncleared cells show their one-based index, so index 0 shows 1.
				stageNumLabel.text = (checkPointNum+1).ToString();
				if(circleSprite != null)
				{
					circleSprite.spriteName = disableCircleName;
					circleSprite.MakePixelPerfect();
				}
				
				if(btnSprite != null)
				{
					btnSprite.spriteName = disableBtnName;
					btnSprite.MakePixelPerfect();
				}
				checkpointBtn.normalSprite = disableBtnName;
			}
		}
	}
	
}
