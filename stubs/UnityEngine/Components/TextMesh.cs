// Stand-in of the engine's 3D text mesh: keeps its color; nothing is drawn.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}
