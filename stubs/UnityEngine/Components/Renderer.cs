// Stand-in of the engine's renderers: they keep their material and lightmap settings; nothing is
// drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }
}
