// Stand-in for the LeanTween library: LeanTween.move slides an LTRect (a GUI rect) to a point,
// eased, after an optional delay, then calls its OnComplete action. It runs on unscaled time
// (Time.realtimeSinceStartup), so panels still slide while Time.timeScale is 0. The tweens live
// on a hidden "~LeanTween" object of the current scene, so a scene change drops them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTRect
{
	internal float x, y, width, height;

	public LTRect(float x, float y, float width, float height)
	{
		this.x = x; this.y = y; this.width = width; this.height = height;
	}

	public Rect rect { get { return new Rect(x, y, width, height); } }
}

public enum LeanTweenType { easeOutQuart, easeInOutQuint, easeInQuad }

public class LTDescr
{
	internal LTRect target;
	internal Vector2 from, to;
	internal float time, delay, begun;
	internal bool started;
	internal string ease = "linear";
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType ease) { this.ease = ease.ToString(); return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	// Moves the rect for the current real time; true once it has arrived.
	internal bool Step(float now)
	{
		float elapsed = now - begun - delay;
		if (elapsed < 0) return false;
		if (!started) { started = true; from = new Vector2(target.x, target.y); }
		float t = time > 0 ? Mathf.Clamp(elapsed / time, 0f, 1f) : 1f;
		float e = iTween.Ease(ease, t);
		target.x = from.x + (to.x - from.x) * e;
		target.y = from.y + (to.y - from.y) * e;
		return t >= 1f;
	}
}

public class LeanTween
{
	static LeanTweenRunner runner;

	public static LTDescr move(LTRect rect, Vector2 to, float time)
	{
		if (!runner) runner = new GameObject("~LeanTween").AddComponent<LeanTweenRunner>();
		LTDescr d = new LTDescr();
		d.target = rect; d.to = to; d.time = time; d.begun = Time.realtimeSinceStartup;
		runner.tweens.Add(d);
		return d;
	}
}

// Advances the scene's tweens every frame.
class LeanTweenRunner : MonoBehaviour
{
	internal List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		foreach (LTDescr d in tweens.ToArray()) {
			if (!d.Step(now)) continue;
			tweens.Remove(d);
			if (d.onComplete != null) d.onComplete();
		}
	}
}
