// Stand-in of the engine's collision report: handed to OnCollisionEnter, it names the other
// object and its collider.
namespace UnityEngine
{
    public class Collision
    {
        public Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }
}
