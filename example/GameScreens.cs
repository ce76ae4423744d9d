// The screens of the `game` scene: below the DCObjectProvider one inactive object per
// DCObjectType, named like it, with its class, fields wired, a message label
// where the screen has no text of its own and its button captions; plus the links, clips and
// inspector values the game needs.
using System;
using UnityEngine;
using static SceneBuilder;

static class GameScreens
{
	static Transform provider;

	public static void build(Transform p, Transform oppArrow)
	{
		provider = p;
		screen<TitleBgControl>(DCObjectType.titleBG, "title", t => t.topPosition = new Vector3(0, 400, 0));
		screen<TitleMenuControl>(DCObjectType.titleMenu);
		screen<GameBGControl>(DCObjectType.gameBG);
		screen<RankControl>(DCObjectType.rank, "rankTitle");
		screen<TrophySimpleControl>(DCObjectType.trophySimple, "trophyTitle");
		screen<BackMenuControl>(DCObjectType.backMenu);
		screen<GameMenuControl>(DCObjectType.gameMenu);
		screen<CreditSlotControl>(DCObjectType.credit, null, c => c.gameObject.AddComponent<DCLinkPosition>());
		PauseMenuControl pause = screen<PauseMenuControl>(DCObjectType.pauseMenu, "pauseTitle");
		pause.soundToggle.onChange = pause.languagePopup.onChange = pause.OptionChange;
		OptionMenuControl option = screen<OptionMenuControl>(DCObjectType.optionMenu, "optionTitle", o =>
		{
			o.facebookLoginLocclize = label(o.transform, "facebookLoginLabel", "facebookLogin").GetComponent<UILocalize>();
			o.facebookLoginLabel = o.facebookLoginLocclize.GetComponent<UILabel>();
			o.twitterLoginLocclize = label(o.transform, "twitterLoginLabel", "twitterLogin").GetComponent<UILocalize>();
			o.twitterLoginLabel = o.twitterLoginLocclize.GetComponent<UILabel>();
		});
		label(option.loginoutButton[0].transform, "loginLabel", "login");
		option.soundToggle.onChange = option.premiumToggle.onChange = option.languagePopup.onChange = option.OptionChange;
		shop();
		screen<ShopConfirmControl>(DCObjectType.shopConfirm, "shopConfirmMsg");
		screen<GameOverBtnControl>(DCObjectType.gameOvetBtn, "giveUpMsg");
		rankList(screen<GameOverControl>(DCObjectType.gameOverMenu, "gameOverTitle").transform, DCObjectType.overRank);
		screen<ResurrectionMenuControl>(DCObjectType.resurrectionMenu, "reviveMsg");
		screen<WindController>(DCObjectType.windIndicator);
		screen<TimeController>(DCObjectType.timeIndicator, null, t =>
		{
			t.scaleAnchor = add<Transform>(t.transform, "anchor");
			t.TimeObject = add<UISprite>(t.scaleAnchor, "Sprite (circle)");
			t.TimeObject.spriteName = "timer";
			t.TimeObject.gameObject.AddComponent<UITweener>();
		});
		stageSelect();
		screen<SelectZoomControl>(DCObjectType.selectZoom);
		CheckPointUpdateControl cp = screen<CheckPointUpdateControl>(DCObjectType.checkPointUpdateMenu);
		string[] cpKeys = { "cpUpdated", "cpBetter", "cpNotBetter" };
		for (int i = 0; i < cpKeys.Length; i++) label(cp.messageTabs[i].transform, "msgLabel", cpKeys[i]);
		ScoreboardControl board = screen<ScoreboardControl>(DCObjectType.scoreboard);
		board.zoomTab[0].AddComponent<UISprite>().spriteName = "zoom";
		board.zoomTab[1].AddComponent<UISprite>().spriteName = "zoom-used";
		board.zoomTab[1].SetActive(false);
		screen<IntermediateControl>(DCObjectType.intermediate);
		StageResultControl result = screen<StageResultControl>(DCObjectType.stageResult, null, r =>
		{
			r.singleMedalName = "medal-single"; r.classicMedalSprName = "medal-classic";
			r.masterMedalSprName = "medal-master"; r.huntingMedalSprName = "medal-hunting";
		});
		anim(result.winMark, "ui-result-win", clip("ui-result-win", 1f));
		anim(result.arrowAddMark, "ui-result-arrowAdd", clip("ui-result-arrowAdd", 1f));
		rankList(result.transform, DCObjectType.clearRank);
		oppPlay(oppArrow);
		screen<TrophyCollectionControl>(DCObjectType.trophyCollection, "trophyTitle");
		HelpControl help = screen<HelpControl>(DCObjectType.help, null, h => h.indexer = new[] { "aim", "wind", "timer", "bonus" });
		for (int i = 0; i < help.pageContents.Length; i++) label(help.pageContents[i].transform, "msgLabel", "help" + (i + 1));
		screen<SwitchDlgControl>(DCObjectType.switchDlg, null, d => d.dlgContents = GameData.dialogs());
		bow();
		screen<StageStartInfoControl>(DCObjectType.stageStartInfo);
		TargetControl target = screen<TargetControl>(DCObjectType.target, null, t => t.targetPaths = GameData.targetPaths());
		((BoxCollider)target.posBound).size = Vector3.zero;
		target.targetOriginalAnchor.gameObject.AddComponent<UISprite>().spriteName = "target";
		GameObject start = screen<gameStartBtnControl>(DCObjectType.gameStartBtn, "gameStart").gameObject;
		anim(start, "ui-gameStart", clip("ui-gameStart", 1.5f, (1f, "actionImpactAction", 0), (1.5f, "quit", 0)));
		screen<OtherGamesControl>(DCObjectType.otherGames);
		screen<InstantDlgControl>(DCObjectType.instantDlg);
		screen<InstantDlgControl>(DCObjectType.messageDlg);
		screen<TargetStandControl>(DCObjectType.targetStand);
		popup(screen<PerfectGoldMsgControl>(DCObjectType.perfectMsg, "perfect"), 1.5f);
		popup(screen<PerfectGoldMsgControl>(DCObjectType.perfectGoldMsg, "perfectGold"), 1.5f);
		screen<ReviewConfirmControl>(DCObjectType.reviewConfirm, "reviewMsg");
		screen<ExitMenuControl>(DCObjectType.exitMenu, "exitMsg");
		screen<DailyRewardControl>(DCObjectType.dailyReward, "dailyRewardMsg");
		screen<FacebookMenu>(DCObjectType.facebookMenu);
		screen<SelectGameControl>(DCObjectType.selectGame, "selectGameTitle");
		screen<StartSelectControl>(DCObjectType.selectMasterStart, "masterTitle");
		screen<StartSelectControl>(DCObjectType.selectHuntingStart, "huntingTitle");
		popup(screen<InstantMessageControl>(DCObjectType.instantMessage), 2f);
		popup(screen<InstantMessageControl>(DCObjectType.rubyAddMsg), 2f);
		screen<RubyChanceControl>(DCObjectType.rubyChance, "rubyChance");
		screen<EventGamePopupControl>(DCObjectType.eventGamePopup, "eventMsg");
		screen<EventSuccessControl>(DCObjectType.eventSuccess, "eventSuccess");
		screen<EventFailedControl>(DCObjectType.eventFailed, "eventFailed");
		kokSelect();
		screen<ADButton>(DCObjectType.adButton, "adButton");
		screen<VideoADButton>(DCObjectType.videoAdButton);
		foreach (DCObjectType t in new[] { DCObjectType.ptcFireWork, DCObjectType.ptcComboLampOn, DCObjectType.ptcBonusPop, DCObjectType.guidedArrowPop })
			screen<ParticleControl>(t);
		screen<CoinSupplyAnimControl>(DCObjectType.ptcCoinSupply);
		screen<CoinSupplyAnimControl>(DCObjectType.ptcRubySupply);
	}

	/// The screen of that type: an inactive object named like the type, set up, wired, with a
	/// message label (key msgKey, if given) and its button captions.
	static T screen<T>(DCObjectType type, string msgKey = null, Action<T> setup = null, Transform parent = null) where T : DCObject
	{
		T s = add<T>(parent ?? provider, type.ToString(), false);
		s.objectType = type;
		if (setup != null) setup(s);
		wire(s);
		if (msgKey != null) label(panel(s, "msgLabel"), "msgLabel", msgKey);
		buttonLabels(s);
		return s;
	}

	/// A message that goes away by itself: its open clip ends by quitting it.
	static void popup(DCObject message, float time)
	{
		anim(message.gameObject, "ui-popup", clip("ui-popup", time, (time, "quit", 0)));
	}

	/// The shop: tabs ruby, coin and bow (a toggle group, each showing its page), and on each page
	/// an ItemControl per item of that kind, 300 apart, for its UICenterOnChild.
	static void shop()
	{
		ShopControl shop = screen<ShopControl>(DCObjectType.shopMenu);
		string[] kinds = { "RB", "CO", "BW" };
		for (int t = 0; t < kinds.Length; t++)
		{
			UIToggle toggle = shop.tabToggleList[t];
			GameObject page = shop.selectedObject[t].gameObject;
			int n = 0;
			foreach (ItemData data in GameData.items())
			{
				if (!data.ID.StartsWith(kinds[t])) continue;
				ItemControl item = add<ItemControl>(page.transform, data.ID);
				item.ID = data.ID;
				item.parentObject = shop;
				item.gameObject.AddComponent<UICenterOnClick>();
				item.transform.localPosition = new Vector3(300 * n++, 0, 0);
				wire(item).iconPosition.AddComponent<UISprite>().spriteName = data.ID;
			}
			toggle.onChange = () =>
			{
				page.SetActive(toggle.value);
				if (toggle.value) foreach (UIToggle other in shop.tabToggleList) if (other != toggle) other.value = false;
			};
			toggle.value = t == 0;
			page.SetActive(t == 0);
		}
	}

	/// The rank list (MoreRankControl) inside its result screen, always shown with it: titles and
	/// eight rows of Label-no, Label-name and Label-score.
	static void rankList(Transform screenObject, DCObjectType type)
	{
		MoreRankControl list = screen<MoreRankControl>(type, null, m =>
		{
			m.itemObject = new Transform[8];
			for (int i = 0; i < 8; i++)
			{
				m.itemObject[i] = add<Transform>(m.transform, "itemObject[" + i + "]");
				foreach (string cell in new[] { "Label-no", "Label-name", "Label-score" }) add<UILabel>(m.itemObject[i], cell);
			}
		}, screenObject);
		string[] titles = { "rankDaily", "rankWeekly", "rankAllTime", "rankLoading", "notOnline" };
		for (int i = 0; i < titles.Length; i++) label(list.titleObject[i].transform, "msgLabel", titles[i]);
		list.gameObject.SetActive(true);
	}

	/// Stage select (classic, single): 12 check point cells in gridObject, each button sending its
	/// number to the page; the page dots and the page-pop clip.
	static void stageSelect()
	{
		StageSelectPageControl page = screen<StageSelectPageControl>(DCObjectType.selectStage, "stageSelectTitle");
		page.checkPointBtn = new StageSelectCellControl[12];
		for (int i = 0; i < 12; i++)
		{
			StageSelectCellControl cell = wire(add<StageSelectCellControl>(page.gridObject.transform, "checkPointBtn[" + i + "]"));
			cell.enableBtnName = "btn-enable";
			cell.disableBtnName = "btn-disable";
			cell.checkpointBtn.gameObject.AddComponent<UISprite>();
			cell.checkpointBtn.gameObject.AddComponent<DCSimpltButton>().target = page;
			page.checkPointBtn[i] = cell;
		}
		foreach (UISprite dot in page.pageIndicator) dot.spriteName = "page";
		anim(page.pagePopAnimAnchor, null, clip("ui-stageSelect-pagePop", 0.3f));
	}

	/// King of Kings stage select: 16 cells a page.
	static void kokSelect()
	{
		StageSelectPageKOKControl page = screen<StageSelectPageKOKControl>(DCObjectType.selectStageKOK, "kokTitle");
		page.checkPointBtn = new StageSelectKOKCellControl[16];
		for (int i = 0; i < 16; i++)
		{
			StageSelectKOKCellControl cell = wire(add<StageSelectKOKCellControl>(page.gridObject.transform, "checkPointBtn[" + i + "]"));
			cell.startBtnName = "btn-start"; cell.enableBtnName = "btn-enable"; cell.disableBtnName = "btn-disable";
			cell.enableCircleName = "circle-enable"; cell.disableCircleName = "circle-disable";
			cell.checkpointBtn.gameObject.AddComponent<DCSimpltButton>().target = page;
			page.checkPointBtn[i] = cell;
		}
		anim(page.pagePopAnimAnchor, null, clip("ui-stageSelect-pagePop", 0.3f));
	}

	/// The opponent's screen: target centre and outer ring 50 apart (5 a ring, as the player's
	/// target), the arrow prefab, and the progress clips: each shot a start, then its end a second
	/// later, then the set's end. Classic's two sets are 3 shots each (the scoreboard's six opponent
	/// arrows), a King of Kings set is 6 (its own six slots a set).
	static void oppPlay(Transform arrow)
	{
		OppPlayScreenControl opp = screen<OppPlayScreenControl>(DCObjectType.oppPlayScreen, null, o => o.ArrowPref = arrow);
		opp.targetOutter.transform.localPosition = new Vector3(50, 0, 0);
		anim(opp.gameObject, null, progress("ui-oppPlayer-progress", 3), progress("ui-oppPlayer-progressKOK", 6));
	}

	static AnimationClip progress(string name, int shots)
	{
		var events = new (float, string, int)[2 * shots + 1];
		for (int i = 0; i < shots; i++)
		{
			events[2 * i] = (0.5f + 2 * i, "actionMessage", (int)DCMsgType.oppPlayStart);
			events[2 * i + 1] = (1.5f + 2 * i, "actionMessage", (int)DCMsgType.oppPlayEnd);
		}
		events[2 * shots] = (2 * shots + 0.5f, "actionMessage", (int)DCMsgType.oppPlaySetEnd);
		return clip(name, 2 * shots + 1, events);
	}

	/// The bow: pressed on its own collider; it starts where its bound (a point at the target's
	/// place, so an unmoved shot hits the centre) says; drag and continue prompts; the bow clips.
	static void bow()
	{
		BowControl bow = screen<BowControl>(DCObjectType.bow, null, b =>
		{
			b.touchCollider = b.gameObject.AddComponent<BoxCollider>();
			b.randBound = new[] { add<BoxCollider>(provider, "bowBound") };
			b.randBound[0].size = Vector3.zero;
		});
		label(bow.transform, "dragMessage", "dragMessage");
		label(bow.transform, "continueMessage", "continueMessage");
		string[] clips = { "bow_ready", "bow_reset", "bow_start", "bow_release", "bow_shoot", "crossbow_ready", "crossbow_reset", "crossbow_start", "crossbow_shoot" };
		anim(bow.BowAnimationObj, null, Array.ConvertAll(clips, c => clip(c, 0.5f)));
	}
}
