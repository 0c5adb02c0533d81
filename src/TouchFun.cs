/// <summary>
/// Fourteen touch actions with noTouch at zero; each Dialogue stores one as touchFun.
/// </summary>
public enum TouchFun
{
    noTouch,
    OkeyButton,
    BuyMachinGun,
    BuyMachinGunClose,
    BuyMainWeapon,
    BuyMainClose,
    SetName,
    SetNameButton,
    StartBattle,
    GoToProfile,
    ProfileClose,
    GoToShop,
    GoToFreeCoin,
    GoToSetting
}
