/*
 * Builds a two-dimensional height map by summing octaves of Unity Perlin noise, each with a
 * smaller amplitude and a higher frequency. It then normalizes the map either by its own range or
 * by the largest sum the octaves could give. The same seed, offset and settings always produce the
 * same map.
 */
using UnityEngine;

public static class Noise {

	public enum NormalizeMode {Local, Global};
	
	public static float[,] GenerateNoiseMap(int mapWidth, int mapHeight, int seed, float scale, int octaves, float persistance, float lacunarity, Vector2 offset, NormalizeMode normalizeMode) {
		float[,] noiseMap = new float[mapWidth,mapHeight];

		System.Random prng = new System.Random (seed);
		Vector2[] octaveOffsets = new Vector2[octaves];
		
		// This is the sum of all octave amplitudes; for example, three octaves with persistance
		// 0.5 give 1 + 0.5 + 0.25 = 1.75.
		float maxPossibleHeight = 0;
		float amplitude = 1;
		float frequency = 1;
		
		for (int i = 0; i < octaves; i++) {
			float offsetX = prng.Next (-100000, 100000) + offset.x;
			float offsetY = prng.Next (-100000, 100000) - offset.y;
			octaveOffsets[i] = new Vector2(offsetX, offsetY);

			maxPossibleHeight += amplitude;
			amplitude *= persistance;
		}
		
		// Keeps the divisions below from dividing by zero.
		if (scale <= 0) {
			scale = 0.0001f;
		}
		
		float maxLocalNoiseHeight = float.MinValue;
		float minLocalNoiseHeight = float.MaxValue;
		
		float halfWidth = mapWidth / 2f;
		float halfHeight = mapHeight / 2f;
		
		
		for (int y = 0; y < mapHeight; y++) {
			for (int x = 0; x < mapWidth; x++) {
				
				amplitude = 1;
				frequency = 1;
				float noiseHeight = 0;
				
				for (int i = 0; i < octaves; i++) {
					// Subtracting half the size centers the sampling, so changing scale zooms
					// about the middle of the map.
					float sampleX = (x-halfWidth + octaveOffsets[i].x) / scale * frequency;
					float sampleY = (y-halfHeight + octaveOffsets[i].y) / scale * frequency;

					float perlinValue = Mathf.PerlinNoise(sampleX, sampleY) * 2 - 1;

					noiseHeight += perlinValue * amplitude;
					
					amplitude *= persistance;
					frequency *= lacunarity;
				}
				
				if (noiseHeight > maxLocalNoiseHeight) {
					maxLocalNoiseHeight = noiseHeight;
				}
				if (noiseHeight < minLocalNoiseHeight) {
					minLocalNoiseHeight = noiseHeight;
				}
				noiseMap[x,y] = noiseHeight;
			}
		}
		
		for (int y = 0; y < mapHeight; y++) {
			for (int x = 0; x < mapWidth; x++) {

				// Local stretches this map's own min and max to 0 and 1, so adjacent maps may not
				// match at their edges. Global divides by a fixed bound, so h = 0.75 with a bound
				// of 1.75 gives 1; it clamps only below zero.
				if(normalizeMode ==NormalizeMode.Local)
					noiseMap [x,y] = Mathf.InverseLerp (minLocalNoiseHeight, maxLocalNoiseHeight, noiseMap [x,y]);
				else
				{
					float normalizedHeight = (noiseMap[x,y]+1)/(maxPossibleHeight);
					noiseMap[x,y] = Mathf.Clamp(normalizedHeight,0,int.MaxValue);
				}
			}
		}
		
		return noiseMap;
	}

}
