// Replacement of the standard assets' waypoint circuit: the route's points in order, and whether
// the route starts over after the last point.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class WaypointCircuit : MonoBehaviour
    {
        public Transform[] Waypoints;
        public bool isLooping;
    }
}
