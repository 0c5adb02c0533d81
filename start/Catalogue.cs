// The designer's catalogue on GameDataManager: aircraft, weapons and machine guns.
using GameDataManagment;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>The designer's catalogue: names as the save keys use them, a level and price ladder.</summary>
        private static void Catalogue(GameDataManager data)
        {
            string[] planes = { "F4", "HARRIAR", "MIG29", "F4", "A7", "J37", "MIG31", "T50PAK", "FA18", "F22", "F35", "A117", "MQ1" };
            data.airFighter = new GameDataManager.AriFighter[planes.Length];
            for (int i = 0; i < planes.Length; i++)
                data.airFighter[i] = new GameDataManager.AriFighter
                {
                    name = planes[i], requiredLevel = i * 2, coinPrice = 1000 * i, goldPrice = 10 * i,
                    coinBuy = i % 2 == 1, goldBuy = i % 2 == 0 && i > 0, bought = i == 0, boughtSave = i == 0 ? 1 : 0,
                };
            string[] weapons = { "", "AIM6", "LAU65", "AGM12", "AGM45", "LAU21", "AIM25", "CBU71", "AGM33", "AUB7", "CBU11", "GBU16", "AIM2000", "TANK33", "CB44", "TANK330", "" };
            data.mainWeapon = new GameDataManager.MainWeapon[weapons.Length];
            for (int i = 0; i < weapons.Length; i++)
                data.mainWeapon[i] = new GameDataManager.MainWeapon
                {
                    name = weapons[i], bulletAmount = 10, requiredLevel = i, coinPrice = 500 * i, goldPrice = 5 * i,
                    coinBool = i % 2 == 1, goldBool = i % 2 == 0, priceAmmo = 50,
                };
            string[] guns = { "VULCAN21", "VULCAN6", "GSU500", "VULCAN31", "LASERGUN", "HEAVYRAIN" };
            data.machineGun = new GameDataManager.MachineGun[guns.Length];
            for (int i = 0; i < guns.Length; i++)
                data.machineGun[i] = new GameDataManager.MachineGun
                {
                    name = guns[i], bulletAmount = 500, requiredLevel = i * 3, coinPrice = 800 * i, goldPrice = 8 * i,
                    coinBool = i % 2 == 1, goldBool = i % 2 == 0 && i > 0, bought = i == 0, priceAmmo = 30,
                };
        }
    }
}
