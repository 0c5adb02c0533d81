// The game's own jet-engine flame component. EnemyMotor keeps a reference to one (jetEngine) but no
// script reads or drives it, so it has no members: the flame is art placed on the enemy prefab.
using UnityEngine;

public class JetFire : MonoBehaviour
{
}
