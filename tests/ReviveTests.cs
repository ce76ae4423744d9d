/*
 * Drives master mode until it runs out of arrows, using fragments that each have a fixed effect on
 * arrows, score or currency. A video earns rubies, buyCoins turns rubies into coins, a nine gives
 * an arrow back and a miss spends one. Each test splits the output on the screen marker and checks
 * which menu each `show` caught, so the order of shows matters.
 */
using Xunit;

/// <summary>
/// Revive when out of arrows, or give up, and the pause menu, played through the example.
/// </summary>
public class ReviveTests {
	/// <summary>
	/// Goes from the title to master stage one as a new game, with a 4 s wait after the start info
	/// before the first shot.
	/// </summary>
	const string masterStart = "wait 3\nclick Provider/titleMenu buttonAct_start\nwait 1\nclick Provider/selectGame buttonAct_master\nwait 1\n"
		+ "click Provider/selectMasterStart buttonAct_newGame\nwait 1\nclick Provider/stageStartInfo OnClick\nwait 4\n";
	//! 과녁 밖으로 쏘고(0점, 화살 하나 씀) 터치해서 넘긴다.
	const string miss = "pointer 0 0\npress Provider/bow\npointer 2000 2000\nwait 1\nrelease Provider/bow\nwait 1\npress Provider/bow\nrelease Provider/bow\nwait 1\n";
	//! 9점: 화살 하나를 돌려받는다.
	const string nine = "pointer 500 500\npress Provider/bow\npointer 900 1500\nrelease Provider/bow\nwait 2\npress Provider/bow\nrelease Provider/bow\nwait 1\n";
	/// <summary>
	/// Watches one video from the mode menu, then backs out and goes in again, so the next fragment
	/// starts from the mode menu.
	/// </summary>
	const string video = "click Provider/videoAdButton ButtonActShowVideo\nwait 1\nclick Provider/backMenu buttonAct_back\nwait 1\nclick Provider/titleMenu buttonAct_start\nwait 1\n";

	[Fact]
	public void RevivePaysOnceGivesTheSetsShotsAndPlaysOn() {
		// 10 rubies from two videos buy 1000 coins; master stage 1 ends with one arrow, stage 2
		// runs out after two shots.
		string buyCoins = "click Provider/credit buttonAct_coinMenu\nwait 1\nclick Provider/shopMenu buttonAct_OK\nwait 1\n"
			+ "click Provider/shopConfirm buttonAct_OK\nwait 1\nclick Provider/shopMenu buttonAct_close\nwait 1\n";
		// Stage one is a nine and five misses, and stage two runs dry after two misses, so
		// screens[1] is the first revive menu.
		ExampleRun run = new ExampleRun().run("wait 3\nclick Provider/titleMenu buttonAct_start\nwait 1\n" + video + video + buyCoins
			+ "click Provider/selectGame buttonAct_master\nwait 1\nclick Provider/selectMasterStart buttonAct_newGame\nwait 1\n"
			+ "click Provider/stageStartInfo OnClick\nwait 4\n" + nine + ExampleRun.times(miss, 5)
			+ "click Provider/stageResult buttonAct_Continue\nwait 1\nclick Provider/stageStartInfo OnClick\nwait 4\n" + ExampleRun.times(miss, 2)
			+ "show\nclick Provider/resurrectionMenu buttonAct_resurrection\nwait 2\nshow\n" + miss + "show\n" + ExampleRun.times(miss, 3)
			+ "show\nclick Provider/gameOverMenu buttonAct_Continue\nwait 1\nclick Provider/trophyCollection buttonAct_Continue\nwait 2\n");
		string[] screens = run.output.Split("--- screen");
		// The revive costs 100 coins and gives 4 arrows. It leaves 1000 − 100 = 900 coins, the
		// balance on the last screen.
		Assert.Contains("resurrectionMenu/costLabel: 100", screens[1]);
		Assert.Contains("resurrectionMenu/arrowLabel: 4", screens[1]);
		Assert.DoesNotContain("resurrectionMenu", screens[2]);
		Assert.Contains("scoreboard/remainArrowLabel: 4", screens[2]);
		// One miss after the revive leaves 4 − 1 = 3. Three more empty the quiver a second time,
		// and screens[4] shows game over with no revive menu.
		Assert.Contains("scoreboard/remainArrowLabel: 3", screens[3]);
		// Out again in the same stage: no second revive, straight to game over.
		Assert.Contains("gameOverMenu/msgLabel: Game over", screens[4]);
		Assert.DoesNotContain("resurrectionMenu", screens[4]);
		Assert.Contains("credit/coinLable: 900", run.lastScreen);
	}

	[Fact]
	public void ReviveWithoutCoinsOpensNotEnoughAndGiveUpEndsTheGame() {
		// A new save has no coins, so the revive opens the not-enough dialog over the revive menu.
		// No closes it, and gameOvetBtn ends the game.
		ExampleRun run = new ExampleRun().run(masterStart + ExampleRun.times(miss, 6)
			+ "click Provider/resurrectionMenu buttonAct_resurrection\nwait 1\nshow\nclick Provider/switchDlg buttonAct_no\nwait 1\n"
			+ "click Provider/gameOvetBtn buttonAct_OK\nwait 2\n");
		string[] screens = run.output.Split("--- screen");
		Assert.Contains("switchDlg/contensLabel: Not enough coins", screens[1]);
		Assert.Contains("resurrectionMenu/msgLabel", screens[1]);
		Assert.Contains("gameOverMenu/msgLabel: Game over", run.lastScreen);
		Assert.DoesNotContain("resurrectionMenu", run.lastScreen);
	}

	[Fact]
	public void PauseStopsTheBowAndResumesChangesSoundAndLanguageAndExitsToTitle() {
		// The arrow is in flight when the pause opens: it lands only after resume.
		ExampleRun run = new ExampleRun().run(masterStart + "press Provider/bow\nrelease Provider/bow\nwait 0.2\n"
			+ "click Provider/gameMenu buttonAct_pause\nwait 3\nshow\n"
			+ "set Provider/pauseMenu/soundToggle false\nset Provider/pauseMenu/languagePopup 한국어\n"
			+ "click Provider/pauseMenu buttonAct_resume\nwait 2\nshow\nclick Provider/gameMenu buttonAct_pause\nwait 1\nshow\n"
			+ "click Provider/pauseMenu buttonAct_exitGame\nwait 2\n");
		// screens[1] has no score label because the arrow has not landed. screens[2], 2 s after
		// resume, shows the 10 and the Korean pause label.
		string[] screens = run.output.Split("--- screen");
		Assert.Contains("pauseMenu/resumeLabel: Resume", screens[1]);
		Assert.DoesNotContain("playerScoreLabels[0]", screens[1]);
		Assert.Contains("scoreboard/playerScoreLabels[0]: 10", screens[2]);
		Assert.Contains("gameMenu/pauseLabel: 일시 정지", screens[2]);
		Assert.Contains("pauseMenu/soundLabel: 끔", screens[3]);
		// Exiting to the title hides the banner and then shows the initial ad, in that order.
		Assert.Contains("[Ads] HideBanner\n[Ads] ShowInitializeAd", run.output);
		Assert.Contains("titleMenu/startLabel: 시작", run.lastScreen);
	}
}
