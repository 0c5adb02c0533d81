// Stand-in of the engine's ScrollRect: keeps the horizontal scroll position the scripts set (0 = left end, 1 = right end).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public float horizontalNormalizedPosition { get; set; }
    }
}
