/*
 * Stand-in for DOTween (DG.Tweening) and its UI module: a tween runs over frame time from the value
 * it finds to its end value (or back, with From), waits its delay, repeats its loops, ends at the end
 * value and then calls OnComplete. Easing is linear. DOTweenAnimation stands in for DOTween Pro's
 * component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { Unset, Linear, InQuart }
	public delegate void TweenCallback();

	public class Tween
	{
		internal UnityEngine.Object target;
		internal Func<float[]> getter;
		internal Action<float[]> setter;
		internal float[] endValue, startValue;
		internal float duration, delay, elapsed;
		internal int loops = 1;
		internal bool relative, from, started;
		internal TweenCallback onComplete;

		// Returns true when the tween is over.
		internal bool Tick(float deltaTime)
		{
			if (target == null) return true;
			elapsed += deltaTime;
			if (elapsed < delay) return false;
			if (!started)
			{
				started = true;
				float[] current = getter();
				float[] end = relative ? current.Zip(endValue, (a, b) => a + b).ToArray() : endValue;
				startValue = from ? end : current;
				endValue = from ? current : end;
			}
			float time = elapsed - delay, total = duration * loops;
			if (time >= total)
			{
				setter(endValue);
				onComplete?.Invoke();
				return true;
			}
			float p = (time % duration) / duration;
			setter(startValue.Zip(endValue, (a, b) => a + (b - a) * p).ToArray());
			return false;
		}
	}

	public class Tweener : Tween { }

	internal static class TweenRunner
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		internal static Tweener Add(UnityEngine.Object target, Func<float[]> getter, Action<float[]> setter, float[] endValue, float duration)
		{
			var tween = new Tweener { target = target, getter = getter, setter = setter, endValue = endValue, duration = duration };
			tweens.Add(tween);
			return tween;
		}

		internal static void Tick(float deltaTime)
		{
			foreach (Tween tween in tweens.ToList())
			{
				bool over = true;
				PlayerLoop.Guard(() => over = tween.Tick(deltaTime));
				if (over) tweens.Remove(tween);
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T From<T>(this T t) where T : Tween { t.from = true; return t; }
		/// <summary>
		/// Ignores the ease, so every tween stays linear; DOTween applies the given ease.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
		/// <summary>
		/// Here -1 becomes one loop, while DOTween treats -1 as infinite loops.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = Math.Max(1, loops); return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// Tweens localEulerAngles component by component; DOTween's DORotate works on the world
		/// rotation.
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
			TweenRunner.Add(target, () => new[] { target.localEulerAngles.x, target.localEulerAngles.y, target.localEulerAngles.z },
				v => target.localEulerAngles = new Vector3(v[0], v[1], v[2]), new[] { endValue.x, endValue.y, endValue.z }, duration);
	}

	public static class DOTweenModuleUI
	{
		public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
			TweenRunner.Add(target, () => new[] { target.color.a },
				v => target.color = new Color(target.color.r, target.color.g, target.color.b, v[0]), new[] { endValue }, duration);
	}

	/// <summary>
	/// Empty here; DOTween Pro's component plays the tween set on it in the Inspector.
	/// </summary>
	public class DOTweenAnimation : MonoBehaviour { }
}
