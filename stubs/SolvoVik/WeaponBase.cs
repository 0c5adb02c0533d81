// Replacement of the weapon kit's WeaponBase: the fields every weapon part shares (launchers, turrets,
// projectiles): who fired it, what it aims at and which tags it may hit.
using UnityEngine;

namespace SolvoVik
{
    public class WeaponBase : MonoBehaviour
    {
        // The object credited with the shot; launchers default it to their root object.
        public GameObject Owner;
        // The object aimed at: launchers lock it, projectiles home on it, turrets face it.
        public GameObject Target;
        // Tags of the objects this weapon may hit (WeaponController pushes its own array).
        public string[] TargetTag = new string[0];

        // Parts spun after a shot (AntiMissileLauncher turns them and lets the spin die away).
        public GameObject TorqueObject;
        public GameObject Torque1Object;
        public Vector3 TorqueSpeedAxis;
        public Vector3 Torque1SpeedAxis;

        // When set, launchers push a projectile that has a Rigidbody with a force.
        public bool RigidbodyProjectile;
    }
}
