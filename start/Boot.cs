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
            // The services: kept across scenes (TimeManager and FireBaseAnalyticsFun keep their object). AccountInfo
            // comes first: SignToGoogle.Start logs in through AccountInfo.Instance, which AccountInfo's Start sets.
            GameObject services = Obj("Services", null);
            Add<AccountInfo>(services);
            Add<SignToGoogle>(services);
            Add<TimeManager>(services).timeServerUrl = TimeUrl ?? "";
            Add<FireBaseAnalyticsFun>(services);

            // The boot canvas: gone with the scene.
            Transform canvas = Obj("Canvas", null).transform;
            var loader = Add<LoadFirstLevel>("LoadFirstLevel");
            loader.LevelAfterSponsors = "MainMenu 1";
            loader.FirstLunchLevel = "Level1";
            loader.farsi = Farsi;
            loader.Sponsors = new[] { new Texture2D(4, 4) { name = "Sponsor" } };
            loader.loadingPanel = Panel("LoadingPanel", canvas);
            loader.loadingBarObj = Panel("LoadingBar", loader.loadingPanel.transform);
            loader.loadingBar = Add<Slider>("LoadingSlider", loader.loadingBarObj.transform);
            loader.loadingText = Add<Text>("LoadingText", loader.loadingPanel.transform);
            // Each answer also tells SignToGoogle, which stores it for the next start and signs in (or logs in to
            // the backend without Google).
            loader.askGooglePlayLogin = Panel("SignInQuestionPanel", canvas);
            var google = services.GetComponent<SignToGoogle>();
            ButtonTo("Yes", loader.askGooglePlayLogin.transform, () => { loader.Yes(); google.StartYesSighnInGoogle(); });
            ButtonTo("No", loader.askGooglePlayLogin.transform, () => { loader.No(); google.StartNoSignInGoogle(); });

            // The overlay and pop-ups over every scene: their own root, which they keep across scenes.
            Transform overlayCanvas = Obj("OverlayCanvas", null).transform;
            var overlay = Add<LoadingManagerProgress>("LoadingManagerProgress", overlayCanvas);
            overlay.popUpMassagePanel = Panel("MessagePopUpPanel", overlay.transform);
            overlay.popUpMassageText = Add<Text>("popUpMassageText", overlay.popUpMassagePanel.transform);
            // The settings' "go online" question: its button signs in to Google from the settings.
            overlay.popUpWithButtonPanel = Panel("ButtonPopUpPanel", overlay.transform);
            GameObject goOnline = overlay.popUpWithButtonPanel;
            ButtonTo("SignInGoogleButton", goOnline.transform, () => { google.GoogleSingInButtonSetting(); goOnline.SetActive(false); });
            // Declining it turns the settings' online switch back off, as a failed sign-in from the settings does.
            ButtonTo("CloseButton", goOnline.transform, () => { goOnline.SetActive(false); Object.FindObjectOfType<SettingMenu>().OffOnlineButton(); });
            overlay.loadingPanel = Panel("MiddleLoadingPanel", overlay.transform);
            var popups = Add<PopupView>("PopupView", overlayCanvas);
            popups.messagePanel = Panel("TitledMessagePanel", popups.transform);
            popups.messageTitleText = Add<Text>("TitledMessageTitle", popups.messagePanel.transform);
            popups.messageText = Add<Text>("TitledMessageText", popups.messagePanel.transform);
            popups.ratePanel = Panel("RatePopUpPanel", popups.transform);
            ButtonTo("CloseRateButton", popups.ratePanel.transform, () => popups.ratePanel.SetActive(false));

            var data = Add<GameDataManager>("GameDataManager");
            Catalogue(data);
            Unset(data, "goldText", "coinText", "slideText");
            WireAll(new Dictionary<string, int> { ["airFighter"] = 13, ["mainWeapon"] = 17, ["secondWeapon"] = 6, ["machineGun"] = 6, ["mission"] = 11 });
        }
    }
}
