// The mission's canvas: the flight HUD that ButtonFuction finds by name, the score and wave lines, GameController's
// pause, settings, gold-to-coin and end-of-mission screens, the story radio messages and the first-launch hints.
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>The HUD texts the spawners write to.</summary>
        private sealed class WaveHud
        {
            /// <summary>
            /// Given to the survival and first-launch spawners as waveCounter and to GameController
            /// as waveCount, so all of them write the same label.
            /// </summary>
            public Text Counter;
            /// <summary>
            /// Handed to those same spawners as vaweMassege.
            /// </summary>
            public Text Message;
            /// <summary>
            /// The Animator of the WaveBoard object, which is the parent of both texts.
            /// </summary>
            public Animator Animator;
        }

        /// <summary>
        /// Builds the canvas objects and writes their references straight into gc, story and hints.
        /// Only the wave texts are returned, because the spawners that need them are built after
        /// this call.
        /// </summary>
        private static WaveHud LevelHud(Transform canvas, GameController gc, StoryModeManager story, PanelManager hints)
        {
            // Flight controls, by the names ButtonFuction.Start looks for.
            Obj("MainJoyStick-Region", canvas, typeof(Image));
            Obj("AC130GunJoyStick", canvas, typeof(Image));
            // Each of these gets a TouchButton beside its Image.
            foreach (string button in new[] { "Boost", "Slow", "TakeOff", "Landing", "AntiMissile" })
            {
                Obj(button, canvas, typeof(Image), typeof(TouchButton));
            }
            Add<Text>("AntimissileWeaponCoin", canvas);
            // The Multy and Single images are children of the main weapon sprite, so they move and
            // hide with it.
            GameObject mainWeapon = Obj("MainWeapon-Sprite", canvas, typeof(Image), typeof(TouchButtonSpriteAnimator));
            Obj("MainWeapon-Sprite_Multy", mainWeapon.transform, typeof(Image));
            Obj("MainWeapon-Sprite_Single", mainWeapon.transform, typeof(Image));

            gc.scoreText = Add<Text>("ScoreText", canvas);
            gc.titrText = Add<Text>("TitleText", canvas);
            // Indexes 0 and 1 line up with titrStringEn at the same index: the survival title,
            // then the story title.
            gc.titrString = new[] { Fa.faConvert("ماموریت بقا"), Fa.faConvert("ماموریت داستانی") };
            gc.titrStringEn = new[] { "SURVIVAL MISSION", "STORY MISSION" };
            // Counter and Message are children of WaveBoard, so its Animator animates both
            // together.
            GameObject wavePanel = Obj("WaveBoard", canvas, typeof(Image), typeof(Animator));
            var hud = new WaveHud
            {
                Counter = Add<Text>("WaveCounter", wavePanel.transform),
                Message = Add<Text>("WaveMessage", wavePanel.transform),
                Animator = wavePanel.GetComponent<Animator>(),
            };
            // This is the same Text instance as hud.Counter, so GameController and the spawners
            // write one label.
            gc.waveCount = hud.Counter;

            // Pause menu, in-flight settings and gold to coin.
            gc.pauseMenuUI = Panel("PauseMenu", canvas);
            // The yes-or-no, settings and coin panels are also parented under pauseMenuUI, so
            // deactivating it hides all of them at once.
            gc.pauseMenuPanel = Panel("PauseMenuPanel", gc.pauseMenuUI.transform, true);
            Transform pause = gc.pauseMenuPanel.transform;
            ButtonTo("ResumeButton", pause, gc.Resume);
            ButtonTo("SettingButton", pause, gc.OpenSettingPanel);
            // Opens the panel, then runs ChangeGoldToCoinSlider, the same call the slider's
            // listener makes. This way it also runs when the panel opens, not only after a drag.
            ButtonTo("CoinShopButton", pause, () => { gc.OpenCoinBuyPanel(); gc.ChangeGoldToCoinSlider(); });
            // MainMenuButton only opens the confirmation; YesButton then loads the menu, and
            // NoButton closes the confirmation again.
            ButtonTo("MainMenuButton", pause, gc.ActiveYesOrNoPanel);
            gc.yesOrNoPanel = Panel("YesOrNoPanel", gc.pauseMenuUI.transform);
            ButtonTo("YesButton", gc.yesOrNoPanel.transform, gc.LoadMainMenu);
            ButtonTo("NoButton", gc.yesOrNoPanel.transform, gc.DeActiveYesOrNoPanel);

            gc.settingPanelUI = Panel("SettingPanel", gc.pauseMenuUI.transform);
            Transform settings = gc.settingPanelUI.transform;
            // Switch returns the ToggleController that is kept as the handler; the select method
            // receives 0 from Off and 1 from On.
            gc.soundHandler = Switch("Sound", settings, gc.SelectionSoundToggle);
            gc.musicHandler = Switch("Music", settings, gc.SelectionMusicToggle);
            gc.invertHandler = Switch("Invert", settings, gc.SelectionInvertToggle);
            ButtonTo("SettingBackButton", settings, gc.BackToPauseMnue);

            gc.coinBuyPanel = Panel("CoinBuyPanel", gc.pauseMenuUI.transform);
            gc.changeSliderCoin = Add<Slider>("GoldToCoinSlider", gc.coinBuyPanel.transform);
            // The slider moves in integer steps only, so every value passed to onValueChanged is a
            // whole number.
            gc.changeSliderCoin.wholeNumbers = true;
            // The value v is dropped; the handler takes no argument and is called once per change.
            gc.changeSliderCoin.onValueChanged.AddListener(v => gc.ChangeGoldToCoinSlider());
            gc.goldToCoin = Add<Text>("GoldToCoinText", gc.coinBuyPanel.transform);
            gc.goldToCoinButton = ButtonTo("BuyCoinToGold", gc.coinBuyPanel.transform, gc.BuyCoin);
            ButtonTo("CoinBackButton", gc.coinBuyPanel.transform, gc.BackToPauseMnue);
            gc.BuyCoinMassagePanel = Panel("BuyCoinMassagePanel", gc.coinBuyPanel.transform);
            gc.MasssageCoin = Add<Text>("MassageCoinText", gc.BuyCoinMassagePanel.transform);
            ButtonTo("CoinMassageOkButton", gc.BuyCoinMassagePanel.transform, gc.DeActiveMassageCoinBuy);

            // End of the mission: results, then "mission complete" and the way back to the hangar.
            gc.gameOverPanel = Panel("GameOverPanel", canvas);
            // The result panel and its three texts sit inside GameOverPanel, as do the hangar
            // button and ReturnToHangarPanel.
            gc.cadrMission = Panel("ResultPanel", gc.gameOverPanel.transform, true);
            gc.playerNameText = Add<Text>("PlayerNameText", gc.cadrMission.transform);
            gc.enemyDeathText = Add<Text>("EnemyDeathText", gc.cadrMission.transform);
            gc.scoreGetPlayerText = Add<Text>("ScoreGetText", gc.cadrMission.transform);
            // GameController keeps the button's GameObject rather than the Button component.
            gc.goToHangerButton = ButtonTo("GoToHangerButton", gc.gameOverPanel.transform, gc.GoToHangerButton).gameObject;
            gc.returnToHanger = Panel("ReturnToHangarPanel", gc.gameOverPanel.transform);
            gc.missionCompleteText = Add<Text>("MissionCompleteText", gc.returnToHanger.transform);
            gc.backToHangerText = Add<Text>("BackToHangarText", gc.returnToHanger.transform);

            // Story radio messages.
            story.massagePanel = Panel("StoryMassagePanel", canvas);
            story.textMassageOne = Add<Text>("MassageOne", story.massagePanel.transform);
            // Both radio lines are children of massagePanel, so hiding it hides both.
            story.textMassageTwo = Add<Text>("MassageTwo", story.massagePanel.transform);

            // First-launch hints: take off, fly, fire, land.
            string[] tips = { "Press TAKE OFF to leave the runway", "Steer with the stick", "Hold FIRE to shoot the enemy jets", "Missiles lock on what is ahead", "Come back over the base and press LANDING" };
            hints.tutorialPanels = new GameObject[tips.Length];
            for (int i = 0; i < tips.Length; i++)
            {
                // The panels go under the PanelManager's own object, named TutorialPanel0 to
                // TutorialPanel4; each index matches the tip at the same index.
                hints.tutorialPanels[i] = Panel("TutorialPanel" + i, hints.transform);
                Add<Text>("Hint", hints.tutorialPanels[i].transform).text = tips[i];
            }
            // Index 0 is TakeOffArrow and index 1 is FireArrow, both placed directly on the
            // canvas.
            gc.firstLuncheObjct = new[] { Obj("TakeOffArrow", canvas, typeof(Image)), Obj("FireArrow", canvas, typeof(Image)) };
            return hud;
        }

        // An in-flight switch: its picture shows the setting; its off and on buttons choose 0 or 1.
        private static ToggleController Switch(string name, Transform parent, System.Action<int> select)
        {
            var toggle = Add<ToggleController>(name + "Switch", parent);
            // Each lambda captures select with a fixed argument, so one select method serves both
            // buttons.
            ButtonTo(name + "OffButton", toggle.transform, () => select(0));
            ButtonTo(name + "OnButton", toggle.transform, () => select(1));
            return toggle;
        }
    }
}
