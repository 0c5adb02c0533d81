/*
 * Serializable bundle of one lightmap texture with its X and Y tiling and offset values.
 */
using UnityEngine;



[System.Serializable]
public struct lightmapSize
{
	public Texture2D m_lightmapArray;
	public float m_lightmapTilingX;
	public float m_lightmapTilingY;
	public float m_lightmapOffsetX;
	public float m_lightmapOffsetY;
}
