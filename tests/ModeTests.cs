/*
 * Plays the example's other modes end to end. Each test builds a command script from the shared
 * fragments and runs it through ExampleRun, one process per run, or through LiveRun, a process
 * kept open and read one screen at a time. Every `show` prints a screen, and the tests find it
 * again by splitting the output on the "--- screen" marker. A run that reuses another run's
 * dataDir loads that run's save, which is how the master continue, the event day and the ruby
 * balance are checked after a restart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The other modes played from the example by typed commands, each to its result.
/// </summary>
public class ModeTests {
	/// <summary>
	/// The fragments are joined in play order, and each one ends with a wait so the menu it opens
	/// is up before the next click.
	/// </summary>
	const string toModes = "click Provider/titleMenu buttonAct_start\nwait 1\n";
	const string play = "click Provider/stageStartInfo buttonAct_continue\nwait 3\n";
	/// <summary>
	/// Goes from a stage result straight into the next stage's start, so next followed by shots(n)
	/// plays a whole stage.
	/// </summary>
	const string next = "click Provider/stageResult buttonAct_Continue\nwait 1\n" + play;
	const string toTitle = "click Provider/gameMenu buttonAct_pause\nwait 1\nclick Provider/pauseMenu buttonAct_exitGame\nwait 2\n";

	/// Shots at the centre (10 while the wind is weak), each followed by the tap that goes on.
	static string shots(int n) {
		// The pointer never moves between press and release, so every arrow flies at the centre.
		// The second press, a second later, is the tap past the hit. Six of these give the 60
		// points the tests assert.
		return string.Concat(Enumerable.Repeat("press Provider/bow\nrelease Provider/bow\nwait 1\npress Provider/bow\nwait 1\n", n));
	}

	/// A shot aimed dx pixels right of the centre (200: a miss).
	static string aimed(int dx) {
		// The pointer is set back to 0 0 after release, so the next shot starts from the centre.
		// aimed(0) is a centre shot that holds its aim for half a second.
		return "press Provider/bow\npointer " + dx + " 0\nwait 0.5\nrelease Provider/bow\npointer 0 0\nwait 1\npress Provider/bow\nwait 1\n";
	}

	[Fact]
	public void singleStageEndsInItsResultWithBonusCoins() {
		// The save folder is a new temp folder, so the +110 bonus from the 60-point stage is the
		// whole coin balance on the title after toTitle.
		ExampleRun run = new ExampleRun().run("wait 3\n" + toModes + "click Provider/selectGame buttonAct_single\nwait 1\n"
			+ "click Provider/selectStage buttonAct_newStart\nwait 1\nshow\n" + play + shots(6) + "show\n" + next + "show\n" + toTitle);
		Assert.Contains("arrowNumSingleLabel: 6", run.output);
		Assert.Contains("playerScoreLabel2: 60", run.output);
		Assert.Contains("coinBonusLabel: +110", run.output);
		// This comes from the show after next, which is the second stage's start.
		Assert.Contains("stageNumLabel: 2", run.output);
		Assert.Contains("credit/coinLable: 110", run.lastScreen);
	}

	[Fact]
	public void masterRunIsSavedEachStageAndContinuedWhereItStopped() {
		// Stage one is played in full. Then a single shot is fired in stage two, and the process
		// ends mid-stage without exiting, so the continue shows what the save held at that point.
		ExampleRun first = new ExampleRun().run("wait 3\n" + toModes + "click Provider/selectGame buttonAct_master\nwait 1\n"
			+ "click Provider/selectMasterStart buttonAct_newGame\nwait 1\n" + play + "show\n" + shots(6) + "show\n" + next
			+ "press Provider/bow\nrelease Provider/bow\nwait 3\npress Provider/bow\nwait 1\n");
		Assert.DoesNotContain("oppScoreLabels", first.output);
		Assert.Contains("coinBonusLabel: +110", first.output);
		// The arrows left are read from the output rather than fixed, and the same number must
		// show on the continue button and in the resumed stage.
		string arrows = Regex.Match(first.lastScreen, @"remainArrowLabel: (\d+)").Groups[1].Value;

		ExampleRun again = new ExampleRun(first.dataDir).run("wait 3\n" + toModes + "click Provider/selectGame buttonAct_master\nwait 1\nshow\n"
			+ "click Provider/selectMasterStart buttonAct_continue\nwait 1\n" + play);
		Assert.Contains("continueBtn/stageLabel: 2", again.output);
		// 70 is stage one's 60 plus the one centre shot in stage two.
		Assert.Contains("continueBtn/scoreLabel: 70", again.output);
		Assert.Contains("continueBtn/arrowLabel: " + arrows, again.output);
		Assert.Contains("playerScoreLabels[0]: 10", again.lastScreen);
		Assert.Contains("remainArrowLabel: " + arrows, again.lastScreen);
		Assert.Contains("stageNumLabel: 2", again.lastScreen);
	}

	[Fact]
	public void huntingRubyChanceOfTheThirdStagePaysOnAPerfectHit() {
		// The show after five shots of the third stage prints the ruby chance. The show 0.7 s
		// after the sixth shot catches the perfect message before the tap at 1 s moves on.
		ExampleRun run = new ExampleRun().run("wait 3\n" + toModes + "click Provider/selectGame buttonAct_hunting\nwait 1\n"
			+ "click Provider/selectHuntingStart buttonAct_newGame\nwait 1\n" + play + shots(6) + next + shots(6) + next + shots(5)
			+ "show\npress Provider/bow\nrelease Provider/bow\nwait 0.7\nshow\nwait 0.3\npress Provider/bow\nwait 1\n" + next + toTitle);
		// The reward is one digit read from the output, so the test holds for whatever amount is
		// offered. It must match the perfect bonus and the ruby balance on the title.
		string reward = Regex.Match(run.output, @"rubyChance/rewardLabel: \(r\) (\d)").Groups[1].Value;
		Assert.NotEqual("", reward);
		Assert.Contains("stageNumLabel: 3", run.output);
		Assert.Contains("perfectMsg/bonusMark/bonusLabel: (r) " + reward, run.output);
		Assert.Contains("credit/rubyLabel: " + reward, run.lastScreen);
	}

	[Fact]
	public void kingOfKingsStartsForTenRubiesFromVideoAdsAndPlaysThreeSets() {
		// Each ad is watched from the mode menu, and the test backs out and goes in again before
		// the next one. Two ads give the 10 rubies seen on screens[1].
		string ad = "click Provider/videoAdButton ButtonActShowVideo\nwait 2\n";
		// Waits out the opponent's set, which is played between the player's sets.
		string opponentSet = "wait 14\n";
		ExampleRun run = new ExampleRun().run("wait 3\n" + toModes + ad + "click Provider/backMenu buttonAct_back\nwait 1\n" + toModes + ad
			+ "click Provider/selectGame buttonAct_kok\nwait 1\nshow\nclick Provider/selectStageKOK buttonAct_newStart\nwait 1\n" + play + "show\n"
			+ opponentSet + shots(6) + opponentSet + aimed(0) + aimed(7) + aimed(12) + shots(3) + opponentSet + shots(6) + "show\n"
			+ "click Provider/stageResult buttonAct_ContinueKOK\nwait 1\nshow\nclick Provider/switchDlg buttonAct_no\nwait 1\n"
			+ "click Provider/stageResult buttonAct_exitKOK\nwait 2\n");
		// screens[1] is the mode select, [2] the stage start, [3] the result after the third set,
		// and [4] the refusal after ContinueKOK.
		string[] screens = run.output.Split("--- screen");
		Assert.Contains("credit/rubyLabel: 10", screens[1]);
		Assert.Contains("scoreboard/remainArrowLabel: 12", screens[2]);	// stage 0 read twice (select, start) keeps its 12
		Assert.Contains("unlockAchievement ACHIEVEMENT_ID_MIDDLE_ROW", run.output);	// 10, 9, 8 in the second set
		// 177 = 60 + (10 + 9 + 8 + 3 × 10) + 60 over the three sets, and the entry has spent all
		// 10 rubies.
		Assert.Contains("playerScoreLabel: 177", screens[3]);
		Assert.Contains("credit/rubyLabel: 0", screens[3]);
		Assert.Contains("Not enough rubies", screens[4]);
		Assert.Contains("gameOverMenu/totalScoreLabel: 177", run.lastScreen);
	}

	[Fact]
	public void eventGameOfANewServerDayPaysTenRubiesOnSuccess() {
		// The server's MM/dd/yyyy on a device whose culture writes dates day first.
		Dictionary<string, string> env = new Dictionary<string, string> { { "SERVER_DATE", "05/16/2031" }, { "LC_ALL", "de_DE.UTF-8" } };
		// Only the folder name is used: this ExampleRun never runs, and the LiveRun and the later
		// run share its folder.
		string dataDir = new ExampleRun().dataDir;
		using(LiveRun live = new LiveRun(dataDir, env)) {
			Assert.Contains("eventGamePopup/startLabel", live.step("wait 3\n"));
			string screen = live.step("click Provider/eventGamePopup buttonAct_start\nwait 1\n" + play);
			for(int i = 0; i < 6; i++) {
				// Scores min..min+3 are a ring 20 units wide; 43 - 5 * min pixels off the centre hits its middle.
				int min = int.Parse(Regex.Match(screen, @"missionLabel: (\d+) ~").Groups[1].Value);
				// Worked example: min = 2 gives 43 − 10 = 33 px; min = 5 gives 18 px.
				screen = live.step(aimed(43 - 5 * min));
			}
			Assert.Contains("eventSuccess/msgLabel", screen);
			Assert.Contains("credit/rubyLabel: 10", live.step("click Provider/eventSuccess buttonAct_continue\nwait 1\n"));
		}
		// A new process with the same day and folder keeps the 10 rubies and does not offer the
		// event again.
		ExampleRun again = new ExampleRun(dataDir).run("wait 3\n", env);
		Assert.Contains("credit/rubyLabel: 10", again.lastScreen);
		Assert.DoesNotContain("eventGamePopup", again.lastScreen);
	}

	// Paths the jobs rest on: a failed event game and a revive on the sixth shot.

	[Fact]
	public void failedEventGameComesBackOnTheTitle600SecondsLater() {
		// aimed(200) misses. screens[1] is the failed message, and screens[2] is the title without
		// the popup. After the 600 s wait, the trip to the modes and back brings the title up with
		// the popup again.
		ExampleRun run = new ExampleRun().run("wait 3\nclick Provider/eventGamePopup buttonAct_start\nwait 1\n" + play + aimed(200)
			+ "show\nclick Provider/eventFailed buttonAct_continue\nwait 1\nshow\nwait 600\n" + toModes
			+ "click Provider/backMenu buttonAct_back\nwait 1\n");
		string[] screens = run.output.Split("--- screen");
		Assert.Contains("eventFailed/msgLabel", screens[1]);
		Assert.DoesNotContain("eventGamePopup", screens[2]);
		Assert.Contains("eventGamePopup/startLabel", run.lastScreen);
	}

	[Fact]
	public void reviveAfterTheLastArrowOnTheSixthShotLeadsToTheResult() {
		string single = toModes + "click Provider/selectGame buttonAct_single\nwait 1\nclick Provider/selectStage buttonAct_newStart\nwait 1\n" + play;
		// The first single stage earns its +110 coins before the second single run misses all six
		// arrows, and the revive menu asks 100.
		ExampleRun run = new ExampleRun().run("wait 3\n" + single + shots(6) + next + toTitle + single
			+ string.Concat(Enumerable.Repeat(aimed(200), 6)) + "show\nclick Provider/resurrectionMenu buttonAct_resurrection\nwait 2\n");
		Assert.Contains("resurrectionMenu/costLabel: 100", run.output);
		Assert.Contains("stageResult/modeTab[1]/playerScoreLabel2: 0", run.lastScreen);
	}

	/// <summary>
	/// The example driven step by step, as a player who reads the screen before each move.
	/// </summary>
	sealed class LiveRun : IDisposable {
		readonly Process process;

		/// <summary>
		/// Reuses ExampleRun's start info, so the data folder and environment rules are the same.
		/// Stderr is drained in the background, so a full error pipe cannot block the example.
		/// </summary>
		public LiveRun(string dataDir, Dictionary<string, string> env) {
			ProcessStartInfo info = new ExampleRun(dataDir).startInfo(env);
			process = Process.Start(info);
			process.BeginErrorReadLine();
		}

		/// The commands, then `show`: returns that screen (an unknown command marks its end).
		public string step(string commands) {
			// Input stays open between steps, so Flush is needed for the example to see these
			// commands now.
			process.StandardInput.Write(commands + "show\nend-of-step\n");
			process.StandardInput.Flush();
			StringBuilder screen = new StringBuilder();
			// Reads until the marker line, or until the stream ends if the process exits first.
			for(string line; (line = process.StandardOutput.ReadLine()) != null && !line.EndsWith("end-of-step"); )	screen.AppendLine(line);
			string text = screen.ToString();
			// Keeps only the last screen of the step. If no marker was printed, LastIndexOf gives
			// −1, Math.Max turns it into 0, and the whole text is returned.
			return text.Substring(Math.Max(0, text.LastIndexOf("--- screen")));
		}

		/// <summary>
		/// Closing input lets the example reach the end of its commands. Stdout is read to the end
		/// so a full pipe cannot block the exit, and after 60 s the process is killed with its
		/// child processes.
		/// </summary>
		public void Dispose() {
			process.StandardInput.Close();
			process.StandardOutput.ReadToEnd();
			if(!process.WaitForExit(60000))	process.Kill(true);
		}
	}
}
