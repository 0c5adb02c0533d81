// Stand-in of the engine's Selectable: the base of the UI controls, with their interactable switch.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }
}
