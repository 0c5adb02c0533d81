/*
 * Turns a height map into a grayscale texture, using point filtering and clamped edges so each
 * cell shows as one sharp pixel.
 */
using UnityEngine;

public static class TextureGenerator {

	public static Texture2D TextureFromColorMap(Color[] colorMap, int width, int height) {
		Texture2D texture = new Texture2D (width, height);
		texture.filterMode = FilterMode.Point;
		texture.wrapMode = TextureWrapMode.Clamp;
		texture.SetPixels (colorMap);
		texture.Apply ();
		return texture;
	}

	public static Texture2D TextureFromHeightMap(float[,] heightMap) {
		int width = heightMap.GetLength (0);
		int height = heightMap.GetLength (1);

		Color[] colorMap = new Color[width * height];
		for (int y = 0; y < height; y++) {
			for (int x = 0; x < width; x++) {
				// Fills the array in row-major order for SetPixels, so with width 4 the cell (1,
				// 2) lands at index 9. Color.Lerp clamps its input, so heights above 1 come out
				// white.
				colorMap[y * width + x] = Color.Lerp(Color.black, Color.white, heightMap[x,y]);
			}
		}

		return TextureFromColorMap (colorMap, width, height);
	}

}
