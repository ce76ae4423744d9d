/*
 * Checks what the save carries from one process to the next: the video ad views, counted per
 * SERVER_DATE given in the environment, and the coins and chosen language. Each run call starts a
 * new process on the same dataDir, so a later call loads what the earlier one saved.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The video ad for rubies and its button, and save and reload, played through the example.
/// </summary>
public class SaveTests {
	const string modeSelect = "wait 3\nclick Provider/titleMenu buttonAct_start\nwait 1\n";
	const string backAndIn = "click Provider/backMenu buttonAct_back\nwait 1\nclick Provider/titleMenu buttonAct_start\nwait 1\n";
	/// <summary>
	/// The show in the middle of a view catches its success message. Backing out and going in again
	/// starts the next view from the mode menu.
	/// </summary>
	const string video = "click Provider/videoAdButton ButtonActShowVideo\nwait 1\nshow\nwait 2\n" + backAndIn;

	static Dictionary<string, string> day(string date) {
		return new Dictionary<string, string> { { "SERVER_DATE", date } };
	}

	[Fact]
	public void VideoAdGivesFiveRubiesThreeViewsAServerDay() {
		// screens[1] is the mode menu before any view, screens[2] to [4] are the three views, and
		// screens[5] is the mode menu after them.
		ExampleRun run = new ExampleRun().run(modeSelect + "show\n" + video + video + video
			+ "show\nclick Provider/backMenu buttonAct_back\nwait 1\n", day("06/01/2030"));
		string[] screens = run.output.Split("--- screen");
		Assert.Contains("videoAdButton/ShowVideoLabel", screens[1]);
		Assert.Contains("[Ads] ShowAd", run.output);
		Assert.Contains("rubyAddMsg/msgLabel: success", screens[2]);
		Assert.Contains("credit/rubyLabel: 5", screens[2]);
		// Three views at 5 rubies each make 15, and the button is then gone for that day.
		Assert.Contains("credit/rubyLabel: 15", screens[5]);
		Assert.DoesNotContain("videoAdButton", screens[5]);
		Assert.Contains("adButton/msgLabel: Ad", run.lastScreen);
		// The views are counted per server day, across restarts.
		Assert.DoesNotContain("videoAdButton", run.run(modeSelect, day("06/01/2030")).lastScreen);
		Assert.Contains("videoAdButton", run.run(modeSelect, day("06/02/2030")).lastScreen);
	}

	[Fact]
	public void VideoAdStaysHiddenWhenTheServerAnswersNoDate() {
		// An empty SERVER_DATE keeps the button hidden.
		Assert.DoesNotContain("videoAdButton", new ExampleRun().run(modeSelect + "show\n", day("")).lastScreen);
	}

	[Fact]
	public void CoinsAndLanguageSurviveARestart() {
		// Six centre shots in single mode pay (60 - 49) * 10 coins; Korean is chosen in the pause menu.
		string shot = "press Provider/bow\nrelease Provider/bow\nwait 2\npress Provider/bow\nrelease Provider/bow\nwait 1\n";
		ExampleRun run = new ExampleRun().run("wait 3\nshow\nclick Provider/titleMenu buttonAct_start\nwait 1\n"
			+ "click Provider/selectGame buttonAct_single\nwait 1\nclick Provider/selectStage buttonAct_newStart\nwait 1\n"
			+ "click Provider/stageStartInfo OnClick\nwait 4\nclick Provider/gameMenu buttonAct_pause\nwait 1\n"
			+ "set Provider/pauseMenu/languagePopup 한국어\nclick Provider/pauseMenu buttonAct_resume\nwait 1\n"
			+ string.Concat(System.Linq.Enumerable.Repeat(shot, 6)) + "wait 2\n");
		// screens[1] is the title before any change: no coins, English labels.
		string first = run.output.Split("--- screen")[1];
		Assert.Contains("credit/coinLable: 0", first);
		Assert.Contains("titleMenu/startLabel: Start", first);
		Assert.Contains("stageResult/coinBonusLabel: +110", run.lastScreen);
		// A new process on the same folder loads the 110 coins and the Korean labels from the
		// save.
		run.run("wait 3\n");
		Assert.Contains("credit/coinLable: 110", run.lastScreen);
		Assert.Contains("titleMenu/startLabel: 시작", run.lastScreen);
	}
}
