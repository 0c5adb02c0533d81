// The hangar's menu pages and shop: aircraft, main and second weapons, machine guns, the feature slot.
using System.Collections.Generic;
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void HangarShop(Transform canvas, Dictionary<string, int> sizes)
        {
            Obj("MenuFuction", canvas, typeof(MenuFuction), typeof(SlidingText));
            ButtonTo("BuyCoinToGold", canvas, () => { });
            Add<AirFighterSelection>("AirFighterSelection", canvas);
            Add<MainWeaponSelection>("MainWeaponSelection", canvas);
            Add<MachinGunSelection>("MachinGunSelection", canvas);
            Add<ScrollRectSnap>("ScrollRectSnap", canvas);
            Add<MainWeaponSpawn>("MainWeaponSpawn", canvas);
            Add<SecondWeaponSpawn>("SecondWeaponSpawn", canvas);
            Add<DropMe>("DropMe", canvas);
            Add<DropMetwo>("DropMetwo", canvas);
            Add<CheckForUnlouckItemBouth>("CheckForUnlouckItemBouth", canvas);
            sizes["MenuFuction.currentPage"] = 13;
        }
    }
}
