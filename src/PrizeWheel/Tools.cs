using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

namespace PrizeWheel
{
    /// <summary> A utility class containing commonly used methods </summary>
	public class Tools
	{
        /// <summary> Generate a random <b>int</b> value between two specified values</summary>
		public static int RandomInt(int min, int max)
		{
			// Max is exclusive: RandomInt(0, 3) yields 0, 1 or 2.
			return Random.Range(min, max);
		}

        /// <summary> Generate a random <b>float</b> value between two specified values</summary>
		public static float RandomFloat(float min, float max)
		{
			// Unlike the int overload, max can be returned.
			return Random.Range(min, max);
		}
		
        /// <summary> A method that works like an animation for changing color of specified target </summary>
        /// <param name="alpha">the desired alpha of the target, max value 1</param>
        /// <param name="duration">duration of method transition</param>
		public static IEnumerator ChangeColorAlpha(TextMesh target, float alpha, float duration)
		{
			float timeElapsed = 0;
			Color startColor = target.color;
			Color endColor = new Color(startColor.r, startColor.g, startColor.b, alpha);

			// With zero or negative duration the loop never runs and the color stays unchanged.
			while (timeElapsed < duration)
			{
                timeElapsed += Time.deltaTime;
				// The last ratio can exceed 1; Lerp clamps it, so alpha ends exactly at the
				// target.
				target.color = Color.Lerp(startColor, endColor, timeElapsed / duration);
				// One step per frame; must run through StartCoroutine.
				yield return null;
			}
		}
	}
}
