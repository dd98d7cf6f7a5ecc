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
			state.speed = speed * direction;
			animation.Play(clip);
			state.time = direction > 0 ? 0 : state.length;
			float start = Time.realtimeSinceStartup;
			while (animation.IsPlaying(clip))
			{
				yield return null;
				if (!useTimeScale)
				{
					// On unscaled time the clip's place is set here from the real time since it began.
					float played = (Time.realtimeSinceStartup - start) * speed;
					state.time = direction > 0 ? Mathf.Min(played, state.length) : Mathf.Max(state.length - played, 0);
					if (played >= state.length)
						break;
				}
			}
			animation.Stop(clip);
			onComplete(true);
		}
	}
}
