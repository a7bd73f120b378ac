// Stand-in for iTween (the tweening plugin), written from its callers: the game's lorravelTools
// (moving, scaling and fading over time) and StopByName, Pause and Resume. Tweens advance on game
// time (Host.Tick).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween
{
	enum Kind { Move, Scale, Fade }

	class Tween
	{
		public Kind kind;
		public GameObject target;
		public string name;
		public float time;
		public float delay;
		public string easeType;
		public bool isLocal;
		public Vector3 from;
		public Vector3 to;
		public float alpha;
		public List<Component> faded;
		public List<float> fadedFrom;
		public float elapsed;
		public bool started;
		public bool paused;
	}

	static List<Tween> tweens = new List<Tween>();

	/// <summary>
	/// Moves target to (x, y) over time seconds after delay seconds; z is kept. isLocal chooses
	/// localPosition or position. easeType: "linear", or "easeIn"/"easeOut" + "Expo", "Circ",
	/// "Bounce", "Elastic".
	/// </summary>
	public static void MoveTo(GameObject target, float x, float y, float time, float delay, string easeType, bool isLocal, string name)
	{
		Tween t = newTween(Kind.Move, target, time, delay, easeType, name);
		if (t == null) return;
		t.isLocal = isLocal;
		t.to = new Vector3(x, y, 0);
		add(t);
	}

	/// <summary>
	/// Scales target (localScale) to (x, y) over time seconds after delay seconds; z is kept.
	/// </summary>
	public static void ScaleTo(GameObject target, float x, float y, float time, float delay, string easeType, string name)
	{
		Tween t = newTween(Kind.Scale, target, time, delay, easeType, name);
		if (t == null) return;
		t.to = new Vector3(x, y, 0);
		add(t);
	}

	/// <summary>
	/// Fades the colour alpha of every Graphic and SpriteRenderer on target and its children to
	/// alpha over time seconds after delay seconds.
	/// </summary>
	public static void FadeTo(GameObject target, float alpha, float time, float delay, string easeType, string name)
	{
		Tween t = newTween(Kind.Fade, target, time, delay, easeType, name);
		if (t == null) return;
		t.alpha = alpha;
		add(t);
	}

	/// <summary>
	/// Stops (without finishing) every tween with that name.
	/// </summary>
	public static void StopByName(string name)
	{
		for (int i = tweens.Count - 1; i >= 0; i--) {
			if (tweens[i].name == name) tweens.RemoveAt(i);
		}
	}

	/// <summary>
	/// Pauses every tween there is now.
	/// </summary>
	public static void Pause()
	{
		for (int i = 0; i <= tweens.Count - 1; i++) tweens[i].paused = true;
	}

	/// <summary>
	/// Resumes every paused tween.
	/// </summary>
	public static void Resume()
	{
		for (int i = 0; i <= tweens.Count - 1; i++) tweens[i].paused = false;
	}

	static Tween newTween(Kind kind, GameObject target, float time, float delay, string easeType, string name)
	{
		if (target == null) return null;
		Tween t = new Tween();
		t.kind = kind;
		t.target = target;
		t.time = time;
		t.delay = delay;
		t.easeType = easeType;
		t.name = name;
		return t;
	}

	static void add(Tween t)
	{
		tweens.Add(t);
		Host.Tick -= tick;
		Host.Tick += tick;
		// A tween without delay starts at once (and one without time also ends at once).
		if (t.delay <= 0) {
			begin(t);
			if (t.time <= 0) {
				apply(t, 1f);
				tweens.Remove(t);
			}
		}
	}

	static void tick(float dt)
	{
		Tween[] all = tweens.ToArray();
		for (int i = 0; i <= all.Length - 1; i++) {
			Tween t = all[i];
			if (!tweens.Contains(t)) continue;
			if (t.target == null) {
				tweens.Remove(t);
				continue;
			}
			// Like a component on the target, a tween waits while its object is inactive.
			if (t.paused || !t.target.activeInHierarchy) continue;

			float left = dt;
			if (!t.started) {
				t.delay -= left;
				if (t.delay > 0) continue;
				left = -t.delay;
				begin(t);
			}
			t.elapsed += left;
			if (t.time <= 0 || t.elapsed >= t.time) {
				apply(t, 1f);
				tweens.Remove(t);
			} else {
				apply(t, t.elapsed / t.time);
			}
		}
		if (tweens.Count == 0) Host.Tick -= tick;
	}

	// When a tween starts, it takes its start values from the object and replaces a running tween
	// of the same kind on the same object.
	static void begin(Tween t)
	{
		for (int i = tweens.Count - 1; i >= 0; i--) {
			Tween o = tweens[i];
			if (o != t && o.started && o.target == t.target && o.kind == t.kind) tweens.RemoveAt(i);
		}
		t.started = true;
		t.elapsed = 0;
		Transform tr = t.target.transform;
		switch (t.kind) {
		case Kind.Move:
			t.from = t.isLocal ? tr.localPosition : tr.position;
			t.to.z = t.from.z;
			break;
		case Kind.Scale:
			t.from = tr.localScale;
			t.to.z = t.from.z;
			break;
		case Kind.Fade:
			t.faded = new List<Component>();
			t.fadedFrom = new List<float>();
			collectFaded(tr, t);
			break;
		}
	}

	static void collectFaded(Transform tr, Tween t)
	{
		Graphic g = tr.GetComponent<Graphic>();
		if (g != null) {
			t.faded.Add(g);
			t.fadedFrom.Add(g.color.a);
		}
		SpriteRenderer s = tr.GetComponent<SpriteRenderer>();
		if (s != null) {
			t.faded.Add(s);
			t.fadedFrom.Add(s.color.a);
		}
		for (int i = 0; i <= tr.childCount - 1; i++) collectFaded(tr.GetChild(i), t);
	}

	static void apply(Tween t, float p)
	{
		float e = ease(t.easeType, p);
		Transform tr = t.target.transform;
		switch (t.kind) {
		case Kind.Move:
			Vector3 v = new Vector3(t.from.x + (t.to.x - t.from.x) * e, t.from.y + (t.to.y - t.from.y) * e, t.from.z);
			if (t.isLocal) tr.localPosition = v;
			else tr.position = v;
			break;
		case Kind.Scale:
			tr.localScale = new Vector3(t.from.x + (t.to.x - t.from.x) * e, t.from.y + (t.to.y - t.from.y) * e, t.from.z);
			break;
		case Kind.Fade:
			for (int i = 0; i <= t.faded.Count - 1; i++) {
				if (t.faded[i] == null) continue;
				float a = t.fadedFrom[i] + (t.alpha - t.fadedFrom[i]) * e;
				Graphic g = t.faded[i] as Graphic;
				if (g != null) {
					Color c = g.color;
					c.a = a;
					g.color = c;
				}
				SpriteRenderer s = t.faded[i] as SpriteRenderer;
				if (s != null) {
					Color c = s.color;
					c.a = a;
					s.color = c;
				}
			}
			break;
		}
	}

	// p runs from 0 to 1; the result is the share of the way done (bounce and elastic overshoot).
	static float ease(string easeType, float p)
	{
		if (p <= 0) return 0;
		if (p >= 1) return 1;
		double t = p;
		const double c4 = 2 * Math.PI / 3;
		switch (easeType) {
		case "easeInExpo":
			return (float)Math.Pow(2, 10 * t - 10);
		case "easeOutExpo":
			return (float)(1 - Math.Pow(2, -10 * t));
		case "easeInCirc":
			return (float)(1 - Math.Sqrt(1 - t * t));
		case "easeOutCirc":
			return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
		case "easeOutBounce":
			return (float)bounceOut(t);
		case "easeInElastic":
			return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * c4));
		case "easeOutElastic":
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * c4) + 1);
		default:
			return p;
		}
	}

	static double bounceOut(double t)
	{
		const double n = 7.5625;
		const double d = 2.75;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) {
			t -= 1.5 / d;
			return n * t * t + 0.75;
		}
		if (t < 2.5 / d) {
			t -= 2.25 / d;
			return n * t * t + 0.9375;
		}
		t -= 2.625 / d;
		return n * t * t + 0.984375;
	}
}
