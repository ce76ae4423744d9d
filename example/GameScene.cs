// The `game` scene: the UI root with AppControl (Localization, UIRoot, fps label), GameControl with
// its data, ad manager and ambient sound, the DCObjectProvider holding every screen (GameScreens),
// the stage data, the Google Play and Game Center controls, and the prefabs Resources hands out.
using UnityEngine;
using static SceneBuilder;

static class GameScene
{
	/// NGUI's UIRoot scales its tree to 2 / height: 1137 UI pixels (1080 x 1920) are 2 units.
	const float uiScale = 2f / 1137f;

	public static void build()
	{
		Transform arrow = prefabs();
		Transform root = add<Transform>(null, "game", false);
		root.localScale = Vector3.one * uiScale;
		AppControl app = root.gameObject.AddComponent<AppControl>();
		app.uiroot = root.gameObject.AddComponent<UIRoot>();
		app.loc = root.gameObject.AddComponent<Localization>();
		wire(app).lbl.enabled = false;

		GameControl game = add<GameControl>(root, "GameControl");
		app.gameControl = game;
		game.runMode = GameControl.RunMode.dynamicRun;
		game.gameStep = DCGameStep.titleIntro;
		game.itemData = GameData.items();
		game.CheckPointCost = GameData.checkPointCost();
		game.straightWinBonus = GameData.straightWinBonus();
		game.oppPlayName = GameData.oppNames();
		game.adMedManager = add<AdMedManager>(root, "AdMedManager");
		game.ambientSoundControl = add<DCAudioControl>(root, "ambientSound");
		game.ambientSoundControl.gameObject.AddComponent<AudioSource>();
		wire(game);

		GameScreens.build(add<DCObjectProvider>(root, "Provider").transform, arrow);
		add<StageDataProvider>(root, "StageDataProvider").stageData = GameData.stages();
		add<GPGSControl>(root, "GPGSControl");
		EngineHost.registerAchievements("ACCA_022", "ACCA_023");
		add<GameCenterControl>(root, "GameCenterControl");
		root.gameObject.SetActive(true);
	}

	/// `ptc/scorePop`, the item pictures (ItemData.referencePath) and the opponent's arrow
	/// (returned, for OppPlayScreenControl.ArrowPref; its "Anchor" has the flight tween).
	static Transform prefabs()
	{
		prefab("ptc/scorePop", wire(add<ScorePopControl>(null, "scorePop", false)).gameObject);
		foreach (ItemData item in GameData.items())
			prefab(item.referencePath, add<UISprite>(null, item.ID, false).gameObject).GetComponent<UISprite>().spriteName = item.ID;
		Transform arrow = add<Transform>(null, "oppArrow", false);
		add<UITweener>(arrow, "Anchor");
		return prefab("ptc/oppArrow", arrow.gameObject).transform;
	}

	static GameObject prefab(string path, GameObject go)
	{
		EngineHost.registerPrefab(path, go);
		go.SetActive(true);
		return go;
	}
}
