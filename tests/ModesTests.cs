// The hangar's modes: camera views and sharing (9), settings (10), mode selection (11), energy (12), language (21).
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using GameStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ModesTests : TestWorld
{
    /// <summary>
    /// The log line expected when a survival stage is tapped with no energy left. It is compared
    /// whole, character for character, so the text must match exactly.
    /// </summary>
    private const string NotEnoughEnergy = "Message: ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ";

    /// <summary>
    /// GameObject.Find returns only active objects. A missing or hidden name therefore ends the
    /// test with a NullReferenceException rather than a failed assertion.
    /// </summary>
    private static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// The 0.1 s wait lets the button's handlers and any quick UI change finish before the next
    /// assertion.
    /// </summary>
    private static void Tap(string name) => Run("click " + name, "wait 0.1");

    /// <summary>A tap on a menu button that opens a page, and the page's fade.</summary>
    private static void Open(string menuButton) => Run("click " + menuButton, "wait 1");

    /// <summary>
    /// Drains energy straight through the EnergyManager, without any UI, so a test can start from a
    /// chosen energy level.
    /// </summary>
    private static void SpendEnergy(int amount) => Object.FindObjectOfType<EnergyManager>().DeceresFual(amount);

    // ---- 11 mode selection ----

    [Fact]
    public void SurvivalStageSpendsItsEnergyAndItsLevelLoadsOnTheTap()
    {
        ToHangar();
        Open("BattleButton");
        Tap("Level1Button");
        // Tapping the stage fills the details panel before any energy is spent.
        Assert.Equal(("First Stage", "F4", "VULCAN21"), (TextOf("nameOfLevelText"), TextOf("airFighterNameText"), TextOf("machinGunNameText")));

        Tap("StartBattle");
        Run("wait 3");
        // The count starts at 10, so "9" shows that the first survival stage costs one energy.
        Assert.Equal("9", TextOf("EnergyText"));
        Assert.Equal(1, ObscuredPrefs.GetInt("levelnumber"));
        Assert.True(Data.survivalMode && !Data.storyMode);
        // The hangar scene is still active after the wait. The level loads only on the TapToStart
        // tap below.
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);

        Tap("TapToStart");
        Assert.Equal("Level1", EngineLoop.ActiveScene);
    }

    [Fact]
    public void SurvivalStagesAreFlownByDayAndByNight()
    {
        ToHangar();
        Open("BattleButton");
        var modes = new HashSet<bool>();
        // Each tap picks day or night again. The set keeps distinct values only, so a count of 2
        // means both modes came up within the 40 taps.
        for (int i = 0; i < 40; i++)
        {
            Run("click Level1Button");
            modes.Add(Data.dayMode);
        }
        Assert.Equal(2, modes.Count);
    }

    [Fact]
    public void SecondStageOpensForFourHundredGoldAndCostsTwoEnergy()
    {
        ToHangar();
        Open("BattleButton");
        // Stage 2 is locked at first. Its lock button opens the purchase panel instead.
        Assert.False(Find<Button>("Level2Button").interactable);
        Tap("Level2LockButton");
        Assert.True(Find<Animator>("Level2Purchase").GetBool("ShowSub"));
        // The player starts without the 400 gold, so the purchase fails. The not-enough page opens
        // (page index 7), and the purchase flag stays 0.
        Run("click BuyLevel2Button", "wait 1");
        Assert.Contains("ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ", TextOf("NotEnoughText"));
        Assert.Equal(7, MenuFuction.instance.currentPageIndex);
        Assert.Equal(0, ObscuredPrefs.GetInt("Level2Bouth"));

        // 450 gold minus the 400 price leaves the 50 checked below.
        Data.PlusGold(450);
        Open("NotEnoughBackButton");
        Open("BattleButton");
        Run("click BuyLevel2Button");
        Assert.Equal(50, (int)Data.Gold);
        Assert.Equal(1, ObscuredPrefs.GetInt("Level2Bouth"));
        Assert.True(Find<Button>("Level2Button").interactable);
        Assert.False(Active("Level2LockButton"));

        Tap("Level2Button");
        Tap("StartBattle");
        Run("wait 3");
        // 10 − 2 = 8, which shows that the second stage costs two energy.
        Assert.Equal("8", TextOf("EnergyText"));
        Tap("TapToStart");
        Assert.Equal("Level2", EngineLoop.ActiveScene);
    }

    [Fact]
    public void StoryModeReopensTheSavedMissionAndStartsItsLevel()
    {
        // Missions 1 to 3 flown; the fourth (index 3) costs 2 energy and is flown over the second level.
        foreach (int m in new[] { 1, 2, 3 })
            ObscuredPrefs.SetInt("missin_" + m, 1);
        // The saved mission index 3 is what the hangar must reopen. Only its arrow is lit, and it
        // is named "Fourth Stage".
        ObscuredPrefs.SetInt("LastStoryMission", 3);
        ToHangar();
        Open("BattleButton");
        Assert.True(Find<Button>("levelStoryButton3").interactable);
        // Mission 4 is the one after the saved mission, so its button stays shut.
        Assert.False(Find<Button>("levelStoryButton4").interactable);
        Assert.Equal(new[] { "levelSelectorArrow3" }, Enumerable.Range(0, 10).Select(i => "levelSelectorArrow" + i).Where(Active));
        Assert.Equal("Fourth Stage", TextOf("nameOfLevelTextStoryMode"));

        // Another mission's button picks that one; the saved one's button picks it again.
        Tap("levelStoryButton0");
        Assert.Equal("First Stage", TextOf("nameOfLevelTextStoryMode"));
        Tap("levelStoryButton3");

        Tap("StoryModeStartButton");
        Run("wait 3");
        // Mission index 3 costs two energy: 10 − 2 = 8.
        Assert.Equal("8", TextOf("EnergyText"));
        Assert.True(Data.storyMode);
        Tap("TapToStart");
        Assert.Equal("Level2", EngineLoop.ActiveScene);
    }

    [Fact]
    public void StoryMissionShortOfEnergyCannotStart()
    {
        ToHangar();
        Open("BattleButton");
        // Spending all 10 energy before the tap makes the story mission refuse to start. Its start
        // button stays non-interactable.
        SpendEnergy(10);
        Tap("levelStoryButton0");
        Assert.Contains("Message: Your energy is not enough", Log);
        Assert.False(Find<Button>("StoryModeStartButton").interactable);
    }

    // ---- 12 energy ----

    [Fact]
    public void EmptyEnergyRefillsBackInTheHangarAfterTheWaitAndByVideo()
    {
        ToHangar();
        SpendEnergy(10);
        Run("wait 0.1");
        Assert.Equal("0", TextOf("EnergyText"));
        int now = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
        // The time is stored when energy reaches zero. The range allows one second between that
        // store and this reading.
        Assert.InRange(ObscuredPrefs.GetInt("lastDay"), now - 1, now);
        Open("BattleButton");
        Tap("Level1Button");
        Assert.Contains(NotEnoughEnergy, Log);

        Run("wait 2");
        // The refill is checked when the hangar loads again, after two seconds have passed since
        // the stored time.
        ReloadHangar();
        Assert.Equal("10", TextOf("EnergyText"));
        Assert.Contains("Message: ﺪﺷ ﺮﭘ ﺎﻤﺷ ﯼﮊﺮﻧﺍ ﺢﻄﺳ", Log);

        // 10 − 3 = 7 before the video. The reward brings the count back to 10 and also saves 10
        // under EnergyFull.
        SpendEnergy(3);
        Run("click EnergyVideoButton", "wait 3");
        Assert.Equal("10", TextOf("EnergyText"));
        Assert.Equal(10, ObscuredPrefs.GetInt("EnergyFull"));
    }

    [Fact]
    public void OfflineTheBattleButtonStaysShut()
    {
        ToHangar(offline: true);
        Open("BattleButton");
        // Energy is still full at 10, so the shut StartBattle button comes from being offline, not
        // from a lack of energy.
        Assert.Equal("10", TextOf("EnergyText"));
        Assert.False(Find<Button>("StartBattle").interactable);

        // The video's load fails, and its loading overlay goes.
        SpendEnergy(3);
        Run("click EnergyVideoButton", "wait 1");
        // When the video load fails, the loading overlay still has to close, or it would keep
        // blocking the menu.
        Assert.False(Active("MiddleLoadingPanel"));
    }

    // ---- 10 settings ----

    [Fact]
    public void SettingsAreKeptAndShownOnTheSwitchesNextTime()
    {
        // AudioListener.pause is global and outlives the scene. It is reset here and again at the
        // end, so no other test starts muted.
        AudioListener.pause = false;
        ToHangar();
        Open("SettingsButton");
        var s = Object.FindObjectOfType<SettingMenu>();
        Assert.False(s.onlineHandler.isOn);
        Assert.True(s.soundHandler.isOn && s.musicHandler.isOn && s.Quality.isOn && !s.invertHandler.isOn && !s.accelatorHandler.isOn);

        // After these taps sound and music are off, invert and accelerometer are on, and medium
        // quality is stored as 1.
        Run("click SoundSwitch", "click MusicSwitch", "click InvertSwitch", "click AccelerometerSwitch", "click MediumQualityButton");
        Assert.True(AudioListener.pause && s.menuMusic.mute);
        Assert.Equal(1, ObscuredPrefs.GetInt("QualityGrapics"));

        // After the reload the switches must read their states back from the saved prefs,
        // including the on/off graphics of each switch.
        ReloadHangar();
        Open("SettingsButton");
        s = Object.FindObjectOfType<SettingMenu>();
        Assert.True(!s.soundHandler.isOn && !s.musicHandler.isOn && !s.Quality.isOn && s.invertHandler.isOn && s.accelatorHandler.isOn);
        Assert.True(s.menuMusic.mute);
        Assert.True(s.invertHandler.onGraphic.activeSelf && !s.invertHandler.offGraphic.activeSelf);
        Run("click SoundSwitch", "click QualitySwitch");
        Assert.True(!AudioListener.pause && s.soundHandler.isOn);
        // Turning the quality switch back on stores 2.
        Assert.Equal(2, ObscuredPrefs.GetInt("QualityGrapics"));

        // Online on asks to sign in; off stores that the player chose to stay off.
        Run("click OnlineSwitch");
        Assert.True(Active("ButtonPopUpPanel"));
        Assert.True(s.onlineHandler.onGraphic.activeSelf);
        Run("click CloseButton", "click OnlineSwitch");
        // Switching online on and then off again without signing in stores 2.
        Assert.Equal(2, ObscuredPrefs.GetInt("ActiveSignInGoogle"));
        AudioListener.pause = false;
    }

    // ---- 9 camera views, photo mode, sharing, follow rewards ----

    [Fact]
    public void CameraGoesToEachViewAndPhotoModeOrbitsTheAircraft()
    {
        ToHangar();
        var cam = CameraMenuFunction.Instance;
        Run("click WeaponsButton", "wait 3");
        // A 0.05 tolerance allows for the camera's move still easing in after 3 seconds.
        Assert.True(Vector3.Distance(cam.transform.position, cam.weaponSectionPosition.position) < 0.05f);
        Run("click MainSectionButton", "wait 3");
        Assert.True(Vector3.Distance(cam.transform.position, cam.mainWeaponPos.position) < 0.05f);
        Open("WeaponBackButton");

        Run("click FreeCamButton");
        Assert.True(Find<Button>("PhotoButton").interactable);
        // In free camera mode the photo button is enabled and the shop is disabled. Going back
        // reverses both.
        Assert.False(Find<Button>("ShopButton").interactable);
        Run("wait 3");
        Assert.True(cam.goToViewFree);
        // The last argument is a decimal precision. The orbit radius must equal cam.distance to
        // three decimal places.
        Assert.Equal(cam.distance, Vector3.Distance(cam.transform.position, cam.target.position), 3);

        Run("click PhotoBackButton", "wait 3");
        Assert.True(Vector3.Distance(cam.transform.position, cam.mainMenuPosition.position) < 0.05f);
        Assert.True(Find<Button>("ShopButton").interactable);
        Assert.False(Find<Button>("PhotoButton").interactable);
    }

    [Fact]
    public void ScreenshotIsSharedWithTheWatermarkAndThePromoPictureIsAttached()
    {
        // The promo picture is written at the hangar's start under the name the shares attach.
        System.IO.File.Delete(System.IO.Path.Combine(Application.persistentDataPath, "SharePicture_ENLow.JPG"));
        ToHangar();
        Run("click FreeCamButton", "wait 3");
        Tap("PhotoButton");
        // During the capture the watermark is shown and the back button is hidden. After the 2 s
        // wait, both are restored.
        Assert.True(Active("WaterMarker") && !Active("PhotoBackButton"));
        Run("wait 2");
        Assert.Contains(Log, l => l.StartsWith("[share] ShareSheet") && l.Contains("a screenshot"));
        Assert.Contains("Message: Share screen shot", Log);
        Assert.False(Active("WaterMarker"));
        Assert.True(Find<Button>("PhotoButton").interactable && Active("PhotoBackButton"));

        Run("click ShareButton");
        // The share line must name the promo file and must not say "missing", which confirms the
        // file written at the start exists.
        Assert.Contains(Log, l => l.StartsWith("[share] ShareSheet") && l.Contains("SharePicture_ENLow.JPG") && !l.Contains("missing"));
    }

    [Fact]
    public void FollowAndFacebookRewardsAreGivenOnce()
    {
        ToHangar();
        Run("click InstagramButton");
        // Coins start at 2000. Each follow reward adds 500, so a second Telegram tap adds nothing
        // and the total stays 3000.
        Assert.Equal(2500, (int)Data.Coin);
        Run("click TelegramButton", "click TelegramButton");
        Assert.Equal(3000, (int)Data.Coin);

        ReloadHangar();
        // The claimed Instagram reward is remembered across a reload, so its button stays shut.
        Assert.False(Find<Button>("InstagramButton").interactable);
    }

    // ---- 21 language ----

    [Fact]
    public void TheEnglishAndTheFarsiBuildShowTheirTextsFontsAndPictures()
    {
        ToHangar();
        Open("BattleButton");
        Text price = Find<Text>("Level2PriceLabel");
        Assert.Equal("Open the second stage\nfor 400 gold", price.text);
        // The English build uses the English font and left alignment. The Farsi build switches to
        // right alignment and negative line spacing.
        Assert.Equal(("englisi", TextAnchor.MiddleLeft), (price.font.name, price.alignment));
        Assert.True(price.lineSpacing > 0);
        Assert.Equal("englishSprite", Find<Image>("ModeTitleImage").sprite.name);

        Scenes.Farsi = true;
        // Setting the Farsi flag has an effect only after the restart, which reloads the hangar
        // with that build's assets.
        RestartToHangar();
        Run("click ShareSocialButton");
        Assert.Contains(Log, l => l.StartsWith("[share] SocialShareSheet") && l.Contains("SharePicture_FRLow.JPG") && !l.Contains("missing"));
        Open("SettingsButton");
        // The expected label comes from the same conversion call, not from a literal.
        Assert.Equal(Fa.faConvert("صدا"), TextOf("SoundSwitchLabel"));
        Open("SettingsBackButton");
        Open("BattleButton");
        price = Find<Text>("Level2PriceLabel");
        Assert.Equal(("farsi", TextAnchor.MiddleRight), (price.font.name, price.alignment));
        Assert.True(price.lineSpacing < 0);
        Assert.Equal("farsiSprite", Find<Image>("ModeTitleImage").sprite.name);
        Tap("Level1Button");
        Assert.Equal("ﻝﻭﺍ ﻪﻠﺣﺮﻣ", TextOf("nameOfLevelText"));
        Tap("StartBattle");
        Run("wait 3");
        // The TapToStart image also switches to the Farsi sprite.
        Assert.Equal("farsi", Find<Image>("TapToStart").sprite.name);
    }
}
