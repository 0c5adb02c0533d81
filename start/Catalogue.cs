// The designer's catalogue on GameDataManager: aircraft, weapons and machine guns. Names follow the save keys of
// GameDataManager.Load; levels and prices climb with the index, so that the first items can be bought at level 1
// with the 2000 coins of a first launch. The shops read: requiredLevel (gates coin buying only), coinPrice and
// goldPrice (what is charged), the weapons' coinBool (coin and gold) or goldBool (gold only; neither is a cash
// item), priceAmmo (shown), and the aircraft's buyWithMonye, comingSoon and airFeature. Entry 0 of each list is
// owned from the start (machine gun 0 only through `bought` here: Load does not read it back).
using GameDataManagment;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void Catalogue(GameDataManager data)
        {
            string[] planes = { "F4", "HARRIAR", "MIG29", "F4", "A7", "J37", "MIG31", "T50PAK", "FA18", "F22", "F35", "A117", "MQ1" };
            data.airFighter = new GameDataManager.AriFighter[planes.Length];
            for (int i = 0; i < planes.Length; i++)
                data.airFighter[i] = new GameDataManager.AriFighter
                {
                    name = planes[i], requiredLevel = i < 1 ? 1 : i, coinPrice = 1500 * i, goldPrice = 15 * i,
                    bought = i == 0, boughtSave = i == 0 ? 1 : 0,
                    // The last but one is sold for money only, the last is not out yet; the F22 and F35 cost gold only.
                    coinBuy = i > 0 && i < 9, goldBuy = i > 0 && i < 11,
                    buyWithMonye = i == 11, comingSoon = i == 12, airFeature = i == 10,
                };
            string[] weapons = { "", "AIM6", "LAU65", "AGM12", "AGM45", "LAU21", "AIM25", "CBU71", "AGM33", "AUB7", "CBU11", "GBU16", "AIM2000", "TANK33", "CB44", "TANK330", "" };
            data.mainWeapon = new GameDataManager.MainWeapon[weapons.Length];
            for (int i = 0; i < weapons.Length; i++)
                data.mainWeapon[i] = new GameDataManager.MainWeapon
                {
                    name = weapons[i], bulletAmount = 10 + 2 * i, requiredLevel = i < 1 ? 1 : i, coinPrice = 400 * i, goldPrice = 4 * i,
                    // 1 to 12 for coin or gold, 13 to 15 for gold only; 16 is not sold.
                    coinBool = i > 0 && i < 13, goldBool = i >= 13 && i < 16, priceAmmo = 50 + 10 * i,
                };
            string[] guns = { "VULCAN21", "VULCAN6", "GSU500", "VULCAN31", "LASERGUN", "HEAVYRAIN" };
            data.machineGun = new GameDataManager.MachineGun[guns.Length];
            for (int i = 0; i < guns.Length; i++)
                data.machineGun[i] = new GameDataManager.MachineGun
                {
                    name = guns[i], bulletAmount = 500, requiredLevel = i < 1 ? 1 : i, coinPrice = 800 * i, goldPrice = 8 * i,
                    // The laser gun and the heavy rain cost gold only.
                    coinBool = i < 4, goldBool = i >= 4, bought = i == 0, priceAmmo = 30 + 5 * i,
                };
        }
    }
}
