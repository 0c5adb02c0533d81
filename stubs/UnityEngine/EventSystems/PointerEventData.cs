// Stand-in of the engine's PointerEventData: what a pointer event hands its handler (the object being dragged).
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public GameObject pointerDrag { get; set; }
    }
}
