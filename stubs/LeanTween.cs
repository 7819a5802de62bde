// Stand-in for the LeanTween plug-in: a small working replacement written from this game's calls, not
// the plug-in. Every tween moves one value from a start to a target over its time; all of them advance
// each frame by Time.deltaTime from the Update of a hidden object, so they follow Time.timeScale.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeShake, easeInSine, easeInOutElastic }

public class LTRect
{
	public Rect rect;
	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}

// A smooth path through all its points (Catmull-Rom), each span taking an equal share of the way.
public class LTSpline
{
	public Vector3[] pts;
	public LTSpline(Vector3[] pts) { this.pts = pts; }

	internal Vector3 Point(float ratio)
	{
		int last = pts.Length - 1, i = Math.Min((int)(ratio * last), last - 1);
		float u = ratio * last - i;
		Vector3 p0 = pts[Math.Max(i - 1, 0)], p1 = pts[i], p2 = pts[i + 1], p3 = pts[Math.Min(i + 2, last)];
		return (p1 * 2 + (p2 - p0) * u + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (u * u) + (p1 * 3 - p0 - p2 * 3 + p3) * (u * u * u)) * 0.5f;
	}

	// The plug-in draws the path in the editor's scene view only: nothing to draw here.
	public void gizmoDraw() { }
}

public class LTDescr
{
	internal float time, delay, passed;
	internal int repeat;
	internal bool begun, orientToPath;
	internal LeanTweenType ease;
	internal Vector3 from, to;
	internal Func<Vector3> start;
	internal Action<LTDescr, Vector3> apply;
	internal Action<float> onFloat;
	internal Action<Vector3> onVector;
	internal Action<Color> onColor;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	// Each loop starts again from the start value, the only kind of loop the game asks for.
	public LTDescr setLoopClamp() => this;
	public LTDescr setRepeat(int times) { repeat = times; return this; }
	public LTDescr setDelay(float seconds) { delay = seconds; return this; }
	public LTDescr setTime(float seconds) { time = seconds; return this; }
	public LTDescr setTo(Vector3 target) { to = target; return this; }
	public LTDescr setOnUpdate(Action<float> action) { onFloat = action; return this; }
	public LTDescr setOnUpdate(Action<Vector3> action) { onVector = action; return this; }
	public LTDescr setOnUpdate(Action<Color> action) { onColor = action; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setOrientToPath(bool orient) { orientToPath = orient; return this; }

	// Advances by dt; true once the last loop has ended.
	internal bool Advance(float dt)
	{
		passed += dt;
		if (passed < delay) return false;
		if (!begun)
		{
			begun = true;
			if (start != null) from = start();
		}
		float ratio = time > 0 ? Math.Min((passed - delay) / time, 1) : 1;
		apply?.Invoke(this, from + (to - from) * Eased(ratio));
		if (ratio < 1) return false;
		if (repeat < 0 || --repeat > 0)
		{
			passed = delay;
			return false;
		}
		onComplete?.Invoke();
		return true;
	}

	float Eased(float r)
	{
		switch (ease)
		{
			case LeanTweenType.easeShake: return (float)Math.Sin(r * 2 * Math.PI);
			case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(r * Math.PI / 2);
			case LeanTweenType.easeInOutElastic:
				if (r <= 0 || r >= 1) return r <= 0 ? 0 : 1;
				double wave = Math.Sin((20 * r - 11.125) * 2 * Math.PI / 4.5);
				return (float)(r < 0.5 ? -Math.Pow(2, 20 * r - 10) * wave / 2 : Math.Pow(2, -20 * r + 10) * wave / 2 + 1);
			default: return r;
		}
	}
}

// The hidden object's script that advances every tween.
class LeanTweenRunner : MonoBehaviour
{
	internal readonly List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		foreach (var tween in tweens.ToArray())
			if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
	}
}

public static class LeanTween
{
	static LeanTweenRunner runner;

	static LTDescr Add(float time, Vector3 from, Vector3 to, Func<Vector3> start, Action<LTDescr, Vector3> apply)
	{
		if (runner == null)
		{
			var hidden = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(hidden);
			runner = hidden.AddComponent<LeanTweenRunner>();
		}
		var tween = new LTDescr { time = time, from = from, to = to, start = start, apply = apply };
		runner.tweens.Add(tween);
		return tween;
	}

	public static LTDescr scale(LTRect rect, Vector2 to, float time) =>
		Add(time, default, to, () => new Vector2(rect.rect.width, rect.rect.height), (d, v) => { rect.rect.width = v.x; rect.rect.height = v.y; });

	public static LTDescr scale(RectTransform rect, Vector3 to, float time) =>
		Add(time, default, to, () => rect.localScale, (d, v) => rect.localScale = v);

	public static LTDescr move(RectTransform rect, Vector3 to, float time) =>
		Add(time, default, to, () => rect.localPosition, (d, v) => rect.localPosition = v);

	public static LTDescr rotateAround(RectTransform rect, Vector3 axis, float degrees, float time) => Turn(rect, axis, degrees, time);

	public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float degrees, float time) => Turn(gameObject.transform, axis, degrees, time);

	// The angle so far is the value's x; setTo changes the angle a loop reaches.
	static LTDescr Turn(Transform transform, Vector3 axis, float degrees, float time)
	{
		Quaternion rest = default;
		return Add(time, default, Vector3.right * degrees, () => { rest = transform.localRotation; return default; },
			(d, v) => transform.localRotation = rest * Quaternion.AngleAxis(v.x, axis));
	}

	public static LTDescr delayedCall(GameObject gameObject, float delay, Action action) =>
		Add(0, default, default, null, null).setDelay(delay).setOnComplete(action);

	public static LTDescr value(GameObject gameObject, float from, float to, float time) =>
		Add(time, Vector3.right * from, Vector3.right * to, null, (d, v) => d.onFloat?.Invoke(v.x));

	public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time) =>
		Add(time, from, to, null, (d, v) => d.onVector?.Invoke(v));

	public static LTDescr value(GameObject gameObject, Color from, Color to, float time) =>
		Add(time, default, Vector3.right, null, (d, v) => d.onColor?.Invoke(Color.Lerp(from, to, v.x)));

	// The value's x is the share of the path run so far.
	public static LTDescr moveSpline(GameObject gameObject, Vector3[] points, float time)
	{
		var spline = new LTSpline(points);
		Transform transform = gameObject.transform;
		return Add(time, default, Vector3.right, null, (d, v) =>
		{
			transform.position = spline.Point(v.x);
			if (d.orientToPath) transform.rotation = Facing(spline.Point(Math.Min(v.x + 0.01f, 1)) - spline.Point(Math.Max(v.x - 0.01f, 0)));
		});
	}

	// The turn that brings forward (+z) onto the direction.
	static Quaternion Facing(Vector3 direction)
	{
		Vector3 axis = Vector3.Cross(Vector3.forward, direction);
		float degrees = (float)(Math.Acos(Math.Max(-1, Math.Min(1, direction.z / direction.magnitude))) * 180 / Math.PI);
		if (axis.magnitude > 0) return Quaternion.AngleAxis(degrees, axis);
		return degrees > 90 ? Quaternion.AngleAxis(180, new Vector3(0, 1, 0)) : Quaternion.identity;
	}
}
