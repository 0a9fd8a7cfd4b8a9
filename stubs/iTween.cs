// Small working replacement of the iTween tween library: the calls the game makes (Hash, ValueTo,
// MoveTo, ScaleTo, ScaleFrom, ShakePosition) with the keys time, delay, easetype, islocal, x/y/z,
// scale, onupdate, oncomplete and oncompletetarget. Each tween is an iTween component on the tweened
// object that moves its value every frame on Time.deltaTime and removes itself when done.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public partial class iTween : MonoBehaviour
{
	/// <summary>
	/// Only six curves exist here, so an easetype name such as easeInOutSine, which iTween accepts,
	/// makes Enum.Parse in Launch throw.
	/// </summary>
	public enum EaseType { linear, easeInBack, easeOutBack, easeOutBounce, easeOutElastic, easeOutExpo }

	enum Kind { Value, Move, Scale, Shake }

	Kind kind;
	Hashtable args;
	float delay, time, elapsed;
	bool begun;
	EaseType ease;
	object from, to;
	Vector3 start, end, shakeAmount;
	bool local;

	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable();
		// A trailing key with no value is dropped silently; iTween's Hash logs an error and
		// returns null when given an odd number of arguments.
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i].ToString().ToLowerInvariant()] = pairs[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	/// <summary>Sets the scale to the given values at once, then tweens back to the current scale.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		var t = target.transform;
		Vector3 original = t.localScale;
		t.localScale = Axes(args, original, "scale");
		var a = (Hashtable)args.Clone();
		a.Remove("x"); a.Remove("y"); a.Remove("z");
		a["scale"] = original;
		Launch(target, a, Kind.Scale);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		// A new tween of the same kind replaces the running one, so the last call wins.
		foreach (var old in target.GetComponents<iTween>())
			if (old.kind == kind && (kind != Kind.Value || Equals(old.args["onupdate"], args["onupdate"]))) Destroy(old);
		var tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.args = args;
		tw.delay = Number(args, "delay", 0f);
		tw.time = Number(args, "time", 1f);
		tw.ease = args.ContainsKey("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString()) : EaseType.easeOutExpo;
		tw.local = args.ContainsKey("islocal") && (bool)args["islocal"];
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : fallback;
	}

	static Vector3 Axes(Hashtable args, Vector3 current, string vectorKey)
	{
		if (args.ContainsKey(vectorKey)) return (Vector3)args[vectorKey];
		return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
	}

	void Begin()
	{
		begun = true;
		var t = transform;
		switch (kind)
		{
			case Kind.Value:
				from = args["from"]; to = args["to"];
				break;
			case Kind.Move:
				start = local ? t.localPosition : t.position;
				end = Axes(args, start, "position");
				break;
			case Kind.Scale:
				start = t.localScale;
				end = Axes(args, start, "scale");
				break;
			case Kind.Shake:
				start = t.localPosition;
				shakeAmount = Axes(args, Vector3.zero, "amount");
				break;
		}
	}

	void Update()
	{
		if (!begun)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
			Begin();
		}
		else elapsed += Time.deltaTime;
		float p = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
		Apply(p);
		if (p >= 1f)
		{
			Destroy(this);
			if (args.ContainsKey("oncomplete"))
			{
				var target = args["oncompletetarget"] as GameObject ?? gameObject;
				target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		var t = transform;
		switch (kind)
		{
			case Kind.Value:
				var target = args["onupdatetarget"] as GameObject ?? gameObject;
				target.SendMessage((string)args["onupdate"], Between(from, to, e), SendMessageOptions.DontRequireReceiver);
				break;
			case Kind.Move:
				var pos = start + (end - start) * e;
				if (local) t.localPosition = pos; else t.position = pos;
				break;
			case Kind.Scale:
				t.localScale = start + (end - start) * e;
				break;
			case Kind.Shake:
				t.localPosition = p >= 1f ? start : start + new Vector3(
					UnityEngine.Random.Range(-1f, 1f) * shakeAmount.x, UnityEngine.Random.Range(-1f, 1f) * shakeAmount.y,
					UnityEngine.Random.Range(-1f, 1f) * shakeAmount.z) * (1f - p);
				break;
		}
	}

	static object Between(object a, object b, float e)
	{
		if (a is Vector3) return (Vector3)a + ((Vector3)b - (Vector3)a) * e;
		if (a is Color)
		{
			Color x = (Color)a, y = (Color)b;
			return new Color(x.r + (y.r - x.r) * e, x.g + (y.g - x.g) * e, x.b + (y.b - x.b) * e, x.a + (y.a - x.a) * e);
		}
		float fa = Convert.ToSingle(a, CultureInfo.InvariantCulture), fb = Convert.ToSingle(b, CultureInfo.InvariantCulture);
		return e >= 1f ? fb : fa + (fb - fa) * e;
	}

	/// <summary>The standard easing curves, from 0 at t=0 to 1 at t=1.</summary>
	static float Ease(EaseType type, float t)
	{
		const float c1 = 1.70158f, c3 = c1 + 1f;
		switch (type)
		{
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeOutBack: return 1f + c3 * (float)Math.Pow(t - 1, 3) + c1 * (float)Math.Pow(t - 1, 2);
			case EaseType.easeInBack: return c3 * t * t * t - c1 * t * t;
			case EaseType.easeOutElastic:
				return t <= 0f ? 0f : t >= 1f ? 1f : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
			case EaseType.easeOutBounce:
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d) return n * t * t;
				if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
				if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
				t -= 2.625f / d; return n * t * t + 0.984375f;
			default: return t;
		}
	}
}
