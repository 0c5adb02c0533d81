/// <summary>
/// Eight named values, HideCadr first at zero; each Dialogue stores one as cadrLight.
/// </summary>
public enum CadrLight
{
    HideCadr,
    ShowAirCadr,
    ShowGunCadr,
    SecondWeapon,
    Feature,
    Profile,
    Shop,
    Setting
}
