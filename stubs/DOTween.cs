// A small working replacement for DOTween (namespace DG.Tweening), written from its callers in
// src/: transform tweens with ease, delay, loops and a completion callback, advanced each frame
// by the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public enum Ease
	{
		Linear,
		InBounce,
		OutBounce,
		OutBack,
		InOutBack,
		OutQuad
	}

	public enum LoopType
	{
		Restart,
		Yoyo
	}

	public enum RotateMode
	{
		Fast,
		FastBeyond360
	}

	/// <summary>Plays from the frame after it is made, by scaled time. After its delay it takes its
	/// start from the target as the target is then. A destroyed target stops it quietly.</summary>
	public class Tween
	{
		internal Transform target;
		internal Func<Vector3> get;
		internal Action<Vector3> set;
		internal Func<Vector3, Vector3, float, Vector3> path = Vector3.LerpUnclamped;
		internal Vector3 from, to;
		internal float duration;
		internal bool shortWay;
		internal Ease ease = Ease.OutQuad;
		float delay, elapsed;
		int loops = 1, born = Engine.frame;
		LoopType loopType;
		TweenCallback done;
		bool begun;

		public Tween SetEase (Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public Tween SetDelay (float delay)
		{
			this.delay = delay;
			return this;
		}

		/// <summary>-1 loops without end.</summary>
		public Tween SetLoops (int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		/// <summary>Called once when the tween ends; an endless one never does.</summary>
		public Tween OnComplete (TweenCallback action)
		{
			done = action;
			return this;
		}

		/// <summary>False once the tween is over.</summary>
		internal bool Advance (float dt)
		{
			if (born == Engine.frame)
				return true;
			if (!target)
				return false;
			elapsed += dt;
			if (elapsed < delay)
				return true;
			if (!begun) {
				begun = true;
				from = get ();
				if (shortWay)
					to = new Vector3 (from.x + Turn (to.x - from.x), from.y + Turn (to.y - from.y), from.z + Turn (to.z - from.z));
			}
			float t = elapsed - delay;
			bool end = loops >= 0 && t >= duration * loops;
			int cycle = end ? loops - 1 : (int)(t / duration);
			float p = end ? 1 : t / duration - cycle;
			if (loopType == LoopType.Yoyo && cycle % 2 == 1)
				p = 1 - p;
			set (path (from, to, Eased (ease, p)));
			if (end && done != null) {
				try {
					done ();
				} catch (Exception e) {
					UnityEngine.Debug.LogError (e);
				}
			}
			return !end;
		}

		/// <summary>The same angle, brought to the short way round.</summary>
		static float Turn (float a)
		{
			a %= 360;
			return a > 180 ? a - 360 : a < -180 ? a + 360 : a;
		}

		static float Eased (Ease ease, float p)
		{
			const float s = 1.70158f, s2 = s * 1.525f;
			switch (ease) {
			case Ease.Linear:
				return p;
			case Ease.OutQuad:
				return p * (2 - p);
			case Ease.OutBack:
				p -= 1;
				return p * p * ((s + 1) * p + s) + 1;
			case Ease.InOutBack:
				p *= 2;
				if (p < 1)
					return 0.5f * p * p * ((s2 + 1) * p - s2);
				p -= 2;
				return 0.5f * (p * p * ((s2 + 1) * p + s2) + 2);
			case Ease.InBounce:
				return 1 - Bounce (1 - p);
			default:
				return Bounce (p);
			}
		}

		static float Bounce (float p)
		{
			const float k = 7.5625f, d = 2.75f;
			if (p < 1 / d)
				return k * p * p;
			if (p < 2 / d) {
				p -= 1.5f / d;
				return k * p * p + 0.75f;
			}
			if (p < 2.5f / d) {
				p -= 2.25f / d;
				return k * p * p + 0.9375f;
			}
			p -= 2.625f / d;
			return k * p * p + 0.984375f;
		}
	}

	public class Tweener : Tween
	{
	}

	public class Sequence : Tween
	{
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween> ();

		/// <summary>Advances every tween by the frame's scaled time, in the order they were made.</summary>
		internal static void Step ()
		{
			foreach (var t in tweens.ToArray ())
				if (!t.Advance (Time.deltaTime))
					tweens.Remove (t);
		}
	}

	public static class ShortcutExtensions
	{
		static T Make<T> (T tween, Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) where T : Tween
		{
			tween.target = target;
			tween.get = get;
			tween.set = set;
			tween.to = to;
			tween.duration = duration;
			DOTween.tweens.Add (tween);
			return tween;
		}

		static Action<Vector3> Snapped (Action<Vector3> set, bool snapping)
		{
			return v => set (snapping ? new Vector3 ((float)Math.Round (v.x), (float)Math.Round (v.y), (float)Math.Round (v.z)) : v);
		}

		public static Tweener DOMove (this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make (new Tweener (), t, () => t.position, Snapped (v => t.position = v, snapping), endValue, duration);
		}

		public static Tweener DOLocalMove (this Transform t, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make (new Tweener (), t, () => t.localPosition, Snapped (v => t.localPosition = v, snapping), endValue, duration);
		}

		public static Tweener DOScale (this Transform t, Vector3 endValue, float duration)
		{
			return Make (new Tweener (), t, () => t.localScale, v => t.localScale = v, endValue, duration);
		}

		/// <summary>Fast turns the short way round; FastBeyond360 turns the whole angle as written.</summary>
		public static Tweener DORotate (this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			var tween = Make (new Tweener (), t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
			tween.shortWay = mode == RotateMode.Fast;
			return tween;
		}

		/// <summary>Arrives at endValue while y rises jumpPower above the straight path and comes
		/// back down, numJumps times.</summary>
		public static Sequence DOJump (this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			var jump = Make (new Sequence (), t, () => t.position, Snapped (v => t.position = v, snapping), endValue, duration);
			jump.ease = Ease.Linear;
			jump.path = (a, b, p) => {
				float q = p * numJumps % 1;
				return Vector3.LerpUnclamped (a, b, p) + new Vector3 (0, jumpPower * 4 * q * (1 - q), 0);
			};
			return jump;
		}
	}
}
