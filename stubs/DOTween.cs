// Stand-in for DOTween (DG.Tweening): position, local position, one-axis, scale and rotation tweens,
// DOTween.To, SetRelative, SetLoops (Restart/Yoyo, -1 forever), OnComplete and Sequence (Append, Join,
// Insert, Duration, SetLoops), advanced by the stand-in engine's frame step. Ease is DOTween's default
// (OutQuad). Not DOTween; only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening.Core
{
	public abstract class ABSSequentiable { }
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	using DG.Tweening.Core;

	public delegate void TweenCallback();
	public enum LoopType { Restart = 0, Yoyo = 1, Incremental = 2 }
	public enum LogBehaviour { Default = 0, Verbose = 1, ErrorsOnly = 2 }
	public enum RotateMode { Fast = 0, FastBeyond360 = 1, WorldAxisAdd = 2, LocalAxisAdd = 3 }
	public interface IDOTweenInit { }

	public abstract class Tween : ABSSequentiable
	{
		internal UnityEngine.Object target;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenCallback onComplete;
		internal float position;
		internal bool started, finished, nested;

		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
		internal abstract void Begin();
		internal abstract void Apply(float fraction);

		internal void Goto(float p)
		{
			if (!started) { started = true; Begin(); }
			if (duration <= 0) { Apply(1); return; }
			int loop = (int)(p / duration);
			float local = p - loop * duration;
			if (p >= FullDuration) { loop = loops - 1; local = duration; }
			float f = local / duration;
			// Only Yoyo is handled here, so Incremental plays as Restart in this stub, unlike
			// DOTween, where each Incremental loop adds the tween's change again.
			if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1 - f;
			Apply(f);
		}

		/// <summary>Advances the tween; true when it has ended (completed, or its target destroyed).</summary>
		internal bool Advance(float dt)
		{
			if (finished) return true;
			if ((object)target != null && target == null) return finished = true;
			position += dt;
			Goto(Math.Min(position, FullDuration));
			if (position >= FullDuration)
			{
				finished = true;
				if (onComplete != null)
					try { onComplete(); } catch (Exception e) { Debug.LogException(e); }
			}
			return finished;
		}
	}

	public class Tweener : Tween
	{
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly Vector3 end;
		internal bool relative;
		Vector3 from, to;

		internal Tweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			this.target = target; this.get = get; this.set = set; this.end = end; this.duration = duration;
		}
		internal override void Begin() { from = get(); to = relative ? from + end : end; }
		internal override void Apply(float f)
		{
			float e = f * (2 - f);
			set(Vector3.LerpUnclamped(from, to, e));
		}
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		internal float lastStart;
		internal void Add(float at, Tween t)
		{
			DOTween.tweens.Remove(t);
			t.nested = true;
			items.Add(new KeyValuePair<float, Tween>(at, t));
			duration = Math.Max(duration, at + t.FullDuration);
		}
		internal override void Begin() { }
		internal override void Apply(float f)
		{
			float p = f * duration;
			foreach (var it in items)
				if (p >= it.Key && !(it.Value.target is UnityEngine.Object o && (object)o != null && o == null))
					it.Value.Goto(Math.Min(p - it.Key, it.Value.FullDuration));
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		internal static T Add<T>(T t) where T : Tween { tweens.Add(t); return t; }

		/// <summary>
		/// Init does nothing and returns null in this stub, unlike DOTween, which sets up its
		/// engine and returns an IDOTweenInit for chaining settings.
		/// </summary>
		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { return null; }
		public static Sequence Sequence() { return Add(new Sequence()); }
		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(new Tweener(null, () => getter(), v => setter(v), endValue, duration));
		}
		public static void KillAll() { tweens.Clear(); }

		/// <summary>Called by the stand-in engine once a frame.</summary>
		public static void Advance(float dt)
		{
			foreach (var t in tweens.ToList())
				if (t.Advance(dt)) tweens.Remove(t);
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener Make(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 end, float d) { return DOTween.Add(new Tweener(t, get, set, end, d)); }
		/// <summary>
		/// The snapping argument is ignored in this stub, unlike DOTween, which rounds the tweened
		/// values to whole numbers when it is true.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Make(t, () => t.position, v => t.position = v, endValue, duration); }
		public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) { return Make(t, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0, 0), duration); }
		public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return Make(t, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, endValue, 0), duration); }
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Make(t, () => t.localPosition, v => t.localPosition = v, endValue, duration); }
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return Make(t, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), new Vector3(0, endValue, 0), duration); }
		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return Make(t, () => t.localScale, v => t.localScale = v, endValue, duration); }
		public static Tweener DOScaleY(this Transform t, float endValue, float duration) { return Make(t, () => t.localScale, v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0, endValue, 0), duration); }
		/// <summary>
		/// The mode is ignored and the Euler angles are blended directly in this stub, unlike
		/// DOTween, whose Fast mode turns by the shortest way.
		/// </summary>
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Make(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration); }
	}

	public static class TweenExtensions
	{
		public static float Duration(this Tween t, bool includeLoops = true) { return includeLoops ? t.FullDuration : t.duration; }
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
		public static T SetRelative<T>(this T t) where T : Tween { if (t is Tweener tw) tw.relative = true; return t; }
		public static Sequence Append(this Sequence s, Tween t) { s.lastStart = s.duration; s.Add(s.duration, t); return s; }
		public static Sequence Join(this Sequence s, Tween t) { s.Add(s.lastStart, t); return s; }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
	}
}
