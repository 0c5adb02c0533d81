// The game's own fire helper of the older mission manager (GameManagement): while GameManagement's
// attack or anti-missile button is held it calls attack() / AntiMissile() every frame, which fire the
// current weapon and the current anti-missile launcher of this object's WeaponController.
using UnityEngine;

public class looking : MonoBehaviour
{
    public static looking inst;

    public SolvoVik.WeaponController weapon;

    void Awake()
    {
        inst = this;
        if (weapon == null)
        {
            weapon = GetComponentInChildren<SolvoVik.WeaponController>();
        }
    }

    public void attack()
    {
        if (weapon != null)
        {
            weapon.LaunchWeapon();
        }
    }

    public void AntiMissile()
    {
        if (weapon != null)
        {
            weapon.LunchAntiMissile();
        }
    }
}
