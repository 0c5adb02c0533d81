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
    }
}
