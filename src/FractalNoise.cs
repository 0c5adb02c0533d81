// The game's own fractal noise (used by SmoothRandom for the camera shake): Musgrave's hybrid
// multifractal built from octaves of the engine's gradient noise (Mathf.PerlinNoise, moved to -1..1).
// H sets how fast the octaves fade, lacunarity the frequency step between octaves, and octaves how
// many are summed (a fractional part adds a last partial octave).
using UnityEngine;

public class FractalNoise
{
    private readonly float lacunarity;
    private readonly float octaves;
    private readonly float[] exponents;

    public FractalNoise(float inH, float inLacunarity, float inOctaves)
    {
        lacunarity = inLacunarity;
        octaves = inOctaves;

        // The weight of octave i is lacunarity^(-i*H): each octave is finer and fainter.
        exponents = new float[(int)inOctaves + 2];
        float frequency = 1f;
        for (int i = 0; i < exponents.Length; i++)
        {
            exponents[i] = Mathf.Pow(frequency, -inH);
            frequency *= lacunarity;
        }
    }

    /// <summary>
    /// Hybrid multifractal at (x, y): each octave is added in proportion to the running product of
    /// the octaves before it (capped at 1), so smooth areas stay smooth and rough areas get rougher.
    /// offset shifts the signal before the weighting.
    /// </summary>
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (Signal(x, y) + offset) * exponents[0];
        float weight = result;
        x *= lacunarity;
        y *= lacunarity;

        int i = 1;
        for (; i < (int)octaves; i++)
        {
            if (weight > 1f)
            {
                weight = 1f;
            }
            float signal = (Signal(x, y) + offset) * exponents[i];
            result += weight * signal;
            weight *= signal;
            x *= lacunarity;
            y *= lacunarity;
        }

        float remainder = octaves - (int)octaves;
        if (remainder > 0f)
        {
            result += remainder * Signal(x, y) * exponents[i];
        }
        return result;
    }

    // Gradient noise in -1..1.
    private static float Signal(float x, float y)
    {
        return Mathf.PerlinNoise(x, y) * 2f - 1f;
    }
}
