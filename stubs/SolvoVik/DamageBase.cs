// Replacement of the weapon kit's DamageBase: the projectile. It flies forward (turning toward its
// Target when it has one) and, when its path passes within HitRadius of an object tagged with one of
// its TargetTag, hits it: it sends that object the message "ApplyDamage" with Damage (an int), then
// is destroyed. It is also destroyed after LifeTime seconds.
using UnityEngine;

namespace SolvoVik
{
    public class DamageBase : WeaponBase
    {
        public int Damage = 10;
        public float Speed = 300f;      // units per second along forward; 0 leaves the moving to a Rigidbody
        public float TurnSpeed = 90f;   // degrees per second toward Target
        public float HitRadius = 5f;
        public float LifeTime = 5f;

        private bool spent;

        void Start()
        {
            Destroy(gameObject, LifeTime);
        }

        void Update()
        {
            if (spent)
            {
                return;
            }
            Vector3 from = transform.position;
            if (Target && TurnSpeed > 0)
            {
                Vector3 toTarget = Target.transform.position - from;
                if (toTarget != Vector3.zero)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(toTarget), TurnSpeed * Time.deltaTime);
                }
            }
            if (Speed > 0)
            {
                transform.position = from + transform.forward * (Speed * Time.deltaTime);
            }

            GameObject hit = FindHit(from, transform.position);
            if (hit)
            {
                spent = true;
                hit.SendMessage("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
                Destroy(gameObject);
            }
        }

        // The nearest tagged object whose position lies within HitRadius of the segment flown this frame.
        private GameObject FindHit(Vector3 from, Vector3 to)
        {
            GameObject nearest = null;
            float nearestAlong = float.MaxValue;
            Vector3 path = to - from;
            for (int i = 0; i < TargetTag.Length; i++)
            {
                foreach (GameObject candidate in GameObject.FindGameObjectsWithTag(TargetTag[i]))
                {
                    if (candidate == Owner || candidate == gameObject)
                    {
                        continue;
                    }
                    Vector3 offset = candidate.transform.position - from;
                    float along = path.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(offset, path) / path.sqrMagnitude) : 0f;
                    float miss = (offset - path * along).magnitude;
                    if (miss <= HitRadius && along < nearestAlong)
                    {
                        nearest = candidate;
                        nearestAlong = along;
                    }
                }
            }
            return nearest;
        }
    }
}
