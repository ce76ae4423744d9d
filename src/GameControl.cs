/*
 * Runs the whole game as a singleton MonoBehaviour that stays alive across scene loads.
 * nextGameStep works as a state machine: for each requested DCGameStep it closes the screens of
 * the step stored in gameStep, records the new step and opens the new screens through
 * DCObjectProvider and the shared layer. During play, the bow's OnPlayEnd event calls
 * playEndControl. That method uses the game mode, the remaining arrows and the shots taken to
 * choose the next move: shoot again, offer a revive, hand over to the opponent, or go to the
 * result, game-over or event screens. Progress lives in userData and, for master and hunting runs,
 * is copied into saved per-mode data and written out, except in staticRun mode, where nothing is
 * read from or written to files. A coroutine reads a date from a server to decide the daily reward
 * popup, and trophy counters are kept in a table that is updated from the static rank table.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;

/*
 	[Script/GameControl.cs]
	게임 전반의 흐름을 제어한다.
	게임 스텝에 의해 정의된 시나리오에따라 내 -상대방간 턴을 번갈아호출하고, 이벤트 적인 부분도
	담당하고 있다
	*코드(스타일) 일정하기 정리되어 있지 않음.
*/
public class GameControl : DCObject
{
	/// <summary>
	/// nextGameStep reads the old value to choose which screens to close, then overwrites it.
	/// playEndControl also branches on it in kokMode, so a value set outside nextGameStep would
	/// make the next transition close the wrong screens.
	/// </summary>
	public DCGameStep	gameStep;			//! 게임 진행 단계를 의미
	/// <summary>
	/// In staticRun, getUserData, getTrophyTable, saveUserData and saveTrophyData work only on the
	/// in-memory objects. In dynamicRun they read or write through DCFileManager.
	/// </summary>
	public RunMode		runMode;			//! 파일 저장/읽기 여부를 결정하는 실행 모드.
	/// <summary>
	/// Set by nextGameStep when a mode's select, stage or event step is entered. playEndControl,
	/// canResurrect, the quit methods and getGameModeTag all branch on it.
	/// </summary>
	public DCGameMode	gameMode;			//! 게임 모드		

	public AdMedManager	adMedManager;

	bool isSale;							//! 프로모션 여부.

	//! 현재 시작하여 진행중인 게임의 정보를 저장하는 구조체
	public GameInfo		gameInfo;			
	public int			currentZoomStep;	
	public DCAudioControl		ambientSoundControl;	//! 타이이틀!! 배경음? 

	//! userData오브젝트를 여기에 가지고 있고, saveUserData(), getUserData()를 통해 파일로 저장함
	public UserData		userData;				//! 게임 진행데이터를 가지고 있는 데이터.
	public List<int>	CheckPointCost;			//! 체크포인트 정보.
	/// <summary>
	/// Searched by ID in getItemData, and walked by encryptItemData and decryptItemData, which copy
	/// values between each item's fields and properties.
	/// </summary>
	public List<ItemData> itemData;				//! 아이템 정보들.
	/// <summary>
	/// Indexed by win count in getBonusCoinPercent; any count past the end uses the last entry.
	/// </summary>
	public List<int>	straightWinBonus;			//! 연승시 코인 추가되는 정도.
	/// <summary>
	/// Cycled through by stage number in getOppName, so the list can be shorter than the number of
	/// stages.
	/// </summary>
	public List<string> oppPlayName;			//! 상대방의 이름.

	/// <summary>
	/// Revives used in the current stage. stageStartStart resets it to 0, or loads it from the
	/// saved master or hunting data. resurrectionPlay raises it, and canResurrect checks it for
	/// classic and single mode.
	/// </summary>
	private int resurrectionCount;
	public DCLayer			layer;				//! 변경되는 레이어 정보를 저장하는 객체.

	/// <summary>
	/// Raised once each time nextGameStep enters stageInfo. titleIntroStart shows the review popup
	/// only while it equals exactly 1.
	/// </summary>
	public int				isGameStart;		//! 스테이지 시작 횟수.

	//! 데일리 리워드 후훅받은 날짜와 현재 날짜의 격차.
	System.TimeSpan			CurrentDT;
	//! 데일리리워드에 있는 기준 날짜.
	DateTime				BasicDT;
	//! 서버에서 받아온 현재 날짜?
	DateTime				ServerDT;


	public static string	userName;			//! 게임서비스에서 사용.
	public static string	userID;			//! 게임서비스에서 사용.

	private int maxCnt;
	private int adCnt;

	/// <summary>
	/// Holds five counters per mode (1, 2, 3, 10 and LastRank) for classic, single, master, hunting
	/// and kok, as built by trophyTableInit.
	/// </summary>
	public Dictionary<string, int> trophyTable;
	public Dictionary<string, List<ScoreField>> scoreTable;

	private int addCoinInThisStage;
	private PlayerStat playerStat;
	private int setPlayStep;

	/// <summary>
	/// Rank thresholds for updateTrophyData. Ranks 1, 2 and 3 each have their own counter, ranks 4
	/// to 10 share the "10" counter, and any other rank (0, or 11 and up) raises no counter.
	/// </summary>
	private const int _RANKING_ONE		= 1;
	private const int _RANKING_TWO		= 2;
	private const int _RANKING_THREE	= 3;
	private const int _RANKING_TEN		= 10;

	//! 매번가져오기엔 읽기 속도 저하가 우려되서 가져온 이후로 데이터를 저장,
	//! 사용하도록 함.
	private static Dictionary<string, int> rankTable = new Dictionary<string, int>();
	
	/// <summary>
	/// Returns the shared static dictionary itself, not a copy, so any change a caller makes is
	/// seen by every later reader, including updateTrophyData.
	/// </summary>
	public static Dictionary<string, int> getRankTable()
	{
		return rankTable;
	}
	
	/// <summary>
	/// Insert-or-overwrite, so repeated syncs of the same rank type never throw on a duplicate key.
	/// </summary>
	public static void addRankTable(string pType, int pValue)
	{
		if(rankTable.ContainsKey(pType) == true)
		{
			rankTable[pType] = pValue;
		}
		else
		{
			rankTable.Add(pType, pValue);
		}
	}


	/// <summary>
	/// In staticRun the table in memory is reused, or a zeroed table is built on first use. In
	/// dynamicRun the table is re-read from the cache file on every call.
	/// </summary>
	public Dictionary<string, int> getTrophyTable()
	{
		if(runMode == RunMode.staticRun)
		{
			if(trophyTable != null)
			{
				return trophyTable;
			}
			
			return trophyTableInit();
		}

		// Replaces the field on every call, so changes made to a previously returned table persist
		// only if saveTrophyData ran before this call.
		trophyTable = DCFileManager.readFileBody("trophy") as Dictionary<string, int>;

		// trophy data에 새롭게 추가되서 "0"값으로 보내줘야 하는 경우.
		if (trophyTable.ContainsKey("huntingLastRank") == false ||
			trophyTable.ContainsKey("masterLastRank") == false ||
			trophyTable.ContainsKey("kokLastRank") == false)
		{
			// A file missing any of these three keys is treated as an older layout and rebuilt by
			// trophyTableChangeAndInit. That method keeps the old daily counters as the classic
			// counters and zeroes all the rest.
			trophyTableChangeAndInit();
		}

		return trophyTable;
	}

	/// <summary>
	/// Writes the "trophy" cache entry; in staticRun the table is never written.
	/// </summary>
	public void saveTrophyData()
	{
		if(runMode == RunMode.staticRun)
		{
			return;
		}
		
		DCFileManager.writeCacheFile("trophy");
	}

	/// <summary>
	/// 동기화 된 후 마지막 랭킹에 따라서 트로피 혹은 순위 갯수를 갱신하는 함수.
	/// </summary>
	public void updateTrophyData()
	{
		// For each of the five modes the same rule applies: counting happens only when both tables
		// have the key and the synced rank differs from the stored last rank.
		Dictionary<string, int> tRankTable = getRankTable();
		Dictionary<string, int> tTrophyTable = getTrophyTable();

		/* classic 갱신 */
		if (tTrophyTable.ContainsKey("classicLastRank") == true && 
			tRankTable.ContainsKey("DailyRank") == true && 
			tTrophyTable["classicLastRank"] != tRankTable["DailyRank"])
		{
			// The new rank is stored before classifying, so the same rank on the next sync counts
			// nothing. For example, rank 7 raises classic10 by one; a later sync with rank 7 again
			// changes nothing; rank 12 or 0 only replaces classicLastRank.
			tTrophyTable["classicLastRank"] = tRankTable["DailyRank"];

			if (tTrophyTable["classicLastRank"] <= _RANKING_TEN && tTrophyTable["classicLastRank"] > _RANKING_THREE)
			{
				tTrophyTable["classic10"]++;
			}
			else if (tTrophyTable["classicLastRank"] == _RANKING_THREE)
			{
				tTrophyTable["classic3"]++;
			}
			else if (tTrophyTable["classicLastRank"] == _RANKING_TWO)
			{
				tTrophyTable["classic2"]++;
			}
			else if (tTrophyTable["classicLastRank"] == _RANKING_ONE)
			{
				tTrophyTable["classic1"]++;
			}
		}

		/* single 갱신 */
		if (tTrophyTable.ContainsKey("singleLastRank") == true && 
			tRankTable.ContainsKey("DailySingleRank") == true && 
			tTrophyTable["singleLastRank"] != tRankTable["DailySingleRank"])
		{
			// Same rule as the classic block, applied to the DailySingleRank entry and the single
			// counters.
			tTrophyTable["singleLastRank"] = tRankTable["DailySingleRank"];

			if (tTrophyTable["singleLastRank"] <= _RANKING_TEN && tTrophyTable["singleLastRank"] > _RANKING_THREE)
			{
				tTrophyTable["single10"]++;
			}
			else if (tTrophyTable["singleLastRank"] == _RANKING_THREE)
			{
				tTrophyTable["single3"]++;
			}
			else if (tTrophyTable["singleLastRank"] == _RANKING_TWO)
			{
				tTrophyTable["single2"]++;
			}
			else if (tTrophyTable["singleLastRank"] == _RANKING_ONE)
			{
				tTrophyTable["single1"]++;
			}
		}

		/* master 갱신 */
		if (tTrophyTable.ContainsKey("masterLastRank") == true && 
			tRankTable.ContainsKey("DailyMasterRank") == true && 
			tTrophyTable["masterLastRank"] != tRankTable["DailyMasterRank"])
		{
			// Same rule, applied to DailyMasterRank and the master counters.
			tTrophyTable["masterLastRank"] = tRankTable["DailyMasterRank"];

			if (tTrophyTable["masterLastRank"] <= _RANKING_TEN && tTrophyTable["masterLastRank"] > _RANKING_THREE)
			{
				tTrophyTable["master10"]++;
			}
			else if (tTrophyTable["masterLastRank"] == _RANKING_THREE)
			{
				tTrophyTable["master3"]++;
			}
			else if (tTrophyTable["masterLastRank"] == _RANKING_TWO)
			{
				tTrophyTable["master2"]++;
			}
			else if (tTrophyTable["masterLastRank"] == _RANKING_ONE)
			{
				tTrophyTable["master1"]++;
			}
		}

		/* hunting 갱신 */
		if (tTrophyTable.ContainsKey("huntingLastRank") == true && 
			tRankTable.ContainsKey("DailyHuntingRank") == true && 
			tTrophyTable["huntingLastRank"] != tRankTable["DailyHuntingRank"])
		{
			// Same rule, applied to DailyHuntingRank and the hunting counters.
			tTrophyTable["huntingLastRank"] = tRankTable["DailyHuntingRank"];

			if (tTrophyTable["huntingLastRank"] <= _RANKING_TEN && tTrophyTable["huntingLastRank"] > _RANKING_THREE)
			{
				tTrophyTable["hunting10"]++;
			}
			else if (tTrophyTable["huntingLastRank"] == _RANKING_THREE)
			{
				tTrophyTable["hunting3"]++;
			}
			else if (tTrophyTable["huntingLastRank"] == _RANKING_TWO)
			{
				tTrophyTable["hunting2"]++;
			}
			else if (tTrophyTable["huntingLastRank"] == _RANKING_ONE)
			{
				tTrophyTable["hunting1"]++;
			}
		}

		/* KOK 갱신 */
		if (tTrophyTable.ContainsKey("kokLastRank") == true && 
			tRankTable.ContainsKey("DailyKOKRank") == true && 
			tTrophyTable["kokLastRank"] != tRankTable["DailyKOKRank"])
		{
			// Same rule, applied to DailyKOKRank and the kok counters.
			tTrophyTable["kokLastRank"] = tRankTable["DailyKOKRank"];

			if (tTrophyTable["kokLastRank"] <= _RANKING_TEN && tTrophyTable["kokLastRank"] > _RANKING_THREE)
			{
				tTrophyTable["kok10"]++;
			}
			else if (tTrophyTable["kokLastRank"] == _RANKING_THREE)
			{
				tTrophyTable["kok3"]++;
			}
			else if (tTrophyTable["kokLastRank"] == _RANKING_TWO)
			{
				tTrophyTable["kok2"]++;
			}
			else if (tTrophyTable["kokLastRank"] == _RANKING_ONE)
			{
				tTrophyTable["kok1"]++;
			}
		}

		// Saves on every call, even when no rank changed.
		saveTrophyData();
	}

	/*
	 트로피 데이터 테이블 초기화
	 */
	public Dictionary<string, int> trophyTableInit()
	{
		// Reuses the existing dictionary when there is one, so anyone holding a reference to it
		// also sees the reset.
		if(trophyTable != null)
		{
			trophyTable.Clear();
		}
		else
		{
			trophyTable = new Dictionary<string, int>();
		}
		
		// Adds the 25 keys, all set to zero, in five groups of five; updateTrophyData expects
		// every one of them to exist.
		trophyTable.Add("classic1",0);
		trophyTable.Add("classic2",0);
		trophyTable.Add("classic3",0);
		trophyTable.Add("classic10",0);
		trophyTable.Add("classicLastRank",0);

		trophyTable.Add("single1",0);
		trophyTable.Add("single2",0);
		trophyTable.Add("single3",0);
		trophyTable.Add("single10",0);
		trophyTable.Add("singleLastRank",0);

		trophyTable.Add("master1",0);
		trophyTable.Add("master2",0);
		trophyTable.Add("master3",0);
		trophyTable.Add("master10",0);
		trophyTable.Add("masterLastRank",0);

		trophyTable.Add("hunting1",0);
		trophyTable.Add("hunting2",0);
		trophyTable.Add("hunting3",0);
		trophyTable.Add("hunting10",0);
		trophyTable.Add("huntingLastRank",0);

		trophyTable.Add("kok1",0);
		trophyTable.Add("kok2",0);
		trophyTable.Add("kok3",0);
		trophyTable.Add("kok10",0);
		trophyTable.Add("kokLastRank",0);

		return trophyTable;
	}

	/// <summary>
	/// 트리플 랭크 -> Daily 랭크 변경 이후 trophyData 변경 함수.
	/// </summary>
	void trophyTableChangeAndInit()
	{
		// Counts carried over from the older daily1, daily2, daily3 and daily10 keys; each is 0
		// when its key is absent.
		int tCnt1 = 0;
		int tCnt2 = 0;
		int tCnt3 = 0;
		int tCnt10 = 0;

		// 기존 데이터 파일들의 데이터 유지.
		if (trophyTable != null)
		{
			tCnt1 = (trophyTable.ContainsKey("daily1") == true) ? trophyTable["daily1"] : 0;
			tCnt2 = (trophyTable.ContainsKey("daily2") == true) ? trophyTable["daily2"] : 0;
			tCnt3 = (trophyTable.ContainsKey("daily3") == true) ? trophyTable["daily3"] : 0;
			tCnt10 = (trophyTable.ContainsKey("daily10") == true) ? trophyTable["daily10"] : 0;

			// After Clear the table is empty, so every ContainsKey check below is false and all 25
			// keys get added.
			trophyTable.Clear();
		}
		else
		{
			trophyTable = new Dictionary<string, int>();
		}

		if (trophyTable.ContainsKey("classic1") == false)
		{
			// The four carried daily counts become the classic counters; classicLastRank starts at
			// 0.
			trophyTable.Add("classic1", tCnt1);
		}

		if (trophyTable.ContainsKey("classic2") == false)
		{
			trophyTable.Add("classic2", tCnt2);
		}

		if (trophyTable.ContainsKey("classic3") == false)
		{
			trophyTable.Add("classic3", tCnt3);
		}

		if (trophyTable.ContainsKey("classic10") == false)
		{
			trophyTable.Add("classic10", tCnt10);
		}
		
		if (trophyTable.ContainsKey("classicLastRank") == false)
		{
			trophyTable.Add("classicLastRank", 0);
		}

		
		// 기존 데이터 파일에 없던 데이터들 초기화.
		if (trophyTable.ContainsKey("single1") == false)
		{
			// Modes that did not exist in the older layout start every counter at 0.
			trophyTable.Add("single1", 0);
		}
		if (trophyTable.ContainsKey("single2") == false)
		{
			trophyTable.Add("single2", 0);
		}
		if (trophyTable.ContainsKey("single3") == false)
		{
			trophyTable.Add("single3", 0);
		}
		if (trophyTable.ContainsKey("single10") == false)
		{
			trophyTable.Add("single10", 0);
		}
		if (trophyTable.ContainsKey("singleLastRank") == false)
		{
			trophyTable.Add("singleLastRank", 0);
		}

		if (trophyTable.ContainsKey("master1") == false)
		{
			trophyTable.Add("master1", 0);
		}
		if (trophyTable.ContainsKey("master2") == false)
		{
			trophyTable.Add("master2", 0);
		}
		if (trophyTable.ContainsKey("master3") == false)
		{
			trophyTable.Add("master3", 0);
		}
		if (trophyTable.ContainsKey("master10") == false)
		{
			trophyTable.Add("master10", 0);
		}
		if (trophyTable.ContainsKey("masterLastRank") == false)
		{
			trophyTable.Add("masterLastRank", 0);
		}
		
		if (trophyTable.ContainsKey("hunting1") == false)
		{
			trophyTable.Add("hunting1", 0);
		}
		if (trophyTable.ContainsKey("hunting2") == false)
		{
			trophyTable.Add("hunting2", 0);
		}
		if (trophyTable.ContainsKey("hunting3") == false)
		{
			trophyTable.Add("hunting3", 0);
		}
		if (trophyTable.ContainsKey("hunting10") == false)
		{
			trophyTable.Add("hunting10", 0);
		}
		if (trophyTable.ContainsKey("huntingLastRank") == false)
		{
			trophyTable.Add("huntingLastRank", 0);
		}
		
		if (trophyTable.ContainsKey("kok1") == false)
		{
			trophyTable.Add("kok1", 0);
		}
		if (trophyTable.ContainsKey("kok2") == false)
		{
			trophyTable.Add("kok2", 0);
		}
		if (trophyTable.ContainsKey("kok3") == false)
		{
			trophyTable.Add("kok3", 0);
		}
		if (trophyTable.ContainsKey("kok10") == false)
		{
			trophyTable.Add("kok10", 0);
		}
		if (trophyTable.ContainsKey("kokLastRank") == false)
		{
			trophyTable.Add("kokLastRank", 0);
		}
	}

	/// <summary>
	/// Returns the field as is; nothing in this class fills it.
	/// </summary>
	public Dictionary<string, List<ScoreField>> getScoreTable()
	{
		return scoreTable;
	}
	
	/*
	 현재 실행된 인스턴스 객체. 
	 싱글톤 객체인 GameControl는 하나만 존재하지만 유니티의 GameObject안에 생성되면서
	 인스턴스를 저장할 수 없기에 따로 가지고 있는다. 
	 */
	static GameControl instance;						

	/*
	  유니티의 GameObject에서 접근하여 원하는 정보를  써준다. 예를들어, GameControl.Instance.gameMode 등.
	*/
	public static GameControl Instance 
	{
		// Lazy access. If no GameControl has registered itself yet, a new GameObject named
		// "GameControl" is created with this component attached, and the newly added component
		// becomes the instance.
		get 
		{
			/* 
				게임 실행 후 인스턴스가 생기지 않을경우, 유니티에 새로운 컴포넌트를 추가후 붙임.
			*/
			if (instance == null) 
			{
				// Logged because the fallback object is created with no inspector-set fields, such
				// as userData, layer or itemData.
				Debug.LogWarning("No singleton exists! Creating new one.");
				GameObject singleton = new GameObject("GameControl");
				instance = singleton.AddComponent<GameControl>();
			}
			return instance;
		}
	}
	
	void Awake()
	{
		/*
		 처음 한번은 인스터스 객체에 넣어주는 과정이고,
		 이후 Awake가 호출되면서 instance가 있을경우(같은 타입일 경우) destory시켜준다.
		*/
		if (instance == null)
		{
			// The first component to wake becomes the singleton. DontDestroyOnLoad keeps its
			// GameObject, and with it the game state, across scene changes.
			instance = this;
			DontDestroyOnLoad(gameObject);
		} 
		else if (instance != this) 
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			// Destroy(this) removes only this extra component, not its GameObject.
			Destroy(this);
		}
	
		// Combo counters start at zero for each run of the app.
		gameInfo.ComboBullsEye = 0;
		gameInfo.ComboMisses = 0;
		gameInfo.ComboZoomShoot = 0;

		// In dynamicRun this also reloads the userData field from the cache. Achievements then
		// unlock at 10 or more purchased items and at 40 or more checkpoints.
		UserData	tUserData = getUserData();

		// 아이템 10개 이상 가지고 있는 경우. (업적 진행)
		if(tUserData.purchasedItem.Count > 9)
			PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_ITEMS", true);

		// 모든 체크포인트 완료했을 경우 (업적 진행)
		if(tUserData.checkPoint.Count > 39)
			PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_CHECKPOINTS", true);
	}
	
	/// <summary>
	/// Countdown in seconds for the retry of the daily event. It starts at float.MaxValue, so
	/// subtracting frame times never brings it below zero until dailyRewardFailed sets it to 600.
	/// </summary>
	float eventTime = float.MaxValue;
	/// <summary>
	/// Set by Update when the countdown expires, and consumed (cleared) by titleIntroStart, which
	/// then shows the event popup.
	/// </summary>
	bool isEventStart = false;

	void Update()
	{
		// Escape가 눌렸을 경우(웬만해선 다른 곳 참조 금지. optimization이 되지 않아 40개 이상 참조);
		if(Input.GetKeyDown("escape"))
		{	
			// The back key either closes the native ad, if one is open, or opens the exit menu; it
			// never does both on the same press.
			Debug.Log("AdMedManager.isNative:" + AdMedManager.isNative);
			
			// 이미 네이티브 광고를 띄우고 있는 상태라면. (exit팝업이 아닌 네이티브 광고 팝업이 아닌 다른 광고 팝업이 뜨는 경우는 무조건
			// false 상태이기 때문에 임시 배치이나. 나중에 약간의 버그 가능성은 있음). 만약 이 코드 아래 exit 팝업 코드가 실행된다고 해도
			// 하나의 팝업창에서 백키 팝업은 관여하지 않기 때문에 상관 없을 듯.
			if (AdMedManager.isNative == true)
			{
				// 네이티브 광고 off.
				AdPlugin.CloseNativeAd();
				
				// 상태 false
				AdMedManager.isNative = false;
			}
			else	// 한 페이지(메뉴창)안에서 백키를 여러가지 눌러놓은 상태에서, 네이티브 팝업 외에 한가지 팝업이라도 띄우고 있는 상태라면
			// 여러가지 팝업이 겹칠 수가 있기 때문에 그때까지 띄운 팝업만 무조건 제한 하고, 나가기 창을 띄운다.
			{		
				UIMenuControl.popMenu(DCObjectType.exitMenu);
			}

		}
		
		// Check for daily event
		eventTime -= Time.deltaTime;
		// Once armed with 600, after about 600 seconds of frames the flag is raised.
		if(eventTime < 0f)
		{
			// Reset to float.MaxValue so the flag is raised once for each arming, not on every
			// following frame.
			eventTime = float.MaxValue;
			isEventStart = true;
		}

	}
	
	
	//! GameControl이 생성된 이후 바로 실행되는 함수(일종의 생성자). 
	public override void startup()
	{
		
		// The layer is created first because allObjectQuit and titleIntroStart both call methods
		// on Instance.layer.
		layer				= new DCLayer();
		// Copies each item's plain fields into its properties before any screen reads item data.
		encryptItemData();

		allObjectQuit();
		titleIntroStart();
		
		// Relies on userData already being loaded; a language name not handled by languageSetup
		// leaves the current language as it is.
		languageSetup(userData.languageName);
		
		// Sound is either fully on or fully muted; there is no partial volume.
		AudioListener.volume = userData.isSoundEnable? 1.0f : 0.0f;
					
		//	daily event
		StartCoroutine("dailyServerCheck");
				
	}
	
	
	//! 데일리 이벤트, 서버체크
	IEnumerator dailyServerCheck()
	{
		//	read server date
		WWW dateCheck = new WWW("http://server.example/game/date.php");
		// The coroutine waits here until the request finishes or fails; startup has already
		// returned by then.
		yield return dateCheck;
			
		// When the server date cannot be read, no daily reward check happens during this run. The
		// reward uses the server date, not the device clock, read as MM/dd/yyyy whatever the
		// device's culture.
		if(!string.IsNullOrEmpty(dateCheck.error)
		   || !DateTime.TryParse(dateCheck.text, CultureInfo.InvariantCulture, DateTimeStyles.None, out ServerDT))
		{
		
		}
		else	//	read date ok, 서버에서 현재 날짜 가져온 날짜
		{
			//	daily reward
			this.dailyRewardEvent();
		}
		
	}	
	
		
	//! 업적 적용.
	public void WSAchievement()
	{
		// Thresholds: more than 5 purchased items, and more than 39 checkpoints.
		if(userData.purchasedItem.Count > 5)
			GameCenterControl.Instance.AchievementsInterval("ACCA_022");
	
		if(userData.checkPoint.Count > 39)
			GameCenterControl.Instance.AchievementsInterval("ACCA_023");
	}	
	
	
	//! 서버에서 보내온 날짜 데이터로 세일 날짜 체크.
	void saleCheck(System.DateTime dt)
	{		
		// The fixed reference date is parsed with the invariant culture, so the month/day order
		// does not depend on the device.
		BasicDT		= Convert.ToDateTime("09/13/2014", CultureInfo.InvariantCulture);					// 오픈 예정 날짜
		CurrentDT 	= (BasicDT) - (dt);									// 날짜 차이

		// isSale stays true while the reference date is still later than dt. For example, dt one
		// day earlier gives TotalSeconds 86400, so isSale is true; an equal or later dt gives 0 or
		// less, so isSale is false.
		if(CurrentDT.TotalSeconds > 0)									// 아직 오픈까지 D-Day 있음
		{
			isSale = true;
		}
		else
		{
			isSale = false;
		}
	}		
	
	//! 데일리 리워드로 ruby 10개 추가!
	public void dailyReward()
	{
		// Adds 10 rubies and sets ThreeRubyNum to 3 rather than adding to it.
		userData.RubyNum		+= 10;
		userData.ThreeRubyNum	 = 3;
		// Stores the server day as an OLE Automation date number. dailyRewardEvent compares
		// against this number, so the popup does not reappear until the server date reaches a
		// later day.
		userData.DailyRewardDay	 = ServerDT.Date.ToOADate();
		
		// Saved at once, so the reward day survives a restart in dynamicRun.
		this.saveUserData();
	} 
	
	
	//! 다른데서도 호출하기때문에 일단  fallow
	public void dailyRewardFailed()
	{
		// Arms the countdown checked in Update. About ten minutes later isEventStart is raised,
		// and the next titleIntroStart shows the event popup again.
		eventTime = 600f;
	}
	
	private void dailyRewardEvent()
	{
		// ServerDT is filled by the TryParse out parameter in dailyServerCheck, so this comparison
		// uses the server's day, not the device clock.
		if(ServerDT.Date.ToOADate() > userData.DailyRewardDay) UIMenuControl.popMenu(DCObjectType.eventGamePopup);
	}
	
	
	//! 로컬라이징
	public void languageSetup(string lanKey)
	{
		// Matches the stored language name exactly; any other value falls through without changing
		// Localization.
		switch(lanKey)		// 1) 한국어
		{
		case "한국어":
			Localization.instance.currentLanguage = "korean";
			break;
			
		case "English":		// 2) 영어
			Localization.instance.currentLanguage = "english";
			break;
			
		case "日本語":		// 3) 일본어
			Localization.instance.currentLanguage = "japanese";
			break;
		}
	}	
	

	/* --------------------------------------- [분기점] -------------------------------------------
	  기존에 constant 값으로 조정을 하려고 하였지만 많이 번거로워서... 
	  위 값이 변경되면 밑에 값도 변경되어야 한다.
	 */
	
	//! 게임스텝에 따른 분기.. 			
	public void nextGameStep(DCGameStep gStep)
	{
		// The order inside each case matters: the quit calls depend on the previous gameStep, so
		// they run before gameStep is overwritten, and the start call runs after it.
		switch(gStep)
		{
		// [타이틀]	
		case DCGameStep.titleIntro:
			// Coming back from classic stage select needs stageSelectQuit; from any other step,
			// everything active is quit.
			if(gameStep == DCGameStep.stageSelect)
			{
				stageSelectQuit();
			}
			else
			{
				allObjectQuit();
			}
			gameStep = DCGameStep.titleIntro;
			titleIntroStart();
			break;
			
		case DCGameStep.gameModeSelect:
			// Only the screens of the step being left are closed; a step not listed here closes
			// nothing before the mode selection opens.
			if(gameStep == DCGameStep.titleIntro)
			{
				titleIntroQuit();
			}
			else if(gameStep == DCGameStep.stageSelect || gameStep == DCGameStep.singleStageSelect)
			{
				stageSelectQuit();
			}
			else if(gameStep == DCGameStep.masterStartSelect)
			{
				masterStartSelectEnd();
			}
			else if(gameStep == DCGameStep.huntStartSelect)
			{
				huntStartSelectEnd();
			}
			else if(gameStep == DCGameStep.kokStartSelect)
			{
				kokStartSelectEnd();
			}
			
			gameStep = DCGameStep.gameModeSelect;
			gameSelectStart();		
			break;
			
		//! 맨 바깥쪽에서 게임 성공 실패 판정 로직 이런게 있는 경우가 있다.
		case DCGameStep.masterStartSelect:
			// gameMode is set on every call, but the step and screens change only when coming from
			// mode selection.
			gameMode = DCGameMode.masterMode;
			if(gameStep == DCGameStep.gameModeSelect)
			{
				gameSelectEnd();
				gameStep = DCGameStep.masterStartSelect;
				masterStartSelectStart();
			}
			break;
			
		case DCGameStep.huntStartSelect:
			gameMode = DCGameMode.huntingMode;
			if(gameStep == DCGameStep.gameModeSelect)
			{
				gameSelectEnd();
				gameStep = DCGameStep.huntStartSelect;
				huntStartSelectStart();
			}
			break;
			
		case DCGameStep.kokStartSelect:
			gameMode = DCGameMode.kokMode;
			if(gameStep == DCGameStep.gameModeSelect)
			{
				gameSelectEnd();
				gameStep = DCGameStep.kokStartSelect;
				kokStartSelectStart();
			}
			break;		

		//! Event 게임의 경우, 바로 스테이지 Info로 넘어간다.
		case DCGameStep.eventStart:			
			gameMode = DCGameMode.eventGame;			
			// The event game starts only from the title, and skips stage selection to go straight
			// to stage info.
			if(gameStep == DCGameStep.titleIntro)
			{
				titleIntroQuit();

				gameInfo.renewEventGameMission();
					
				gameStep	= DCGameStep.eventStart;
					
				// The title background and credit were started directly rather than added to the
				// layer, so titleIntroQuit does not close them and they are quit here.
				DCObjectProvider.Instance.quitObject(DCObjectType.titleBG);
				DCObjectProvider.Instance.quitObject(DCObjectType.credit);

				gameInfo.startWithEventGame();
				this.stageInfoStart();
			}
			break;
			
		case DCGameStep.stageSelect:
			// Classic mode can be entered either from the title or from mode selection.
			gameMode = DCGameMode.classicMode;
				
			if(gameStep == DCGameStep.titleIntro)
			{
				titleIntroQuit();
			}
			else if(gameStep == DCGameStep.gameModeSelect)
			{
				gameSelectEnd();
			}
				
			gameStep = DCGameStep.stageSelect;
			stageSelectStart();
			break;

		case DCGameStep.singleStageSelect:
			// Single mode shares the same stage selection screens as classic.
			gameMode = DCGameMode.singleMode;
				
			if(gameStep == DCGameStep.titleIntro)
			{
				titleIntroQuit();
			}
			else if(gameStep == DCGameStep.gameModeSelect)
			{
				gameSelectEnd();
			}
				
			gameStep = DCGameStep.singleStageSelect;
			stageSelectStart();
			break;			
		case DCGameStep.stageStart:
			// Leaving stage info starts the stage: the bow, target, scoreboard and start button
			// appear, and master or hunting progress is saved.
			stageInfoQuit();
			gameStep = DCGameStep.stageStart;
			stageStartStart();
			break;
			
		//! 상대의 차례로 넘어가는 부분. 
		case DCGameStep.oppPlay1:
			// The opponent's first turn replaces the start button.
			stageStartQuit();
			gameStep = DCGameStep.oppPlay1;
			oppPlay1Start();
			break;
			
		case DCGameStep.userPlay1:
			oppPlay1Quit();
			gameStep = DCGameStep.userPlay1;
			userPlay1Start();
			break;
			
		// ! 싱글, 매스터, 헌팅 게임의 경우 다음 단계가 바로 결과로 넘어가므로..
		case DCGameStep.intermediate:	
			// The player's first turn ends and the intermediate screen opens.
			userPlay1Quit();
			gameStep = DCGameStep.intermediate;
			intermediateStart();
			break;
			
		// ! 킹오브킹즈 로직.
		case DCGameStep.userPlay2:
			// In kokMode the opponent's second turn closes before the player's second set starts.
			oppPlay2KOKQuit();
			gameStep = DCGameStep.userPlay2;
			userPlay2Start();
			break;

		case DCGameStep.userPlay3:
			oppPlay3KOKQuit();
			gameStep = DCGameStep.userPlay3;
			userPlay3Start();
			break;
			
		case DCGameStep.oppPlay2:
			// kokMode has its own quit and start methods for this step; the other modes close the
			// bow and start the opponent's second turn.
			if(gameMode == DCGameMode.kokMode)
			{
				userPlay1KOKQuit();
			}
			else
			{
				userPlay1Quit();
			}
			gameStep = DCGameStep.oppPlay2;
			
			if(gameMode == DCGameMode.kokMode)
			{
				oppPlay2KOKStart();
			}
			else
			{
				oppPlay2Start();
			}
			break;

		case DCGameStep.oppPlay3:
			// Only kokMode does any work here; other modes just record the step.
			if(gameMode == DCGameMode.kokMode)
			{
				userPlay2KOKQuit();
			}
			gameStep = DCGameStep.oppPlay3;
			
			if(gameMode == DCGameMode.kokMode)
			{
				oppPlay3KOKStart();
			}
			break;
			
		//! 넘어가는 곳. 결과창으로 옮긴다.
		case DCGameStep.stageResult:
			// What is closed depends on who played last: the third kok set, the opponent's second
			// turn (which also credits coins in oppPlay2Quit), or the player's first turn.
			switch(gameStep)
			{
			case DCGameStep.userPlay3:
				userPlay3KOKQuit();
				break;
			case DCGameStep.oppPlay2:
				oppPlay2Quit();
				break;
				
			case DCGameStep.userPlay1:
				userPlay1Quit();
				break;
			}
			gameStep = DCGameStep.stageResult;
			stageResultStart();
			break;
			
		case DCGameStep.gameover:
			// Game over is reached either from the result screen or by declining a revive, in
			// which case the revive menu is closed.
			if(gameStep == DCGameStep.stageResult)
			{
				stageResultQuit();
			}
			else
			{
				resurrectionQuit();
			}
			gameStep = DCGameStep.gameover;
			gameOverStart();
			break;
			
		//! 트로피 획득 데이터 화면 안내 화면으로 넘어가는 곳.
		case DCGameStep.trophyCollection:
			// Closes the game-over menu, which also stops the ambient sound, then opens the trophy
			// collection screen.
			gameOverQuit();
			gameStep = DCGameStep.trophyCollection;
			trophyCollectionStart();
			break;
			
		case DCGameStep.checkpoint:
			// Opens the checkpoint menu over the closed result screen without changing gameStep.
			stageResultQuit();
			checkpointStart();
			break;
			
		// ! event 성공실패전용. 의아한 점은 여기서 gameStep = DCGameStep.eventSuccess; 되는 것. 실패의 경우 EventFailed로 하고..
		case DCGameStep.eventSuccess:
			// Only the event success screen is opened; no other screen is closed here.
			gameStep = DCGameStep.eventSuccess;
			DCObjectProvider.Instance.startupObject(DCObjectType.eventSuccess);
			break;
			
		case DCGameStep.eventFailed:
			gameStep = DCGameStep.eventSuccess;
			DCObjectProvider.Instance.startupObject(DCObjectType.eventFailed);
			break;
			
		}
	}
	
	
	/// <summary>
	/// Used only for stageInfo, where arg carries a stage number. A negative arg means restarting
	/// the current stage, or, in master and hunting selection, starting a fresh run.
	/// </summary>
	public void nextGameStep(DCGameStep gStep, int arg)
	{
		switch(gStep)
		{
		case DCGameStep.stageInfo:

			int stageNum = arg;

			// All active objects and layer contents are closed before the stage data is chosen,
			// whatever the previous step was.
			allObjectQuit();
						
			if(gameStep == DCGameStep.stageSelect)
			{
				// Classic stages are stored in blocks of five, so stageNum 3 asks for the
				// checkpoint record at 15.
				gameInfo.startWithCheckPoint(userData.getCheckPointRecord(stageNum * 5, false));
			}
			else if(gameStep == DCGameStep.kokStartSelect)
			{
				// KOK uses the stage number as given, without scaling.
				gameInfo.startWithCheckPoint(userData.getKOKCheckPointRecord(stageNum));
			}
			else if(gameStep == DCGameStep.singleStageSelect)
			{
				gameInfo.startWithSingleGameData(userData.getNormalCheckPointRecord(stageNum * 5));
			}
			else if(gameStep == DCGameStep.masterStartSelect)
			{
				if(stageNum < 0)
				{
					// A negative stageNum throws away the saved master run and starts a new
					// MasterGameData; otherwise the saved run continues.
					userData.masterGameData	= new MasterGameData();
					gameInfo.startWithMastetGameData(userData.masterGameData);
				}
				else
				{
					gameInfo.startWithMastetGameData(userData.masterGameData);
				}
			}
			else if(gameStep == DCGameStep.huntStartSelect)
			{
				if(stageNum < 0)
				{
					// Hunting keeps its saved run in the same MasterGameData type as master mode.
					userData.huntGameData	= new MasterGameData();
					gameInfo.startWithHuntingGameData(userData.huntGameData);
				}
				else
				{
					gameInfo.startWithHuntingGameData(userData.huntGameData);
				}
			}
			else
			{
				//! 현재 스테이지를 다시 시작.
				if(stageNum < 0)
				{				
					// Any other previous step, such as the result screen: a negative arg replays
					// the current stage, and the bool passed is true.
					gameInfo.stageChange(gameInfo.StageNum, true);
				}
				// ! 일반적인 경우. 증가되는 번호를 넘겨준다.
				else
				{				
					// Otherwise the stage advances by one; for example, StageNum 4 becomes 5.
					gameInfo.stageChange(gameInfo.StageNum + 1, false);
				}
			}
			gameStep = DCGameStep.stageInfo;
			stageInfoStart();

			// Counts every stage start in this run of the app, including restarts.
			isGameStart++;
			break;
		}
	}


	//####################################################
	//Real functions....
	//####################################################

	public void titleIntroStart()
	{
		// The ambient sound stops on the title; stageInfoStart starts it again.
		ambientSoundControl.quit();
		
		// The title background reference is fetched before quitAllActivedObject, and reused after
		// startupObject brings the same object back.
		TitleBgControl tempTitle = DCObjectProvider.Instance.getObject(DCObjectType.titleBG) as TitleBgControl;
		
		DCObjectProvider.Instance.quitAllActivedObject();
		DCObjectProvider.Instance.startupObject(DCObjectType.titleBG);

		// Android and the Windows editor use the top-aligned title menu; every other platform uses
		// the iOS menu, centred.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			DCObjectProvider.Instance.startupObject(DCObjectType.titleMenu);
			tempTitle.titleTopOffset();
		}	
		else{
			DCObjectProvider.Instance.startupObject(DCObjectType.titleMenu_ios);
			tempTitle.titleCenterOffset();
		}
		
		DCObjectProvider.Instance.startupObject(DCObjectType.credit);
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			DCObjectProvider.Instance.startupObject (DCObjectType.rank);
			DCObjectProvider.Instance.startupObject(DCObjectType.adButton);
		}
		
		tempTitle._titleStatus = TitleBgControl.TitleStatus.normal;
		

		
		// The rank and ad buttons are added to the layer only on the platforms where they were
		// started, so titleIntroQuit closes them with the layer.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			Instance.layer.addObjectType(DCObjectType.rank);
			Instance.layer.addObjectType(DCObjectType.adButton);
		}
		
		// The review popup appears on the title only after exactly one stage start, and only until
		// the "reviewConfirm" flag is set.
		if( isGameStart == 1 && !userData.isFlagList("reviewConfirm") )
		{
			UIMenuControl.popMenu(DCObjectType.reviewConfirm);
		}
		
		// Consumes the flag raised by Update, so the event popup shows once for each expiry of the
		// countdown.
		if(isEventStart == true)
		{
			isEventStart = false;			
			UIMenuControl.popMenu(DCObjectType.eventGamePopup);
		}
	}
	private void titleIntroQuit()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			DCObjectProvider.Instance.quitObject(DCObjectType.titleMenu);
		}
		else
		{
			DCObjectProvider.Instance.quitObject(DCObjectType.titleMenu_ios);
		}
		
		// Closes everything registered in the layer, such as the rank and ad buttons, then empties
		// it.
		Instance.layer.quitAllContents();
		Instance.layer.removeAllContents();
	}	

	//! 모든 객체를 서스펜드 시키고, layer등 정보를 초기화(벡터에 삭제)
	void allObjectQuit()
	{
		// Closes every active object, then clears the layer without calling its quit.
		DCObjectProvider.Instance.quitAllActivedObject();
		
		Instance.layer.removeAllContents();
	}
	
	//! 게임 모드 선택창을 열고 맨밑에 창날린다.
	void gameSelectStart()
	{
		// Puts the title background into gameSelect state and moves it to the top offset before
		// the mode selection opens.
		TitleBgControl	tempTitle	= DCObjectProvider.Instance.getObject(DCObjectType.titleBG) as TitleBgControl;
		
		tempTitle._titleStatus		= TitleBgControl.TitleStatus.gameSelect;
		
		tempTitle.titleTopOffset();
		
		DCObjectProvider.Instance.startupObject(DCObjectType.selectGame);
		DCObjectProvider.Instance.startupObject(DCObjectType.backMenu);
		DCObjectProvider.Instance.startupObject(DCObjectType.videoAdButton);
		
		// Only selectGame is added to the layer; backMenu and videoAdButton are quit explicitly in
		// gameSelectEnd.
		Instance.layer.addObjectType(DCObjectType.selectGame);
	}

	//! 서스펜드 시키고 레이어 지우고. 초기화 하는 역할.
	void gameSelectEnd()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.selectGame);
		DCObjectProvider.Instance.quitObject(DCObjectType.backMenu);
		DCObjectProvider.Instance.quitObject(DCObjectType.videoAdButton);
		
		// Only removes the layer entries, since the objects above were already quit by name.
		Instance.layer.removeAllContents();
	}

	//! 마스터 모드에서 컨티뉴 화면 안내창 하나 띄워놓는 역할
	void masterStartSelectStart()
	{	
		// The background returns to its normal state behind the master continue prompt.
		TitleBgControl	tempTitle	= DCObjectProvider.Instance.getObject(DCObjectType.titleBG) as TitleBgControl;
		tempTitle._titleStatus		= TitleBgControl.TitleStatus.normal;
		
		DCObjectProvider.Instance.startupObject(DCObjectType.selectMasterStart);
		DCObjectProvider.Instance.startupObject(DCObjectType.backMenu);
		Instance.layer.addObjectType(DCObjectType.selectMasterStart);
	}

		
	//! 오브젝트 서스펜드 시키고 레이어 삭제 초기화
	void masterStartSelectEnd()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.selectMasterStart);
		// backMenu is not quit here.
		Instance.layer.removeAllContents();
	}

	
	//! 마스터와 마찬가지로 헌팅 모드에서 컨티뉴 값 검사 하면 보여지는 창.
	void huntStartSelectStart()
	{
		// Same pattern as the master start prompt, for the hunting continue prompt.
		TitleBgControl	tempTitle	= DCObjectProvider.Instance.getObject(DCObjectType.titleBG) as TitleBgControl;
		tempTitle._titleStatus	= TitleBgControl.TitleStatus.normal;
		
		DCObjectProvider.Instance.startupObject(DCObjectType.selectHuntingStart);
		DCObjectProvider.Instance.startupObject(DCObjectType.backMenu);
		Instance.layer.addObjectType(DCObjectType.selectHuntingStart);
	}

		
	//! 위와 동일.
	void huntStartSelectEnd()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.selectHuntingStart);
		Instance.layer.removeAllContents();
	}

	
	//! King of King 모드의 Stage Select KOK로 가는 오브젝트.
	void kokStartSelectStart()
	{
		TitleBgControl	tempTitle	= DCObjectProvider.Instance.getObject(DCObjectType.titleBG) as TitleBgControl;
		// KOK stage selection uses the stageSelect background state, like classic and single.
		tempTitle._titleStatus		= TitleBgControl.TitleStatus.stageSelect;
		
		DCObjectProvider.Instance.startupObject(DCObjectType.selectStageKOK);
		DCObjectProvider.Instance.startupObject(DCObjectType.backMenu);
		Instance.layer.addObjectType(DCObjectType.selectStageKOK);
	}
	void kokStartSelectEnd()
	{
		// selectStageKOK was added to the layer, so it is closed by quitAllContents rather than by
		// name.
		DCObjectProvider.Instance.quitObject(DCObjectType.backMenu);
		
		Instance.layer.quitAllContents();
		Instance.layer.removeAllContents();
	}
	

	//! Classic , Single모드에서 쓰이는 함수..
	//! StageSelectControl로 넘어가는 부분.
	void stageSelectStart()
	{
		// The same selection object serves classic and single; it reads gameMode, which
		// nextGameStep sets before calling this method.
		TitleBgControl	tempTitle	= DCObjectProvider.Instance.getObject(DCObjectType.titleBG) as TitleBgControl;
		tempTitle._titleStatus		= TitleBgControl.TitleStatus.stageSelect;
		
		DCObjectProvider.Instance.startupObject(DCObjectType.selectStage);
		DCObjectProvider.Instance.startupObject(DCObjectType.backMenu);
		Instance.layer.addObjectType(DCObjectType.selectStage);
	}
	void stageSelectQuit()
	{
		// selectStage was added to the layer, so it is closed through the layer; only backMenu is
		// quit by name.
		DCObjectProvider.Instance.quitObject(DCObjectType.backMenu);
		
		Instance.layer.quitAllContents();
		Instance.layer.removeAllContents();
	}
	void zoomSelectStart()
	{
		// Starts the zoom selection together with the game menu, stage info and game background,
		// and registers both selection screens in the layer.
		DCObjectProvider.Instance.startupObject(DCObjectType.selectZoom);
		DCObjectProvider.Instance.startupObject(DCObjectType.gameMenu);
		DCObjectProvider.Instance.startupObject(DCObjectType.stageStartInfo);
		DCObjectProvider.Instance.startupObject(DCObjectType.gameBG);
		Instance.layer.addObjectType(DCObjectType.selectZoom);
		Instance.layer.addObjectType(DCObjectType.stageStartInfo);
	}
	void zoomSelectQuit()
	{
		Instance.layer.quitAllContents();
		Instance.layer.removeAllContents();
	}

	//! 이전 페이지에서 넘어온 Stage Info 오브젝트. 언제나 처음 보여지는 화면.
	void stageInfoStart()
	{
		// Ambient sound starts when stage info opens, and stops again on the title or when game
		// over is left.
		ambientSoundControl.startup();
		DCObjectProvider.Instance.startupObject(DCObjectType.stageStartInfo);
		DCObjectProvider.Instance.startupObject(DCObjectType.gameBG);
		Instance.layer.addObjectType(DCObjectType.stageStartInfo);

		// An ad is requested each time stage info opens.
		Instance.adMedManager.LoadInitializeAd();
	}

	/// <summary>
	/// Ad callbacks: these only log, or, in the dismissed case, do nothing.
	/// </summary>
	public void HandleReceivedInterstitial(string platform)
	{
		MonoBehaviour.print("Received Interstitial Ad : " + platform);
	}
	public void HandleFailedToReceivedInterstitial()
	{
		MonoBehaviour.print("Failed To Received Interstitial Ad");
	}
	public void HandleDismissedInterstitial()
	{
	}
	
	void stageInfoQuit()
	{
		// Closes the stage info screen through the layer it was registered in.
		Instance.layer.quitAllContents();
		Instance.layer.removeAllContents();
	}
	
	void stageStartStart()
	{
		// classic, single, kok and event start each stage with no revives used. Master and hunting
		// carry over the count saved in their run data.
		resurrectionCount = 0;
		if(gameMode == DCGameMode.masterMode)
		{		
			resurrectionCount = userData.masterGameData.ResurrectionTime;
		}
		if(gameMode == DCGameMode.huntingMode)
		{		
			resurrectionCount = userData.huntGameData.ResurrectionTime;
		}
		
		ScoreboardControl	scbControl = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		
		// From here on, score changes in gameInfo refresh the scoreboard.
		gameInfo.OnScoreboardChange += scbControl.updateScore;

		gameInfo.ComboCount			= 0;
		scbControl.showAdditionalInfo(true);
		
		DCObjectProvider.Instance.startupObject(DCObjectType.gameMenu);
		DCObjectProvider.Instance.startupObject(DCObjectType.scoreboard);
		DCObjectProvider.Instance.startupObject(DCObjectType.bow);
		DCObjectProvider.Instance.startupObject(DCObjectType.target);
		DCObjectProvider.Instance.startupObject(DCObjectType.gameStartBtn);
		
		//게임 모드에 따라 진행 데이터를 저장한다.
		if(gameMode == DCGameMode.masterMode)
		{
			// Saves master or hunting progress at the start of each stage, so a restarted app can
			// continue from this point.
			gameInfo2masterData();
		}
		if(gameMode == DCGameMode.huntingMode)
		{
			gameInfo2huntingData();
		}			
	}
	void stageStartQuit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.gameStartBtn);
	}
	
	void oppPlay1Start()
	{
		OppPlayScreenControl	tempOppPlay = DCObjectProvider.Instance.getObject(DCObjectType.oppPlayScreen) as OppPlayScreenControl;
		// The opponent's score is handed to gameInfo when the opponent's screen reports the end of
		// play.
		tempOppPlay.OnPlayEnd 	+= gameInfo.setOppPlayerScore;
		// set1 marks the opponent's first turn.
		tempOppPlay.oppStat		=	OppPlayScreenControl.OppStat.set1;

		DCObjectProvider.Instance.startupObject(DCObjectType.oppPlayScreen);
	}
	
	void oppPlay1Quit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.oppPlayScreen);
	}	
	
	void userPlay1Start()
	{
		// setPlayStep counts the shots finished in this set; playEndControl raises it and
		// resurrectionPlay reads it.
		playerStat			= PlayerStat.set1;
		setPlayStep			= 0;
		BowControl	tempBow	= DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
		tempBow.Refresh();
		// Each end reported by the bow calls playEndControl, which decides the next step.
		tempBow.OnPlayEnd	+= playEndControl;
		
		tempBow.startPlay();
	}
	
	void userPlay1Quit()
	{		
		DCObjectProvider.Instance.quitObject(DCObjectType.bow);
		
		// Single, master and hunting credit the bonus coins when the player's turn ends; classic
		// and kok only close the bow here.
		if(gameMode == DCGameMode.singleMode)
		{
			userData.CoinNum 			+= gameInfo.getBonusCoin();
			this.saveUserData();
			
			// Kept so a later screen can show the coins earned, through getAddCoinInThisStage.
			addCoinInThisStage			 = gameInfo.getBonusCoin();
			gameInfo.straightUpdate();
			
			DCObjectProvider.Instance.quitObject(DCObjectType.scoreboard);
		}

		else if(gameMode == DCGameMode.masterMode || gameMode == DCGameMode.huntingMode)
		{
			userData.CoinNum 			+= gameInfo.getBonusCoin();
			this.saveUserData();
			
			addCoinInThisStage			 = gameInfo.getBonusCoin();
			gameInfo.straightUpdate();
			
			DCObjectProvider.Instance.quitObject(DCObjectType.scoreboard);
		}
				
	}
	
	void userPlay3KOKQuit()
	{		
		// Ends the last kok set: saves user data, records the stage bonus and updates the win
		// streak.
		DCObjectProvider.Instance.quitObject(DCObjectType.bow);
		
		this.saveUserData();
		
		addCoinInThisStage			 = gameInfo.getBonusCoin();
		gameInfo.straightUpdate();
		
		DCObjectProvider.Instance.quitObject(DCObjectType.scoreboard);
	}
	
	void userPlay1KOKQuit()
	{
	}
	void userPlay2KOKQuit()
	{
	}

	
	//! KOK Mode의 경우, 반복되는 상대와의 점수 교환을 위해.
	void intermediateStart()
	{
		// Opens the intermediate screen; intermediateQuit closes it.
		DCObjectProvider.Instance.startupObject(DCObjectType.intermediate);
	}
	void intermediateQuit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.intermediate);
	}
	
	
	//! KOK 모드의 경우, 2, 3이 반복되므로.
	void userPlay2Start()
	{
		// Second kok set: the bow is reset and restarted, and the scoreboard shows its extra info
		// again.
		playerStat						= PlayerStat.set2;
		setPlayStep						= 0;
		BowControl	tempBow				= DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
		tempBow.Refresh();
		tempBow.startPlay();
		ScoreboardControl tempScoreboard	= DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		tempScoreboard.showAdditionalInfo(true);
	}

	void userPlay3Start()
	{
		// Third kok set; the same as the second, without the scoreboard change.
		playerStat						= PlayerStat.set3;
		setPlayStep						= 0;
		BowControl	tempBow				= DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;
		tempBow.Refresh();
		tempBow.startPlay();
	}

	void userPlay2Quit()
	{
		
	}
	
	
	//! Exchange playe2 -> player 1
	void oppPlay2Start()
	{		
		OppPlayScreenControl	tempOppPlay = DCObjectProvider.Instance.getObject(DCObjectType.oppPlayScreen) as OppPlayScreenControl;
		// set2 marks the opponent's second turn; the scoreboard hides its extra info while the
		// opponent plays.
		tempOppPlay.oppStat = OppPlayScreenControl.OppStat.set2;
		DCObjectProvider.Instance.startupObject(DCObjectType.oppPlayScreen);
		
		ScoreboardControl	tempScoreboard = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		tempScoreboard.showAdditionalInfo(false);
	}
	void oppPlay2KOKStart()
	{		
		// The new kok set is prepared before the scoreboard is refreshed, so the scoreboard shows
		// the new set's values.
		gameInfo.prepareNewKOKSet();
		ScoreboardControl	tempScoreboard = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		tempScoreboard.updateScore();
		
		OppPlayScreenControl	tempOppPlay = DCObjectProvider.Instance.getObject(DCObjectType.oppPlayScreen) as OppPlayScreenControl;
		tempOppPlay.oppStat = OppPlayScreenControl.OppStat.set2;
		DCObjectProvider.Instance.startupObject(DCObjectType.oppPlayScreen);
		
		tempScoreboard.showAdditionalInfo(false);
	}
	void oppPlay3KOKStart()
	{
		gameInfo.prepareNewKOKSet();
		ScoreboardControl	tempScoreboard = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		tempScoreboard.updateScore();
		
		OppPlayScreenControl	tempOppPlay = DCObjectProvider.Instance.getObject(DCObjectType.oppPlayScreen) as OppPlayScreenControl;
		// set3 marks the opponent's third turn in kokMode.
		tempOppPlay.oppStat = OppPlayScreenControl.OppStat.set3;
		DCObjectProvider.Instance.startupObject(DCObjectType.oppPlayScreen);
		
		tempScoreboard.showAdditionalInfo(false);
		
	}
	
	public int getAddCoinInThisStage()
	{
		return addCoinInThisStage;
	}
	void oppPlay2Quit()
	{
		// Classic stages end after the opponent's second turn, so the coins and win streak are
		// settled here.
		DCObjectProvider.Instance.quitObject(DCObjectType.oppPlayScreen);

		userData.CoinNum			+= gameInfo.getBonusCoin();
		this.saveUserData();
		
		addCoinInThisStage			 = gameInfo.getBonusCoin();
		gameInfo.straightUpdate();
		
		ScoreboardControl	tempScoreboard = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		tempScoreboard.showAdditionalInfo(false);

	}
	void oppPlay2KOKQuit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.oppPlayScreen);
	}		

	void oppPlay3KOKQuit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.oppPlayScreen);
	}	
	
	void stageResultStart()
	{
		// One arrow is added back for single, master and hunting, and for other modes only while
		// the win streak is non-zero.
		if(gameMode == DCGameMode.singleMode || gameMode == DCGameMode.masterMode || gameMode == DCGameMode.huntingMode || gameInfo.StraightWin != 0)
			Instance.gameInfo.RemainArrow++;
		
		if(gameMode == DCGameMode.masterMode)
		{
			// Master and hunting reset their per-stage conditions before the result screen opens.
			userData.masterGameData.initStageCondition();
		}
		if(gameMode == DCGameMode.huntingMode)
		{
			userData.huntGameData.initStageCondition();
		}
		
		DCObjectProvider.Instance.quitObject(DCObjectType.scoreboard);
		DCObjectProvider.Instance.quitObject(DCObjectType.gameMenu);
		
		// Android and the Windows editor get the standard result screen; other platforms get the
		// iOS one. stageResultQuit makes the same platform choice.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			DCObjectProvider.Instance.startupObject(DCObjectType.stageResult);
			layer.addObjectType(DCObjectType.stageResult);
		}
		else
		{
			DCObjectProvider.Instance.startupObject(DCObjectType.stageResult_ios);
			layer.addObjectType(DCObjectType.stageResult_ios);
		}
	}
	void stageResultQuit()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			DCObjectProvider.Instance.quitObject(DCObjectType.stageResult);	
			layer.removeObjectType(DCObjectType.stageResult);
		}
		else
		{
			DCObjectProvider.Instance.quitObject(DCObjectType.stageResult_ios);	
			layer.removeObjectType(DCObjectType.stageResult_ios);
		}
	}	
	
	
	void gameOverStart()
	{
		// The credit started on the title is also closed when the game-over menu opens.
		DCObjectProvider.Instance.quitObject(DCObjectType.scoreboard);
		DCObjectProvider.Instance.quitObject(DCObjectType.gameMenu);		
		DCObjectProvider.Instance.quitObject(DCObjectType.credit);		
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
			DCObjectProvider.Instance.startupObject(DCObjectType.gameOverMenu);
		else
			DCObjectProvider.Instance.startupObject(DCObjectType.gameOverMenu_ios);
		
	}
	void gameOverQuit()
	{
		// Leaving game over stops the ambient sound before the menu closes.
		ambientSoundControl.quit();
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
			DCObjectProvider.Instance.quitObject(DCObjectType.gameOverMenu);
		else
			DCObjectProvider.Instance.quitObject(DCObjectType.gameOverMenu_ios);		
	}
	void trophyCollectionStart()
	{
		// Started from nextGameStep; trophyCollectionQuit closes the same object.
		DCObjectProvider.Instance.startupObject(DCObjectType.trophyCollection);
	} 
	void trophyCollectionQuit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.trophyCollection);
	} 
	void checkpointStart()
	{	
		// Started from nextGameStep's checkpoint case, after the result screen closes.
		DCObjectProvider.Instance.startupObject(DCObjectType.checkPointUpdateMenu);
	}
	void checkpointQuit()
	{
		DCObjectProvider.Instance.quitObject(DCObjectType.checkPointUpdateMenu);
	}
	
	//! 게임의 흐름을 제어하는 핵심 함수.
	/*
	- 일단 현재 보우를 가져와서 줌아웃(제로도값) 하고, 마스터모드에값을 지우고...
	- 이번 게임이 완료되었는지 체크, 게임이 완료되었으면 상대와 대결함.
	*/	
	public void playEndControl(int score)
	{
		// Called once per shot end by the bow, with the shot's score.
		setPlayStep++;
		
		BowControl tempBow = DCObjectProvider.Instance.getObject(DCObjectType.bow) as BowControl;		

		// The view always returns to normal zoom before the next shot or screen.
		zoomOut();
		
		if(gameMode == DCGameMode.masterMode)
		{
			userData.masterGameData.initSetCondition();
		}
		
		if(gameMode == DCGameMode.huntingMode)
		{
			userData.huntGameData.initSetCondition();
		}

		// With no arrows left, the branch order decides: a mode whose getPlayerCoverSet returns
		// true moves on; otherwise a revive is offered if canResurrect allows one; otherwise the
		// game is over.
		if (gameInfo.RemainArrow <= 0)
		{
			if(gameMode == DCGameMode.classicMode && gameInfo.getPlayerCoverSet())
			{
				nextGameStep(DCGameStep.oppPlay2);
			}
			else if((gameMode == DCGameMode.singleMode || gameMode == DCGameMode.masterMode || gameMode == DCGameMode.huntingMode)
			        && gameInfo.getPlayerCoverSet())
			{
				nextGameStep(DCGameStep.stageResult);
			}
			else if(gameMode == DCGameMode.eventGame && gameInfo.getPlayerCoverSet())
			{
				// An event game succeeds with a total score of at least 6.
				if( gameInfo.getStageTotalScoreOfPlayer() >= 6 )
				{
					nextGameStep(DCGameStep.eventSuccess);
				}
				else
				{
					nextGameStep(DCGameStep.eventFailed);
				}
			}
			else if(canResurrect())
			{
				// The bow is kept so resurrectionPlay can resume it later.
				resurrectionStart(tempBow);
			}
			else
			{
				nextGameStep(DCGameStep.gameover);
			}
		}
		else
		//6발을 모두 쏜 경우.
		if(gameInfo.CurrentPlayerStep >= 6)
		{		
			switch(gameMode)
			{
			// retro play 의 경우.
			case DCGameMode.classicMode:
				nextGameStep(DCGameStep.oppPlay2);
				break;
			case DCGameMode.kokMode:
				// In kokMode the current set, taken from gameStep, picks the next step: after set
				// 1 comes the opponent's second turn, after set 2 the third, and after set 3 the
				// result.
				if(gameStep == DCGameStep.userPlay1)
				{
					nextGameStep(DCGameStep.oppPlay2);
				}
				else if(gameStep == DCGameStep.userPlay2)
				{
					nextGameStep(DCGameStep.oppPlay3);
				}
				else if(gameStep == DCGameStep.userPlay3)
				{
					nextGameStep(DCGameStep.stageResult);
				}
				break;
			case DCGameMode.singleMode:
				nextGameStep(DCGameStep.stageResult);
				break;
			case DCGameMode.masterMode:
				nextGameStep(DCGameStep.stageResult);
				break;
			case DCGameMode.huntingMode:
				nextGameStep(DCGameStep.stageResult);
				break;
			case DCGameMode.eventGame:
				
				if( gameInfo.getStageTotalScoreOfPlayer() >= 6 )
				{
					nextGameStep(DCGameStep.eventSuccess);
				}
				else
				{
					nextGameStep(DCGameStep.eventFailed);
				}
				break;
			}
		}
		else
		{					
			if(gameMode == DCGameMode.eventGame)
			{
				// The event game requires a running total at least equal to the step count. For
				// example, at step 3 a total of 2 fails, while a total of 3 renews the mission and
				// continues.
				if( gameInfo.getStageTotalScoreOfPlayer() < gameInfo.CurrentPlayerStep )
				{
					 nextGameStep(DCGameStep.eventFailed);
					 return;
				}
				else
				{
					gameInfo.renewEventGameMission();
					
					ScoreboardControl	scbControl = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard).GetComponent<ScoreboardControl>();
					scbControl.updateMission();
				}
			}

			// Nothing else ended the stage, so the bow starts the next shot.
			tempBow.startPlay();
		}

	}
	
	
	public void zoomIn()
	{
		DCObject tempBow = DCObjectProvider.Instance.getObject(DCObjectType.bow);
		DCObject tempGameBg = DCObjectProvider.Instance.getObject(DCObjectType.gameBG);
		DCObject tempTarget = DCObjectProvider.Instance.getObject(DCObjectType.target);
		
		tempBow.SendMessage("zoomIn", SendMessageOptions.DontRequireReceiver);
		// The background and target move opposite to the target's position, scaled by 1.5; for
		// example, targetXpos 2 sends -3.
		tempGameBg.SendMessage("zoomIn", -gameInfo.targetXpos * 1.5f, SendMessageOptions.DontRequireReceiver);
		tempTarget.SendMessage("zoomIn", -gameInfo.targetXpos * 1.5f, SendMessageOptions.DontRequireReceiver);
	}
	
	/*	Single 성적 갱신 기준
	 *  기존 줌 방식 변경. 123 방식에서 6방일 때 - 성적 갱신 때 사용.
	 */
	private void zoomInSingle()
	{
		DCObject tempBow = DCObjectProvider.Instance.getObject(DCObjectType.bow);
		DCObject tempGameBg = DCObjectProvider.Instance.getObject(DCObjectType.gameBG);
		DCObject tempTarget = DCObjectProvider.Instance.getObject(DCObjectType.target);
		
		tempBow.SendMessage("zoomIn", SendMessageOptions.DontRequireReceiver);
		tempGameBg.SendMessage("zoomIn", -gameInfo.targetXpos * 1.5f, SendMessageOptions.DontRequireReceiver);
		tempTarget.SendMessage("zoomIn", -gameInfo.targetXpos * 1.5f, SendMessageOptions.DontRequireReceiver);
	}
	
	
	private void zoomOut()
	{
		DCObject tempBow = DCObjectProvider.Instance.getObject(DCObjectType.bow);
		DCObject tempGameBg = DCObjectProvider.Instance.getObject(DCObjectType.gameBG);
		DCObject tempTarget = DCObjectProvider.Instance.getObject(DCObjectType.target);
		
		// DontRequireReceiver means an object without a zoomOut handler is skipped without an
		// error.
		tempBow.SendMessage("zoomOut", SendMessageOptions.DontRequireReceiver);
		tempGameBg.SendMessage("zoomOut", SendMessageOptions.DontRequireReceiver);
		tempTarget.SendMessage("zoomOut", SendMessageOptions.DontRequireReceiver);
	}

	public bool canResurrect()
	{	
		// Classic and single allow one revive per stage, counted by resurrectionCount. Master and
		// hunting check the count saved in their run data. kok and event games always get true
		// here.
		if(gameMode == DCGameMode.classicMode && resurrectionCount >= 1 )
		{
			return false;
		}
		else if(gameMode == DCGameMode.singleMode && resurrectionCount >= 1 )
		{
			return false;
		}
		else if(gameMode == DCGameMode.masterMode && userData.masterGameData.ResurrectionTime >= 1)
		{			
			return false;
		}
		else if(gameMode == DCGameMode.huntingMode && userData.huntGameData.ResurrectionTime >= 1)
		{			
			return false;
		}
		return true;	
	}
	
	void resurrectionStart(DCObject callObject)
	{
		// Stored for resurrectionPlay, which casts it to PlayModel to resume play.
		resurrectCallObject = callObject;
		DCObjectProvider.Instance.quitObject(DCObjectType.scoreboard);
		DCObjectProvider.Instance.quitObject(DCObjectType.gameMenu);
		DCObjectProvider.Instance.startupObject(DCObjectType.resurrectionMenu);
		DCObjectProvider.Instance.startupObject(DCObjectType.gameOvetBtn);
		Instance.layer.addObjectType(DCObjectType.resurrectionMenu);
		Instance.layer.addObjectType(DCObjectType.gameOvetBtn);
	}

	
	DCObject resurrectCallObject;
	
	public void resurrectionQuit()
	{
		// Closes the revive menu and its button through the layer, then brings back the game menu.
		Instance.layer.quitAllContents();
		Instance.layer.removeAllContents();
		DCObjectProvider.Instance.startupObject(DCObjectType.gameMenu);
	}
	
	//between GameMenuControl_ i.e. costType	
	public void resurrectionPlay()
	{
		// Both the stage count and the saved run count are raised, so master and hunting runs also
		// remember the revive after a restart.
		resurrectionCount++;
		if(gameMode == DCGameMode.masterMode)
		{
			userData.masterGameData.ResurrectionTime++;
		}
		if(gameMode == DCGameMode.huntingMode)
		{
			userData.huntGameData.ResurrectionTime++;
		}
		
		// With 6 or more shots already finished in this set, there is nothing left to resume, so
		// play moves to the next step instead.
		if(setPlayStep >= 6)
		{
			switch(gameMode)
			{
			case DCGameMode.classicMode:
				if(playerStat == PlayerStat.set1)
				{
					nextGameStep(DCGameStep.oppPlay2);
				}
				break;
			case DCGameMode.singleMode:
			case DCGameMode.huntingMode:
			case DCGameMode.masterMode:
				nextGameStep(DCGameStep.stageResult);
				// The return skips the scoreboard restart below, because the result screen closes
				// the scoreboard anyway.
				return;	
			}
		}
		else
		{
			(resurrectCallObject as PlayModel).resurrectPlay();
		}
		
		// Restarts the scoreboard that resurrectionStart closed.
		ScoreboardControl	scbControl = DCObjectProvider.Instance.getObject(DCObjectType.scoreboard) as ScoreboardControl;
		scbControl.startup();

		scbControl.showAdditionalInfo(true);
	}
	
	public enum RunMode {staticRun, dynamicRun}
	
	public enum PlayerStat {set1, set2, set3}
	
	public bool	IsSale {
		get { return isSale; }
		set	{ isSale = value; }
	}
	
	//! 아이템 데이터들을 암호화 한다.
	public void encryptItemData()
	{
		// Copies each item's plain cost and effectMagntude fields into its Cost and
		// EffectMagnitude properties; decryptItemData copies them back the other way.
		foreach(ItemData tItem in itemData)
		{
			tItem.Cost				= tItem.cost;
			tItem.EffectMagnitude	= tItem.effectMagntude;
		}
	}

	//! 아이템 데이터들을 암호화 해제한다.
	public void decryptItemData()
	{
		foreach(ItemData tItem in itemData)
		{
			tItem.cost				= tItem.Cost;
			tItem.effectMagntude	= tItem.EffectMagnitude;
		}
	}
	
	
	//! 게임 정보와 마스터 게임 데이터를 동기화 시킴.
	public void gameInfo2masterData(int arrowOption = -1)
	{
		// A missing master run is created here, so the copy below always has a target.
		if(userData.masterGameData == null)
		{
			userData.masterGameData = new MasterGameData();
		}
		
		// A finished stage is saved as the start of the next one. For example, StageNum 4 with
		// step 6 saves stage 5 at step 0, while step 3 saves stage 4 at step 3.
		if(gameInfo.CurrentPlayerStep >= 6)
		{
			userData.masterGameData.StageNum			= gameInfo.StageNum + 1;
			userData.masterGameData.PlayerStep			= 0;
		}
		else
		{
			userData.masterGameData.StageNum			= gameInfo.StageNum;
			userData.masterGameData.PlayerStep			= gameInfo.CurrentPlayerStep;
		}
		// The default -1 means the remaining arrows in gameInfo are saved; any other value
		// overrides them.
		userData.masterGameData.ArrowNum			= (arrowOption == -1) ? gameInfo.RemainArrow : arrowOption;
		userData.masterGameData.TotalScore			= gameInfo.TotalScore;
		userData.masterGameData.ResurrectionTime	= resurrectionCount;

		// Copies exactly six per-shot scores into the saved table.
		for(int i=0 ; i<6 ; i++)
		{
			userData.masterGameData.playerScoreTable[i] = gameInfo.getStagePlayerScore(i);
		}
		
		this.saveUserData();
	}
	
	//! 게임 정보와 헌팅 게임 데이터를 동기화 시킴.
	public void gameInfo2huntingData(int arrowOption = -1)
	{
		// The same copy as gameInfo2masterData, into the hunting run data.
		if(userData.huntGameData == null)
		{
			userData.huntGameData = new MasterGameData();
		}
		
		if(gameInfo.CurrentPlayerStep >= 6)
		{
			userData.huntGameData.StageNum			= gameInfo.StageNum + 1;
			userData.huntGameData.PlayerStep		= 0;
		}
		else
		{
			userData.huntGameData.StageNum			= gameInfo.StageNum;
			userData.huntGameData.PlayerStep		= gameInfo.CurrentPlayerStep;
		}
		userData.huntGameData.ArrowNum			= (arrowOption == -1) ? gameInfo.RemainArrow : arrowOption;
		userData.huntGameData.TotalScore		= gameInfo.TotalScore;
		userData.huntGameData.ResurrectionTime	= resurrectionCount;

		for(int i=0 ; i<6 ; i++)
		{
			userData.huntGameData.playerScoreTable[i] = gameInfo.getStagePlayerScore(i);
		}
		
		this.saveUserData();
	}
	
	//! static 모드에서는 파일을 읽지 않고 현재 데이터를 사용한다.
	public UserData getUserData()
	{
		// staticRun returns the in-memory object; dynamicRun replaces it with a fresh read on
		// every call.
		if(runMode == RunMode.staticRun)
		{
			return userData;
		}
		
		userData = DCFileManager.readFileBody("userData") as UserData;
			
		return userData;
	}

	public bool isRubyChanceShot()
	{
		// A ruby chance shot happens only in hunting mode, at step 5 of a stage number that is a
		// non-zero multiple of 3. For example, stage 6 at step 5 gives true; stage 0 never does.
		if(gameMode == DCGameMode.huntingMode && gameInfo.StageNum != 0 && gameInfo.StageNum % 3 == 0 && gameInfo.CurrentPlayerStep == 5)
		{
			return true;
		}
		return false;
	}
	
	//! 파일치환함수 수행..
	public void saveUserData()
	{
		// Writes the "userData" cache entry; in staticRun nothing is written.
		if(runMode == RunMode.staticRun)
		{
			return;
		}
		
		DCFileManager.writeCacheFile("userData");
	}
	
	//! ID로 아이템 데이터를 찾는다.
	public ItemData getItemData(string id)
	{
		// Linear search by ID; returns the first match, or null when no item has that ID.
		foreach(ItemData data in itemData)
		{
			if(data.ID == id)
			{
				return data;
			}
		}
		
		return null;
	}
	
	//! 연승 수에 따른 보너스 코인 비율.
	public int getBonusCoinPercent(int wins)
	{
		// Empty bonus list means 0 percent for any win count.
		if(straightWinBonus.Count == 0)
		{
			return 0;
		}
		// Counts past the end are clamped to the last entry. For example, with [0, 5, 10] and 7
		// wins, wins becomes 2 and the result is 10.
		if(straightWinBonus.Count <= wins)
		{
			wins = straightWinBonus.Count - 1;
		}
		// A negative count gives 0 instead of indexing.
		if(wins < 0)
		{
			return 0;
		}
		return straightWinBonus[wins];
	}
	
	//! 상대 유저 이름.
	public string getOppName(int stageNum)
	{
		if(oppPlayName.Count == 0)
		{
			return "Opp";
		}

		// Stage numbers start the name cycle at index 0. For example, with three names, stage 1
		// gives index 0 and stage 5 gives (5 - 1) % 3 = 1.
		int tStagePos = (stageNum - 1) % oppPlayName.Count;

		return oppPlayName[tStagePos];
	}
	
	//! 플레이어는 구글 플레이 서비스 가입상태로 고정.
	public string getPlayerName()
	{
		// Uses the static userName only while signed in to the game services; otherwise the name
		// is "Player".
		return PlayGameServices.isSignedIn() ? userName : "Player";
	}
	
	public int getStageNumber()
	{
		return gameInfo.StageNum;
	}
	
	public StageData getStageData(int stageNum)
	{
		// The stage data lookup depends on the current gameMode through getGameModeTag.
		return StageDataProvider.Instance.getStageData(stageNum, getGameModeTag());
	}

	public string getGameModeTag()
	{
		// Maps each mode to the tag used by StageDataProvider. Modes not listed, such as
		// eventGame, get null.
		switch(gameMode)
		{
		case DCGameMode.singleMode:
			return "single";
		case DCGameMode.classicMode:
			return "classic";
		case DCGameMode.masterMode:
			return "master";
		case DCGameMode.huntingMode:
			return "hunting";
		case DCGameMode.kokMode:
			return "kok";
		}
		return null;
	}
	
	
	public void resetForStageContinueMasterGameData()
	{
		// Moves the saved master run to the next stage, clears its revive count and marks all
		// scores as -1.
		userData.masterGameData.StageNum++;
		userData.masterGameData.ResurrectionTime = 0;
		for(int i=0 ; i< userData.masterGameData.playerScoreTable.Length ; i++)
		{
			userData.masterGameData.playerScoreTable[i] = -1;
		}
	}

	public void resetForStageContinueHuntingGameData()
	{
		// The same reset as for master, applied to the saved hunting run.
		userData.huntGameData.StageNum++;
		userData.huntGameData.ResurrectionTime = 0;
		for(int i=0 ; i< userData.huntGameData.playerScoreTable.Length ; i++)
		{
			userData.huntGameData.playerScoreTable[i] = -1;
		}
	}
}
