// Stand-in for the iTween animation library: a component added to the moved object that moves, scales,
// turns or shakes it over time (linear easing), after a delay, once or looping (loop, pingPong).
// Switching the component off pauses it. Hash keys are case-insensitive.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Every ease type behaves as linear here: the easetype key is never read, whereas iTween eases
	/// by it and uses easeOutExpo when none is given.
	/// </summary>
	public enum EaseType { linear, easeInOutExpo, easeInOutBack }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Position, Scale, Rotation, Shake }

	Kind kind;
	Hashtable args;
	bool relative, from, begun, forward = true;
	float time = 1, delay, elapsed;
	LoopType loop;
	Vector3[] points;
	Vector3 origin, amount;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Position, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Position, false, true); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Position, true, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotation, false, false); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotation, false, true); }
	/// <summary>Amounts are full turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotation, true, false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake, true, false); }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool relative, bool from)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.relative = relative;
		tween.from = from;
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		if (args.Contains("looptype"))
			tween.loop = (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true);
	}

	Vector3 Value
	{
		get { return kind == Kind.Scale ? transform.localScale : kind == Kind.Rotation ? transform.eulerAngles : transform.position; }
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (kind == Kind.Rotation) transform.eulerAngles = value;
			else transform.position = value;
		}
	}

	/// <summary>Start and end are taken when the delay is over.</summary>
	void Begin()
	{
		begun = true;
		origin = Value;
		if (kind == Kind.Position && args["path"] is Vector3[] path)
		{
			points = args["movetopath"] is bool toPath && !toPath ? path : new[] { origin }.Concat(path).ToArray();
			if (from) points = points.Reverse().ToArray();
			return;
		}
		Vector3 end = args[kind == Kind.Scale ? "scale" : kind == Kind.Rotation ? "rotation" : "position"] is Vector3 whole ? whole : relative ? Vector3.zero : origin;
		float unit = kind == Kind.Rotation && relative ? 360 : 1;
		if (args.Contains("x")) end.x = Convert.ToSingle(args["x"]) * unit;
		if (args.Contains("y")) end.y = Convert.ToSingle(args["y"]) * unit;
		if (args.Contains("z")) end.z = Convert.ToSingle(args["z"]) * unit;
		amount = end;
		if (relative) end = origin + end;
		points = from ? new[] { end, origin } : new[] { origin, end };
	}

	Vector3 At(float t)
	{
		if (kind == Kind.Shake)
		{
			if (t >= 1) return origin;
			float fade = 1 - t;
			return origin + new Vector3(amount.x * Swing(), amount.y * Swing(), amount.z * Swing()) * fade;
		}
		if (points.Length == 1) return points[0];
		float s = t * (points.Length - 1);
		int i = Math.Min((int)s, points.Length - 2);
		return Vector3.Lerp(points[i], points[i + 1], s - i);
	}

	static float Swing() { return UnityEngine.Random.Range(-1f, 1f); }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float t = time <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / time, 0, 1);
		Value = At(forward || kind == Kind.Shake ? t : 1 - t);
		if (t < 1) return;
		if (loop == LoopType.none)
		{
			// Finishing only removes the component, and oncomplete and the other callback keys are
			// never read, while iTween sends them as messages.
			Destroy(this);
			return;
		}
		elapsed = delay;
		if (loop == LoopType.pingPong) forward = !forward;
	}
}
