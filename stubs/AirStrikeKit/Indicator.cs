// Replacement of the air-combat kit's Indicator: holds the plane's cockpit cameras, which PlayerManager
// hands to FlightView.
using UnityEngine;

namespace AirStrikeKit
{
    public class Indicator : MonoBehaviour
    {
        public Camera[] CockpitCamera = new Camera[0];
    }
}
