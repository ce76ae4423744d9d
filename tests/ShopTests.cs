/*
 * Drives the shop, options and help menus with one long script each, then checks the screens in
 * order after splitting on the screen marker. In the shop script every purchase changes the
 * balance, so each screen's expected coins and rubies depend on all the steps before it.
 */
using Xunit;

/// <summary>
/// The shop, and options, help and credits, played through the example's scenes.
/// </summary>
public class ShopTests {
	//! 상점: 탭, 둘러보기, 코인 부족 대화상자, 결제되지 않는 루비 팩, 루비로 코인, 코인으로 활(바로 장착), 가진 활 장착.
	[Fact]
	public void shopBuysWithCoinsAndRubiesAndEquipsBows() {
		// Balances traced: rubies are 0 at s[4] after the pack, 10 after two videos at s[5], and 0
		// again at s[6] after buying CO01, which adds 1000 coins. BW02 leaves 500 coins at s[7]
		// and is equipped at once, and choosing the owned BW01 moves the equip at s[8].
		ExampleRun r = new ExampleRun().run(@"wait 3
click Provider/credit buttonAct_coinMenu
wait 1
show
click Provider/shopMenu selectTab_Bow
click Provider/shopMenu/selectedObject[2]/BW02 OnClick
click Provider/shopMenu buttonAct_OK
wait 1
show
click Provider/switchDlg buttonAct_yes
wait 1
show
click Provider/shopMenu selectTab_Ruby
click Provider/shopMenu/selectedObject[0]/RB02 OnClick
click Provider/shopMenu buttonAct_OK
wait 1
click Provider/shopConfirm buttonAct_OK
wait 1
click Provider/shopConfirm buttonAct_cancel
click Provider/shopMenu buttonAct_close
wait 1
show
click Provider/titleMenu buttonAct_start
wait 1
click Provider/videoAdButton ButtonActShowVideo
wait 3
click Provider/backMenu buttonAct_back
wait 1
click Provider/titleMenu buttonAct_start
wait 1
click Provider/videoAdButton ButtonActShowVideo
wait 3
show
click Provider/credit buttonAct_coinMenu
wait 1
click Provider/shopMenu buttonAct_OK
wait 1
click Provider/shopConfirm buttonAct_OK
wait 1
show
click Provider/shopMenu selectTab_Bow
click Provider/shopMenu/selectedObject[2]/BW02 OnClick
click Provider/shopMenu buttonAct_OK
wait 1
click Provider/shopConfirm buttonAct_OK
wait 1
show
click Provider/shopMenu/selectedObject[2]/BW01 OnClick
click Provider/shopMenu buttonAct_OK
wait 1
");
		string[] s = r.output.Split("--- screen");
		Assert.Contains("selectedObject[1]/CO01/costLabel: (r) 10", s[1]);
		Assert.Contains("shopMenu/descLabel: Adds 1000 coins.", s[1]);
		// s[2] is the BW02 description with the not-enough-coins dialog over it. Yes closes the
		// dialog, and s[3] shows the shop listing CO01.
		Assert.Contains("shopMenu/descLabel: Wind pushes it half as much.", s[2]);
		Assert.Contains("switchDlg/contensLabel: Not enough coins", s[2]);
		Assert.DoesNotContain("switchDlg", s[3]);
		Assert.Contains("shopMenu/selectedObject[1]/CO01", s[3]);
		// The pack is requested from billing but not paid, so s[4] still shows 0 rubies.
		Assert.Contains("[Billing] buyItem ruby_300", r.output);
		Assert.Contains("credit/rubyLabel: 0", s[4]);
		Assert.Contains("credit/rubyLabel: 10", s[5]);
		Assert.Contains("credit/rubyLabel: 0", s[6]);
		Assert.Contains("credit/coinLable: 1000", s[6]);
		Assert.Contains("credit/coinLable: 500", s[7]);
		Assert.Contains("BW02/equipLabel: Equipped", s[7]);
		Assert.Contains("BW01/equipLabel: Owned", s[7]);
		Assert.Contains("shopMenu/okLabel: Equip", s[7]);
		Assert.Contains("BW01/equipLabel: Equipped", s[8]);
		Assert.Contains("BW02/equipLabel: Owned", s[8]);
	}

	//! 설정(소리, 언어, 로그아웃/로그인, 다른 게임), 도움말 페이지; 닫으면 저장되어 다시 켜도 언어가 남는다.
	[Fact]
	public void optionsHelpAndSavedLanguage() {
		// Help opens on page 1. prev wraps to page 4 (s[2]) and next wraps back to page 1 (s[3]).
		ExampleRun r = new ExampleRun().run(@"wait 3
click Provider/titleMenu buttonAct_option
wait 1
set Provider/optionMenu/soundToggle false
set Provider/optionMenu/languagePopup 한국어
show
click Provider/optionMenu buttonAct_close
wait 1
click Provider/titleMenu buttonAct_option
wait 1
click Provider/optionMenu buttonAct_logout
wait 1
click Provider/titleMenu buttonAct_option
wait 1
click Provider/optionMenu buttonAct_login
wait 1
click Provider/titleMenu buttonAct_option
wait 1
click Provider/optionMenu buttonAct_otherGames
wait 1
click Provider/otherGames buttonAct_btn1
click Provider/otherGames buttonAct_close
wait 1
click Provider/titleMenu buttonAct_help
wait 1
click Provider/help buttonAct_prev
show
click Provider/help buttonAct_next
show
click Provider/help buttonAct_close
wait 1
");
		string[] s = r.output.Split("--- screen");
		Assert.Contains("optionMenu/soundLabel: 끔", s[1]);
		Assert.Contains("titleMenu/startLabel: 시작", s[1]);
		// The signed-out line must appear after the start of the output and before the last
		// sign-in line, so logout comes before login.
		int signedOut = r.output.IndexOf("[GPG] signed out");
		Assert.True(signedOut > 0 && signedOut < r.output.LastIndexOf("[GPG] signed in Player1"));
		Assert.Contains("[Application] OpenURL https://play.google.com/store/apps/details?id=kr.co.valtalix.tanyaroad", r.output);
		Assert.Contains("help/pageLabel: Page 4", s[2]);
		Assert.Contains("help/pageLabel: Page 1", s[3]);
		Assert.DoesNotContain("help/", r.lastScreen);
		// A new process on r.dataDir still shows the Korean title.
		Assert.Contains("titleMenu/startLabel: 시작", new ExampleRun(r.dataDir).run("wait 3\n").lastScreen);
	}
}
