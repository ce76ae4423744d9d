/// <summary>
/// Enums with no behavior, shared across the game. Most of them pin explicit numbers and leave gaps
/// between groups, so a value that is stored or compared keeps its meaning when members are added.
/// DCFileVersionControlType counts up implicitly from DCDefault = 0, which makes overwrite 2,
/// append 3 and update 4.
/// </summary>
public enum DCFileVersionControlType {
	DCDefault = 0,
	noControl,
	overwrite,
	append,
	update
}

/// <summary>
/// Implicit values start at 0, from singleMode 0 up to kokMode 5.
/// </summary>
public enum DCGameMode {
	singleMode,
	classicMode,
	masterMode,
	huntingMode,
	eventGame,
	kokMode
}

/// <summary>
/// The numbers do not follow declaration order: kokStartSelect is 17 while the event steps take 14
/// to 16. Code that compares steps numerically therefore sees KOK selection after the event steps.
/// </summary>
public enum DCGameStep {
	DCDefault = 0,
	titleIntro = 1,

	gameModeSelect = 5,
	stageSelect = 10,
	masterStartSelect = 11,
	singleStageSelect = 12,
	huntStartSelect = 13,
	kokStartSelect = 17,

	eventStart = 14,
	eventSuccess = 15,
	eventFailed = 16,
    
	zoomSelect = 20,
	stageInfo = 21,
	stageStart = 25,
	oppPlay1 = 30,
	userPlay1 = 40,
	intermediate = 50,
	userPlay2 = 60,
	oppPlay2 = 70,
	userPlay3 = 71,
	oppPlay3 = 72,
	stageResult = 80,
	checkpoint = 81,
	resurrection = 85,
	gameover = 90,
	trophyCollection = 100,
}

public enum DCGameType {
	DCDefault = 0, 
}

public enum DCInputType {
	DCDefault = 0, 
	
	side1_start = 5, 
	side2_start = 6, 


	/// <summary>
	/// Each player input is the player number times ten plus an offset: left 0, right 1, fire 2,
	/// start 3. For example, p3_fire is 3 * 10 + 2 = 32.
	/// </summary>
	p1_left = 10,
	p1_right = 11,
	p1_fire = 12, 
	p1_start = 13, 

	p2_left = 20,
	p2_right = 21,
	p2_fire = 22, 
	p2_start = 23, 

	p3_left = 30,
	p3_right = 31,
	p3_fire = 32, 
	p3_start = 33, 

	p4_left = 40,
	p4_right = 41,
	p4_fire = 42,
	p4_start = 43,

}

public enum DCItemType {
	
	DCDefault = 0,
	
}

public enum DCMsgType {
	DCDefault = 0,
	
	
	// loading pop out
	loadingPop = 1,
	loadingOut = 2,
	loadingObject = 3,
	
	
	
	// UI message
	objectShow = 5,
	objectHide = 6,
	msgSet = 7,
	locationSet = 8,
	
	// enter coin
	side1_coin_enter = 10,
	side2_coin_enter = 11, 
	
	// ball message
	objectPass = 20,
	interact = 21,
	targetGrow = 22,
	targetWane = 23,
	bowPause  = 24,
	
	// game message 의 결과 값
	side1_win = 40,
	side2_win = 41, 
	game_draw = 42, 
	
	// item
	player1_itemGet = 50,
	player2_itemGet = 51,
	player3_itemGet = 52,
	player4_itemGet = 53,
	
	// player
	playerID = 60,
	player1 = 61,
	player2 = 62,
	player3 = 63,
	player4 = 64,
	
	playStart = 65,
	playStop = 66,
	
	resetPosition = 67,
	setColor = 68,
	
	// opp play

	ActionStart = 100,
	ActionImpact = 101,
	ActionEnd = 102,
	
	oppPlayStart = 103,
	oppPlayEnd = 104,
	oppPlaySetEnd = 105 
}

/// <summary>
/// Groups sit in separate ranges: menus and dialogs from 10 to 65, particles from 100, and iOS
/// variants from 200.
/// </summary>
public enum DCObjectType {
	DCDefault = 0,
	loading = 1, 
	
	// in game menu
	titleBG = 10, 
	gameBG = 11,
	rank = 12,
	trophySimple = 13,
	titleMenu = 14,
	backMenu = 15,
	gameMenu = 16,
	credit = 17,
	pauseMenu = 18,
	optionMenu = 19,
	shopMenu = 20,
	shopConfirm = 21,
	gameOvetBtn = 22,
	gameOverMenu = 23,
	resurrectionMenu = 24,
	windIndicator = 25,
	timeIndicator = 26,
	selectStage = 27,
	selectZoom = 28,
	checkPointUpdateMenu = 29,
	scoreboard = 30,
	intermediate = 31,
	stageResult = 32,
	oppPlayScreen = 33,
	trophyCollection = 34,
	help = 35,
	switchDlg = 36,
	bow = 37,
	stageStartInfo = 38,
	target = 39,
	gameStartBtn = 40,
	otherGames = 41,
	overRank = 42,
	clearRank = 43,
	instantDlg = 44,
	targetStand = 45,
	perfectMsg = 46,
	reviewConfirm = 47,
	exitMenu = 48,
	dailyReward = 49,
	facebookMenu = 50,
	selectGame = 51,
	selectMasterStart = 52,
	selectSingleStart = 53,
	messageDlg = 54,
	instantMessage = 55,
	selectHuntingStart = 56,
	rubyChance = 57,
	eventGamePopup = 58,
	eventSuccess = 59,
	eventFailed = 60,
	selectStageKOK = 61,
	adButton = 62,
	videoAdButton = 63,
	perfectGoldMsg = 64,
	rubyAddMsg = 65,

	// in game particle
	ptcFireWork = 100,
	ptcComboLampOn = 101,
	ptcCoinSupply = 102,
	ptcBonusPop = 103,
	ptcRubySupply = 104,
	guidedArrowPop = 105,

	// iOS adjust
	titleMenu_ios = 200,
	stageResult_ios = 201,
	gameOverMenu_ios = 202,
	optionMenu_ios = 203
}

public enum DCPlayerType {
	
	DCDefault = 0,
	
	
	player1 = 1,
	player2 = 2,
	player3 = 3,
	player4 = 4,
	
}


/// <summary>
/// Three names share value 0, so a switch cannot list ready, standby and waiting as separate cases;
/// transmit is 1 and complete is 2.
/// </summary>
public enum TransState
{
	ready,
	standby = ready,	//! the name UserDataControl's queue reads; same value
	waiting = ready,	//! the name GPGSControl's queue reads; same value
	transmit,
	complete,
}

public enum ZoomType
{
	noZoom,
	zoomin
}
