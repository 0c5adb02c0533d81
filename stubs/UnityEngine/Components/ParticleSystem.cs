// Stand-in of the engine's particle system: keeps whether it plays and its emission rate; no
// particles are made.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float emissionRate = 10f;

        [field: NonSerialized]
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
