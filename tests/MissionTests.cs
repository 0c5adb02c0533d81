// Missions on the commands a player would type: the first launch's battle and the hangar tutorial after it (job 15),
// the survival mission (job 13), a story mission (job 14), and the level lighting with the runway cinematics (job 22).
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using GameStart;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class MissionWorld : TestWorld
{
    // A fixed random sequence, and the touch controls let go.
    protected MissionWorld()
    {
        Random.InitState(7);
        foreach (string button in new[] { "TakeOff", "Landing", "PuseButton", "MachinGunFire", "MainWeaponFire", "AntiMissileFire" })
            ControlFreak2.CF2Input.Release(button);
        ControlFreak2.CF2Input.SetAxis("Horizontal", 0f);
        ControlFreak2.CF2Input.EndFrame();
    }

    protected static GameController Game => Object.FindObjectOfType<GameController>();
    protected static GameObject Player => GameObject.Find("Player");

    /// <summary>From the hangar, taps the first survival stage (until it comes by day, when asked) and starts it.</summary>
    protected static void StartSurvival(bool day = false)
    {
        Run("click BattleButton", "wait 1", "click Level1Button");
        for (int i = 0; day && !Data.dayMode && i < 20; i++) Run("click Level1Button");
        Run("click StartBattle", "wait 2.5", "click TapToStart", "wait 0.5");
        Assert.Equal("Level1", EngineLoop.ActiveScene);
    }

    /// <summary>From the hangar, picks a story mission with its button and starts it.</summary>
    protected static void StartStory(int mission)
    {
        Run("click BattleButton", "wait 1", "click levelStoryButton" + mission, "click StoryModeStartButton", "wait 2.5", "click TapToStart", "wait 0.5");
    }
}

public class MissionTests : MissionWorld
{
    [Fact]
    public void AFreshInstallFliesTheFirstBattleWithHintsThenTheHangarTutorialRunsAndEndsForGood()
    {
        ToQuestion(fresh: true);
        Answer(yes: false);
        Run("wait 6");
        Assert.Equal(("Level1", "Press TAKE OFF to leave the runway"), (EngineLoop.ActiveScene, TextOf("Hint")));
        Run("press TakeOff", "release TakeOff", "wait 4", "press MainWeaponFire", "wait 4", "release MainWeaponFire");
        Assert.Equal(1, (int)Game.enemyDeathInGame);
        Assert.True(GameObject.Find("WaveSpawnerFirstLunch") != null && Active("FireArrow"));
        Run("press Landing", "release Landing", "wait 24");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);

        Run("click CollectButton");
        Assert.True(Active("TutorialStepPanel0"));
        Assert.False(GameObject.Find("TutorialNext0").GetComponent<Button>().interactable);
        Run("wait 1");
        Assert.Equal("Welcome to the hangar, pilot!", TextOf("TutorialHint0"));
        for (int i = 0; i < 9; i++)
            Run("click TutorialNext" + i, "wait 1.1");
        Assert.Equal(new[] { "TutorialStepPanel11" }, Enumerable.Range(0, 13).Select(i => "TutorialStepPanel" + i).Where(Active));
        Assert.Equal(12, MenuFuction.instance.currentPageIndex);
        Run("click TutorialNext9", "wait 1.1", "click TutorialEnd");
        Assert.Equal(1, ObscuredPrefs.GetInt("PassTutorial"));
        Assert.False(Active("TutorialPanel"));

        // The next mission's summary brings it no more.
        FinishMission(0, 0, 0);
        Run("click CollectButton");
        Assert.False(Active("TutorialPanel"));
    }

    [Fact]
    public void SurvivalMissionIsFoughtPausedAndLandedThenTheHangarCountsIt()
    {
        ToHangar();
        StartSurvival();
        Assert.Equal(Scenes.BandSpawn(0), Player.transform.position);

        Run("press TakeOff", "release TakeOff", "wait 4");
        Assert.True(Player.transform.position.y > 30f);
        Run("axis Horizontal 0.5", "wait 1", "axis Horizontal 0");
        Assert.True(Player.transform.forward.x > 0.05f);

        // The gun fires and locks the aim assist; missiles home on the first wave's jet.
        Run("press MachinGunFire", "wait 0.5");
        Assert.Contains(Object.FindObjectsOfType<SolvoVik.DamageBase>(), d => d.name == "PlayerBullet(Clone)");
        Assert.True(LockAbility.inst.lockAbilitybool);
        Run("release MachinGunFire");
        Run("press MainWeaponFire", "wait 5", "release MainWeaponFire");
        Assert.Equal(1, (int)Game.enemyDeathInGame);
        Assert.True(Game.enemyF16InGame > 0 && Game.xpGame > 0 && Game.coinGame > 0);
        Assert.Equal(Game.scoreGame.ToString(), TextOf("ScoreText"));

        Run("press AntiMissileFire", "wait 0.5", "release AntiMissileFire");
        Assert.Equal(1995, (int)Data.Coin);
        Assert.Equal("- 5 COIN", TextOf("AntimissileWeaponCoin"));

        // Pause: music off in the settings, 3 gold to 60 coins, resume.
        Data.Gold = 10;
        Run("press PuseButton", "release PuseButton");
        Assert.Equal(0f, Time.timeScale);
        Run("click SettingButton", "click MusicOffButton", "click SettingBackButton");
        Assert.True(Game.MusicSource.mute);
        Assert.Equal(0, ObscuredPrefs.GetInt("MusicSetting"));
        Run("click CoinShopButton", "slide GoldToCoinSlider 3", "click BuyCoinToGold");
        Assert.Equal(7, (int)Data.Gold);
        Assert.Equal(2055, (int)Data.Coin);
        Assert.Equal("3 Change To 60", TextOf("MassageCoinText"));
        Run("click CoinMassageOkButton", "click CoinBackButton", "press PuseButton", "release PuseButton");
        Assert.Equal(1f, Time.timeScale);

        // Over the landing zone: glide, roll out, "MISSION COMPLETE", the hangar.
        Run("press Landing", "release Landing", "wait 12");
        Assert.True(Game.gameOverPanel.activeSelf);
        Run("wait 6");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
        Assert.Equal(1, (int)Data.enemyDeathTotal);
        Assert.True(Data.airEnemyDeath > 0 && Data.coinNow > 0);
        Assert.Equal((int)Data.scorePlayerGame, (int)Data.highScoreLevel1);
        Run("wait 6");
        Assert.Equal((Data.coinNow.ToString(), Data.scorePlayerGame.ToString(), Data.xpGameNow.ToString()), (TextOf("CoinEndGame"), TextOf("ScoreEndGame"), TextOf("XpEndGame")));
    }

    [Fact]
    public void StoryMissionRunsItsWavesAndMessagesThenSavesTheNextMission()
    {
        ToHangar();
        StartStory(0);
        Assert.Equal("Level1", EngineLoop.ActiveScene);
        // Story flags alone: the story's day lightmaps, not survival's.
        Assert.True(Data.storyMode && !Data.survivalMode);
        Assert.Equal("m_lightMapSize1.m_lightmapArray", LightmapSettings.lightmaps[1].lightmapColor.name);
        Assert.True(Player.transform.position.y > 100f);
        Run("wait 1.5");
        Assert.Equal("Mission 1: Border Patrol", TextOf("MassageOne"));

        Run("press MainWeaponFire", "wait 5", "release MainWeaponFire", "wait 2");
        Assert.Equal(1, (int)Game.enemyDeathInGame);
        Assert.Equal(1, ObscuredPrefs.GetInt("missin_1"));
        Assert.Equal(1, ObscuredPrefs.GetInt("LastStoryMission"));

        Run("wait 5");
        Assert.Equal("Mission complete. Good work, commander.", TextOf("MassageOne"));
        Run("wait 10");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
        Assert.Equal(1, (int)Data.mission[1]);
    }

    [Fact]
    public void RunwayCinematicsPlayByDayAndNightBringsItsLightmapsWaterAndRain()
    {
        // Story missions 1 to 3 flown before.
        foreach (int m in new[] { 1, 2, 3 })
            ObscuredPrefs.SetInt("missin_" + m, 1);
        ToHangar();
        // A survival mission is flown by day: the take-off rail, the follow camera, the landing rail.
        StartSurvival(day: true);
        Assert.Equal("levelDay", RenderSettings.skybox.name);
        Assert.Equal("m_lightMapSize3.m_lightmapArray", LightmapSettings.lightmaps[1].lightmapColor.name);
        PressOnAFrameWithNoPhysicsStep("TakeOff");
        Run("wait 0.5");
        CameraFuctionPlayer cam = CameraFuctionPlayer.inst;
        Assert.True(cam.TakeOff);
        Assert.True(Vector3.Distance(cam.transform.position, cam.cinematicCamTakOff.nodes[0].position) < 20f);
        Run("wait 4");
        Assert.False(cam.TakeOff);
        Assert.True(Vector3.Distance(cam.transform.localPosition, new Vector3(0f, 5f, -20f)) < 1f);
        PressOnAFrameWithNoPhysicsStep("Landing");
        Run("wait 0.5");
        Assert.True(cam.landing);
        Assert.True(Vector3.Distance(cam.transform.position, cam.cinematicCamLanding.nodes[0].position) < 20f);
        Run("wait 18");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);

        // Story mission 4 is flown at night in Level2: night lightmaps and sky, no sun flare, dark water, rain.
        StartStory(3);
        Assert.Equal("Level2", EngineLoop.ActiveScene);
        var lights = Object.FindObjectOfType<SetLightmapsManually>();
        Assert.Equal("levelNight", RenderSettings.skybox.name);
        Assert.Null(lights.directionLight.flare);
        Assert.Equal("m_lightMapSize4.m_lightmapArray", LightmapSettings.lightmaps[0].lightmapColor.name);
        Assert.Equal("level2Mat0", lights.WaterChangeMat[0].material.name);
        Assert.False(lights.rainFX.emit);
        Run("wait 3");
        Assert.True(lights.rainFX.emit);
    }

    // Physics at 20 steps a second: the frames of the press and the release have no physics step.
    private static void PressOnAFrameWithNoPhysicsStep(string button)
    {
        Time.fixedDeltaTime = 0.05f;
        Run("press " + button, "release " + button);
        Time.fixedDeltaTime = EngineLoop.FrameTime;
    }

    [Fact]
    public void TheTakeOffButtonGoesTheLockAimsAndZoomsOnTheJetAheadAndTheRailPlaysAgain()
    {
        ToHangar();
        StartSurvival();
        ButtonFuction hud = ButtonFuction.inst;
        Run("wait 1", "press TakeOff", "release TakeOff");
        for (int i = 0; i < 40; i++)
        {
            Run("wait 0.016");
            Assert.False(hud.TakeOffButtom.enabled);
        }
        Run("wait 4");

        // A jet ahead: the aim finds it, and the gun's lock zooms in on it.
        Transform player = Player.transform;
        GameObject jet = (GameObject)Object.Instantiate(Object.FindObjectOfType<WaveSpawnerLoop>().waves[1].enemy, player.position + player.forward * 120f, player.rotation);
        Run("wait 0.016");
        Assert.Equal(jet, LockAbility.inst.AimObject);
        Run("press MachinGunFire", "release MachinGunFire", "wait 1");
        Assert.True(LockAbility.inst.maincameraPlayer.fieldOfView < 45f);

        // The gun switch in a scene without the AC-130 trackpad.
        hud.TrackPadAC130 = null;
        Run("press SwichGunPilot", "release SwichGunPilot");

        // The take-off rail played again, there and back: from its first node, bouncing at both ends.
        CameraFuctionPlayer cam = CameraFuctionPlayer.inst;
        cam.isLooping = cam.pingPong = true;
        cam.ActiveTakeOff();
        Run("wait 0.5");
        Assert.True(Vector3.Distance(cam.transform.position, cam.cinematicCamTakOff.nodes[0].position) < 20f);
        Run("wait 7");
        Assert.True(cam.TakeOff && !cam.isReversed);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
