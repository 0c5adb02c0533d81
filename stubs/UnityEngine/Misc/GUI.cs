// Stand-in of the engine's immediate-mode GUI: the settings are kept, drawing does nothing.
namespace UnityEngine
{
    public enum ScaleMode
    {
        StretchToFill = 0
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = new Color(1f, 1f, 1f, 1f);

        public static void DrawTexture(Rect position, Texture image)
        {
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
        }
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
        }
    }
}
