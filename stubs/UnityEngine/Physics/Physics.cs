// Stand-in of the engine's physics, kept plain. The frame loop calls Physics.Step each fixed
// step: rigidbodies move by their velocity, then every pair of enabled colliders on active objects
// (not of the same body) is tested for overlap. A pair where either is a trigger gets
// OnTriggerEnter / OnTriggerStay / OnTriggerExit(Collider other); other pairs get
// OnCollisionEnter(Collision) when they start to overlap. Each side is told about the other, on
// its own object and, if different, on the object of the Rigidbody it belongs to. Raycast tests
// the same shapes.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics
    {
        private static Dictionary<Pair, bool> touching = new Dictionary<Pair, bool>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 unit = direction.normalized;
            bool found = false;
            float best = maxDistance;
            foreach (Collider collider in LiveColliders())
            {
                if (collider.GetWorldShape().Raycast(origin, unit, best, out float distance))
                {
                    found = true;
                    best = distance;
                    hitInfo.distance = distance;
                    hitInfo.point = origin + unit * distance;
                    hitInfo.collider = collider;
                }
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        }

        // One fixed step of dt seconds; the frame loop runs it after FixedUpdate.
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                body.Advance(dt);
            }

            List<Collider> live = LiveColliders();
            WorldShape[] shapes = new WorldShape[live.Count];
            GameObject[] bodies = new GameObject[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                shapes[i] = live[i].GetWorldShape();
                bodies[i] = BodyObject(live[i]);
            }

            Dictionary<Pair, bool> now = new Dictionary<Pair, bool>();
            List<Action> messages = new List<Action>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (ReferenceEquals(bodies[i], bodies[j]) || !WorldShape.Overlap(shapes[i], shapes[j]))
                    {
                        continue;
                    }
                    Pair pair = new Pair(live[i], live[j]);
                    bool trigger;
                    bool stays = touching.TryGetValue(pair, out trigger);
                    if (!stays)
                    {
                        trigger = pair.a.isTrigger || pair.b.isTrigger;
                    }
                    now[pair] = trigger;
                    if (trigger)
                    {
                        string name = stays ? "OnTriggerStay" : "OnTriggerEnter";
                        messages.Add(() => TellBoth(pair, name, pair.b, pair.a));
                    }
                    else if (!stays)
                    {
                        messages.Add(() => TellBoth(pair, "OnCollisionEnter", new Collision(pair.b), new Collision(pair.a)));
                    }
                }
            }
            foreach (KeyValuePair<Pair, bool> old in touching)
            {
                Pair pair = old.Key;
                // Pairs that end because a side was destroyed, disabled or deactivated end silently.
                if (old.Value && !now.ContainsKey(pair) && IsLive(pair.a) && IsLive(pair.b))
                {
                    messages.Add(() => TellBoth(pair, "OnTriggerExit", pair.b, pair.a));
                }
            }
            touching = now;

            foreach (Action message in messages)
            {
                message();
            }
        }

        private static void TellBoth(Pair pair, string name, object toA, object toB)
        {
            Tell(pair.a, name, toA);
            Tell(pair.b, name, toB);
        }

        private static void Tell(Collider collider, string name, object argument)
        {
            if (!IsLive(collider))
            {
                return;
            }
            GameObject own = collider.gameObject;
            GameObject body = BodyObject(collider);
            own.SendMessage(name, argument, SendMessageOptions.DontRequireReceiver);
            if (body != null && !ReferenceEquals(body, own))
            {
                body.SendMessage(name, argument, SendMessageOptions.DontRequireReceiver);
            }
        }

        // The object of the Rigidbody the collider belongs to, else the collider's own object.
        private static GameObject BodyObject(Collider collider)
        {
            Rigidbody body = collider.GetComponentInParent<Rigidbody>();
            return body != null ? body.gameObject : collider.gameObject;
        }

        private static bool IsLive(Collider collider)
        {
            return collider != null && collider.enabled && collider.gameObject.activeInHierarchy;
        }

        private static List<Collider> LiveColliders()
        {
            List<Collider> live = new List<Collider>();
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (IsLive(collider))
                {
                    live.Add(collider);
                }
            }
            return live;
        }

        // Two colliders, the same pair in either order.
        private readonly struct Pair : IEquatable<Pair>
        {
            public readonly Collider a;
            public readonly Collider b;

            public Pair(Collider a, Collider b)
            {
                this.a = a;
                this.b = b;
            }

            public bool Equals(Pair other)
            {
                return (ReferenceEquals(a, other.a) && ReferenceEquals(b, other.b))
                    || (ReferenceEquals(a, other.b) && ReferenceEquals(b, other.a));
            }

            public override bool Equals(object obj)
            {
                return obj is Pair other && Equals(other);
            }

            public override int GetHashCode()
            {
                return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
            }
        }
    }
}
