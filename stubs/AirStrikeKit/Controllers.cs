// Replacements of the air-combat kit's PlayerController and AIController: components the kit's plane
// objects require (PlayerManager, Plane_AI); the game flies its planes with its own scripts, so they
// hold nothing.
using UnityEngine;

namespace AirStrikeKit
{
    public class PlayerController : MonoBehaviour
    {
    }

    public class AIController : MonoBehaviour
    {
    }
}
