// The engine's part of an animation that slides a panel in while an animator bool is set and out when it is cleared:
// a panel slid out is hidden. Placed on the animator's object, which stays active while the panel is hidden.
using UnityEngine;

namespace GameStart
{
    public class SlidingPanel : MonoBehaviour
    {
        public Animator animator;
        public string shownBool;
        public GameObject panel;

        private void LateUpdate()
        {
            if (!animator.GetBool(shownBool)) panel.SetActive(false);
        }
    }
}
