// The game's own camera lock-on: put on the "Main Camera", it keeps enemyTarget on the target most
// in front of the camera (objects with one of targetTags, within lockDistance and inside the cone
// aimDirection, 1 = straight ahead), or null when there is none. StingerMissile homes on it.
using UnityEngine;

public class LockOn : MonoBehaviour
{
    public string[] targetTags = new string[] { "Enemy", "EnemyGround" };
    public float lockDistance = 1000f;
    public float aimDirection = 0.8f;

    [HideInInspector]
    public GameObject enemyTarget;

    void Update()
    {
        GameObject best = null;
        float bestDot = aimDirection;
        for (int t = 0; t < targetTags.Length; t++)
        {
            GameObject[] targets = GameObject.FindGameObjectsWithTag(targetTags[t]);
            for (int i = 0; i < targets.Length; i++)
            {
                Vector3 toTarget = targets[i].transform.position - transform.position;
                if (toTarget.magnitude > lockDistance)
                {
                    continue;
                }
                float dot = Vector3.Dot(toTarget.normalized, transform.forward);
                if (dot >= bestDot)
                {
                    bestDot = dot;
                    best = targets[i];
                }
            }
        }
        enemyTarget = best;
    }
}
