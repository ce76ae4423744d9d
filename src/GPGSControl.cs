/*
 * Queues Google Play Games requests (sign-in, player id lookup, leaderboard score loads and score
 * submissions) and runs them from Update, one at a time per group, storing the loaded scores and
 * the player's own rank and score. Callers enqueue work through addTransmit or GPGSAuth. Each
 * frame, transmitQueueUpdate either removes a finished entry or starts a waiting one through
 * executeTransmit. Asynchronous calls leave their entry in the transmit state until a GPGManager
 * callback, subscribed in Start, marks currentTransmitEntity complete. The leaderboardUpdate entry
 * refreshes the rank and trophy views and raises OnLLBSucceededEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GPGSControl : MonoBehaviour {
	/// <summary>
	/// Score lists per leaderboard and time scope. Each is replaced by the list a successful load
	/// returns, and is set to null when that load fails.
	/// </summary>
	public List<GPGScore> dailyScores;
	public List<GPGScore> weeklyScores;
	public List<GPGScore> alltimeScores;
	public List<GPGScore> dailySingleScores;
	public List<GPGScore> weeklySingleScores;
	public List<GPGScore> alltimeSingleScores;
	
	public List<GPGScore> dailyMasterScores;
	public List<GPGScore> weeklyMasterScores;
	public List<GPGScore> alltimeMasterScores;
	
	public List<GPGScore> dailyHuntingScores;
	public List<GPGScore> weeklyHuntingScores;
	public List<GPGScore> alltimeHuntingScores;

	public List<GPGScore> dailyKOKScores;
	public List<GPGScore> weeklyKOKScores;
	public List<GPGScore> alltimeKOKScores;

	
	/// <summary>
	/// Singleton backing field, set by Awake or lazily by Instance.
	/// </summary>
	private static GPGSControl _instance;
	/// <summary>
	/// Pending and in-flight requests in insertion order. Finished entries stay here until
	/// transmitQueueUpdate removes them, one per frame.
	/// </summary>
	public List<TransmitEntity> transmitQueue = new List<TransmitEntity>();
	/// <summary>
	/// Entry most recently started by executeTransmit. The GPGManager callbacks complete this
	/// entry, whatever leaderboard the callback itself reports.
	/// </summary>
	TransmitEntity currentTransmitEntity;
	
	/// <summary>
	/// Enqueues a request unless an entry with the same type and group is already queued, in any
	/// state, so repeated calls while a request is pending add nothing. For example, calling
	/// addTransmit("auth",0) twice leaves a single auth entry.
	/// </summary>
	public void addTransmit(string tType, int groupID)
	{
		bool isadd = true;
		foreach (var t in transmitQueue) {
			if(t.transmitType==tType&&t.groupID==groupID){
				isadd = false;
				break;
			}
		}
		if(isadd){
			transmitQueue.Add(new TransmitEntity(tType,groupID));
		}
	}
	
	/// <summary>
	/// Same as the two-argument overload, but arg (the score for submit types) is part of the
	/// duplicate check, so submitting 100 and then 120 to one group queues two entries.
	/// </summary>
	public void addTransmit(string tType, int arg, int groupID)
	{
		bool isadd = true;
		foreach (var t in transmitQueue) {
			if(t.transmitType==tType&&t.arg==arg&&t.groupID==groupID){
				isadd = false;
				break;
			}
		}
		if(isadd){
			transmitQueue.Add(new TransmitEntity(tType,arg,groupID));
		}
	}
	
	
	/// <summary>
	/// Returns the cached instance, else the first GPGSControl found in the scene, else a new
	/// GameObject carrying a freshly added component.
	/// </summary>
	public static GPGSControl Instance {
		get { 
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(GPGSControl)) as GPGSControl;
				if (_instance == null) {
					_instance = new GameObject("GPGSControl").AddComponent<GPGSControl>();
				}
			}
			return _instance; 
		}
	}
	
	
	/// <summary>
	/// Registers this component as the singleton and starts the score lists empty. Only the main,
	/// single, master and hunting lists are created here.
	/// </summary>
	void Awake(){
		
		_instance = this.gameObject.GetComponent<GPGSControl> ();
		
		dailyScores = new List<GPGScore> ();
		weeklyScores= new List<GPGScore> ();
		alltimeScores= new List<GPGScore> ();
		dailySingleScores= new List<GPGScore> ();
		weeklySingleScores= new List<GPGScore> ();
		alltimeSingleScores= new List<GPGScore> ();
		
		dailyMasterScores= new List<GPGScore> ();
		weeklyMasterScores= new List<GPGScore> ();
		alltimeMasterScores= new List<GPGScore> ();
		
		dailyHuntingScores= new List<GPGScore> ();
		weeklyHuntingScores= new List<GPGScore> ();
		alltimeHuntingScores= new List<GPGScore> ();
	}
	
	// Use this for initialization
	void Start () {
		
		// Subscribes to GPGManager results. These handlers are what move an in-flight entry to
		// complete.
		GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
		GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
		GPGManager.submitScoreFailedEvent+= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent+= submitScoreSucceededEvent;
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
	}
	
	/// <summary>
	/// Queues the sign-in sequence in group 0, where entries run strictly in queue order: sign in,
	/// read the player id, load today's main, single, master and hunting boards, then refresh the
	/// views. Because leaderboardUpdate is last, the rank entries written by the loads are in place
	/// before it runs.
	/// </summary>
	public void GPGSAuth(){
		addTransmit("auth",0);
		addTransmit("userID",0);
		addTransmit("dailyLeaderBoard",0);
		addTransmit("dailySingleLeaderBoard",0);
		addTransmit("dailyMasterLeaderBoard",0);
		addTransmit("dailyHuntingLeaderBoard",0);
		addTransmit("leaderboardUpdate",0);

	}
	
	/// <summary>
	/// Unsubscribes the handlers added in Start, so a disabled object no longer receives GPGManager
	/// callbacks.
	/// </summary>
	void OnDisable(){
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
		GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
		GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
	}
		
	
	/// <summary>
	/// Runs one scheduling step per frame. It walks the queue in order, collecting a bit for each
	/// group that has an entry in flight. It removes the first complete entry found, or starts the
	/// first waiting entry whose group bit is clear, and ends the walk either way because the list
	/// cannot change during foreach. Example: a transmitting entry in group 2 sets busyGroup to
	/// 1&lt;&lt;2 = 4, so a later waiting group-2 entry gives 4 &amp; 4 = 4 and is skipped, while a
	/// group-0 entry gives 4 &amp; 1 = 0 and starts.
	/// </summary>
	void transmitQueueUpdate(){
		int busyGroup = 0;
		foreach (var te in transmitQueue) {
			if(te.tState == TransState.complete){
				transmitQueue.Remove(te);
				break;
			}else if(te.tState == TransState.transmit){
				// groupID should lie in 0 to 31, because C# uses only the low five bits of an int
				// shift count, so group 32 would share bit 0 with group 0.
				busyGroup = busyGroup | (1<<te.groupID);
			}
			
			if(te.tState == TransState.waiting && (busyGroup & (1<<te.groupID))==0){
				executeTransmit(te);
				break;
			}
		}
	}

	void executeTransmit(TransmitEntity te){
		// Recorded before dispatch so the asynchronous callbacks can find the entry they answer.
		currentTransmitEntity = te;
		// Synchronous cases, and every case reached while signed out, complete at once. Calls that
		// wait for a GPGManager callback set transmit instead. A type with no case leaves the
		// entry waiting.
		switch (te.transmitType) {
		case "auth":
			if(!PlayGameServices.isSignedIn()){
				// authenticate answers through authenticationSucceededEvent or
				// authenticationFailedEvent, which complete this entry.
				PlayGameServices.authenticate();
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
		case "userID":
			if(PlayGameServices.isSignedIn()){
				// The player id stored here is what loadScoresSucceededEvent matches against to
				// find the player's own row.
				GameControl.userID = PlayGameServices.getLocalPlayerInfo().playerId;
				te.tState = TransState.complete;
			}else{
				// Completes even when signed out so the group is not held up; GameControl.userID
				// keeps its previous value.
				te.tState = TransState.complete;
			}
			break;

		case "leaderboardUpdate":
			// Runs synchronously, so the entry completes in the same frame.
			leaderboardDataUpdate();
			te.tState = TransState.complete;
			break;
		case "dailyLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				// Requests today's scores. loadScoresSucceededEvent or loadScoresFailedEvent then
				// completes the entry and stores the result in dailyScores.
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_MAIN",  GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "weeklyLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_MAIN",  GPGLeaderboardTimeScope.Week, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "allTimeLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_MAIN",  GPGLeaderboardTimeScope.AllTime, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			
			break;
			
		case "submitScore":
			if(PlayGameServices.isSignedIn()){
				// te.arg carries the score given to the three-argument addTransmit.
				PlayGameServices.submitScore("LEADERBOARD_ID_MAIN", te.arg);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "dailySingleLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_SINGLE",  GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "weeklySingleLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_SINGLE",  GPGLeaderboardTimeScope.Week, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "allTimeSingleLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_SINGLE",  GPGLeaderboardTimeScope.AllTime, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "submitSingleScore":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore("LEADERBOARD_ID_SINGLE", te.arg);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
			
		case "dailyMasterLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_MASTER",  GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "weeklyMasterLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_MASTER",  GPGLeaderboardTimeScope.Week, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "allTimeMasterLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_MASTER",  GPGLeaderboardTimeScope.AllTime, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "submitMasterScore":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore("LEADERBOARD_ID_MASTER", te.arg);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
			
		case "dailyHuntingLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_HUNTING",  GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "weeklyHuntingLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_HUNTING",  GPGLeaderboardTimeScope.Week, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "allTimeHuntingLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_HUNTING",  GPGLeaderboardTimeScope.AllTime, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "submitHuntingScore":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore("LEADERBOARD_ID_HUNTING", te.arg);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
					
		case "dailyKOKLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_KOK",  GPGLeaderboardTimeScope.Today, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "weeklyKOKLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_KOK",  GPGLeaderboardTimeScope.Week, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "allTimeKOKLeaderBoard":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.loadScoresForLeaderboard ("LEADERBOARD_ID_KOK",  GPGLeaderboardTimeScope.AllTime, false, true);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
			
		case "submitKOKScore":
			if(PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore("LEADERBOARD_ID_KOK", te.arg);
				te.tState = TransState.transmit;
			}else{
				te.tState = TransState.complete;
			}
			break;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		transmitQueueUpdate();
	}

	/// <summary>
	/// Backing delegate for OnLLBSucceededEvent, raised at the end of leaderboardDataUpdate.
	/// </summary>
	private static event DCHandler.Handler onLLBSucceededEvent;
	/// <summary>
	/// The add accessor skips a handler already in the invocation list, so the same method on the
	/// same target is subscribed at most once, however often it is added.
	/// </summary>
	public static event DCHandler.Handler OnLLBSucceededEvent {
		add {
			if (onLLBSucceededEvent == null || !onLLBSucceededEvent.GetInvocationList ().Contains (value)) {
				onLLBSucceededEvent += value;
			}
		}
		remove {
			onLLBSucceededEvent -= value;
		}
	}
	
	/// <summary>
	/// Fetches the rank and trophy controls from DCObjectProvider and refreshes trophy data. It
	/// then rebuilds the rank table and both trophy views, in that order, and notifies
	/// OnLLBSucceededEvent subscribers.
	/// </summary>
	void leaderboardDataUpdate(){
		RankControl rc = DCObjectProvider.Instance.getObject (DCObjectType.rank) as RankControl;
		
		TrophyCollectionControl tcc = DCObjectProvider.Instance.getObject (DCObjectType.trophyCollection) as TrophyCollectionControl;
		TrophySimpleControl tsc = DCObjectProvider.Instance.getObject (DCObjectType.trophySimple) as TrophySimpleControl;
		
		GameControl.Instance.updateTrophyData ();
		rc.initRankTable();
		tcc.updateData();
		tsc.updateData();
		if (onLLBSucceededEvent != null) {
			onLLBSucceededEvent ();
		}
	}
	
	/// <summary>
	/// Handles a failed score load for the entry in flight. The matching list becomes null and its
	/// rank and score entries are recorded as 0, so consumers see zeroes rather than stale values.
	/// The board is chosen by currentTransmitEntity's type, not by leaderboardId.
	/// </summary>
	void loadScoresFailedEvent(string leaderboardId, string error){
		switch (currentTransmitEntity.transmitType) {
		case "dailyLeaderBoard":
			dailyScores = null;
			GameControl.addRankTable("DailyRank",0);
			GameControl.addRankTable("DailyScore",0);
			break;
			
		case "weeklyLeaderBoard":
			weeklyScores = null;
			GameControl.addRankTable("WeeklyRank",0);
			GameControl.addRankTable("WeeklyScore",0);
			break;
			
		case "allTimeLeaderBoard":
			alltimeScores = null;
			GameControl.addRankTable("AlltimeRank",0);
			GameControl.addRankTable("AlltimeScore",0);
			break;
			
		case "dailySingleLeaderBoard":
			dailySingleScores = null;
			GameControl.addRankTable("DailySingleRank",0);
			GameControl.addRankTable("DailySingleScore",0);
			break;
			
		case "weeklySingleLeaderBoard":
			weeklySingleScores = null;
			GameControl.addRankTable("WeeklySingleRank",0);
			GameControl.addRankTable("WeeklySingleScore",0);
			break;
			
		case "allTimeSingleLeaderBoard":
			alltimeSingleScores = null;
			GameControl.addRankTable("AlltimeSingleRank",0);
			GameControl.addRankTable("AlltimeSingleScore",0);
			break;
			
		case "dailyMasterLeaderBoard":
			dailyMasterScores = null;
			GameControl.addRankTable("DailyMasterRank",0);
			GameControl.addRankTable("DailyMasterScore",0);
			break;
			
		case "weeklyMasterLeaderBoard":
			weeklyMasterScores = null;
			GameControl.addRankTable("WeeklyMasterRank",0);
			GameControl.addRankTable("WeeklyMasterScore",0);
			break;
			
		case "allTimeMasterLeaderBoard":
			alltimeMasterScores = null;
			GameControl.addRankTable("AlltimeMasterRank",0);
			GameControl.addRankTable("AlltimeMasterScore",0);
			break;
			
		case "dailyHuntingLeaderBoard":
			dailyHuntingScores = null;
			GameControl.addRankTable("DailyHuntingRank",0);
			GameControl.addRankTable("DailyHuntingScore",0);
			break;
			
		case "weeklyHuntingLeaderBoard":
			weeklyHuntingScores = null;
			GameControl.addRankTable("WeeklyHuntingRank",0);
			GameControl.addRankTable("WeeklyHuntingScore",0);
			break;
			
		case "allTimeHuntingLeaderBoard":
			alltimeHuntingScores = null;
			GameControl.addRankTable("AlltimeHuntingRank",0);
			GameControl.addRankTable("AlltimeHuntingScore",0);
			break;
			
		case "dailyKOKLeaderBoard":
			dailyKOKScores = null;
			GameControl.addRankTable("DailyKOKRank",0);
			GameControl.addRankTable("DailyKOKScore",0);
			break;
			
		case "weeklyKOKLeaderBoard":
			weeklyKOKScores = null;
			GameControl.addRankTable("WeeklyKOKRank",0);
			GameControl.addRankTable("WeeklyKOKScore",0);
			break;
			
		case "allTimeKOKLeaderBoard":
			alltimeKOKScores = null;
			GameControl.addRankTable("AlltimeKOKRank",0);
			GameControl.addRankTable("AlltimeKOKScore",0);
			break;
			

		}
		// Completing here lets the next waiting entry of the same group start on a following
		// frame.
		currentTransmitEntity.tState = TransState.complete;
	}
	
	/// <summary>
	/// Stores the loaded list under the board named by the in-flight entry. It records the local
	/// player's rank and score from the first row whose playerId equals GameControl.userID, and
	/// records both as 0 when no row matches. For example, a matching row with rank 3 and value
	/// 1500 records 3 and 1500, each cast to int.
	/// </summary>
	void loadScoresSucceededEvent(List<GPGScore> scores){
		UserData ud = GameControl.Instance.userData;
		GPGScore pud = scores.Find(score=>score.playerId == GameControl.userID);
		
		switch (currentTransmitEntity.transmitType) {
		case "dailyLeaderBoard":
			dailyScores = scores;
			GameControl.addRankTable ("DailyRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("DailyScore", pud==null?0:(int)pud.value);
			break;
			
		case "weeklyLeaderBoard":
			weeklyScores = scores;
			GameControl.addRankTable ("WeeklyRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("WeeklyScore", pud==null?0:(int)pud.value);
			break;
			
		case "allTimeLeaderBoard":
			alltimeScores = scores;
			GameControl.addRankTable ("AlltimeRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("AlltimeScore", pud==null?0:(int)pud.value);
			break;
			
		case "dailySingleLeaderBoard":
			dailySingleScores = scores;
			GameControl.addRankTable ("DailySingleRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("DailySingleScore", pud==null?0:(int)pud.value);
			break;
			
		case "weeklySingleLeaderBoard":
			weeklySingleScores = scores;
			GameControl.addRankTable ("WeeklySingleRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("WeeklySingleScore", pud==null?0:(int)pud.value);
			break;
			
		case "allTimeSingleLeaderBoard":
			alltimeSingleScores = scores;
			GameControl.addRankTable ("AlltimeSingleRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("AlltimeSingleScore", pud==null?0:(int)pud.value);
			break;
			
		case "dailyMasterLeaderBoard":
			dailyMasterScores = scores;
			GameControl.addRankTable ("DailyMasterRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("DailyMasterScore", pud==null?0:(int)pud.value);
			break;
			
		case "weeklyMasterLeaderBoard":
			weeklyMasterScores = scores;
			GameControl.addRankTable ("WeeklyMasterRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("WeeklyMasterScore", pud==null?0:(int)pud.value);
			break;
			
		case "allTimeMasterLeaderBoard":
			alltimeMasterScores = scores;
			GameControl.addRankTable ("AlltimeMasterRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("AlltimeMasterScore", pud==null?0:(int)pud.value);
			break;
			
		case "dailyHuntingLeaderBoard":
			dailyHuntingScores = scores;
			GameControl.addRankTable ("DailyHuntingRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("DailyHuntingScore", pud==null?0:(int)pud.value);
			break;
			
		case "weeklyHuntingLeaderBoard":
			weeklyHuntingScores = scores;
			GameControl.addRankTable ("WeeklyHuntingRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("WeeklyHuntingScore", pud==null?0:(int)pud.value);
			break;
			
		case "allTimeHuntingLeaderBoard":
			alltimeHuntingScores = scores;
			GameControl.addRankTable ("AlltimeHuntingRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("AlltimeHuntingScore", pud==null?0:(int)pud.value);
			break;


		case "dailyKOKLeaderBoard":
			dailyKOKScores = scores;
			GameControl.addRankTable ("DailyKOKRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("DailyKOKScore", pud==null?0:(int)pud.value);
			break;
			
		case "weeklyKOKLeaderBoard":
			weeklyKOKScores = scores;
			GameControl.addRankTable ("WeeklyKOKRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("WeeklyKOKScore", pud==null?0:(int)pud.value);
			break;
			
		case "allTimeKOKLeaderBoard":
			alltimeKOKScores = scores;
			GameControl.addRankTable ("AlltimeKOKRank", pud==null?0:(int)pud.rank);
			GameControl.addRankTable ("AlltimeKOKScore", pud==null?0:(int)pud.value);
			break;

		}
		
		currentTransmitEntity.tState = TransState.complete;
	}
	
	
	/// <summary>
	/// Shows a success message, stores the signed-in player's id and name, and completes the
	/// in-flight entry.
	/// </summary>
	void authenticationSucceededEvent(string param)
	{
		DCObjectProvider.Instance.startupObject (DCObjectType.messageDlg,"Google Play Game Login Succeeded!");
		GameControl.userID =PlayGameServices.getLocalPlayerInfo().playerId;
		GameControl.userName =PlayGameServices.getLocalPlayerInfo().name;
		if(currentTransmitEntity!=null){
			currentTransmitEntity.tState = TransState.complete;
		}
	}
	
	
	
	/// <summary>
	/// Shows a failure message and completes the in-flight entry so the queue moves on. Later
	/// group-0 entries then find the player signed out and complete without contacting the service.
	/// </summary>
	void authenticationFailedEvent(string error)
	{
		DCObjectProvider.Instance.startupObject (DCObjectType.messageDlg,"Google Play Game Login Failed!");
		if(currentTransmitEntity!=null){
			currentTransmitEntity.tState = TransState.complete;
		}
	}
	
	
	/// <summary>
	/// Submission failures are not retried; the entry is simply completed.
	/// </summary>
	void submitScoreFailedEvent(string leaderboardId, string error)
	{
		if(currentTransmitEntity!=null){
			currentTransmitEntity.tState = TransState.complete;
		}
	}
	
	/// <summary>
	/// The score report is not read; success only completes the in-flight entry.
	/// </summary>
	void submitScoreSucceededEvent(string leaderboardId, Dictionary<string,object> scoreReport)
	{
		if(currentTransmitEntity!=null){
			currentTransmitEntity.tState = TransState.complete;
		}
	}
	
}
