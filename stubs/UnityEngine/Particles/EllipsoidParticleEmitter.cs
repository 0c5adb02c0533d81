// Engine stand-in of the legacy ellipsoid particle emitter: holds whether it emits; draws nothing.
namespace UnityEngine
{
    public class EllipsoidParticleEmitter : Component
    {
        public bool emit;
    }
}
