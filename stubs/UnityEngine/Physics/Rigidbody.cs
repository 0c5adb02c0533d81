// Stand-in of the engine's Rigidbody, kept plain: forces change the velocity (mass 1, no
// gravity, no drag) and each fixed step moves the transform by the velocity.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        private const float mass = 1f;
        [NonSerialized] private Vector3 pendingForce = Vector3.zero;

        [NonSerialized] public Vector3 velocity = Vector3.zero;
        public bool freezeRotation;

        // A continuous force, applied over the next fixed step.
        public void AddForce(Vector3 force)
        {
            pendingForce = pendingForce + force;
        }

        internal void Advance(float dt)
        {
            velocity = velocity + pendingForce * (dt / mass);
            pendingForce = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }
}
