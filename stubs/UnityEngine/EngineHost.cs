// Stand-in for the Unity engine: the host side (not a Unity API) — scenes, prefabs, the frame loop, input, finding objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<WWW> requests = new List<WWW>();
		static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static List<Action> nextActions = new List<Action>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static HashSet<string> keysNow = new HashSet<string>();
		static HashSet<string> keysNext = new HashSet<string>();
		static string pendingLevel;
		internal static bool inFrame;


		public static bool quitRequested;
		/// The pointer position Input.mousePosition reads.
		public static Vector3 mousePosition { get; set; }

		public static void registerScene(string name, Action build) { scenes[name] = build; }
		/// Application.LoadLevel: at the end of the current frame, or at once outside a frame.
		public static void loadScene(string name) { if (inFrame) pendingLevel = name; else loadNow(name); }
		/// Registers a prefab for Resources.Load; it becomes an asset (no lifecycle, no updates). Build it inactive
		/// (SetActive(false) first) so its scripts get no Awake, then SetActive(true) may be called on it freely.
		public static void registerPrefab(string path, GameObject prefab)
		{
			foreach (GameObject go in subtree(prefab))
			{
				go.isAsset = true;
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
					if (c is Behaviour) ((Behaviour)c).running = false;
				}
			}
			prefabs[path] = prefab;
		}
		/// Registers the game's achievements with the local Social platform (as a store's console holds them).
		public static void registerAchievements(params string[] ids) { Social.catalogue.UnionWith(ids); }
		/// Runs the action at the start of the next frame (stand-ins use it for results that arrive later).
		internal static void nextFrame(Action action) { nextActions.Add(action); }
		public static void keyDown(string key) { keysNext.Add(key.ToLowerInvariant()); }

		/// One frame of 1/60 s.
		public static void step()
		{
			inFrame = true;
			Time.frameCount++;
			Time.scaledTime += Time.deltaTime;
			keysNow = keysNext; keysNext = new HashSet<string>();
			WWW.awaitAll();
			List<Action> actions = nextActions; nextActions = new List<Action>();
			foreach (Action a in actions) safe(a);
			Behaviour[] list = behaviours.ToArray();
			foreach (Behaviour b in list) if (b.running && !b.go.isAsset) safe(b.frameStart);
			foreach (Behaviour b in list) if (b.running && !b.go.isAsset) safe(b.frameUpdate);
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && !c.owner.destroyed && c.ready) c.step();
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (Behaviour b in list) if (b.running && !b.go.isAsset) safe(b.frameLateUpdate);
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
				if (d.Value <= Time.scaledTime + 1e-6) { doomed.Remove(d); destroyNow(d.Key); }
			behaviours.RemoveAll(b => b.destroyed);
			inFrame = false;
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; loadNow(level); }
		}

		/// Steps ceil(seconds*60) frames; stops early when the game quit.
		public static void run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60.0 - 1e-4);
			for (int i = 0; i < frames && !quitRequested; i++) step();
		}

		/// A scene object by name (first in hierarchy order) or by path "A/B/C" (A anywhere, then the path below it).
		public static GameObject find(string nameOrPath)
		{
			int slash = nameOrPath.IndexOf('/');
			string first = slash < 0 ? nameOrPath : nameOrPath.Substring(0, slash);
			foreach (GameObject go in sceneObjects())
			{
				if (go.name != first) continue;
				if (slash < 0) return go;
				Transform t = go.transform.Find(nameOrPath.Substring(slash + 1));
				if (t != null) return t.gameObject;
			}
			return null;
		}

		/// Every scene object: roots in creation order, each followed depth-first by its children.
		public static IEnumerable<GameObject> sceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects)
				if (go.transform.parentT == null && !go.isAsset && !go.destroyed) list.AddRange(subtree(go));
			return list;
		}

		internal static void register(GameObject go) { objects.Add(go); }
		static void safe(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

		internal static List<GameObject> subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			addTree(root, list);
			return list;
		}
		static void addTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform c in go.transform.children) addTree(c.gameObject, list);
		}

		static void loadNow(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' is not registered."); return; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentT == null && !go.keepOnLoad && !go.isAsset) destroyNow(go);
			build();
		}

		internal static void setActive(GameObject go, bool value)
		{
			if (go.selfActive == value || go.destroyed) return;
			bool was = go.activeInHierarchy;
			go.selfActive = value;
			activityChanged(go, was);
		}

		/// Delivers Awake/OnEnable or OnDisable if the object's activeInHierarchy is no longer `was`.
		internal static void activityChanged(GameObject go, bool was)
		{
			if (go.isAsset || go.destroyed || go.activeInHierarchy == was) return;
			propagate(go, !was);
		}
		static void propagate(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (go.activeInHierarchy != active) return;
				if (c.destroyed) continue;
				try { if (active) c.activate(); else c.deactivate(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.selfActive) propagate(child.gameObject, active);
		}
		/// Runs Awake/OnEnable on a freshly built hierarchy (Instantiate).
		internal static void activateTree(GameObject root) { if (root.activeInHierarchy) propagate(root, true); }

		internal static void destroyLater(Object obj, float t) { doomed.Add(new KeyValuePair<Object, double>(obj, Time.scaledTime + t)); }

		internal static void destroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = subtree(go);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray()) { try { c.destroying(); } catch (Exception e) { Debug.LogException(e); } }
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				go.transform.parentT = null;
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			if (comp != null)
			{
				try { comp.destroying(); } catch (Exception e) { Debug.LogException(e); }
				comp.destroyed = true;
				comp.go.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}
	}
}
