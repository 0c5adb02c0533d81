// Replacement of the UI extensions' VR input module: a cursor collider hands it the objects it
// touches. Enter and exit reach the object's pointer handlers; submit clicks its button.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public static class VRInputModule
    {
        public static Vector3 cursorPosition;

        public static void PointerEnter(GameObject target)
        {
            foreach (IPointerEnterHandler handler in target.GetComponents<IPointerEnterHandler>())
            {
                handler.OnPointerEnter(new PointerEventData(null));
            }
        }

        public static void PointerExit(GameObject target)
        {
            foreach (IPointerExitHandler handler in target.GetComponents<IPointerExitHandler>())
            {
                handler.OnPointerExit(new PointerEventData(null));
            }
        }

        public static void PointerSubmit(GameObject target)
        {
            Button button = target.GetComponent<Button>();
            if (button != null && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }
}
