// Replacement of ControlFreak2's TouchButtonSpriteAnimator component: the game only finds it on the
// HUD; it draws nothing here.
using UnityEngine;

namespace ControlFreak2
{
    public class TouchButtonSpriteAnimator : MonoBehaviour
    {
    }
}
