/*
 * Drives startup: a coroutine downloads a version number, and unless it exceeds currentVersion,
 * login starts by queuing an "auth" entity. Update processes the queue each frame and starts at
 * most one standby entity whose group is idle. Play Games callbacks finish the entity held in
 * currentTransmitEntity. A successful login queues five daily leaderboard loads and a final step
 * that raises onNextSceneEvent, and nextScene then loads the game scene. Login or load failures
 * raise that event directly.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;


//************************************
//서버 통신 관련 클래스
//************************************

public class UserDataControl : MonoBehaviour {
	
	/// <summary>
	/// Compared with the integer that versionCheck downloads. A larger remote number shows
	/// updateObject instead of logging in.
	/// </summary>
	int currentVersion = 22;
	/// <summary>
	/// Pending work items, processed in list order by transmitQueueUpdate. A completed entity stays
	/// here until a later frame removes it.
	/// </summary>
	List<TransmitEntity> transmitQueue = new List<TransmitEntity>();
	/// <summary>
	/// The entity whose result the Play Games callbacks write. It is set when a transmit starts,
	/// and the callbacks assume it is still the request in flight.
	/// </summary>
	TransmitEntity currentTransmitEntity;
	public GameObject connectFailedObject;
	public GameObject loginFailedObject;
	public GameObject updateObject;
	
	//login & connect complate event
	private static event DCHandler.Handler onNextSceneEvent;
	/// <summary>
	/// Static event with the same duplicate-blocking add as the credit event. It is raised when
	/// login and leaderboard loading finish or are abandoned.
	/// </summary>
	public static event DCHandler.Handler OnNextSceneEvent {   //next scene event
		add {
			if (onNextSceneEvent==null || !onNextSceneEvent.GetInvocationList().Contains(value))
				onNextSceneEvent+=value;
		}
		remove {
			onNextSceneEvent-=value;
		}
	}
	private static event DCHandler.HandlerString onCurrentStateEvent;
	public static event DCHandler.HandlerString OnCurrentStateEvent { //현재진행중인 프로세스 리턴
		add {
			if (onCurrentStateEvent==null || !onCurrentStateEvent.GetInvocationList().Contains(value))
				onCurrentStateEvent+=value;
		}
		remove {
			onCurrentStateEvent-=value;
		}
	}
	
	
	/// <summary>
	/// Subscribes the scene change first, then starts the version check, which leads to login.
	/// </summary>
	void Start() {
		OnNextSceneEvent += nextScene;
		StartCoroutine("versionCheck");
	}
	
	//! 로그인과 리더보드 로딩이 끝나면 게임 씬으로 넘어간다.
	void nextScene() {
		// Reached through onNextSceneEvent and loads the scene named game.
		Application.LoadLevel("game");
	}
	
	void Update() {
		transmitQueueUpdate();
	}
	
	void addHandler() {

		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;

		GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
		GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
	}
	
	void removeHandler() {
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
		GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
	}
	
	/// <summary>
	/// Acts on at most one entity per frame. It removes the first completed one, or starts the
	/// first standby one whose group has no transmitting entity earlier in the list. Breaking right
	/// after Remove keeps the foreach from going on over a changed list. busyGroup holds one bit
	/// per group, so group 0 adds 1 and group 3 adds 8. Shift counts use their low five bits, so
	/// groups 0 to 31 get distinct bits.
	/// </summary>
	void transmitQueueUpdate() {
		int busyGroup = 0;
		
		foreach(TransmitEntity tEntity in transmitQueue) {
			if (tEntity.tState == TransState.complete) {
				transmitQueue.Remove(tEntity);
				break;
			}
			
			if (tEntity.tState == TransState.transmit)
				busyGroup = busyGroup | (1 << tEntity.groupID);
			
			if (tEntity.tState == TransState.standby && (busyGroup & (1 << tEntity.groupID)) == 0) {
				executeTransmit(tEntity);
				break;
			}
		}
	}
	
	void executeTransmit(TransmitEntity te) {
		
		Debug.Log("--------------------------------------------- " + te.transmitType + "-------");
		
		// Recorded before dispatch because the callbacks read it to learn which request they
		// answer.
		currentTransmitEntity = te;
		// Auth stays in transmit until a GPGManager auth callback completes it. The handlers are
		// attached here so the later score loads are heard too.
		if (te.transmitType == "auth") {
			if (onCurrentStateEvent != null) onCurrentStateEvent("GooglePlayGameService Login..");
			PlayGameServices.authenticate();
			te.tState = TransState.transmit;
			
			addHandler();
		}
		else if (te.transmitType == "leaderboardUpdate") {
			// The final queued step. It completes at once and fires the next-scene event.
			leaderboardDataUpdate();
			te.tState = TransState.complete;
		} 
		else if (te.transmitType == "dailyLeaderBoard") {
			if (onCurrentStateEvent != null) onCurrentStateEvent("Classic LeaderBoard Loading..");
			// When the player is not signed in, the load is skipped and marked complete so the
			// queue moves on.
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.loadScoresForLeaderboard ("YOUR_CLASSIC_LEADERBOARD_ID", GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			} else {
				te.tState = TransState.complete;
			}
		}
		else if (te.transmitType == "dailySingleLeaderBoard") {
			if (onCurrentStateEvent != null) onCurrentStateEvent("Single LeaderBoard Loading..");
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.loadScoresForLeaderboard ("YOUR_SINGLE_LEADERBOARD_ID", GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			} else {
				te.tState = TransState.complete;
			}
		}
		else if (te.transmitType == "dailyMasterLeaderBoard") {
			if (onCurrentStateEvent != null) onCurrentStateEvent("Marter LeaderBoard Loading..");
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.loadScoresForLeaderboard ("YOUR_MASTER_LEADERBOARD_ID", GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			} else {
				te.tState = TransState.complete;
			}
		}
		else if (te.transmitType == "dailyHuntingLeaderBoard") {
			if (onCurrentStateEvent != null) onCurrentStateEvent("Hunting LeaderBoard Loading..");
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.loadScoresForLeaderboard ("YOUR_HUNTING_LEADERBOARD_ID", GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			} else {
				te.tState = TransState.complete;
			}
		}
		else if (te.transmitType == "dailyKOKLeaderBoard") {
			if (onCurrentStateEvent != null) onCurrentStateEvent("King of kings LeaderBoard Loading..");
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.loadScoresForLeaderboard ("YOUR_KOK_LEADERBOARD_ID", GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			} else {
				te.tState = TransState.complete;
			}
		}
	}
	
	/// <summary>
	/// Ignores a request when an entity with the same type and group is already queued, in any
	/// state. A second login request is dropped while auth is pending or not yet removed.
	/// </summary>
	public void addTransmit(string tType, int groupID) {
		bool canAdd = true;
		foreach(TransmitEntity tEntity in transmitQueue) {
			if (tEntity.transmitType == tType && tEntity.groupID == groupID) {
				canAdd = false;
				break;
			}
		}
		if (canAdd == true)
			transmitQueue.Add(new TransmitEntity(tType, groupID));
	}
	
	void leaderboardDataUpdate() {
		// Detaches the Play Games handlers before leaving for the next scene.
		removeHandler();
		if (onNextSceneEvent != null) onNextSceneEvent();
	}
	
	void loadScoresSucceededEvent(List<GPGScore> scores) {
		// Picks the local player's entry by matching GameControl.userID. If the player is not
		// listed, nothing is stored and the load just completes.
		GPGScore myScore = scores.Find(score=>score.playerId==GameControl.userID);


		if (myScore == null) {
			//열심히 찾았지만 음슴
			currentTransmitEntity.tState = TransState.complete; 
			return;
		}
		
		// Each leaderboard type writes its rank and score, truncated to int, under its own pair of
		// rank table keys.
		if (currentTransmitEntity.transmitType == "dailyLeaderBoard") {
			GameControl.addRankTable("DailyRank", myScore==null?0:(int)myScore.rank);
			GameControl.addRankTable("DailyScore", myScore==null?0:(int)myScore.value);
		}
		else if (currentTransmitEntity.transmitType == "dailySingleLeaderBoard") {
			GameControl.addRankTable("DailySingleRank", myScore==null?0:(int)myScore.rank);
			GameControl.addRankTable("DailySingleScore", myScore==null?0:(int)myScore.value);
		}
		else if (currentTransmitEntity.transmitType == "dailyMasterLeaderBoard") {
			GameControl.addRankTable("DailyMasterRank", myScore==null?0:(int)myScore.rank);
			GameControl.addRankTable("DailyMasterScore", myScore==null?0:(int)myScore.value);
		}
		else if (currentTransmitEntity.transmitType == "dailyHuntingLeaderBoard") {
			GameControl.addRankTable("DailyHuntingRank", myScore==null?0:(int)myScore.rank);
			GameControl.addRankTable("DailyHuntingScore", myScore==null?0:(int)myScore.value);
		}
		else if (currentTransmitEntity.transmitType == "dailyKOKLeaderBoard") {
			GameControl.addRankTable("DailyKOKRank", myScore==null?0:(int)myScore.rank);
			GameControl.addRankTable("DailyKOKScore", myScore==null?0:(int)myScore.value);
		}

		currentTransmitEntity.tState = TransState.complete; 
	}
	
	/// <summary>
	/// Stores the player's id and name and completes auth. It then queues the five daily loads and
	/// the final update step in group 0, so they run one at a time in this order.
	/// </summary>
	void authenticationSucceededEvent(string param) {
		
		GameControl.userID = PlayGameServices.getLocalPlayerInfo().playerId;
		GameControl.userName = PlayGameServices.getLocalPlayerInfo().name;
		
		currentTransmitEntity.tState = TransState.complete;

		addTransmit("dailyLeaderBoard", 0);
		addTransmit("dailySingleLeaderBoard", 0);
		addTransmit("dailyMasterLeaderBoard", 0);
		addTransmit("dailyHuntingLeaderBoard", 0);
		addTransmit("dailyKOKLeaderBoard", 0);

		addTransmit("leaderboardUpdate", 0);
		
	}
	
	/// <summary>
	/// Falls back to a default id and name, then leaves for the next scene without loading any
	/// leaderboard.
	/// </summary>
	void authenticationFailedEvent(string error) {
		
		GameControl.userID = "0000";
		GameControl.userName = "Player";
		
		currentTransmitEntity.tState = TransState.complete;
		
		removeHandler();
		
		if (onNextSceneEvent != null) onNextSceneEvent();
	}
	
	/// <summary>
	/// Writes zero rank and score for the failed board. It then clears the whole queue, which drops
	/// the remaining loads and the leaderboardUpdate step, and goes straight to the next scene.
	/// </summary>
	void loadScoresFailedEvent(string leaderboardId, string error) {
		
		Debug.Log("loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
		
		if (currentTransmitEntity.transmitType == "dailyLeaderBoard") {
			GameControl.addRankTable("DailyRank", 0);
			GameControl.addRankTable("DailyScore", 0);
		}
		else if (currentTransmitEntity.transmitType == "dailySingleLeaderBoard") {
			GameControl.addRankTable("DailySingleRank", 0);
			GameControl.addRankTable("DailySingleScore", 0);
		}
		else if (currentTransmitEntity.transmitType == "dailyMasterLeaderBoard") {
			GameControl.addRankTable("DailyMasterRank", 0);
			GameControl.addRankTable("DailyMasterScore", 0);
		}
		else if (currentTransmitEntity.transmitType == "dailyHuntingLeaderBoard") {
			GameControl.addRankTable("DailyHuntingRank", 0);
			GameControl.addRankTable("DailyHuntingScore", 0);
		}
		else if (currentTransmitEntity.transmitType == "dailyKOKLeaderBoard") {
			GameControl.addRankTable("DailyKOKRank", 0);
			GameControl.addRankTable("DailyKOKScore", 0);
		}
		currentTransmitEntity.tState = TransState.complete;
		
		transmitQueue.Clear();
		
		removeHandler();
		
		if (onNextSceneEvent != null) onNextSceneEvent();
	}
	
	public void loginStart() {
		addTransmit("auth", 0);
	}

	public void connectStart() {
		loginStart();
	}
	
	/// <summary>
	/// A network error and text that Convert.ToInt32 cannot parse both fall through to login. Only
	/// a number larger than currentVersion stops here: it shows updateObject, and login never
	/// starts.
	/// </summary>
	IEnumerator versionCheck() {
		string path = "http://updates.example/game/ACCV.php";
		WWW www = new WWW (path);
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error)) {
			loginStart();
		} else {
			try {
				int versionNum = Convert.ToInt32(www.text);
				if (versionNum > currentVersion) {
					updateObject.SetActive(true);
				} else {
					loginStart();
				}
			} catch (Exception e) {
				Debug.Log(e.ToString());
				loginStart();
			}
		}
	}
	
	/// <summary>
	/// Login through Unity's Social API. Success fires the next-scene event directly, and failure
	/// shows loginFailedObject.
	/// </summary>
	void Authenticate()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				if (onNextSceneEvent != null) onNextSceneEvent();
			}
			else {
				// Contact your provider that you are unable to authenticate;
				// consider disabling leaderboards and achievements in your game.
				loginFailedObject.SetActive(true);
			}
		});
	}
}
