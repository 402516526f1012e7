// Stand-in for DOTween (DG.Tweening), which can't be had outside Unity: the tweens that the scripts
// start on a Transform. A tween carries its value from where it starts to its end over its duration
// in scaled time (so Time.timeScale = 0 freezes it), then calls its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		static readonly List<Tween> running = new List<Tween>();
		readonly Transform target;
		readonly float duration;
		readonly Action<float> apply;
		float elapsed;
		TweenCallback onComplete;

		internal Tween(Transform target, float duration, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			running.Add(this);
		}

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		// A tween dies with its target; a zero duration completes on the next frame.
		internal static void Step(float deltaTime)
		{
			foreach (Tween t in running.ToArray()) {
				if (t.target == null) {
					running.Remove(t);
					continue;
				}
				t.elapsed += deltaTime;
				float k = t.duration > 0 ? Math.Min(1, t.elapsed / t.duration) : 1;
				Engine.Safe(() => t.apply(k));
				if (k < 1) continue;
				running.Remove(t);
				if (t.onComplete != null) Engine.Safe(t.onComplete.Invoke);
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMoveX(this Transform t, float endValue, float duration) =>
			To(t, t.position, new Vector3(endValue, 0, 0), duration, v => t.position = new Vector3(v.x, t.position.y, t.position.z));

		public static Tween DOMoveY(this Transform t, float endValue, float duration) =>
			To(t, t.position, new Vector3(0, endValue, 0), duration, v => t.position = new Vector3(t.position.x, v.y, t.position.z));

		public static Tween DOMove(this Transform t, Vector3 endValue, float duration) =>
			To(t, t.position, endValue, duration, v => t.position = v);

		public static Tween DORotate(this Transform t, Vector3 endValue, float duration) =>
			To(t, t.eulerAngles, endValue, duration, v => t.eulerAngles = v);

		// The end value is set exactly at the end.
		static Tween To(Transform t, Vector3 from, Vector3 to, float duration, Action<Vector3> set) =>
			new Tween(t, duration, k => set(k < 1 ? from + (to - from) * k : to));
	}
}
