using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Xunit;

/// <summary>
/// A classic game's score goes to the daily board; the rank list, the title's rank panel and
/// the trophies show the rank; achievements reach Google Play and, on the Game Center path, Social.
/// </summary>
public class RankTests {
	//! 타이틀에서 클래식 새 게임, 여섯 발 모두 정중앙 (60점), 결과 -> 게임 오버 -> 트로피 -> 타이틀.
	static string classicGame() {
		StringBuilder s = new StringBuilder("wait 3\nclick Provider/titleMenu buttonAct_start\nwait 1\nclick Provider/selectGame buttonAct_classic\nwait 1\n"
			+ "click Provider/selectStage buttonAct_newStart\nwait 1\nclick Provider/stageStartInfo buttonAct_continue\nwait 12\n");
		for(int i = 0; i < 6; i++)	s.Append("press Provider/bow\nwait 0.5\nrelease Provider/bow\nwait 3\npress Provider/bow\nrelease Provider/bow\nwait 3\n");
		s.Append("wait 10\nshow\nclick Provider/stageResult buttonAct_gameover\nwait 3\nclick Provider/gameOverMenu/overRank buttonAct_next\nshow\n");
		s.Append("click Provider/gameOverMenu buttonAct_Continue\nwait 3\nshow\nclick Provider/trophyCollection buttonAct_Continue\nwait 3\n");
		return s.Append("click Provider/reviewConfirm buttonAct_no\nwait 1\n").ToString();
	}

	[Fact]
	public void classicScoreRanksTrophiesAndAchievements() {
		ExampleRun run = new ExampleRun().run(classicGame());
		string o = run.output;
		Assert.Contains("Provider/stageResult/modeTab[0]/playerScoreLabel: 60", o);
		Assert.Contains("Provider/stageResult/clearRank/itemObject[0]/Label-no: #1\nProvider/stageResult/clearRank/itemObject[0]/Label-name: Player1\n"
			+ "Provider/stageResult/clearRank/itemObject[0]/Label-score: 60", o);
		Assert.Contains("Provider/gameOverMenu/overRank/titleObject[1]/msgLabel: This week", o);
		//! 결과와 게임 오버에서 두 번 읽었어도 같은 1위는 트로피 하나.
		Assert.Contains("Provider/trophyCollection/classicGameNumLabel[0]: 1\n", o);
		Assert.Contains("Provider/rank/rankLabel[0]: #1", run.lastScreen);
		Assert.Contains("Provider/rank/scoreLabel[0]: 60", run.lastScreen);
		Assert.Contains("[GPG] unlockAchievement ACHIEVEMENT_ID_COMBO_BULLS_EYE_5", o);

		//! 활 여섯 개를 가진 플레이어: Game Center 로그인 때 업적 ACCA_022. 옵션에서 다시 로그인하면 GPGSControl이 알린다.
		string path = Path.Combine(run.dataDir, "userData.dat");
		UserData data;
		using(FileStream fs = File.OpenRead(path))	data = (UserData)new BinaryFormatter().Deserialize(fs);
		data.purchasedItem.AddRange(new[] { "BW02", "BW03", "BW04", "BW05", "BW06" });
		using(FileStream fs = File.Create(path))	new BinaryFormatter().Serialize(fs, data);
		run.run("wait 2\nclick Provider/titleMenu buttonAct_option\nclick Provider/optionMenu buttonAct_logout\n"
			+ "click Provider/titleMenu buttonAct_option\nclick Provider/optionMenu buttonAct_login\nwait 1\n");
		Assert.Contains("[Social] ReportProgress ACCA_022 100", run.output);
		Assert.Contains("Provider/messageDlg/showLabel: Google Play Game Login Succeeded!", run.lastScreen);
	}

	[Fact]
	public void signedOutResultStartsTheRankPanelOnce() {
		string shot = "press Provider/bow\nrelease Provider/bow\nwait 1\npress Provider/bow\nwait 1\n";
		ExampleRun run = new ExampleRun().run("wait 3\nclick Provider/titleMenu buttonAct_option\nclick Provider/optionMenu buttonAct_logout\n"
			+ "wait 1\nclick Provider/titleMenu buttonAct_start\nwait 1\nclick Provider/selectGame buttonAct_single\nwait 1\n"
			+ "click Provider/selectStage buttonAct_newStart\nwait 1\nclick Provider/stageStartInfo buttonAct_continue\nwait 3\n"
			+ ExampleRun.times(shot, 6) + "wait 2\n");
		Assert.Contains("stageResult/clearRank/titleObject", run.lastScreen);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.output, "HideBanner"));	// MoreRankControl.startup
	}
}
