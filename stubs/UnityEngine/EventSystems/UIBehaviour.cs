// Stand-in of the engine's UIBehaviour: the base of the UI components, a plain MonoBehaviour.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
