// Replacement of the weapon kit's WeaponLauncher: fires a projectile prefab from its launch points,
// with a clip of ammo, a fire rate and a reload. Shots get the launcher's Owner, TargetTag and Target,
// so a projectile (DamageBase) homes on what the launcher has locked.
using UnityEngine;

namespace SolvoVik
{
    public class WeaponLauncher : WeaponBase
    {
        // Set by WeaponController every frame; while set, Update runs the reload and drops a lock that
        // left the sight, so a launcher that is never set active never reloads.
        public bool OnActive = false;
        // Pushed by WeaponController; the engine's GUI draws nothing, so it is only kept.
        public bool ShowCrosshair = true;

        // The projectile prefab and the points it leaves from (used in turn; none means this object).
        public GameObject Missile;
        public Transform[] MissileOuter = new Transform[0];

        public int NumBullet = 1;       // projectiles each shot fires
        public float FireRate = 0.1f;   // seconds between shots
        public int Ammo = 10;           // rounds left in the clip
        public int AmmoMax = 10;        // clip size, refilled by a reload
        public float ReloadTime = 1f;   // seconds a reload takes

        // Locking: every shot of a Seeker (and every missileShoot) locks the nearest object with a
        // target tag within MaxAimRange whose direction is within AimDirection (dot with forward, 0-1).
        public bool Seeker = false;
        public float MaxAimRange = 2000f;
        public float AimDirection = 0.8f;

        private float nextFireTime;
        private bool reloading;
        private float reloadStart;
        private int currentOuter;

        void Start()
        {
            if (!Owner)
            {
                Owner = transform.root.gameObject;
            }
        }

        void Update()
        {
            if (!OnActive)
            {
                return;
            }
            if (Target && !InSight(Target))
            {
                Target = null;
            }
            if (reloading)
            {
                if (Time.time >= reloadStart + ReloadTime)
                {
                    reloading = false;
                    Ammo = AmmoMax;
                }
            }
            else if (Ammo <= 0)
            {
                reloading = true;
                reloadStart = Time.time;
            }
        }

        /// <summary>Fires one shot if the fire rate and the clip allow it (guns; AI launchers).</summary>
        public void Shoot()
        {
            Fire(Seeker);
        }

        /// <summary>Fires one missile: like Shoot, but it always locks a target first so the missile homes.</summary>
        public void missileShoot()
        {
            Fire(true);
        }

        private void Fire(bool lockTarget)
        {
            if (!Missile || reloading || Ammo <= 0 || Time.time < nextFireTime)
            {
                return;
            }
            nextFireTime = Time.time + FireRate;
            Ammo--;
            if (lockTarget)
            {
                LockTarget();
            }

            for (int i = 0; i < NumBullet; i++)
            {
                Transform outer = transform;
                if (MissileOuter.Length > 0)
                {
                    outer = MissileOuter[currentOuter];
                    currentOuter = (currentOuter + 1) % MissileOuter.Length;
                }

                GameObject shot = (GameObject)Instantiate(Missile, outer.position, outer.rotation);
                DamageBase damage = shot.GetComponent<DamageBase>();
                if (damage)
                {
                    damage.Owner = Owner;
                    damage.TargetTag = TargetTag;
                    damage.Target = Target;
                }
            }
        }

        // Keeps a target still in sight, else takes the nearest one in sight.
        private void LockTarget()
        {
            if (Target && InSight(Target))
            {
                return;
            }
            Target = null;
            float nearest = MaxAimRange;
            for (int i = 0; i < TargetTag.Length; i++)
            {
                foreach (GameObject candidate in GameObject.FindGameObjectsWithTag(TargetTag[i]))
                {
                    float distance = Vector3.Distance(candidate.transform.position, transform.position);
                    if (candidate != Owner && distance <= nearest && InSight(candidate))
                    {
                        nearest = distance;
                        Target = candidate;
                    }
                }
            }
        }

        private bool InSight(GameObject candidate)
        {
            Vector3 toCandidate = candidate.transform.position - transform.position;
            return toCandidate.magnitude <= MaxAimRange
                && Vector3.Dot(toCandidate.normalized, transform.forward) >= AimDirection;
        }
    }
}
