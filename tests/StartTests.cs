/*
 * Tests that drive the example game through scripted text commands and check each captured screen
 * for expected text. play joins the steps into one input script, appends a show after each step,
 * and splits the resulting output into screens. It asserts one screen per step. Later runs are
 * built on an earlier run's dataDir, so they check what persists between launches, such as the
 * chosen language and the review flag.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The start (loading scene to the title, update prompt) and the menus, played through the example.
/// </summary>
public class StartTests {
	/// <summary>
	/// Environment for runs where, as the test below notes, the server is unreachable.
	/// </summary>
	static Dictionary<string, string> offline = new Dictionary<string, string> { { "WWW_REDIRECT", "http://127.0.0.1:1" } };

	/// Runs the steps ("; " between commands), each followed by `show`, and checks each screen holds
	/// its text and lacks the other (if given).
	static ExampleRun play(ExampleRun run, Dictionary<string, string> env, params (string commands, string shown, string gone)[] steps) {
		// Each step becomes its commands, one per line, then show: ("wait 3; click a b", …) adds
		// "wait 3\nclick a b\nshow\n".
		string input = "";
		foreach(var s in steps)	input += s.commands.Replace("; ", "\n") + "\nshow\n";
		// Text before the first marker lands in screens[0], so step i is checked against screens[i
		// + 1]. If there are fewer markers than steps, the indexing throws and the test fails.
		string[] screens = run.run(input, env).output.Split("--- screen");
		for(int i = 0; i < steps.Length; i++) {
			Assert.Contains(steps[i].shown, screens[i + 1]);
			// A null gone skips the absence check for that step.
			if(steps[i].gone != null)	Assert.DoesNotContain(steps[i].gone, screens[i + 1]);
		}
		// Returns the same run so callers can assert on its errors, output, lastScreen or reuse
		// its dataDir.
		return run;
	}

	[Fact]
	public void startReachesTitleOrUpdatePrompt() {
		ExampleRun run = play(new ExampleRun(), null, ("wait 3", "titleMenu/startLabel: Start", "updateObject"));
		// Each online start step must leave its marker in the error log.
		foreach(string step in new[] { "auth", "dailyLeaderBoard", "dailySingleLeaderBoard", "dailyMasterLeaderBoard", "dailyHuntingLeaderBoard", "dailyKOKLeaderBoard", "leaderboardUpdate" })
			Assert.Contains(" " + step + "-------", run.errors);
		Assert.Contains("credit/coinLable: 0", run.lastScreen);

		// Server unreachable: sign-in all the same; the title with rank panel and ad button; a language chosen is kept.
		run = play(new ExampleRun(), offline, ("wait 3", "rank/msgLabel: Today's rank", null), ("", "adButton/msgLabel: Ad", null),
			("click Provider/titleMenu buttonAct_option; set Provider/optionMenu/languagePopup 한국어; click Provider/optionMenu buttonAct_close", "titleMenu/startLabel: 시작", null));
		// Even offline, the leaderboard update step is still logged.
		Assert.Contains(" leaderboardUpdate-------", run.errors);
		// A fresh run on the same data directory shows the title in the language picked before.
		play(new ExampleRun(run.dataDir), offline, ("wait 3", "titleMenu/startLabel: 시작", null));

		// With SERVER_VERSION set, the loading scene shows the update prompt instead of the title.
		// Pressing Update opens the store, and sign-in is never logged.
		run = play(new ExampleRun(), new Dictionary<string, string> { { "SERVER_VERSION", "23" } },
			("wait 3; click loading/updateObject buttonAct_Update", "updateObject/msgLabel: A new version is available", "titleMenu"));
		Assert.Contains("[Application] OpenURL https://play.google.com/store", run.output);
		Assert.DoesNotContain(" auth-------", run.errors);
	}

	[Fact]
	public void menusGoToEachModeAndBack() {
		string selectGame = "selectGame/msgLabel: Choose a mode", back = "click Provider/backMenu buttonAct_back";
		// Starts a classic game from the title and leaves it through the pause menu, which leads
		// back to where the review prompt can appear.
		string playAndLeave = "wait 3; click Provider/titleMenu buttonAct_start; click Provider/selectGame buttonAct_classic; click Provider/selectStage buttonAct_newStart; "
			+ "click Provider/stageStartInfo buttonAct_continue; wait 1; click Provider/gameMenu buttonAct_pause; click Provider/pauseMenu buttonAct_exitGame; wait 1";
		ExampleRun run = play(new ExampleRun(), offline,
			("wait 3; click Provider/titleMenu buttonAct_start", selectGame, "titleMenu"),
			("click Provider/selectGame buttonAct_classic", "selectStage/msgLabel: Choose a check point", selectGame), (back, selectGame, "selectStage"),
			("click Provider/selectGame buttonAct_single", "selectStage/msgLabel: Choose a check point", selectGame), (back, selectGame, "selectStage"),
			("click Provider/selectGame buttonAct_master", "selectMasterStart/msgLabel: Master", selectGame), (back, selectGame, "selectMasterStart"),
			("click Provider/selectGame buttonAct_hunting", "selectHuntingStart/msgLabel: Hunting", selectGame), (back, selectGame, "selectHuntingStart"),
			("click Provider/selectGame buttonAct_kok", "selectStageKOK/msgLabel: King of Kings", selectGame), (back, selectGame, "selectStageKOK"),
			(back, "titleMenu/startLabel: Start", "backMenu"),
			("click Provider/titleMenu buttonAct_option", "optionMenu/premiumLabel: Not active", "rank/"),
			("click Provider/optionMenu buttonAct_close", "rank/msgLabel", "optionMenu"),
			("click Provider/titleMenu buttonAct_help", "help/pageLabel: Page 1", "rank/"),
			("click Provider/help buttonAct_close", "rank/msgLabel", "help/"),
			("key escape", "exitMenu/msgLabel: Quit the game?", "rank/"),
			("click Provider/exitMenu buttonAct_no", "rank/msgLabel", "exitMenu"),
			(playAndLeave, "reviewConfirm/msgLabel", null),
			("click Provider/reviewConfirm buttonAct_no", "rank/msgLabel", "reviewConfirm"));
		// Declining the review and the quit prompt opens no URL.
		Assert.DoesNotContain("OpenURL", run.output);

		// "no" left the flag unset, so the next run asks again; "yes" opens the store and sets it; Escape then quits.
		run = play(new ExampleRun(run.dataDir), offline, (playAndLeave, "reviewConfirm/msgLabel", null),
			("click Provider/reviewConfirm buttonAct_yes", "rank/msgLabel", "reviewConfirm"),
			("key escape; click Provider/exitMenu buttonAct_yes; click Provider/titleMenu buttonAct_start", "exitMenu/msgLabel", selectGame));
		Assert.Contains("OpenURL https://play.google.com/store", run.output);
		Assert.Contains("[Application] Quit", run.output);
		// A third run on the same data no longer asks for a review once yes was chosen.
		play(new ExampleRun(run.dataDir), offline, (playAndLeave, "titleMenu/startLabel", "reviewConfirm"));
	}
}
