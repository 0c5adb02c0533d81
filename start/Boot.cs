// "LoadingFirst": the boot scene.
using System.Collections.Generic;
using GameDataManagment;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        // ---- "LoadingFirst": sponsors, the sign-in question, the loading bar; the services kept across scenes ----

        private static void BuildBoot()
        {
            Transform canvas = Obj("Canvas", null).transform;

            var loader = Add<LoadFirstLevel>("LoadFirstLevel");
            loader.LevelAfterSponsors = "MainMenu 1";
            loader.FirstLunchLevel = "MainMenu 1";
            loader.Sponsors = new[] { new Texture2D(4, 4) { name = "Sponsor" } };
            loader.loadingPanel = Panel("LoadingPanel", canvas);
            loader.loadingBarObj = Panel("LoadingBar", loader.loadingPanel.transform);
            loader.loadingBar = Add<Slider>("LoadingSlider", loader.loadingBarObj.transform);
            loader.loadingText = Add<Text>("LoadingText", loader.loadingPanel.transform);
            loader.askGooglePlayLogin = Panel("SignInQuestionPanel", canvas);
            ButtonTo("Yes", loader.askGooglePlayLogin.transform, loader.Yes);
            ButtonTo("No", loader.askGooglePlayLogin.transform, loader.No);

            GameObject services = Obj("Services", null);
            Add<SignToGoogle>(services);
            Add<AccountInfo>(services);
            Add<TimeManager>(services).timeServerUrl = TimeUrl ?? "";
            Add<FireBaseAnalyticsFun>(services);
            var overlay = Add<LoadingManagerProgress>("LoadingManagerProgress", canvas);
            overlay.popUpMassagePanel = Panel("MessagePopUpPanel", overlay.transform);
            overlay.popUpWithButtonPanel = Panel("ButtonPopUpPanel", overlay.transform);
            overlay.loadingPanel = Panel("MiddleLoadingPanel", overlay.transform);
            Add<PopupView>("PopupView", canvas);
            DontDestroyOnLoad(overlay.gameObject);

            var data = Add<GameDataManager>("GameDataManager");
            Catalogue(data);
            Unset(data, "goldText", "coinText", "slideText");
            WireAll(new Dictionary<string, int> { ["airFighter"] = 13, ["mainWeapon"] = 17, ["secondWeapon"] = 6, ["machineGun"] = 6, ["mission"] = 11 });
        }

        private static void DontDestroyOnLoad(GameObject go) => UnityEngine.Object.DontDestroyOnLoad(go);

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
