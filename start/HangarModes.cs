// The hangar's mode selection, energy, settings, camera views and photo mode, tutorial and language.
using System.Collections.Generic;
using System.Linq;
using GameDataManagment;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void HangarModes(Transform canvas, Dictionary<string, int> sizes)
        {
            var energy = Add<EnergyManager>("EnergyManager", canvas);
            energy.energyText = Add<Text>("EnergyText", canvas);
            Label("EnergyLabel", canvas, "Energy");
            // A video fills the energy bar.
            ButtonTo("EnergyVideoButton", canvas, energy.SeeVideoAndGetFual);
            // The battle button is the one an empty or offline energy bar holds shut.
            energy.energyButton = ModeSelectionPart(HangarPages[6], sizes).StartBattle;
            SettingsPart(HangarPages[9]);
            CameraPart(canvas);
            ScreenShotPart(canvas);
            TutorialPart(canvas, sizes);
        }

        /// <summary>A text that takes its words, font and alignment from the strings file by key.</summary>
        private static Text Label(string name, Transform parent, string key)
        {
            GameObject go = Obj(name, parent, typeof(Text), typeof(Localize));
            go.GetComponent<Localize>().localizationKey = key;
            return go.GetComponent<Text>();
        }

        // ---- survival stages, the level 2 purchase, story missions and the level loading ----

        private static ModeSelection ModeSelectionPart(Transform page, Dictionary<string, int> sizes)
        {
            Transform canvas = page.parent;
            var modes = Add<ModeSelection>("ModeSelection", page);
            Transform t = modes.transform;
            // The page's title picture, drawn in each language.
            Obj("ModeTitleImage", t, typeof(Image), typeof(LocalizechangeSprit));
            Label("SurvivalLabel", ButtonTo("SurvivalButton", t, modes.CheckButtonSurvival).transform, "Survival");
            Label("StoryLabel", t, "Story");
            modes.backButton = ButtonTo("ModeBackButton", t, modes.BackToMenu);
            // Too little gold for the second stage: the "not enough" page and its button to the shop.
            modes.notEnoughCoinGold = HangarPages[7].Find("NotEnoughText").GetComponent<Text>();
            modes.goToCoinGoldShop = HangarPages[7].Find("GoToShopButton").GetComponent<Button>();
            ButtonTo("Level1Button", t, () => modes.LevelSelected(1));
            modes.level2Button = ButtonTo("Level2Button", t, () => modes.LevelSelected(2));
            // Armed at run time by LevelSelected with the stage's loader.
            modes.StartBattle = ButtonTo("StartBattle", t, () => { });
            Label("StartBattleLabel", modes.StartBattle.transform, "StartBattle");
            modes.StoryModeStartButton = ButtonTo("StoryModeStartButton", t, modes.StoryLevelStart);

            modes.lockButtonObj = ButtonTo("Level2LockButton", t, modes.LockLevel2Fun).gameObject;
            modes.lockObj = Add<Animation>(modes.lockButtonObj);
            modes.subscripeBuyLvl2 = Add<Animator>("Level2Purchase", t);
            Label("Level2PriceLabel", modes.subscripeBuyLvl2.transform, "Level2Price");
            ButtonTo("BuyLevel2Button", modes.subscripeBuyLvl2.transform, modes.BuyLevel2Gold);
            ButtonTo("CloseLevel2Button", modes.subscripeBuyLvl2.transform, modes.CloseLockLevel2);

            modes.loadingPanel = Panel("LevelLoadingPanel", canvas);
            modes.loadingBar = Add<Slider>("LevelLoadingBar", modes.loadingPanel.transform);
            modes.loadingText = Add<Text>("LevelLoadingText", modes.loadingPanel.transform);
            modes.loadingMassage = new[] { "Fuelling the aircraft...", "Arming the missiles..." };
            modes.tapToStart = ButtonTo("TapToStart", modes.loadingPanel.transform, modes.TapToStartFun).gameObject;
            Add<LocalizeImage>(modes.tapToStart);
            modes.tapToStart.SetActive(false);

            // The loadout names shown before a battle, as the catalogue names them.
            GameDataManager data = Object.FindObjectOfType<GameDataManager>();
            if (data != null)
            {
                modes.airFighterName = data.airFighter.Select(a => a.name).ToArray();
                modes.mainWeaponName = data.mainWeapon.Select(w => w.name).ToArray();
                modes.machinGunName = data.machineGun.Select(g => g.name).ToArray();
            }
            modes.conectorColor = Color.white;
            modes.conectorColorDeActive = Color.gray;
            // Ten story missions (0..9), each with a button that picks it, a name, a connector and an arrow.
            modes.levelStoryButton = Enumerable.Range(0, 10).Select(i => ButtonTo("levelStoryButton" + i, t, () => modes.LevelSelectedStoryMode(i))).ToArray();
            foreach (string f in new[] { "levelStoryName", "connectorLB", "levelSelectorArrow" })
                sizes["ModeSelection." + f] = 10;
            return modes;
        }

        // ---- settings (page 9): each switch is its own ToggleController; a tap flips it and calls its handler ----

        private static void SettingsPart(Transform page)
        {
            var settings = Add<SettingMenu>("SettingMenu", page);
            Transform t = settings.transform;
            Label("SettingsLabel", t, "Settings");
            settings.soundHandler = Switch("SoundSwitch", t, "Sound", settings.OnSound, settings.OffSound);
            settings.musicHandler = Switch("MusicSwitch", t, "Music", settings.OnMusic, settings.OffMusic);
            settings.invertHandler = Switch("InvertSwitch", t, "InvertControl", settings.OnInvert, settings.OffInvert);
            settings.accelatorHandler = Switch("AccelerometerSwitch", t, "Accelerometer", settings.OnAccelator, settings.OffAccelator);
            // The switch shows the high quality (as Start reads it back); medium is a button of its own.
            settings.Quality = Switch("QualitySwitch", t, "Quality", settings.HighQuality, settings.LowQuality);
            ButtonTo("MediumQualityButton", settings.Quality.transform, () => { settings.MediumQuality(); settings.Quality.isOn = false; });
            settings.onlineHandler = Switch("OnlineSwitch", t, "Online", settings.OnlineStatus, settings.OflineStatus);
            settings.menuMusic = Add<AudioSource>("MenuMusic", page.parent);
            ButtonTo("DeleteSaveButton", t, Object.FindObjectOfType<MenuFuction>().DeletSaveData);
        }

        private static ToggleController Switch(string name, Transform parent, string key, System.Action on, System.Action off)
        {
            var toggle = Obj(name, parent, typeof(Image), typeof(Button), typeof(ToggleController)).GetComponent<ToggleController>();
            toggle.GetComponent<Button>().onClick.AddListener(() =>
            {
                toggle.isOn = !toggle.isOn;
                (toggle.isOn ? on : off)();
            });
            Label(name + "Label", toggle.transform, key);
            return toggle;
        }

        // ---- the hangar camera: fixed views, and the free orbit of photo mode ----

        private static void CameraPart(Transform canvas)
        {
            var cam = Obj("MenuCamera", null, typeof(Camera), typeof(CameraMenuFunction)).GetComponent<CameraMenuFunction>();
            cam.transform.position = new Vector3(0f, 2f, -8f);
            cam.target = Point("CameraTarget", new Vector3(0f, 1f, 0f));
            cam.mainMenuPosition = Point("MainMenuCameraPosition", new Vector3(0f, 2f, -8f));
            cam.viewAirMAinMenuTarget = Point("MainMenuViewTarget", new Vector3(0f, 1f, 0f));
            cam.weaponSectionPosition = Point("WeaponSectionCameraPosition", new Vector3(-5f, 1.5f, -4f));
            cam.ViewWeaponSectionTarget = Point("WeaponSectionViewTarget", new Vector3(0f, 0.5f, 0f));
            cam.mainWeaponPos = Point("MainWeaponCameraPosition", new Vector3(3f, 0.5f, -3f));
            cam.secondWeaponPos = Point("SecondWeaponCameraPosition", new Vector3(-3f, 0.5f, -3f));
            // One view target for each aircraft's weapons (indexed by the active aircraft).
            int planes = Object.FindObjectOfType<GameDataManager>()?.airFighter.Length ?? DefaultArrayLength;
            cam.ViewMainWeaponTarget = Enumerable.Range(0, planes).Select(i => Point("MainWeaponViewTarget" + i, new Vector3(1f, 0.3f, 0f))).ToArray();
            cam.ViewSecondWeaponTarget = Enumerable.Range(0, planes).Select(i => Point("SecondWeaponViewTarget" + i, new Vector3(-1f, 0.3f, 0f))).ToArray();
            cam.FreeCameraTarget = Point("FreeCameraTarget", new Vector3(0f, 1f, 0f));
            cam.firstPositionFreeCam = Point("FreeCameraStart", new Vector3(6f, 3f, -6f));
            cam.freeCameraPos = Point("FreeCameraPosition", new Vector3(6f, 3f, -6f));
            cam.cameraPosition = cam.mainMenuPosition;
            cam.cameraViewPosition = cam.viewAirMAinMenuTarget;
            cam.p_3DCanvas = Add<CanvasGroup>("HangarOverlay", canvas);
            // The menu buttons that photo mode turns off: the coin shop with the gold-to-coin trade, the weapons, the
            // mode selection and the settings. The button that photo mode turns on takes the photo (ScreenShotPart).
            var menu = Object.FindObjectOfType<MenuFuction>();
            cam.maniMenuButton = new[]
            {
                ButtonTo("ShopButton", canvas, () => { menu.newShopSubPanel(8); CameraMenuRotation.instance.ChangeGoldToCoinSlider(); }),
                ButtonTo("WeaponsButton", canvas, () => { menu.newShopSubPanel(2); cam.WeaponSectionView(); }),
                ButtonTo("BattleButton", canvas, () => menu.newShopSubPanel(6)),
                ButtonTo("SettingsButton", canvas, () => menu.newShopSubPanel(9)),
            };
            cam.photoGrapherButton = Obj("PhotoButton", canvas, typeof(Image), typeof(Button)).GetComponent<Button>();
            Label("PhotoButtonLabel", cam.photoGrapherButton.transform, "PhotoMode");
        }

        private static Transform Point(string name, Vector3 position)
        {
            Transform p = Obj(name, null).transform;
            p.position = position;
            return p;
        }

        // ---- sharing a screenshot or the promo picture, and the follow rewards ----

        private static void ScreenShotPart(Transform canvas)
        {
            var shot = Add<ScreenShot>("ScreenShot", canvas);
            SetField(shot, "blink", EngineLoop.CreatePrefab("Blink"));
            // The promo pictures are written under these names and attached from them.
            SetField(shot, "m_shareImageRelativePathIR", "SharePicture_FRLow.JPG");
            SetField(shot, "m_shareImageRelativePathEN", "SharePicture_ENLow.JPG");
            // Photo mode's one button is the shutter; its back button returns to the hangar's view.
            shot.screenShotButton = Object.FindObjectOfType<CameraMenuFunction>().photoGrapherButton;
            shot.screenShotButton.onClick.AddListener(shot.TakeAShot);
            var menu = Object.FindObjectOfType<MenuFuction>();
            shot.BackButton = ButtonTo("PhotoBackButton", canvas, () => menu.newShopSubPanel(0)).gameObject;
            shot.WaterMarker = Obj("WaterMarker", shot.transform, typeof(Image));
            shot.WaterMarker.SetActive(false);
            Label("ShareLabel", ButtonTo("ShareButton", shot.transform, shot.ShareImageAtPathUsingShareSheet).transform, "Share");
            ButtonTo("ShareScreenShotButton", shot.transform, shot.ShareScreenShotUsingShareSheet);
            ButtonTo("ShareSocialButton", shot.transform, shot.ShareImageOnSocialNetwork);
            ButtonTo("ShareWhatsAppButton", shot.transform, shot.ShareImageOnWhatsApp);
            // The follow rewards: Instagram, and one button that follows on Telegram (Farsi) or shares on Facebook.
            shot.instagramButton = ButtonTo("InstagramButton", shot.transform, shot.IsntagramFollowing);
            shot.telegramButton = ButtonTo("TelegramButton", shot.transform, shot.FacebookTelegramShare);
            shot.facebookButtonText = Add<Text>("FacebookButtonText", shot.telegramButton.transform);
        }

        // ---- the first-launch tutorial: eleven steps over thirteen panels ----

        private static readonly string[] HintsEnglish =
        {
            "Welcome to the hangar, pilot!",
            "This is your aircraft.",
            "Your coins and gold are shown at the top.",
            "Buy new aircraft with coins or gold.",
            "Arm your aircraft with missiles.",
            "Pick a machine gun.",
            "Each battle costs energy.",
            "Survival: hold out against wave after wave.",
            "Story: fly the missions one by one.",
            "Choose your pilot name.",
            "Ready! Start your first battle.",
        };

        private static readonly string[] HintsFarsi =
        {
            "خلبان، به آشیانه خوش آمدی!",
            "این هواپیمای توست.",
            "سکه و طلای تو بالای صفحه است.",
            "با سکه یا طلا هواپیمای تازه بخر.",
            "هواپیمایت را با موشک مسلح کن.",
            "یک مسلسل انتخاب کن.",
            "هر نبرد انرژی می خواهد.",
            "بقا: در برابر موج پشت موج بایست.",
            "داستان: ماموریت ها را یکی یکی پرواز کن.",
            "نام خلبانی ات را انتخاب کن.",
            "آماده ای! اولین نبردت را شروع کن.",
        };

        // The panel that holds each step's hint and Next button (steps 3-5 and 6-8 add one to a shared panel).
        private static readonly int[] StepPanel = { 0, 1, 2, 4, 5, 6, 8, 9, 10, 11, 12 };

        private static void TutorialPart(Transform canvas, Dictionary<string, int> sizes)
        {
            var tut = Add<TutorialMNG>("TutorialMNG", canvas);
            tut.mainPanel = Panel("TutorialPanel", canvas);
            tut.tutorialPanel = Enumerable.Range(0, 13).Select(i => Panel("TutorialStepPanel" + i, tut.mainPanel.transform)).ToArray();
            int steps = StepPanel.Length;
            tut.matnSTR = HintsFarsi.Select(Fa.faConvert).ToArray();
            tut.matnSTR_EN = HintsEnglish;
            tut.matnText = new Text[steps];
            tut.nextTutButton = new Button[steps];
            for (int i = 0; i < steps; i++)
            {
                Transform panel = tut.tutorialPanel[StepPanel[i]].transform;
                // Each step's button goes to the next step; the last one ends the tutorial and closes its panel.
                tut.matnText[i] = Add<Text>("TutorialHint" + i, panel);
                tut.nextTutButton[i] = i < steps - 1 ? ButtonTo("TutorialNext" + i, panel, tut.NextTutorial) : ButtonTo("TutorialEnd", panel, () => { tut.EndTutorial(); tut.mainPanel.SetActive(false); });
                Label("TutorialNextLabel" + i, tut.nextTutButton[i].transform, "Next");
                // Turned on once the hint is typed out.
                tut.nextTutButton[i].interactable = false;
            }
            sizes["TutorialMNG.menuDisable"] = 0;
        }
    }
}
