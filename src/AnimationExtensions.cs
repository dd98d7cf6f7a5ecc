using System;
using System.Collections;
using UnityEngine;

namespace Extensions
{
	/// <summary>
	/// Coroutines that play a clip through once and then call onComplete(true). With useTimeScale
	/// false the clip moves on unscaled time, so it also finishes while the game is paused.
	/// </summary>
	public static class AnimationExtensions
	{
		public static IEnumerator Play(this Animation animation, string clip, bool useTimeScale, Action<bool> onComplete)
		{
			return Run(animation, clip, useTimeScale, onComplete, 1);
		}

		public static IEnumerator Reverse(this Animation animation, string clip, bool useTimeScale, Action<bool> onComplete)
		{
			return Run(animation, clip, useTimeScale, onComplete, -1);
		}

		static IEnumerator Run(Animation animation, string clip, bool useTimeScale, Action<bool> onComplete, float direction)
		{
			AnimationState state = animation[clip];
			float speed = Mathf.Abs(state.speed);
			animation.Play(clip);
			state.time = direction > 0 ? 0 : state.length;
			// On unscaled time the clip is moved here, not by the frame's scaled time.
			state.speed = useTimeScale ? speed * direction : 0;
			float last = Time.realtimeSinceStartup;
			while (animation.IsPlaying(clip) && (direction > 0 ? state.time < state.length : state.time > 0))
			{
				yield return null;
				if (!useTimeScale)
				{
					state.time += (Time.realtimeSinceStartup - last) * speed * direction;
					last = Time.realtimeSinceStartup;
				}
			}
			animation.Stop(clip);
			state.speed = speed;
			onComplete(true);
		}
	}
}
