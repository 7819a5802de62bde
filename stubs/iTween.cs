// Stand-in for the iTween plug-in: a small working replacement written from this game's calls, not the
// plug-in. Each MoveTo or ScaleTo adds a tween script to its object, which moves only the axes given over
// "time" (1 s when absent) after "delay", with the "spring" or "bounce" ease (linear otherwise).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool scaling, local, begun;
	float passed;
	Vector3 from;

	public static Hashtable Hash(params object[] pairs)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool scaling)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scaling = scaling;
		tween.local = args["islocal"] is bool b && b;
	}

	float Number(string key, float absent) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;

	Vector3 Value
	{
		get => scaling ? transform.localScale : local ? transform.localPosition : transform.position;
		set
		{
			if (scaling) transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		passed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (passed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Value;
		}
		float ratio = time > 0 ? Math.Min((passed - delay) / time, 1) : 1, e = Eased(ratio);
		Value = new Vector3(Along(from.x, "x", e), Along(from.y, "y", e), Along(from.z, "z", e));
		if (ratio >= 1) Destroy(this);
	}

	float Along(float start, string axis, float e) => args.ContainsKey(axis) ? start + (Number(axis, 0) - start) * e : start;

	float Eased(float r)
	{
		if (r >= 1) return 1;
		switch ((args["easetype"] ?? args["easeType"]) as string)
		{
			case "spring": return 1 - (float)(Math.Cos(r * Math.PI * 2.5) * (1 - r) * (1 - r));
			case "bounce":
				if (r < 1 / 2.75f) return 7.5625f * r * r;
				if (r < 2 / 2.75f) return 7.5625f * (r -= 1.5f / 2.75f) * r + 0.75f;
				if (r < 2.5 / 2.75f) return 7.5625f * (r -= 2.25f / 2.75f) * r + 0.9375f;
				return 7.5625f * (r -= 2.625f / 2.75f) * r + 0.984375f;
			default: return r;
		}
	}
}
