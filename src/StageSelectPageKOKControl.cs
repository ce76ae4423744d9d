/*
 * Stage select page for the KOK mode: eight pages of sixteen checkpoint cells, one per stage index
 * rather than every fifth stage. It keeps its page number in stageSelPageKOK and marks cells
 * cleared from kokCheckPoint. Records below the highest cleared stage are back-filled much as on
 * the single and classic page. Each start costs a flat ten rubies. StageSelectKOKCellControl reads
 * these same records when its IsCleared is set.
 */
using UnityEngine;


public class StageSelectPageKOKControl : UIMenuControl {
	
	/// <summary>
	/// The menu UIPanel. used by set panelClipping()
	/// </summary>
	public UIPanel stagePanel;
	
	public GameObject gridObject;
	
	/// <summary>
	/// The checkpoint button list.
	/// </summary>
	public StageSelectKOKCellControl[] checkPointBtn;
	public UISprite[] pageIndicator;
	
	
	public GameObject pagePopAnimAnchor;
	/// <summary>
	/// Lets startup run panelClipResize only on its first call.
	/// </summary>
	private bool isStartedSS = false;
	
	/// <summary>
	///  pagination For SingleVersion
	/// </summary>
	public void buttonAct_page1()
	{
		updatePage(0);
	}
	
	public void buttonAct_page2()
	{
		updatePage(1);
	}
	
	public void buttonAct_page3()
	{
		updatePage(2);
	}
	
	public void buttonAct_page4()
	{
		updatePage(3);
	}
	
	public void buttonAct_page5()
	{
		updatePage(4);
	}
	
	public void buttonAct_page6()
	{
		updatePage(5);
	}
	
	public void buttonAct_page7()
	{
		updatePage(6);
	}
	
	public void buttonAct_page8()
	{
		updatePage(7);
	}
	
	/// <summary>
	///  new game button ( game start ) 
	/// </summary>
	public void buttonAct_newStart()
	{
		startStage(0);
	}
	
	public void updatePage(int num)
	{
		GameControl.Instance.userData.stageSelPageKOK = num;
		CheckpointBtnInit();
		navigatorUpdate();
		// QueueMode.PlayNow starts a copy of the pop animation immediately, even if one is already
		// playing.
		pagePopAnimAnchor.animation.PlayQueued("ui-stageSelect-pagePop",QueueMode.PlayNow);
	}
	/// <summary>
	/// resize panel and body for clipping
	/// </summary>
	public void panelClipResize ()
	{
		int topMargin = AppControl.Instance.topBannerSize;
		topMargin = 0;
		
		UIRoot uiRoot = GetUIRoot(gameObject);
		
		//150 is a tab size , 50 is a title size , 10 is screen size * 0.04 ( for margin )
		int panelHeight = uiRoot.activeHeight - 150 - 50 - topMargin - Mathf.FloorToInt(uiRoot.activeHeight * 0.04f);
		// Example: with activeHeight 1280, the margin is 51, panelHeight is 1029, and centerOffset
		// is (100 - 151) / 2 = -25 after integer truncation.
		int centerOffset = (100 - (topMargin + 50 + 50 + Mathf.FloorToInt(uiRoot.activeHeight * 0.04f)))/2;
	}
	/// <summary>
	/// This method updates the navigator.
	/// </summary>
	public void navigatorUpdate()
	{
		for(int i = 0 ; i < pageIndicator.Length ; i++)
		{
			// Only the indicator at the saved KOK page index is active.
			pageIndicator[i].gameObject.SetActive(i == GameControl.Instance.userData.stageSelPageKOK ? true : false);
		}
	
	}
	
	/// <summary>
	/// This method state the Checkpoint button.
	/// </summary>
	public void CheckpointBtnInit()
	{
		UserData udata = GameControl.Instance.userData;
		// previousStage ends as the highest stageNum among cleared KOK records, or 0 if there are
		// none.
		int previousStage = 0;
		int pageID = 0;
		pageID = udata.stageSelPageKOK;
		if(udata.kokCheckPoint != null)
		{
			foreach(CheckPoint cp in udata.kokCheckPoint)
			{
				if(cp.stageNum > previousStage && cp.isCleared)
				{
					previousStage = cp.stageNum;
				}
			}
		}

		// Indices here are zero-based stage numbers with no step of five. Example: pageID 2, i 3
		// gives num 35, whose neighbours are 34 and 36.
		for(int i =0; i < 16; i++)
		{
			int num = i + pageID*16;
			CheckPoint checkPoint = udata.getKOKCheckPointRecord(num);
			// This must precede IsCleared, because the cell reads its record by the number set
			// here.
			checkPointBtn[i].setInteractNum(num);
			if(null != checkPoint)
			{
				
				// An uncleared record below the highest cleared stage is marked cleared with its
				// neighbours' integer averages, or 12 arrows and score 0 if either neighbour is
				// missing.
				if(num < previousStage && !checkPoint.isCleared)
				{
					CheckPoint prevPoint = udata.getKOKCheckPointRecord(num - 1);
					CheckPoint nextPoint = udata.getKOKCheckPointRecord(num + 1);
					
					if(null != prevPoint && null != nextPoint)
					{
						checkPoint.ArrowNum = (nextPoint.ArrowNum + prevPoint.ArrowNum)/2;
						checkPoint.ScoreNum = (nextPoint.ScoreNum + prevPoint.ScoreNum)/2;
					}
					else
					{
						checkPoint.ArrowNum = 12;
						checkPoint.ScoreNum = 0;
					}
					checkPoint.isCleared = true;
				}
				
				checkPointBtn[i].IsCleared = checkPoint.isCleared;
			}else if(num < previousStage)
			{
				// A missing record below the highest cleared stage is created the same way and
				// added to kokCheckPoint, so later passes find it.
				CheckPoint newcp = new CheckPoint();
				newcp.stageNum = num;
				CheckPoint prevPoint = udata.getKOKCheckPointRecord(num - 1);
				CheckPoint nextPoint = udata.getKOKCheckPointRecord(num + 1);

				if(null != prevPoint && null != nextPoint)
				{
					newcp.ArrowNum = (nextPoint.ArrowNum + prevPoint.ArrowNum)/2;
					newcp.ScoreNum = (nextPoint.ScoreNum + prevPoint.ScoreNum)/2;
				}
				else
				{
					newcp.ArrowNum = 12;
					newcp.ScoreNum = 0;
				}
				newcp.isCleared = true;
				udata.kokCheckPoint.Add(newcp);
				checkPointBtn[i].IsCleared = true;
			}
			else
			{
				checkPointBtn[i].IsCleared = false;
			}
		}
	}
	
	
	// this is call from DCObjectProvider.Instance.
	//this child class has some contents which need to be initialized after set as first topObject 
	//initialize here ...
	public override void startup()
	{
		// The resize runs only on the first startup, but the cells and indicator are rebuilt every
		// time.
		if(!isStartedSS)
		{
			panelClipResize();
		}
		base.startup();
		isStartedSS = true;
		
		CheckpointBtnInit();
		navigatorUpdate();
	}
	
	
	// message event can be received in UIMenuControl.cs, OnBecameTopObject
	public override void message(DCMsgType msg ,object arg )
	{
		switch(msg)
		{
		case DCMsgType.interact:
			int id = int.Parse(arg as string);
			startStage(id);
			break;
		}
	}
	
	void startStage(int checkPointID)
	{
		UserData udata = GameControl.Instance.userData;

		// IDs at or beyond getCheckPointCount do nothing; negative IDs skip the clearance and
		// payment checks.
		if(checkPointID < udata.getCheckPointCount())
		{
			if(checkPointID >= 0)
			{
				CheckPoint cp = udata.getKOKCheckPointRecord(checkPointID);
				if(!cp.isCleared)
				{
					return ;
				}
		
				// The flat 10 rubies matches the cells' cost label. A shortfall opens the
				// rubyNotEnough dialog and the stage does not start.
				if(udata.RubyNum >= 10)
				{
					udata.RubyNum = udata.RubyNum - 10;
					GameControl.Instance.saveUserData();
				}else
				{
					SwitchDlgControl sdc = DCObjectProvider.Instance.getObject(DCObjectType.switchDlg) as SwitchDlgControl;
					sdc.DialogueType = SwitchDlgControl.DlgType.rubyNotEnough;
					sdc.startup();
					return ;
				}
			}
			
			// The stage info step is entered only after the ruby deduction has been saved, and
			// every start increments three achievements by one.
			GameControl.Instance.nextGameStep(DCGameStep.stageInfo,checkPointID);
			PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_1",1);
			PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_2",1);
			PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_3",1);
			
		}
	}
	
}
