/*
 * A leaderboard screen shows up to eight score rows from Google Play Games scores. startup
 * registers showRankList on the GPGSControl event, blanks the board and sets isLoading so the tab
 * buttons are ignored. When the event fires, showRankList stores the current mode's daily list in
 * slot 0, resets to tab 0 and fills the rows through SelectTitleAndItem. The next and reverse
 * buttons cycle titleNumber through 0 to 2 and redraw from the matching list slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using mCRC;

public class MoreRankControl : DCObject {
	public GameObject[]		titleObject;			// 선택타이틀
	public Transform[]		itemObject;				// 점수 게시판 아이템

	private int				titleNumber;			// 타이틀 번호
	
	/// <summary>
	/// One list per tab, indexed by titleNumber; a null slot makes SelectTitleAndItem leave every
	/// row blank.
	/// </summary>
	private List<GPGScore>[]	scoreListArray = new List<GPGScore>[3];
	
	private bool isLoading;
	
	private int maxLength = 20;
	

	
	public override void startup() {

		GPGSControl.OnLLBSucceededEvent  += showRankList; // gpgs쪽 LLB 이벤트 등록(ScoreBoard에서 넘어옴)
		GameControl.Instance.adMedManager.HideBanner();

		// Tabs 3 and 4 sit outside the 0 to 2 range that the buttons cycle through, so they only
		// appear before the first data arrives.
		if(PlayGameServices.isSignedIn()) {
			tabSelect(titleObject , 3);
		}
		else {
			tabSelect(titleObject , 4);
		}  
		updateBlankLeaderBoard();
		// This stays true until showRankList runs, so the buttons do nothing while the event is
		// still pending.
		isLoading = true;
	}

	public override void quit() {
		// Without this, the handler stays on the event, and a later startup would add a second
		// one.
		GPGSControl.OnLLBSucceededEvent  -= showRankList; // gpgs쪽 LLB 이벤트 해제(ScoreBoard에서 넘어옴)
	}


	//	게임 모드 구하기 
	private int gameModeNumber() {
		// singleMode and any other mode fall through to 0.
		if(GameControl.Instance.gameMode == DCGameMode.classicMode)
			return 1;
		else if(GameControl.Instance.gameMode == DCGameMode.masterMode)
			return 2;
		else if( GameControl.Instance.gameMode == DCGameMode.huntingMode ) {
			return 3;
		}
		else if( GameControl.Instance.gameMode == DCGameMode.kokMode ) {
			return 4;
		}
		else	
			return 0;
	}


	public void  showRankList(){
		isLoading = false; //로딩 프로그레스에서 복구.

		// Only slot 0 is assigned here, and a mode not listed leaves slot 0 unchanged.
		switch (GameControl.Instance.gameMode) {
		case DCGameMode.classicMode:			
			scoreListArray[0] = GPGSControl.Instance.dailyScores;	// 클래식 모드		
			break;						
		case DCGameMode.singleMode:				
			scoreListArray[0]	= GPGSControl.Instance.dailySingleScores;	// 싱글모드
			break;						
		case DCGameMode.masterMode:			
			scoreListArray[0]	= GPGSControl.Instance.dailyMasterScores;	// 마스터 모드		
			break;						
		case DCGameMode.huntingMode:			
			scoreListArray[0]	= GPGSControl.Instance.dailyHuntingScores;	// 헌팅 모드	
			break;	
		case DCGameMode.kokMode:
			scoreListArray[0] = GPGSControl.Instance.dailyKOKScores;// KOK 모드
			break;						

		}

			
		titleNumber	= 0;
		tabSelect(titleObject , titleNumber);
		SelectTitleAndItem (scoreListArray[titleNumber]);
	}

	private void SelectTitleAndItem(List<GPGScore> scoreList) {
		//전체 랭킹 갱신
		for( int i = 0; i < 8; i++ )
			updateLeaderBoard(i, null, false);

		//시그인이 안되 있거나 리스트가 없을 경우 전체 랭킹 못 불러옴.
		if( scoreList == null || !PlayGameServices.isSignedIn() || scoreList.Count == 0)
			return;

		// Ends as the rank of the last entry among the first eight, or fewer if the list is
		// shorter, marking the lowest rank the top rows can show.
		int rankMax = 0;
		for( int i = 0; i < 8; i++) {
			if( scoreList.Count <= i )
				break;
			rankMax = (int)scoreList[i].rank;
		}
		GPGScore myScore = scoreList.Find( (GPGScore GPGS) => { return GPGS.playerId == GameControl.userID; } );
			
		//아직 점수 등록을 못한 상황. 전체랭킹 밖으로 밀림.
		if( myScore == null ) {
			for( int i = 0; i < 8; i++ )
				updateLeaderBoard(i, null, false);
			return;
		}
			
		// Index of the player's own entry, which is found by the same playerId test as Find above.
		int myIndex = 0;
		foreach(GPGScore score in scoreList) {
			if(score.playerId == GameControl.userID)
				break;
			myIndex++;
		}
		//내 랭킹이 7루저 밖일 경우
		if( (int)myScore.rank > rankMax) {
			for( int i = myIndex-7; i < myIndex; i++ ) {
				updateLeaderBoard(i-(myIndex-7), scoreList[i], false);
			}
			updateLeaderBoard(7, myScore, true);
			return;
		}
			
		//전체 랭킹 안에 있을 때
		for( int i = 0; i < 8; i++ ) {
			if( i >= scoreList.Count ) {
				updateLeaderBoard(i, null, false);
				continue;
			}
			updateLeaderBoard(i, scoreList[i], (scoreList[i] == myScore)? true : false );
		}
	}
		
	private void updateBlankLeaderBoard() {
		for( int i = 0; i < 8; i++) {
			updateLeaderBoard(i, null, false);
		}
	}
		
	private void updateLeaderBoard(int num, GPGScore score, bool isMark) {
		//리더보드 빈칸
		if( score == null ) {
			//UILabel rank pos score
			itemObject[num].Find("Label-no").GetComponent<UILabel>().text 	  = string.Empty;
			itemObject[num].Find("Label-name").GetComponent<UILabel>().text   = string.Empty;
			itemObject[num].Find("Label-score").GetComponent<UILabel>().text  = string.Empty;
		}
		else {
			// The two branches differ only in the colour tag; [-] closes the tag after each value.
			if(isMark) {
				itemObject[num].Find("Label-no").GetComponent<UILabel>().text 	  = string.Format("[ffff55]#{0}[-]",score.rank);
				itemObject[num].Find("Label-name").GetComponent<UILabel>().text   = string.Format("[ffff55]{0}[-]",MultiLangCorrect.getCorrectString(score.displayName));
				itemObject[num].Find("Label-score").GetComponent<UILabel>().text  = string.Format("[ffff55]{0}[-]",score.value);
			}
			else {
				itemObject[num].Find("Label-no").GetComponent<UILabel>().text 	  = string.Format("[ffffff]#{0}[-]",score.rank);
				itemObject[num].Find("Label-name").GetComponent<UILabel>().text   = string.Format("[ffffff]{0}[-]",MultiLangCorrect.getCorrectString(score.displayName));
				itemObject[num].Find("Label-score").GetComponent<UILabel>().text  = string.Format("[ffffff]{0}[-]",score.value);
			}
		}
	}
//-----------------------------------------------------------------//
// slide callback
//-----------------------------------------------------------------//	
	public void buttonAct_reverse() {
		if (isLoading) return;   //로딩 중이면 씹는다.

		titleNumber--;
		// Wraps downward, so from tab 0 this goes to 2.
		if( titleNumber<0 ) titleNumber = 2;
		
		tabSelect(titleObject , titleNumber);


		SelectTitleAndItem (scoreListArray[titleNumber]);


	}

	public void buttonAct_next() {
		if (isLoading) return;   //로딩 중이면 씹는다.

		titleNumber++;
		// Wraps upward, so from tab 2 this goes to 0.
		if( titleNumber>2 ) titleNumber = 0;

		tabSelect(titleObject , titleNumber);


		SelectTitleAndItem (scoreListArray[titleNumber]);

	}
}
