/*
 * Returns noise values that vary smoothly with game time, all drawn from one lazily created
 * FractalNoise shared by every caller.
 */
using UnityEngine;


public class SmoothRandom
{
    private static FractalNoise s_Noise = null;

    public static Vector3 GetVector3(float speed)
    {
      float offset = Time.time * 0.01f * speed;
      // Distinct second arguments keep the three components from matching.
      return new Vector3(Get().HybridMultifractal(offset, 15.73f, 0f),Get().HybridMultifractal(offset, 63.94f, 0f),Get().HybridMultifractal(offset, 0.2f, 0f)); 
    }

    public static float Get(float speed)
    {
            float offset = Time.time*0.01f*speed;
            return Get().HybridMultifractal(offset*0.01f, 15.7f,0.65f);
    }

    private static FractalNoise Get()
    {
        if (s_Noise == null)
        {
            s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        }
        return s_Noise;
    }
}
