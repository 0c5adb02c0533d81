// Replacement of the air-combat kit's FlightView: the scene's list of flight cameras; PlayerManager
// adds each cockpit camera of the player's plane to it.
using System.Collections.Generic;
using UnityEngine;

namespace AirStrikeKit
{
    public class FlightView : MonoBehaviour
    {
        private readonly List<GameObject> cameras = new List<GameObject>();

        public void AddCamera(GameObject camera)
        {
            if (!cameras.Contains(camera))
            {
                cameras.Add(camera);
            }
        }
    }
}
