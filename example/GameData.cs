// The inspector data of the `game` scene: shop items, stage data per mode, check point costs,
// straight-win bonuses, opponent names, dialog texts and target paths.
using System.Collections.Generic;
using UnityEngine;

static class GameData
{
	/// Bows BW01..BW12 (coins, then rubies), ruby packs RB01..RB04 (cash), coin packs CO01..CO03 (rubies).
	public static List<ItemData> items()
	{
		List<ItemData> list = new List<ItemData>();
		float[] bowCost = { 0, 500, 1000, 1500, 2500, 3000, 30, 50, 70, 100, 150, 200 };
		for (int i = 0; i < bowCost.Length; i++)
			list.Add(item("BW" + (i + 1).ToString("00"), i < 6 ? ItemData.CostType.coin : ItemData.CostType.ruby, bowCost[i], ItemData.EffectType.itemGet, 1));
		float[] cash = { 0.99f, 2.99f, 4.99f, 9.99f };
		int[] rubies = { 100, 300, 500, 1100 };
		for (int i = 0; i < cash.Length; i++)
			list.Add(item("RB0" + (i + 1), ItemData.CostType.cash, cash[i], ItemData.EffectType.rubyIncease, rubies[i]));
		int[] coins = { 1000, 3500, 6000 };
		float[] coinCost = { 10, 30, 50 };
		for (int i = 0; i < coins.Length; i++)
			list.Add(item("CO0" + (i + 1), ItemData.CostType.ruby, coinCost[i], ItemData.EffectType.coinIncease, coins[i]));
		return list;
	}

	/// Plain values, as the inspector holds them (name and description are Localization keys).
	static ItemData item(string id, ItemData.CostType costType, float cost, ItemData.EffectType effect, int magnitude)
	{
		return new ItemData
		{
			ID = id, itemName = id + "_name", itemDesc = id + "_desc", referencePath = "item/" + id, costType = costType,
			cost = cost, isConsumable = effect != ItemData.EffectType.itemGet, effectType = effect, effectMagntude = magnitude
		};
	}

	public static List<int> checkPointCost() { return new List<int> { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 }; }
	public static List<int> straightWinBonus() { return new List<int> { 0, 10, 20, 30, 40, 50 }; }
	public static List<string> oppNames() { return new List<string> { "Kim", "Lee", "Park", "Tanaka", "Smith", "Garcia" }; }

	/// For each mode tag: all stages (still target, wind from stage 5, opponent 4-8 rising to 8-10
	/// per arrow), and from stage 10 a moving target (higher priority, path and speed only).
	public static List<StageData> stages()
	{
		List<StageData> list = new List<StageData>();
		foreach (string tag in new[] { "single", "classic", "master", "hunting", "kok" })
		{
			list.Add(stage(tag, "1-", 0, "none", true));
			list.Add(stage(tag, "10-", 1, "leftRight,upDown", false));
		}
		return list;
	}

	static StageData stage(string tag, string range, int priority, string path, bool all)
	{
		return new StageData
		{
			prority = priority, tag = tag, stageRange = range, pathName = path,
			windMinPerStage = curve(1, 0, 4, 0, 30, 3), windMaxPerStage = curve(1, 0, 4, 1, 30, 5),
			oppScoreMinPerStage = curve(1, 4, 30, 8), oppScoreMaxPerStage = curve(1, 9, 30, 11),
			targetSpeed = curve(1, 0, 10, 20, 50, 60), targetMinScale = curve(1, 1, 30, 0), targetMaxScale = curve(1, 2.99f, 30, 1.99f),
			windUse = all, oppScoreUse = all, targetScaleUse = all
		};
	}

	/// A curve through (time, value) pairs.
	static AnimationCurve curve(params float[] tv)
	{
		AnimationCurve c = new AnimationCurve();
		for (int i = 0; i + 1 < tv.Length; i += 2) c.AddKey(tv[i], tv[i + 1]);
		return c;
	}

	public static SwitchDlgControl.DlgContens[] dialogs()
	{
		return new[]
		{
			dialog(SwitchDlgControl.DlgType.exit, "exitMsg", "no", "yes", 0),
			dialog(SwitchDlgControl.DlgType.rubyNotEnough, "rubyNotEnough", "cancel", "shop", 1),
			dialog(SwitchDlgControl.DlgType.coinNotEnough, "coinNotEnough", "cancel", "shop", 2),
			dialog(SwitchDlgControl.DlgType.newGame, "newGameMsg", "no", "yes", 3),
		};
	}

	static SwitchDlgControl.DlgContens dialog(SwitchDlgControl.DlgType type, string desc, string no, string yes, int icon)
	{
		return new SwitchDlgControl.DlgContens { dlgType = type, descString = desc, btnNo = no, btnYes = yes, iconTab = icon };
	}

	public static TargetControl.TargetPath[] targetPaths()
	{
		return new[]
		{
			new TargetControl.TargetPath { name = "leftRight", points = new[] { new Vector3(-150, 0, 0), new Vector3(150, 0, 0) } },
			new TargetControl.TargetPath { name = "upDown", points = new[] { new Vector3(0, -80, 0), new Vector3(0, 80, 0) } },
		};
	}
}
