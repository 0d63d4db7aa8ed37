// DOTween replacement: a small working tween library with only what Basics.cs and Sequences.cs call.
// Motion is linear on scaled time; a runner object in the scene drives the tweens from the frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { ErrorsOnly }

	public class Tween
	{
		internal float duration, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool started;

		public float Duration(bool includeLoops = true) => includeLoops ? (loops < 0 ? float.PositiveInfinity : duration * loops) : duration;

		// Shows the tween as it stands at this time since it started, loops included.
		internal void Goto(float time)
		{
			if (!started)
			{
				started = true;
				Begin();
			}
			time = Math.Min(time, Duration());
			int loop = time >= Duration() ? loops - 1 : (int)(time / duration);
			float p = time - loop * duration;
			Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - p : p);
		}

		internal virtual void Begin() { }
		internal virtual void Apply(float p) { }
	}

	public class Tweener : Tween
	{
		internal Func<Vector3> get;
		internal Action<Vector3> set;
		internal Vector3 start, end;
		internal int axis = -1;
		internal bool relative;

		internal override void Begin()
		{
			start = get();
			end = Only(start, relative ? start + end : end);
		}

		/// <summary>
		/// Progress here is linear, while DOTween's default ease is OutQuad.
		/// </summary>
		internal override void Apply(float p) => set(Only(get(), start + (end - start) * (p / duration)));

		// With an axis, only that component of value replaces the one in current.
		Vector3 Only(Vector3 current, Vector3 value)
		{
			if (axis < 0)
				return value;
			if (axis == 0)
				current.x = value.x;
			else
				current.y = value.y;
			return current;
		}
	}

	public class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();

		public Sequence Append(Tween t) => Insert(duration, t);
		public Sequence Join(Tween t) => Insert(items[items.Count - 1].at, t);

		public Sequence Insert(float at, Tween t)
		{
			Runner.Tweens.Remove(t);
			items.Add((at, t));
			duration = Math.Max(duration, at + t.Duration());
			return this;
		}

		internal override void Apply(float p)
		{
			foreach (var (at, tween) in items)
				if (p >= at || tween.started)
					tween.Goto(Math.Max(p - at, 0));
		}
	}

	public static class DOTween
	{
		/// <summary>
		/// All three settings are ignored here, whereas DOTween's Init applies them.
		/// </summary>
		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }
		public static Sequence Sequence() => Play(new Sequence());

		public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
			Play(new Tweener { get = getter, set = setter, end = endValue, duration = duration });

		static T Play<T>(T tween) where T : Tween
		{
			Runner.Tweens.Add(tween);
			return tween;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// snapping is ignored in this stub; in DOTween, true rounds the values to whole numbers.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
			DOTween.To(() => t.position, v => t.position = v, endValue, duration);

		public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
			OnAxis(t.DOMove(new Vector3(endValue, 0, 0), duration), 0);

		public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
			OnAxis(t.DOMove(new Vector3(0, endValue, 0), duration), 1);

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
			DOTween.To(() => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v.x, v.y, v.z), endValue, duration);

		public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
			OnAxis(DOTween.To(() => t.localScale, v => t.localScale = v, new Vector3(0, endValue, 0), duration), 1);

		public static T SetRelative<T>(this T t) where T : Tweener
		{
			t.relative = true;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}

		static Tweener OnAxis(Tweener t, int axis)
		{
			t.axis = axis;
			return t;
		}
	}

	class Runner : MonoBehaviour
	{
		static Runner runner;
		readonly List<Tween> tweens = new List<Tween>();

		internal static List<Tween> Tweens => (runner ??= new GameObject("[DOTween]").AddComponent<Runner>()).tweens;

		void Update()
		{
			foreach (var t in tweens.ToArray())
			{
				t.Goto(t.elapsed += Time.deltaTime);
				if (t.elapsed >= t.Duration())
					tweens.Remove(t);
			}
		}

		void OnDisable() => runner = null;
	}
}
