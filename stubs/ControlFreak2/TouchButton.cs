// Replacement of ControlFreak2's TouchButton component: it drives the CF2Input button named like
// its game object. `toggle` is kept as set (presses come from the start program's `press` and
// `release`, so it changes nothing here); `enabled` is the component's own flag.
using UnityEngine;

namespace ControlFreak2
{
    public class TouchButton : MonoBehaviour
    {
        public bool toggle;

        // Lets go of the button if it is held, as if every finger on it were lifted.
        public void ReleaseAllTouches()
        {
            CF2Input.Release(name);
        }
    }
}
