// Stand-in of the engine's EventSystem: only there so a PointerEventData can be made as in the engine.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
    }
}
