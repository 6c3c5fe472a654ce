// Stand-in for the iTween tweening add-on: the calls the scripts make, written from their use.
// A tween is a component on its object that the frame loop runs: it waits its delay, then moves the
// value over its time (time 0: at once) with its easing. Keys match without regard to case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeOutExpo }

	enum Kind { Move, Scale, Rotate, RotateAdd, Value, ShakePosition, ShakeRotation }

	Kind kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	bool isLocal, begun;
	Vector3 from, to;
	Vector3[] path;
	float fromValue, toValue;
	bool intValues;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd); }

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }

	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeRotation); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>())
			if (tween.gameObject == target)
				Destroy(tween);
	}

	/// <summary>
	/// Only time, delay, islocal and easetype are read at launch, and the target keys at Begin;
	/// others such as oncomplete, looptype or speed have no effect here, unlike iTween, which calls
	/// the oncomplete method when done, repeats loops and derives the time from speed.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args.ContainsKey("time"))
			tween.time = Number(args["time"]);
		if (args.ContainsKey("delay"))
			tween.delay = Number(args["delay"]);
		if (args.ContainsKey("islocal"))
			tween.isLocal = (bool)args["islocal"];
		if (args["easetype"] is EaseType)
			tween.ease = (EaseType)args["easetype"];
		else if (args["easetype"] is string)
			tween.ease = (EaseType)Enum.Parse(typeof(EaseType), (string)args["easetype"], true);
	}

	static float Number(object value) { return Convert.ToSingle(value); }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			Begin();
		}
		float t = time <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / time, 0f, 1f);
		Apply(t);
		if (t >= 1)
			Destroy(this);
	}

	// The start values are taken when the delay has passed.
	void Begin()
	{
		switch (kind)
		{
		case Kind.Move:
			from = isLocal ? transform.localPosition : transform.position;
			to = Target(from, "position");
			path = args["path"] as Vector3[];
			break;
		case Kind.Scale:
			from = transform.localScale;
			to = Target(from, "scale");
			break;
		case Kind.Rotate:
		case Kind.RotateAdd:
			from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			to = kind == Kind.Rotate ? Target(from, "rotation") : from + Target(Vector3.zero, null);
			if (kind == Kind.Rotate)
				to = new Vector3(from.x + Shortest(from.x, to.x), from.y + Shortest(from.y, to.y), from.z + Shortest(from.z, to.z));
			break;
		case Kind.Value:
			intValues = args["from"] is int && args["to"] is int;
			fromValue = Number(args["from"]);
			toValue = Number(args["to"]);
			break;
		default:
			from = kind == Kind.ShakePosition ? transform.localPosition : transform.localEulerAngles;
			to = Target(Vector3.zero, null);
			break;
		}
	}

	Vector3 Target(Vector3 start, string vectorKey)
	{
		Vector3 target = vectorKey != null && args[vectorKey] is Vector3 ? (Vector3)args[vectorKey] : start;
		if (args.ContainsKey("x"))
			target.x = Number(args["x"]);
		if (args.ContainsKey("y"))
			target.y = Number(args["y"]);
		if (args.ContainsKey("z"))
			target.z = Number(args["z"]);
		return target;
	}

	static float Shortest(float from, float to)
	{
		float difference = (to - from) % 360f;
		if (difference > 180f)
			difference -= 360f;
		if (difference < -180f)
			difference += 360f;
		return difference;
	}

	float Eased(float t)
	{
		switch (ease)
		{
		case EaseType.linear:
			return t;
		case EaseType.easeOutQuad:
			return -t * (t - 2);
		default:
			return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		}
	}

	void Apply(float t)
	{
		float e = Eased(t);
		switch (kind)
		{
		case Kind.Move:
			Vector3 position = path != null ? OnPath(e) : Vector3.Lerp(from, to, e);
			if (isLocal)
				transform.localPosition = position;
			else
				transform.position = position;
			break;
		case Kind.Scale:
			transform.localScale = Vector3.Lerp(from, to, e);
			break;
		case Kind.Rotate:
		case Kind.RotateAdd:
			if (isLocal)
				transform.localEulerAngles = Vector3.Lerp(from, to, e);
			else
				transform.eulerAngles = Vector3.Lerp(from, to, e);
			break;
		case Kind.Value:
			float value = fromValue + (toValue - fromValue) * e;
			GameObject target = args["onupdatetarget"] as GameObject ?? gameObject;
			if (args["onupdate"] is string)
			{
				if (intValues)
					Engine.SendMessage(target, (string)args["onupdate"], (int)Math.Round(value));
				else
					Engine.SendMessage(target, (string)args["onupdate"], value);
			}
			break;
		default:
			// Shakes by a random offset that fades out, then settles where it started.
			float fade = 1 - t;
			Vector3 offset = new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * fade;
			if (kind == Kind.ShakePosition)
				transform.localPosition = from + offset;
			else
				transform.localEulerAngles = from + offset;
			break;
		}
	}

	// Walks the path's points in order, each part taking an equal share of the time.
	Vector3 OnPath(float t)
	{
		if (path.Length == 1)
			return path[0];
		float scaled = t * (path.Length - 1);
		int part = Math.Min((int)scaled, path.Length - 2);
		// Goes in straight lines between neighbouring points, unlike iTween, which follows a
		// smooth curve through them.
		return Vector3.Lerp(path[part], path[part + 1], scaled - part);
	}
}
