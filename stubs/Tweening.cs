// Stand-in for DOTween: the tweens that the game's scripts start. A TweenRunner component, which it
// adds to the scene, moves each live tween every frame from its start value toward its end, in game
// time, looping as set and calling OnStepComplete at the end of each loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo }

	public class Tween
	{
		Func<Vector3> getter;
		Action<Vector3> setter;
		Vector3 from, to;
		float duration, elapsed;
		bool relative, started, yoyo;
		int loops = 1, done;
		Action onStepComplete;
		internal bool killed;

		internal Tween(Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.to = to;
			this.duration = duration;
		}

		public void Kill()
		{
			killed = true;
		}

		/// <summary>
		/// The end value is added to the start value.
		/// </summary>
		public Tween SetRelative()
		{
			relative = true;
			return this;
		}

		/// <summary>
		/// -1 loops for ever.
		/// </summary>
		public Tween SetLoops(int loops, LoopType loopType)
		{
			this.loops = loops;
			yoyo = loopType == LoopType.Yoyo;
			return this;
		}

		public Tween OnStepComplete(Action action)
		{
			onStepComplete = action;
			return this;
		}

		internal void Advance(float deltaTime)
		{
			if (!started)
			{
				started = true;
				from = getter();
				if (relative) to = from + to;
			}

			elapsed += deltaTime;
			while (elapsed >= duration && !killed)
			{
				elapsed -= duration;
				done++;
				if (onStepComplete != null) onStepComplete();
				if (loops != -1 && done >= loops)
				{
					setter(yoyo && done % 2 == 0 ? from : to);
					killed = true;
					return;
				}
			}

			// Yoyo runs every second loop backwards; Restart starts each loop from the start value.
			var t = elapsed / duration;
			setter(Vector3.Lerp(from, to, yoyo && done % 2 == 1 ? 1 - t : t));
		}
	}

	public class TweenRunner : MonoBehaviour
	{
		static TweenRunner runner;
		List<Tween> tweens = new List<Tween>();

		internal static Tween Add(Tween tween)
		{
			if (runner == null)
			{
				runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
			}
			runner.tweens.Add(tween);
			return tween;
		}

		void Update()
		{
			foreach (var tween in tweens.ToList())
			{
				if (!tween.killed) tween.Advance(Time.deltaTime);
			}
			tweens.RemoveAll(t => t.killed);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return TweenRunner.Add(new Tween(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration));
		}

		public static Tween DOFillAmount(this Image target, float endValue, float duration)
		{
			return TweenRunner.Add(new Tween(() => new Vector3(target.fillAmount, 0, 0), v => target.fillAmount = v.x, new Vector3(endValue, 0, 0), duration));
		}
	}
}
