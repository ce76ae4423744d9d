using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// A classic stage from stage select to the result, then retry, game over, trophies and title,
/// and aiming and shooting, played through the example.
/// </summary>
public class ClassicTests {
	const string toSelect = "wait 3\nclick Provider/titleMenu buttonAct_start\nwait 1\nclick Provider/selectGame buttonAct_classic\nwait 1\n";
	//! Stage info -> start clip -> the opponent's first set (3 shots).
	const string start = "click Provider/stageStartInfo buttonAct_continue\nwait 9\n";
	//! An unmoved shot: the bow starts over the target's centre (no wind on stage 1).
	const string hit = "press Provider/bow\nrelease Provider/bow\nwait 1\npress Provider/bow\nwait 1\n";
	//! Dragged far off for a while: off the target.
	const string miss = "pointer 540 960\npress Provider/bow\npointer 675 960\nwait 0.3\nrelease Provider/bow\nwait 1\npress Provider/bow\nwait 1\n";
	//! Dragged briefly: off the centre, still on the target.
	const string aside = "pointer 540 960\npress Provider/bow\npointer 640 960\nwait 0.1\nrelease Provider/bow\nwait 1\n";

	static int number(string screen, string label) {
		return int.Parse(Regex.Match(screen, Regex.Escape(label) + @": \+?(\d+)").Groups[1].Value);
	}

	[Fact]
	public void ClassicStageToResultRetryGameOverTrophiesAndTitle() {
		ExampleRun run = new ExampleRun().run(toSelect + "show\nclick Provider/selectStage buttonAct_newStart\nwait 1\nshow\n"
			+ start + "show\n" + ExampleRun.times(hit, 6) + "wait 8\nshow\n"
			+ "click Provider/stageResult buttonAct_Continue\nwait 1\n" + start + ExampleRun.times(miss, 6) + "wait 8\nshow\n"
			+ "click Provider/stageResult buttonAct_retry\nwait 1\nshow\n" + start + ExampleRun.times(miss, 6) + "wait 8\nshow\n"
			+ "click Provider/stageResult buttonAct_gameover\nwait 2\nshow\nclick Provider/gameOverMenu buttonAct_Continue\nwait 1\nshow\n"
			+ "click Provider/trophyCollection buttonAct_Continue\nwait 2\n");
		string[] s = run.output.Split("--- screen");
		Assert.Contains("checkPointBtn[0]/stageNumLabel: 6", s[1]);
		Assert.Contains("checkPointBtn[0]/costLabel: 100", s[1]);
		Assert.Contains("checkPointBtn[0]/checkpointBtn: btn-disable", s[1]);
		Assert.Contains("stageStartInfo/stageNameLabel: (stage) 1", s[2]);
		Assert.Contains("modeTab[0]/oppNameLabel: Kim", s[2]);
		// The opponent's set 1 is on the scoreboard; the player's turn begins.
		Assert.Contains("scoreboard/oppScoreLabels[2]: ", s[3]);
		Assert.Contains("bow/dragMessage", s[3]);
		// Won: six 10s, the win streak, bonus coins, the score on the rank list.
		Assert.Contains("stageResult/modeTab[0]/playerScoreLabel: 60", s[4]);
		Assert.Contains("straightWinLabel: 1 wins in a row", s[4]);
		Assert.Contains("btnCollectTab[0]/ContinueLabel: Continue", s[4]);
		Assert.Contains("clearRank/itemObject[0]/Label-score: 60", s[4]);
		int coins = number(s[4], "coinBonusLabel");
		Assert.True(coins > 0);
		// Stage 2 lost: retry for 100 + CheckPointCost[0] coins, paid.
		Assert.Contains("straightWinLabel: You lose", s[5]);
		Assert.Contains("retryCostLabel: 100", s[5]);
		Assert.Contains("credit/coinLable: " + coins, s[5]);
		Assert.Contains("stageStartInfo/stageNameLabel: (stage) 2", s[6]);
		Assert.Contains("credit/coinLable: " + (coins - 100), s[7]);
		Assert.Contains("gameOverMenu/totalScoreLabel: 60", s[8]);
		Assert.Contains("maxStraightWinLabel: Best streak: 1", s[8]);
		Assert.Contains("trophyCollection/msgLabel: Trophies", s[9]);
		Assert.Contains("titleMenu/startLabel: Start", run.lastScreen);
		Assert.DoesNotContain("error", run.output);
	}

	[Fact]
	public void CheckPointStageUpdatesTheCellThatStartsThereForItsCost() {
		string toTitle = "click Provider/stageStartInfo buttonAct_continue\nwait 1\nclick Provider/gameMenu buttonAct_pause\nclick Provider/pauseMenu buttonAct_exitGame\nwait 2\n";
		string win = start + ExampleRun.times(hit, 6) + "wait 8\n";
		ExampleRun run = new ExampleRun().run(toSelect + "click Provider/selectStage buttonAct_newStart\nwait 1\n"
			+ ExampleRun.times(win + "click Provider/stageResult buttonAct_Continue\nwait 1\n", 5) + "show\nclick Provider/checkPointUpdateMenu buttonAct_continue\nwait 1\n"
			+ toTitle + "click Provider/titleMenu buttonAct_start\nwait 1\nclick Provider/selectGame buttonAct_classic\nwait 1\nshow\n"
			+ "click Provider/selectStage/gridObject/checkPointBtn[0]/checkpointBtn OnClick\nwait 1\n" + start + "show\n" + toTitle);
		string[] s = run.output.Split("--- screen");
		// Stage 5 beat the empty record on both counts: stored at once.
		Assert.Contains("checkPointUpdateMenu/exStageNumLabel: 5", s[1]);
		Assert.Contains("checkPointUpdateMenu/exArrowNumLabel: 0", s[1]);
		Assert.Contains("messageTabs[0]/msgLabel: Check point updated", s[1]);
		int arrows = number(s[1], "newArrowNumLabel"), score = number(s[1], "newScoreNumLabel"), coins = number(s[2], "credit/coinLable");
		Assert.Contains("checkPointBtn[0]/scoreLabel: " + score, s[2]);
		Assert.Contains("checkPointBtn[0]/arrowLabel: " + arrows, s[2]);
		Assert.Contains("checkPointBtn[0]/checkpointBtn: btn-enable", s[2]);
		// The cell starts stage 6 with the stored arrows, for 100 coins.
		Assert.Contains("scoreboard/stageNumLabel: 6", s[3]);
		Assert.Contains("scoreboard/remainArrowLabel: " + arrows, s[3]);
		Assert.Contains("credit/coinLable: " + (coins - 100), run.lastScreen);
	}

	[Fact]
	public void CentredShotScoresTenOffCentreLessZoomAndTheTimerShoots() {
		ExampleRun run = new ExampleRun().run(toSelect + "click Provider/selectStage buttonAct_newStart\nwait 1\n" + start
			+ hit + "show\n" + aside + "show\npress Provider/bow\nwait 1\n"
			+ "press Provider/bow\nclick Provider/scoreboard buttonAct_zoom\nshow\nwait 11\nshow\n");
		string[] s = run.output.Split("--- screen");
		Assert.Contains("scoreboard/playerScoreLabels[0]: 10", s[1]);
		Assert.Contains("perfectMsg/msgLabel: Perfect!", s[1]);
		Assert.Contains("scoreboard/comboLabel: 1", s[1]);
		int offCentre = number(s[2], "playerScoreLabels[1]");
		Assert.InRange(offCentre, 1, 9);
		Assert.Contains("scorePop(Clone)/numberLabel: " + offCentre, s[2]);
		Assert.Contains("scoreboard/comboLabel: 0", s[2]);
		// Held without release: the timer runs, the zoom is used for this shot, then the timer shoots.
		Assert.Contains("timeIndicator/anchor/Sprite (circle): timer", s[3]);
		Assert.Contains("zoomTab[1]: zoom-used", s[3]);
		Assert.DoesNotContain("playerScoreLabels[2]", s[3]);
		Assert.Contains("playerScoreLabels[2]: ", s[4]);
		Assert.DoesNotContain("timeIndicator", s[4]);
		Assert.True(number(s[4], "remainArrowLabel") < number(s[3], "remainArrowLabel"));
	}
}
