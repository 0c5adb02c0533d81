// Stand-in of the engine's scene lighting settings: lightmaps and the skybox are kept as set;
// nothing is lit or drawn.
namespace UnityEngine
{
    public sealed class LightmapData
    {
        public Texture2D lightmapColor;
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
