// Replacement of the air-combat kit's RadarSystem: a component PlayerManager requires; nothing in the
// game reads it.
using UnityEngine;

namespace HWRcomponent
{
    public class RadarSystem : MonoBehaviour
    {
    }
}
