// The host's part (what Unity does for the game): starts the game server stand-in, registers the
// two scenes, loads `loading`, then runs the user's commands from standard input, one frame after each.
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

static class Program
{
	static int Main()
	{
		GameServer.GameHttpServer server = GameServer.GameHttpServer.start();
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WWW_REDIRECT")))
			Environment.SetEnvironmentVariable("WWW_REDIRECT", server.baseUrl);
		EngineHost.registerScene("loading", LoadingScene.build);
		EngineHost.registerScene("game", GameScene.build);
		EngineHost.loadScene("loading");
		string line;
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
			run(line.Trim());
		show();
		server.stop();
		return 0;
	}

	/// One command; every command but `show` and `wait` is followed by one frame.
	static void run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0] + "/" + w.Length)
			{
			case "wait/2": EngineHost.run(float.Parse(w[1], CultureInfo.InvariantCulture)); return;
			case "show/1": show(); return;
			case "click/3": click(find(w[1]), w[2]); break;
			case "press/2": find(w[1]).SendMessage("OnPress", true); break;
			case "release/2": find(w[1]).SendMessage("OnPress", false); break;
			case "pointer/3": EngineHost.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0f); break;
			case "set/3": set(find(w[1]), w[2]); break;
			case "key/2": EngineHost.keyDown(w[1]); break;
			default: throw new ArgumentException("unknown command: " + line);
			}
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Console.WriteLine("error: " + e.Message);
		}
		EngineHost.step();
	}

	static GameObject find(string name)
	{
		GameObject go = EngineHost.find(name);
		if (go == null) throw new ArgumentException("no object " + name);
		if (!go.activeInHierarchy) throw new ArgumentException(name + " is not shown");
		return go;
	}

	/// Calls the public no-argument METHOD on the first component of go that has it, as an NGUI button does.
	static void click(GameObject go, string method)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (m != null) { m.Invoke(c, null); return; }
		}
		throw new ArgumentException("no method " + method + " on " + go.name);
	}

	/// Sets a toggle (true/false) or a popup list's value.
	static void set(GameObject go, string value)
	{
		UIToggle toggle = go.GetComponent<UIToggle>();
		UIPopupList popup = go.GetComponent<UIPopupList>();
		if (toggle != null) toggle.value = bool.Parse(value);
		else if (popup != null) popup.value = value;
		else throw new ArgumentException(go.name + " has no UIToggle or UIPopupList");
	}

	static readonly Regex colourCode = new Regex(@"\[([0-9a-fA-F]{6}([0-9a-fA-F]{2})?|-)\]");

	/// The renderer's stand-in: each shown label's text and sprite's name, in hierarchy order.
	static void show()
	{
		Console.WriteLine("--- screen (t=" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s) ---");
		foreach (GameObject go in EngineHost.sceneObjects())
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			string text = label != null && label.enabled ? colourCode.Replace(label.text ?? "", "").Replace("\n", " ").Trim() : "";
			if (text == "" && sprite != null && sprite.enabled) text = sprite.spriteName ?? "";
			if (text != "") Console.WriteLine(path(go.transform) + ": " + text);
		}
	}

	/// The object's path below its scene root ("Provider/titleMenu/startLabel").
	static string path(Transform t)
	{
		if (t.parent == null) return t.name;
		string p = t.name;
		for (t = t.parent; t.parent != null; t = t.parent) p = t.name + "/" + p;
		return p;
	}
}
