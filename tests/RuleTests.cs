/*
 * Runs the layer and provider rules in-process. scene builds a GameControl and a provider holding
 * hidden Probe screens, the tests call startupObject, popMenu, outMenu and the layer methods, and
 * shown reads back which probes are active. Probe records quits and the startup argument, so a
 * test can tell a call that reached a screen from one that was skipped. The last test checks
 * DCUtility's encrypt/decrypt pairs and isRangeIn specs without a scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using T = DCObjectType;

/// <summary>
/// The rules the jobs rest on, in-process on the engine stand-in: the popMenu/outMenu layer stack,
/// DCObjectProvider's bookkeeping, DCUtility's round trips and ranges.
/// </summary>
public class RuleTests {
	/// A screen that counts its startups and quits.
	class Probe : DCObject {
		/// <summary>
		/// Counted before base.quit, so every quit call that reaches this probe is counted.
		/// </summary>
		public int quits;
		/// <summary>
		/// The last argument startup received. It stays null until a startup happens.
		/// </summary>
		public object arg;
		public override void startup(object a) { arg = a; base.startup(a); }
		public override void quit() { quits++; base.quit(); }
	}

	/// GameControl with its layer (static run: no save file) and a provider holding hidden probes of
	/// these types, every other one a level deeper.
	static Dictionary<T, Probe> scene(params T[] types) {
		GameObject game = new GameObject("GameControl");
		// The object stays inactive while its fields are set, so whatever runs when it becomes
		// active finds gameInfo, userData and layer already set.
		game.SetActive(false);
		GameControl control = game.AddComponent<GameControl>();
		control.gameInfo = new GameInfo();
		control.userData = new UserData { purchasedItem = new List<string>(), checkPoint = new List<CheckPoint>() };
		control.layer = new DCLayer();
		game.SetActive(true);
		Transform provider = new GameObject("Provider").AddComponent<DCObjectProvider>().transform;
		Transform group = new GameObject("group").transform;
		group.SetParent(provider, false);
		Dictionary<T, Probe> probes = new Dictionary<T, Probe>();
		foreach(T type in types) {
			GameObject go = new GameObject(type.ToString());
			go.SetActive(false);
			// Probes alternate between Provider and its group child, so lookups must reach a
			// second level. In scene(a, b, c), a and c are direct children, and b is under group.
			go.transform.SetParent(probes.Count % 2 == 0 ? provider : group, false);
			probes[type] = go.AddComponent<Probe>();
			probes[type].objectType = type;
		}
		return probes;
	}

	static string shown(Dictionary<T, Probe> probes) {
		// Comma-joins the types of the active probes in dictionary order. An empty string means
		// nothing is shown.
		return string.Join(",", probes.Where(p => p.Value.gameObject.activeSelf).Select(p => p.Key));
	}

	[Fact]
	public void popMenuAndOutMenuStackOverTheBaseLayer() {
		// titleMenu, rank and adButton are shown, with only rank and adButton added to the base
		// layer. popMenu hides those two and leaves titleMenu.
		Dictionary<T, Probe> o = scene(T.titleMenu, T.rank, T.adButton, T.optionMenu, T.help);
		DCLayer layer = GameControl.Instance.layer;
		foreach(T t in new[] { T.titleMenu, T.rank, T.adButton })	DCObjectProvider.Instance.startupObject(t);
		layer.addObjectType(T.rank);
		layer.addObjectType(T.adButton);

		UIMenuControl.popMenu(T.optionMenu);
		Assert.Equal("titleMenu,optionMenu", shown(o));
		// Popping the menu that is already open does not quit it.
		UIMenuControl.popMenu(T.optionMenu);
		Assert.Equal(0, o[T.optionMenu].quits);
		// A different menu replaces optionMenu in the same single layer above the base, so
		// layerSize stays 2.
		UIMenuControl.popMenu(T.help);
		Assert.Equal("titleMenu,help", shown(o));
		Assert.Equal(2, layer.layerSize);
		UIMenuControl.outMenu();
		Assert.Equal("titleMenu,rank,adButton", shown(o));
		Assert.Equal(1, layer.layerSize);

		// quitAllContents hides help and also rank and adButton, leaving only titleMenu, which was
		// started but never added. removeAllContents then leaves one layer with no rank in it.
		layer.newLayer();
		layer.addObjectType(T.help);
		DCObjectProvider.Instance.startupObject(T.help);
		layer.quitAllContents();
		Assert.Equal("titleMenu", shown(o));
		layer.removeAllContents();
		Assert.Equal(1, layer.layerSize);
		Assert.False(layer.isExistInTopLayer(T.rank));
	}

	[Fact]
	public void providerStartsAndQuitsOnlyWhatIsShown() {
		Dictionary<T, Probe> o = scene(T.titleMenu, T.rank, T.optionMenu, T.help);
		DCObjectProvider provider = DCObjectProvider.Instance;
		// getObject finds help a level down and returns null for a type with no probe. Starting
		// shopMenu, which has no object, throws nothing.
		Assert.Same(o[T.help], provider.getObject(T.help));
		Assert.Null(provider.getObject(T.shopMenu));
		provider.startupObject(T.titleMenu);
		provider.startupObject(T.optionMenu, 7);
		provider.startupObject(T.shopMenu);
		Assert.Equal(7, o[T.optionMenu].arg);
		provider.quitObject(T.help);
		provider.quitAllActivedObject();
		Assert.Equal("", shown(o));
		// Per type, titleMenu, rank, optionMenu, help: quitting the hidden help is not counted,
		// and only the two shown probes quit once.
		Assert.Equal(new[] { 1, 0, 1, 0 }, o.Values.Select(p => p.quits));
	}

	[Fact]
	public void utilityRoundTripsAndRanges() {
		// Each value comes back unchanged through both the static and the extension forms,
		// including the int extremes, and the encrypted int differs from the plain one.
		foreach(int i in new[] { 0, 1, -1, 2500, int.MinValue, int.MaxValue }) {
			Assert.Equal(i, DCUtility.decryptInt(DCUtility.encryptInt(i)));
			Assert.Equal(i, i.encryptInt().decryptInt());
			Assert.NotEqual(i, i.encryptInt());
		}
		foreach(float f in new[] { 0f, 0.5f, -1.25f, 123456.7f, float.MaxValue, -float.Epsilon }) {
			Assert.Equal(f, DCUtility.decryptFloat(DCUtility.encryptFloat(f)));
			Assert.Equal(f, f.encryptFloat().decryptFloat());
		}
		foreach(double d in new[] { 0d, 0.1, -3.75, -1e300, double.MaxValue }) {
			Assert.Equal(d, DCUtility.decryptDouble(DCUtility.encryptDouble(d)));
			Assert.Equal(d, d.encryptDouble().decryptDouble());
		}
		// A spec is a single number, a range a-b with both ends included, an open range a-, or a
		// comma list of these. "1-5,8" accepts 1 to 5 and 8, and an empty spec accepts nothing.
		int[] nums = { 1, 3, 5, 8, 10, 11, 500 };
		Assert.Equal(new[] { false, true, false, false, false, false, false }, nums.Select(n => "3".isRangeIn(n)));
		Assert.Equal(new[] { true, true, true, true, true, false, false }, nums.Select(n => "1-10".isRangeIn(n)));
		Assert.Equal(new[] { false, false, false, false, false, true, true }, nums.Select(n => "11-".isRangeIn(n)));
		Assert.Equal(new[] { true, true, true, true, false, false, false }, nums.Select(n => "1-5,8".isRangeIn(n)));
		Assert.False("".isRangeIn(1));
	}
}
