/*
 * Moves a cursor object with the mouse, scaled by per-axis sensitivities, and forwards trigger
 * enter and exit events and left clicks on the touched collider to VRInputModule.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {
        public float xSens;
        public float ySens;

        /// <summary>
        /// Holds the last collider entered and is cleared on any exit, so with overlapping
        /// colliders it becomes null after the first exit.
        /// </summary>
        Collider currentCollider;


        // Update is called once per frame
        void Update()
        {
            Vector3 v;
            v.x = Input.mousePosition.x * xSens;
            // Y is scaled and then shifted down by one, so a mouse y of 300 with ySens 0.01 gives
            // 3 - 1 = 2.
            v.y = Input.mousePosition.y * ySens - 1f;
            // Z keeps its current value, so only X and Y follow the mouse.
            v.z = transform.position.z;
            transform.position = v;
            VRInputModule.cursorPosition = transform.position;
            // A left click submits only while a collider is held; otherwise it does nothing.
            if (Input.GetMouseButtonDown(0))
            {
                if (currentCollider)
                {
                    VRInputModule.PointerSubmit(currentCollider.gameObject);
                }
            }
        }

        void OnTriggerEnter(Collider other)
        {

            VRInputModule.PointerEnter(other.gameObject);
            currentCollider = other;

        }

        void OnTriggerExit(Collider other)
        {
            VRInputModule.PointerExit(other.gameObject);
            currentCollider = null;
        }
    }
}
