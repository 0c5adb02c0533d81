// Stand-in of the engine's Graphic: the base of the drawn UI components; it keeps their tint (drawing does nothing).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }
}
