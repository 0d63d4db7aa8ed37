// iTween replacement: a small working tween component with only what src/ calls. Each call adds a
// tween to its target that runs on scaled time; a new tween of one kind replaces a running one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeInOutSine, easeOutQuart, easeOutElastic }
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	Action<Vector3> apply;
	float elapsed;

	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2)
			h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var t = target.transform;
		bool local = args["islocal"] is true;
		var from = local ? t.localPosition : t.position;
		Add(target, "move", args, from, Axes(args, from), v => { if (local) t.localPosition = v; else t.position = v; });
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		var t = target.transform;
		bool local = args["islocal"] is true;
		var from = (local ? t.localRotation : t.rotation).eulerAngles;
		var to = Axes(args, from);
		float turn = (to.z - from.z) % 360;
		to.z = from.z + (turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn);
		Add(target, "rotate", args, from, to, v =>
		{
			if (local)
				t.localRotation = Quaternion.Euler(v.x, v.y, v.z);
			else
				t.rotation = Quaternion.Euler(v.x, v.y, v.z);
		});
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var t = target.transform;
		Add(target, "scale", args, t.localScale, Axes(args, (Vector3)args["scale"]), v => t.localScale = v);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		var renderers = new List<Renderer>();
		Collect(target.transform, args["includechildren"] is true, renderers);
		var from = new Vector3(renderers.Select(r => r.material.color.a).FirstOrDefault(), 0, 0);
		Add(target, "fade", args, from, new Vector3(Convert.ToSingle(args["alpha"]), 0, 0), v =>
		{
			foreach (var r in renderers)
				r.material.color = new Color(r.material.color.r, r.material.color.g, r.material.color.b, v.x);
		});
	}

	static void Collect(Transform t, bool children, List<Renderer> into)
	{
		if (t.GetComponent<Renderer>() is Renderer r)
			into.Add(r);
		if (children)
			foreach (var c in t.children)
				Collect(c, true, into);
	}

	/// <summary>
	/// Only x and z are read. A y value, and in MoveTo and RotateTo a position or rotation vector,
	/// is ignored, whereas iTween uses them.
	/// </summary>
	static Vector3 Axes(Hashtable args, Vector3 v)
	{
		if (args.Contains("x"))
			v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("z"))
			v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static void Add(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> apply)
	{
		target.comps.RemoveAll(c => c is iTween old && old.kind == kind);
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.to = to;
		tween.apply = apply;
	}

	void Update()
	{
		// Only time, looptype, oncomplete and oncompletetarget are read; iTween's delay and speed
		// are not.
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		elapsed += Time.deltaTime;
		float p = Math.Min(elapsed / time, 1);
		apply(from + (to - from) * Ease(p));
		if (p < 1)
			return;
		if (args["looptype"] + string.Empty == "pingPong")
		{
			(from, to) = (to, from);
			elapsed -= time;
			return;
		}
		gameObject.comps.Remove(this);
		if (args["oncomplete"] is string method)
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
	}

	float Ease(float t)
	{
		switch (args["easetype"] + string.Empty)
		{
			case "easeInSine": return 1 - (float)Math.Cos(t * Math.PI / 2);
			case "easeInOutSine": return (1 - (float)Math.Cos(t * Math.PI)) / 2;
			case "easeOutQuart": return 1 - (float)Math.Pow(1 - t, 4);
			case "easeOutElastic": return t >= 1 ? 1 : 1 - (float)(Math.Pow(2, -10 * t) * Math.Cos(t * 20 * Math.PI / 3));
			// An unknown or missing easetype gives linear motion here, whereas iTween's default is
			// easeOutExpo.
			default: return t;
		}
	}
}
