// Replacement of the air-combat kit's FlightOnDead: what an aircraft or vehicle does when it dies.
// The base removes the object from the scene (so wave checks by tag see it gone); EnemyDead and
// PlayerDead add their own work and call it.
using UnityEngine;

namespace AirStrikeKit
{
    public class FlightOnDead : MonoBehaviour
    {
        public virtual void OnDead()
        {
            Destroy(gameObject);
        }
    }
}
