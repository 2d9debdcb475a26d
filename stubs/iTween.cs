// Stand-in for the iTween library: MoveTo, ScaleTo and FadeTo on a GameObject, set up by a Hash of
// key/value pairs. Each call adds one iTween component that waits "delay" seconds, then tweens over
// "time" seconds of game time (Time.deltaTime, so timeScale 0 freezes it), eased by "easetype",
// and on completion sends "onComplete" to "onCompleteTarget" and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeInOutQuart, easeOutQuint, easeInOutQuint, easeOutBounce, easeInOutBounce }

	enum Kind { Move, Scale, Fade }

	Kind kind;
	Hashtable args;
	float delay, time, elapsed;
	bool started;
	Vector3 from;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

	// Keys are matched without regard to case ("onComplete" / "oncomplete").
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) {
			started = true;
			if (kind == Kind.Move) from = transform.position;
			else if (kind == Kind.Scale) from = transform.localScale;
			else if (guiTexture) from = new Vector3(guiTexture.color.a, 0, 0);
		}
		float t = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0f, 1f) : 1f;
		Apply(Ease(args.ContainsKey("easetype") ? args["easetype"].ToString() : "linear", t));
		if (t < 1f) return;
		Destroy(this);
		if (args.ContainsKey("onComplete")) {
			GameObject receiver = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : gameObject;
			if (receiver) receiver.SendMessage((string)args["onComplete"]);
		}
	}

	void Apply(float e)
	{
		if (kind == Kind.Fade) {
			if (!guiTexture) return;
			Color c = guiTexture.color;
			c.a = from.x + (Number(args, "alpha", c.a) - from.x) * e;
			guiTexture.color = c;
			return;
		}
		Vector3 v = kind == Kind.Move ? transform.position : transform.localScale;
		if (args.ContainsKey("x")) v.x = from.x + (Number(args, "x", 0) - from.x) * e;
		if (args.ContainsKey("y")) v.y = from.y + (Number(args, "y", 0) - from.y) * e;
		if (kind == Kind.Move) transform.position = v;
		else transform.localScale = v;
	}

	// In = t^n, Out = 1-(1-t)^n, InOut = In for the first half and Out for the second;
	// n is 2 (Quad), 4 (Quart) or 5 (Quint); any other name runs linear. Also used by LeanTween.
	internal static float Ease(string name, float t)
	{
		if (name.EndsWith("Bounce")) {
			if (name.StartsWith("easeInOut")) return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
			return name.StartsWith("easeOut") ? Bounce(t) : 1 - Bounce(1 - t);
		}
		float n = name.EndsWith("Quad") ? 2 : name.EndsWith("Quart") ? 4 : name.EndsWith("Quint") ? 5 : 1;
		if (name.StartsWith("easeInOut")) return t < 0.5f ? Mathf.Pow(2 * t, n) / 2 : 1 - Mathf.Pow(2 - 2 * t, n) / 2;
		if (name.StartsWith("easeIn")) return Mathf.Pow(t, n);
		if (name.StartsWith("easeOut")) return 1 - Mathf.Pow(1 - t, n);
		return t;
	}

	// Reaches 1 and bounces back off it three times with shrinking height.
	static float Bounce(float t)
	{
		return 1 - Mathf.Abs(Mathf.Sin((3.5f * t + 0.5f) * Mathf.PI)) * (1 - t) * (1 - t);
	}
}
