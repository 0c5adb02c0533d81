/// <summary>
/// Eight touch targets ending with NoFinger; each Dialogue stores one as gameTouch.
/// </summary>
public enum GameTouch
{
    TakeOff,
    JoyStic,
    MachinGun,
    MainWeapon,
    SwitchToSA,
    SecondWeapon,
    AntiMissile,
    NoFinger
}
