/*
 * Rotates this weapon mount toward the inherited Target while lockTarget is set, and can snap back
 * to its starting local rotation.
 */
using UnityEngine;

public class AILookGun : SolvoVik.WeaponBase
{
    int indexWeapon;
    SolvoVik.WeaponController weapon;
    public float timeAIattack;
    public bool lockTarget;

    private Quaternion restRotation;



    // Use this for initialization
    void Start()
    {
        // Stores the starting local pose that returnRotation restores.
        restRotation = transform.localRotation;
    }

    public void returnRotation()
    {
        if (!lockTarget)
        {
            transform.localRotation = restRotation;
        }
    }




    void Update()
    {
        if (lockTarget && Target)
        {
            var targetRotation = Quaternion.LookRotation(Target.transform.position - transform.position);
            // At 60 fps the blend factor is about 0.13, so each frame closes roughly that share of
            // the remaining angle.
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 8f);
        }
    }
}
