// The hangar's modes: camera views and sharing (9), settings (10), mode selection (11), energy (12), language (21).
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ModesTests : TestWorld
{
    private const string NotEnoughEnergy = "Message: ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ";

    private static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    private static string TextOf(string name) => Find<Text>(name).text;

    private static bool Shown(string name) => GameObject.Find(name) != null;

    private static void Tap(string name) => Run("click " + name, "wait 0.1");

    // ---- 11 mode selection ----

    [Fact]
    public void SurvivalStageSpendsItsEnergyAndItsLevelLoadsOnTheTap()
    {
        ToHangar();
        Run("click ModeSelection.LevelSelected 1");
        Assert.Equal(("First Stage", "F4", "VULCAN21"), (TextOf("nameOfLevelText"), TextOf("airFighterNameText"), TextOf("machinGunNameText")));

        Tap("StartBattle");
        Run("wait 3");
        Assert.Equal("9", TextOf("EnergyText"));
        Assert.Equal(1, ObscuredPrefs.GetInt("levelnumber"));
        Assert.True(Data.survivalMode && !Data.storyMode);
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);

        Tap("TapToStart");
        Assert.Equal("Level1", EngineLoop.ActiveScene);
    }

    [Fact]
    public void SurvivalStagesAreFlownByDayAndByNight()
    {
        ToHangar();
        var modes = new HashSet<bool>();
        for (int i = 0; i < 40; i++)
        {
            Run("click ModeSelection.LevelSelected 1");
            modes.Add(Data.dayMode);
        }
        Assert.Equal(2, modes.Count);
    }

    [Fact]
    public void SecondStageOpensForFourHundredGoldAndCostsTwoEnergy()
    {
        ToHangar();
        Assert.False(Find<Button>("Level2Button").interactable);
        Run("click ModeSelection.BuyLevel2Gold", "wait 1");
        Assert.Contains("ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ", Object.FindObjectOfType<ModeSelection>().notEnoughCoinGold.text);
        Assert.Equal(7, MenuFuction.instance.currentPageIndex);
        Assert.Equal(0, ObscuredPrefs.GetInt("Level2Bouth"));

        Data.PlusGold(450);
        Run("click ModeSelection.BuyLevel2Gold");
        Assert.Equal(50, (int)Data.Gold);
        Assert.Equal(1, ObscuredPrefs.GetInt("Level2Bouth"));
        Assert.True(Find<Button>("Level2Button").interactable);
        Assert.False(Shown("Level2LockButton"));

        Tap("Level2Button");
        Tap("StartBattle");
        Run("wait 3");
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
        ObscuredPrefs.SetInt("LastStoryMission", 3);
        ToHangar();
        Assert.True(Find<Button>("levelStoryButton3").interactable);
        Assert.False(Find<Button>("levelStoryButton4").interactable);
        Assert.Equal(new[] { "levelSelectorArrow3" }, Enumerable.Range(0, 10).Select(i => "levelSelectorArrow" + i).Where(Shown));
        Assert.Equal("Fourth Stage", TextOf("nameOfLevelTextStoryMode"));

        Tap("StoryModeStartButton");
        Run("wait 3");
        Assert.Equal("8", TextOf("EnergyText"));
        Assert.True(Data.storyMode);
        Tap("TapToStart");
        Assert.Equal("Level2", EngineLoop.ActiveScene);
    }

    [Fact]
    public void StoryMissionShortOfEnergyCannotStart()
    {
        ToHangar();
        Run("click EnergyManager.DeceresFual 10", "click ModeSelection.LevelSelectedStoryMode 0");
        Assert.Contains("Message: Your energy is not enough", Log);
        Assert.False(Find<Button>("StoryModeStartButton").interactable);
    }

    // ---- 12 energy ----

    [Fact]
    public void EmptyEnergyRefillsBackInTheHangarAfterTheWaitAndByVideo()
    {
        ToHangar();
        Run("click EnergyManager.DeceresFual 10");
        Assert.Equal("0", TextOf("EnergyText"));
        int now = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
        Assert.InRange(ObscuredPrefs.GetInt("lastDay"), now - 1, now);
        Run("click ModeSelection.LevelSelected 1");
        Assert.Contains(NotEnoughEnergy, Log);

        Run("wait 2");
        ReloadHangar();
        Assert.Equal("10", TextOf("EnergyText"));
        Assert.Contains("Message: ﺪﺷ ﺮﭘ ﺎﻤﺷ ﯼﮊﺮﻧﺍ ﺢﻄﺳ", Log);

        Run("click EnergyManager.DeceresFual 3", "click EnergyManager.SeeVideoAndGetFual", "wait 3");
        Assert.Equal("10", TextOf("EnergyText"));
        Assert.Equal(10, ObscuredPrefs.GetInt("EnergyFull"));
    }

    [Fact]
    public void OfflineTheBattleButtonStaysShut()
    {
        ToHangar(offline: true);
        Assert.Equal("10", TextOf("EnergyText"));
        Assert.False(Find<Button>("StartBattle").interactable);
    }

    // ---- 10 settings ----

    [Fact]
    public void SettingsAreKeptAndShownOnTheSwitchesNextTime()
    {
        AudioListener.pause = false;
        ToHangar();
        var s = Object.FindObjectOfType<SettingMenu>();
        Assert.False(s.onlineHandler.isOn);
        Assert.True(s.soundHandler.isOn && s.musicHandler.isOn && s.Quality.isOn && !s.invertHandler.isOn && !s.accelatorHandler.isOn);

        Run("click SettingMenu.OffSound", "click SettingMenu.OffMusic", "click SettingMenu.OnInvert", "click SettingMenu.OnAccelator",
            "click SettingMenu.MediumQuality");
        Assert.True(AudioListener.pause && s.menuMusic.mute);

        ReloadHangar();
        s = Object.FindObjectOfType<SettingMenu>();
        Assert.True(!s.soundHandler.isOn && !s.musicHandler.isOn && !s.Quality.isOn && s.invertHandler.isOn && s.accelatorHandler.isOn);
        Assert.True(s.menuMusic.mute);
        Assert.True(s.invertHandler.onGraphic.activeSelf && !s.invertHandler.offGraphic.activeSelf);

        Run("click SettingMenu.OnlineStatus", "click SettingMenu.OnOnlineButton");
        Assert.True(Shown("ButtonPopUpPanel"));
        Assert.True(s.onlineHandler.onGraphic.activeSelf);
        Run("click SettingMenu.OflineStatus");
        Assert.Equal(2, ObscuredPrefs.GetInt("ActiveSignInGoogle"));
        AudioListener.pause = false;
    }

    // ---- 9 camera views, photo mode, sharing, follow rewards ----

    [Fact]
    public void CameraGoesToEachViewAndPhotoModeOrbitsTheAircraft()
    {
        ToHangar();
        var cam = CameraMenuFunction.Instance;
        Run("click CameraMenuFunction.WeaponSectionView", "wait 3");
        Assert.True(Vector3.Distance(cam.transform.position, cam.weaponSectionPosition.position) < 0.05f);

        Run("click CameraMenuFunction.ScreenShotView");
        Assert.True(Find<Button>("PhotoButton").interactable);
        Assert.False(Find<Button>("ShopButton").interactable);
        Run("wait 3");
        Assert.True(cam.goToViewFree);
        Assert.Equal(cam.distance, Vector3.Distance(cam.transform.position, cam.target.position), 3);

        Run("click CameraMenuFunction.MainMenuView", "wait 3");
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
        Tap("TakeShotButton");
        Assert.True(Shown("WaterMarker"));
        Run("wait 2");
        Assert.Contains(Log, l => l.StartsWith("[share] ShareSheet") && l.Contains("a screenshot"));
        Assert.Contains("Message: Share screen shot", Log);
        Assert.False(Shown("WaterMarker"));
        Assert.True(Find<Button>("TakeShotButton").interactable);

        Run("click ScreenShot.ShareImageAtPathUsingShareSheet");
        Assert.Contains(Log, l => l.StartsWith("[share] ShareSheet") && l.Contains("SharePicture_ENLow.JPG") && !l.Contains("missing"));
    }

    [Fact]
    public void FollowAndFacebookRewardsAreGivenOnce()
    {
        ToHangar();
        Run("click ScreenShot.IsntagramFollowing");
        Assert.Equal(2500, (int)Data.Coin);
        Run("click ScreenShot.FacebookTelegramShare", "click ScreenShot.FacebookTelegramShare");
        Assert.Equal(3000, (int)Data.Coin);

        ReloadHangar();
        Assert.False(Find<Button>("instagramButton").interactable);
    }

    // ---- 21 language ----

    [Fact]
    public void LanguageSwitchChangesTextsFontsAndPicturesBothWays()
    {
        ToHangar();
        Assert.Equal("SOUND", TextOf("SoundSwitchLabel"));
        Text price = Find<Text>("Level2PriceLabel");
        Assert.Equal("Open the second stage\nfor 400 gold", price.text);

        Run("click LocalizeBase.SetCurrentLanguage Farsi");
        Assert.Equal(Fa.faConvert("صدا"), TextOf("SoundSwitchLabel"));
        Assert.Equal(("farsi", TextAnchor.MiddleRight), (price.font.name, price.alignment));
        Assert.True(price.lineSpacing < 0);
        Assert.Equal("farsiSprite", Find<Image>("ModeTitleImage").sprite.name);
        Run("click ModeSelection.LevelSelected 1");
        Assert.Equal("ﻝﻭﺍ ﻪﻠﺣﺮﻣ", TextOf("nameOfLevelText"));
        Tap("StartBattle");
        Run("wait 3");
        Assert.Equal("farsi", Find<Image>("TapToStart").sprite.name);

        Run("click LocalizeBase.SetCurrentLanguage English");
        Assert.Equal("SOUND", TextOf("SoundSwitchLabel"));
        Assert.Equal(("englisi", TextAnchor.MiddleLeft), (price.font.name, price.alignment));
        Assert.True(price.lineSpacing > 0);
        Assert.Equal("englishSprite", Find<Image>("ModeTitleImage").sprite.name);
    }
}
