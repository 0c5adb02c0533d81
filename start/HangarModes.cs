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
            ModeSelectionPart(canvas, sizes);
            // The battle button is the one an empty or offline energy bar holds shut.
            energy.energyButton = Object.FindObjectOfType<ModeSelection>().StartBattle;
            SettingsPart(canvas);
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

        private static void ModeSelectionPart(Transform canvas, Dictionary<string, int> sizes)
        {
            var modes = Add<ModeSelection>("ModeSelection", canvas);
            Transform t = modes.transform;
            // The page's title picture, drawn in each language.
            Obj("ModeTitleImage", t, typeof(Image), typeof(LocalizechangeSprit));
            Label("SurvivalLabel", ButtonTo("SurvivalButton", t, modes.CheckButtonSurvival).transform, "Survival");
            Label("StoryLabel", t, "Story");
            modes.backButton = ButtonTo("ModeBackButton", t, modes.BackToMenu);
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
            // Ten story missions (0..9), each with a button, a name, a connector and an arrow.
            foreach (string f in new[] { "levelStoryButton", "levelStoryName", "connectorLB", "levelSelectorArrow" })
                sizes["ModeSelection." + f] = 10;
        }

        // ---- settings: each switch is its own ToggleController ----

        private static void SettingsPart(Transform canvas)
        {
            var settings = Add<SettingMenu>("SettingMenu", canvas);
            Transform t = settings.transform;
            Label("SettingsLabel", t, "Settings");
            settings.soundHandler = Switch("SoundSwitch", t, "Sound");
            settings.musicHandler = Switch("MusicSwitch", t, "Music");
            settings.invertHandler = Switch("InvertSwitch", t, "InvertControl");
            settings.accelatorHandler = Switch("AccelerometerSwitch", t, "Accelerometer");
            settings.Quality = Switch("QualitySwitch", t, "Quality");
            settings.onlineHandler = Switch("OnlineSwitch", t, "Online");
            settings.menuMusic = Add<AudioSource>("MenuMusic", canvas);
        }

        private static ToggleController Switch(string name, Transform parent, string key)
        {
            var toggle = Add<ToggleController>(name, parent);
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
            // The menu buttons that photo mode turns off, and the button that takes the photo.
            cam.maniMenuButton = new[] { "ShopButton", "WeaponsButton", "BattleButton", "SettingsButton" }
                .Select(n => ButtonTo(n, canvas, () => { })).ToArray();
            cam.photoGrapherButton = ButtonTo("PhotoButton", canvas, () => { });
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
            SetPrivate(shot, "blink", EngineLoop.CreatePrefab("Blink"));
            // The promo pictures are written under these names and attached from them.
            SetPrivate(shot, "m_shareImageRelativePathIR", "SharePicture_FRLow.JPG");
            SetPrivate(shot, "m_shareImageRelativePathEN", "SharePicture_ENLow.JPG");
            shot.screenShotButton = ButtonTo("TakeShotButton", shot.transform, shot.TakeAShot);
            Label("ShareLabel", shot.screenShotButton.transform, "Share");
            shot.WaterMarker = Obj("WaterMarker", shot.transform, typeof(Image));
            shot.WaterMarker.SetActive(false);
        }

        private static void SetPrivate(object target, string field, object value)
            => target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);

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
