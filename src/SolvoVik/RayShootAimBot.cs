/*
 * Each time the component is enabled, turns its forward axis toward Target.
 */
using UnityEngine;

namespace SolvoVik {
    public class RayShootAimBot : WeaponBase {

		void OnEnable()
        {
            if (Target != null)
            {
                transform.forward = (Target.transform.position - transform.position).normalized;
            }
        }
	}
}
