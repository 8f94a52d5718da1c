// Stand-in for the DOTween tweening library (DG.Tweening): the members the project calls.
// Tweens advance with the frame loop, driven by a hidden "[DOTween]" object's Update.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate void TweenCallback<in T>(T value);

	public enum Ease
	{
		Unset,
		Linear,
		OutQuad,
	}

	public abstract class Tween
	{
		public TweenCallback onComplete;
		internal Ease ease = Ease.OutQuad;
		internal float duration, elapsed;

		// applies the value at the given fraction (0..1) of the eased way
		internal abstract void Apply(float t);

		// true once the tween has reached its end
		internal bool Step(float deltaTime)
		{
			elapsed = Mathf.Min(elapsed + deltaTime, duration);
			float t = duration <= 0f ? 1f : elapsed / duration;
			Apply(ease == Ease.Linear ? t : t * (2f - t));
			return elapsed >= duration;
		}
	}

	public class Tweener : Tween
	{
		private readonly DOSetter<float> setter;
		private readonly float from, to;

		internal Tweener(DOSetter<float> setter, float from, float to, float duration)
		{
			this.setter = setter;
			this.from = from;
			this.to = to;
			this.duration = duration;
		}

		internal override void Apply(float t)
		{
			setter(from + (to - from) * t);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease == Ease.Unset ? Ease.OutQuad : ease;
			return t;
		}
	}

	public static class DOTween
	{
		private static DOTweenComponent driver;
		internal static readonly List<Tween> tweens = new List<Tween>();

		public static void Init()
		{
			if (driver != null)
			{
				return;
			}
			// a new engine scene forgets the old driver: its tweens go with it
			tweens.Clear();
			GameObject go = new GameObject("[DOTween]");
			UnityEngine.Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<DOTweenComponent>();
		}

		/// <summary>A tween of a virtual float from startValue to endValue, handed to the setter each frame.</summary>
		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			Init();
			Tweener tweener = new Tweener(setter, startValue, endValue, duration);
			tweens.Add(tweener);
			return tweener;
		}
	}

	public class DOTweenComponent : MonoBehaviour
	{
		private void Update()
		{
			foreach (Tween tween in DOTween.tweens.ToArray())
			{
				bool done;
				try
				{
					done = tween.Step(Time.deltaTime);
				}
				catch (Exception e)
				{
					// the target is gone: the tween is dropped without its callback
					Debug.LogWarning("DOTween: tween target error, tween killed: " + e.Message);
					DOTween.tweens.Remove(tween);
					continue;
				}
				if (!done)
				{
					continue;
				}
				DOTween.tweens.Remove(tween);
				tween.onComplete?.Invoke();
			}
		}
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);
}
