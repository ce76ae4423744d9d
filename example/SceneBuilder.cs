// A stand-in for the Unity inspector: makes scene objects and fills a component's empty object
// fields with placeholder children, the way the game's scene file holds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

static class SceneBuilder
{
	static readonly Assembly game = typeof(DCObject).Assembly;

	/// Array and list sizes other than the default of 6, by "Class.field"; 0 leaves a field empty
	/// (state the game sets, not an inspector link).
	static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
	{
		{ "BowControl.bowTabs", 12 }, { "BowControl.arrowTabs", 3 }, { "BowControl.ArrowObj", 2 }, { "BowControl.scopeTab", 2 },
		{ "BowControl.handTab", 2 }, { "BowControl.randBound", 1 }, { "ShopControl.currentSelectionOld", 0 }, { "ShopControl.tabToggleList", 3 }, { "ShopControl.selectedObject", 3 },
		{ "StageSelectPageControl.pageIndicator", 10 }, { "StageSelectPageKOKControl.pageIndicator", 8 },
		{ "StageSelectCellControl.clearedTabs", 2 }, { "StageSelectKOKCellControl.clearedTabs", 3 }, { "SwitchDlgControl.iconTabs", 4 },
		{ "TrophyCollectionControl.trophyNumLabel", 4 }, { "TrophyCollectionControl.trophyAddNumLabel", 4 },
		{ "TrophyCollectionControl.classicGameNumLabel", 4 }, { "TrophyCollectionControl.singleGameNumLabel", 4 },
		{ "TrophyCollectionControl.masterGameNumLabel", 4 }, { "TrophyCollectionControl.huntingGameNumLabel", 4 },
		{ "TrophyCollectionControl.kokGameNumLabel", 4 }, { "TrophySimpleControl.trophyNumLabel", 4 }, { "RankControl.rankLabel", 5 },
		{ "RankControl.scoreLabel", 5 }, { "TitleBgControl.statusObjects", 3 }, { "TitleMenuControl.facebookBtn", 2 },
		{ "TitleMenuControl.twitterBtn", 2 }, { "OptionMenuControl.loginoutButton", 2 }, { "MoreRankControl.titleObject", 5 },
		{ "MoreRankControl.itemObject", 8 },
		{ "ScoreboardControl.zoomTab", 2 }, { "CheckPointUpdateControl.messageTabs", 3 }, { "CheckPointUpdateControl.buttonTabs", 2 },
		{ "StageResultControl.btnCollectTab", 3 }, { "StageResultControl.modeTab", 2 }, { "HelpControl.pageContents", 4 },
		{ "TargetStandControl.typeTab", 2 }, { "PerfectGoldMsgControl.reminRuby", 3 }, { "PerfectGoldMsgControl.startTween", 1 },
		{ "PerfectGoldMsgControl.bonusTween", 1 }, { "PerfectGoldMsgControl.remainRubyTween", 1 }, { "PerfectGoldMsgControl.rubyChanceTween", 1 },
	};

	/// Children that sit inside a panel of their object ("Class.child" -> the panel's name), so they
	/// show only with it; a button caption is "Class.XLabel".
	static readonly Dictionary<string, string> panels = new Dictionary<string, string>
	{
		{ "ScoreboardControl.missionLabel", "missionInfo" }, { "ScoreboardControl.zoomTab", "zoomButton" }, { "ScoreboardControl.zoomLabel", "zoomButton" },
		{ "StageStartInfoControl.playNameLabel", "modeTab[0]" }, { "StageStartInfoControl.oppNameLabel", "modeTab[0]" },
		{ "StageStartInfoControl.arrowNumLabel", "modeTab[1]" }, { "StageStartInfoControl.arrowNumSingleLabel", "modeTab[2]" },
		{ "StageStartInfoControl.arrowNumHuntingLabel", "modeTab[3]" }, { "StageStartInfoControl.eventMissionLabel", "modeTab[4]" },
		{ "StageStartInfoControl.playNameKOKLabel", "modeTab[5]" }, { "StageStartInfoControl.oppNameKOKLabel", "modeTab[5]" },
		{ "StageResultControl.playerNameLabel", "modeTab[0]" }, { "StageResultControl.oppNameLabel", "modeTab[0]" },
		{ "StageResultControl.playerScoreLabel", "modeTab[0]" }, { "StageResultControl.oppScoreLabel", "modeTab[0]" },
		{ "StageResultControl.playerNameLabel2", "modeTab[1]" }, { "StageResultControl.playerScoreLabel2", "modeTab[1]" },
		{ "StageResultControl.ContinueLabel", "btnCollectTab[0]" }, { "StageResultControl.retryLabel", "btnCollectTab[1]" },
		{ "StageResultControl.retryCostLabel", "btnCollectTab[1]" }, { "StageResultControl.gameoverLabel", "btnCollectTab[1]" },
		{ "StageResultControl.ContinueKOKLabel", "btnCollectTab[2]" }, { "StageResultControl.exitKOKLabel", "btnCollectTab[2]" },
		{ "CheckPointUpdateControl.updateLabel", "buttonTabs[0]" }, { "OptionMenuControl.loginLabel", "loginoutButton[0]" },
		{ "OptionMenuControl.logoutLabel", "loginoutButton[1]" }, { "StartSelectControl.continueLabel", "continueBtn" },
		{ "StartSelectControl.stageLabel", "continueBtn" }, { "StartSelectControl.scoreLabel", "continueBtn" },
		{ "StartSelectControl.arrowLabel", "continueBtn" }, { "PerfectGoldMsgControl.bonusLabel", "bonusMark" },
		{ "PerfectGoldMsgControl.reminRuby", "remainRubyMark" }, { "ItemControl.saleOriginalCost", "saleCostAnchor" },
		{ "ItemControl.saleSaleCost", "saleCostAnchor" }, { "ShopConfirmControl.saleOriginalCostLebel", "saleCostAnchor" },
		{ "ShopConfirmControl.saleSaleCostLabel", "saleCostAnchor" }, { "TitleBgControl.msgLabel", "titleAnchor" },
	};

	/// A new object below parent (null: a scene root) carrying a T (a Transform: just the object).
	public static T add<T>(Transform parent, string name, bool active = true) where T : Component
	{
		return (T)add(typeof(T), parent, name, active);
	}

	public static Component add(Type type, Transform parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return type == typeof(Transform) ? go.transform : go.AddComponent(type);
	}

	/// Fills each empty public object field the game declares on c: a child named like the field
	/// (arrays and lists: children `field[i]`), with the field's component, itself wired. Scene
	/// objects (DCObject types) and abstract types are left for the scene code. Other empty fields
	/// get what Unity's serializer gives: "", empty arrays and lists, new [Serializable] objects.
	public static T wire<T>(T c) where T : Component
	{
		List<FieldInfo> fields = new List<FieldInfo>(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance));
		fields.RemoveAll(f => f.DeclaringType.Assembly != game);
		foreach (bool inPanel in new[] { false, true })
			foreach (FieldInfo f in fields)
				if ((lookup(panels, c.GetType(), f.Name) != null) == inPanel) fill(c, f);
		return c;
	}

	static void fill(Component c, FieldInfo f)
	{
		Type t = f.FieldType;
		object value = f.GetValue(c);
		Transform parent = panel(c, f.Name);
		string n = lookup(sizes, c.GetType(), f.Name);
		bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		Type element = t.IsArray ? t.GetElementType() : list ? t.GetGenericArguments()[0] : null;
		if (element != null && fillable(element))
		{
			if (value != null && ((ICollection)value).Count > 0) return;
			IList items = t.IsArray ? (IList)Array.CreateInstance(element, n == null ? 6 : int.Parse(n)) : (IList)Activator.CreateInstance(t);
			for (int i = 0; i < (n == null ? 6 : int.Parse(n)); i++)
			{
				Object item = make(element, parent, f.Name + "[" + i + "]");
				if (t.IsArray) items[i] = item; else items.Add(item);
			}
			f.SetValue(c, items);
		}
		else if (element == null && fillable(t) && (value as Object) == null && n != "0")
			f.SetValue(c, make(t, parent, f.Name));
		else if (value == null && !typeof(Object).IsAssignableFrom(t))
			f.SetValue(c, t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(element, 0)
				: list || (t.IsClass && t.Assembly == game && t.IsDefined(typeof(SerializableAttribute), false)) ? Activator.CreateInstance(t) : null);
	}

	/// The table's entry for "Class.name", looked up along c's classes (most derived first).
	static string lookup<V>(Dictionary<string, V> table, Type type, string name)
	{
		V v;
		for (Type t = type; t != null; t = t.BaseType)
			if (table.TryGetValue(t.Name + "." + name, out v)) return v.ToString();
		return null;
	}

	/// Where c's child of that name goes: the panel the table names, else c's own object.
	public static Transform panel(Component c, string child)
	{
		string p = lookup(panels, c.GetType(), child);
		return p != null && c.transform.Find(p) != null ? c.transform.Find(p) : c.transform;
	}

	/// What the inspector would hold for a field of type t (Collider: a BoxCollider, the only kind used).
	static Type concrete(Type t)
	{
		return t == typeof(Collider) ? typeof(BoxCollider) : t;
	}

	static bool fillable(Type t)
	{
		t = concrete(t);
		return typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && !typeof(DCObject).IsAssignableFrom(t);
	}

	static Object make(Type t, Transform parent, string name)
	{
		t = concrete(t);
		if (t == typeof(GameObject)) return add(typeof(Transform), parent, name).gameObject;
		if (typeof(Component).IsAssignableFrom(t)) return wire(add(t, parent, name));
		Object asset = (Object)Activator.CreateInstance(t, true);
		asset.name = name;
		return asset;
	}

	/// A label showing the text of key in the current language (NGUI's UILabel with UILocalize).
	public static UILabel label(Transform parent, string name, string key)
	{
		Transform old = parent.Find(name);
		UILabel l = old == null ? add<UILabel>(parent, name) : old.GetComponent<UILabel>() ?? old.gameObject.AddComponent<UILabel>();
		l.gameObject.AddComponent<UILocalize>().key = key;
		return l;
	}

	/// The captions of c's buttons: for each handler buttonAct_X / ButtonActX / selectTab_X the
	/// game declares (only those named, if any) that has no label yet, a label `XLabel` with the key "x".
	public static void buttonLabels(Component c, params string[] only)
	{
		foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
		{
			Match h = Regex.Match(m.Name, "^(buttonAct_|ButtonAct|selectTab_)(.+)$");
			string x = h.Groups[2].Value;
			if (!h.Success || m.DeclaringType.Assembly != game || m.GetParameters().Length > 0 || Regex.IsMatch(x, @"^page\d+$")
				|| (only.Length > 0 && Array.IndexOf(only, x) < 0) || hasCaption(c, x)) continue;
			label(panel(c, x + "Label"), x + "Label", x.ToLowerInvariant());
		}
	}

	/// Whether the button X already has a label: a child XLabel, or a label field ending so (btnNoLabel, okLabel).
	static bool hasCaption(Component c, string x)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(UILabel) && f.Name.EndsWith(x + "Label", StringComparison.OrdinalIgnoreCase)) return true;
		return panel(c, x + "Label").Find(x + "Label") != null;
	}

	/// An animation clip of that length whose events call fn(arg) at the given times (no curves: the
	/// stand-in animates nothing but the events).
	public static AnimationClip clip(string name, float length, params (float time, string fn, int arg)[] events)
	{
		AnimationClip c = new AnimationClip();
		c.name = name;
		c.length = length;
		foreach (var e in events) c.AddEvent(new AnimationEvent { time = e.time, functionName = e.fn, intParameter = e.arg });
		return c;
	}

	/// Gives go an Animation holding the clips; the one named defaultClip is its default clip.
	public static Animation anim(GameObject go, string defaultClip, params AnimationClip[] clips)
	{
		Animation a = go.GetComponent<Animation>();
		if (a == null) a = go.AddComponent<Animation>();
		foreach (AnimationClip c in clips)
		{
			a.AddClip(c, c.name);
			if (c.name == defaultClip) a.clip = c;
		}
		return a;
	}
}
