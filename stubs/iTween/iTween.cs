// Stand-in for the iTween plug-in: moves, rotates and scales objects over time, then sends oncomplete.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One tween is a component on the target, played by the frame loop. Keys read: position / rotation
/// / scale (Vector3 or Transform), x, path (Vector3[]), movetopath, islocal, time, delay,
/// oncomplete, oncompletetarget, oncompleteparams. Easing is linear.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeOutSine, easeInOutQuad, easeInOutQuint, easeInBack, easeOutBack }
	enum Kind { move, rotate, scale }

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	bool isLocal, started, finished;
	Vector3[] nodes;

	/// A Hashtable of the key, value pairs.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { launch(target, Kind.move, args); }
	public static void RotateTo(GameObject target, Hashtable args) { launch(target, Kind.rotate, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { launch(target, Kind.scale, args); }

	/// Replaces an unfinished tween of the same kind on the target, like iTween's conflict check.
	static void launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind && !old.finished) { old.finished = true; Destroy(old); }
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		t.isLocal = args.Contains("islocal") && (bool)args["islocal"];
	}

	void Update()
	{
		if (finished) return;
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			started = true;
			begin();
		}
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		float s = p * (nodes.Length - 1);
		int i = Math.Min((int)s, nodes.Length - 2);
		apply(Vector3.Lerp(nodes[i], nodes[i + 1], s - i));
		if (p < 1f) return;
		finished = true;
		Destroy(this);
		if (args.Contains("oncomplete"))
		{
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	/// Takes the start value and works out the end (or the path's points).
	void begin()
	{
		Vector3 from = valueOf(transform);
		Vector3[] path = args["path"] as Vector3[];
		if (path != null)
		{
			bool fromHere = !args.Contains("movetopath") || (bool)args["movetopath"];
			nodes = new Vector3[path.Length + (fromHere ? 1 : 0)];
			if (fromHere) nodes[0] = from;
			path.CopyTo(nodes, fromHere ? 1 : 0);
			return;
		}
		Vector3 to = from;
		object value = args[kind == Kind.move ? "position" : kind == Kind.rotate ? "rotation" : "scale"];
		if (value is Transform) to = valueOf((Transform)value);
		else if (value is Vector3) to = (Vector3)value;
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (kind == Kind.rotate)
			to = new Vector3(nearAngle(from.x, to.x), nearAngle(from.y, to.y), nearAngle(from.z, to.z));
		nodes = new Vector3[] { from, to };
	}

	/// The angle equal to `to` that is at most 180 degrees from `from`.
	static float nearAngle(float from, float to)
	{
		return from + Mathf.Repeat(to - from + 180f, 360f) - 180f;
	}

	Vector3 valueOf(Transform t)
	{
		if (kind == Kind.scale) return t.localScale;
		if (kind == Kind.rotate) return isLocal ? t.localEulerAngles : t.eulerAngles;
		return isLocal ? t.localPosition : t.position;
	}

	void apply(Vector3 v)
	{
		if (kind == Kind.scale) transform.localScale = v;
		else if (kind == Kind.rotate && isLocal) transform.localEulerAngles = v;
		else if (kind == Kind.rotate) transform.eulerAngles = v;
		else if (isLocal) transform.localPosition = v;
		else transform.position = v;
	}
}
