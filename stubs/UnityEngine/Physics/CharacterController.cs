// Stand-in of the engine's CharacterController: Move shifts the transform by the motion given,
// with no sliding or blocking; for overlaps it is a sphere of its radius.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }

        internal override WorldShape GetWorldShape()
        {
            Vector3 worldCenter = transform.TransformPoint(center);
            return WorldShape.Sphere(worldCenter, radius * LargestScale(center, worldCenter));
        }
    }
}
