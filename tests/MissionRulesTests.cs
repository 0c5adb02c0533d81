// The rules the missions rest on: the level band picks the spawn slot, the saved wave resumes a band, the wave sets
// the enemies' level, damage kills once and rewards, the enemies fight back, and the first launch's waves (the boot of a
// fresh install opens them) end the mission through GameOverPlay. Other levels are loaded with the state the hangar leaves.
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameStart;
using SolvoVik;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionRulesTests : MissionWorld
{
    /// <summary>
    /// Story mode is switched off before the scene loads; 0.2 seconds of frames pass before the
    /// lookup, and the first WaveSpawnerLoop found is returned, or null when the scene has none.
    /// </summary>
    private static WaveSpawnerLoop LoadSurvival(string scene = "Level1")
    {
        Data.DeActiveStoryMode();
        SceneManager.LoadScene(scene);
        Run("wait 0.2");
        return Object.FindObjectOfType<WaveSpawnerLoop>();
    }

    /// <summary>
    /// FindGameObjectsWithTag finds active objects only, so disabled objects with the tag are left
    /// out.
    /// </summary>
    private static GameObject[] Enemies() => GameObject.FindGameObjectsWithTag("Enemy");

    /// <summary>
    /// LookRotation turns the copy's forward (+z) along facing: placed 300 ahead on z with
    /// Vector3.back, the copy faces toward the player.
    /// </summary>
    private static GameObject Place(GameObject prefab, Vector3 at, Vector3 facing)
        => (GameObject)Object.Instantiate(prefab, at, Quaternion.LookRotation(facing));

    // Runs frames until a shot (not a flare) that owner fired at the player is in the air.
    private static bool Fires(GameObject owner, float seconds)
    {
        // Checks after each 0.1 seconds of game time, so a budget of 3 seconds gives about 30
        // checks.
        for (float t = 0f; t < seconds; t += 0.1f)
        {
            Run("wait 0.1");
            // Flares share the owner, so they are excluded by name; a TargetTag holding Player
            // marks a shot aimed at the player.
            if (Object.FindObjectsOfType<DamageBase>().Any(d => d.Owner == owner && d.name != "Flare(Clone)" && d.TargetTag.Contains("Player"))) return true;
        }
        return false;
    }

    [Fact]
    public void LevelBandPicksTheSpawnSlotAndStartsOnlyThatBandsSpawner()
    {
        ToHangar();
        // Each tuple is player level, stage and expected slot: levels 9 and 10 land in different
        // slots of Level1, 24 in slot 2, and 30 in Level2's slot 3.
        foreach (var (playerLevel, stage, slot) in new[] { (9, 1, 0), (10, 1, 1), (24, 1, 2), (30, 2, 3) })
        {
            Data.levelPlayer = playerLevel;
            WaveSpawnerLoop spawner = LoadSurvival("Level" + stage);
            Assert.Equal(Scenes.BandSpawn(slot), Player.transform.position);
            // Exactly one active WaveSpawnerLoop is found, the one of the chosen band.
            Assert.Single(Object.FindObjectsOfType<WaveSpawnerLoop>());
            // currentLevel counts four slots per stage: Level2 slot 3 gives 4*1+3+1 = 8, Level1
            // slot 0 gives 1.
            Assert.Equal(4 * (stage - 1) + slot + 1, spawner.currentLevel);
        }
    }

    [Fact]
    public void SavedWaveResumesTheBandAndPastTheLastOneEndlessJetsComeAtTheWavesLevel()
    {
        ToHangar();
        // WaveComplete1 holds the saved wave for Level1; at 3, nine seconds in, the counter reads
        // 3 and the enemies are exactly one F18 copy and one J37 copy.
        ObscuredPrefs.SetInt("WaveComplete1", 3);
        LoadSurvival();
        Run("wait 9");
        Assert.Equal("3", TextOf("WaveCounter"));
        Assert.Equal(new[] { "F18 (Enemy)(Clone)", "J37 (Enemy)(Clone)" }, Enemies().Select(e => e.name).OrderBy(n => n));

        // Saved at the last scripted wave: that wave is played, not skipped.
        ObscuredPrefs.SetInt("WaveComplete1", 5);
        WaveSpawnerLoop spawner = LoadSurvival();
        Run("wait 10");
        // finisheWave still false means the spawner is playing its scripted waves.
        Assert.False(spawner.finisheWave);
        Assert.Contains("Mig31 (Enemy)(Clone)", Enemies().Select(e => e.name));

        // Past the scripted waves: endless jets, at the level of wave 30 (level 4).
        ObscuredPrefs.SetInt("WaveComplete1", 30);
        spawner = LoadSurvival();
        // finisheWave is already true right after loading, before any frame of play.
        Assert.True(spawner.finisheWave);
        Run("wait 11");
        WeaponController jet = Enemies().First().GetComponent<WeaponController>();
        // Level 4 selects lifeList[3], so the lists are read at the level minus one.
        Assert.Equal(4, jet.levelEnemy);
        Assert.Equal(jet.lifeList[3], jet.lifeEnemy);
        Assert.Equal(30, Data.waveMax);
    }

    [Fact]
    public void DamageKillsOnceAndTheKillIsScored()
    {
        ToHangar();
        WaveSpawnerLoop spawner = LoadSurvival();
        Transform player = Player.transform;

        // A gun round hurts the jet; the player's missiles kill it.
        GameObject jet = Place(spawner.waves[1].enemy, player.position + new Vector3(0f, 10f, 300f), Vector3.back);
        WeaponController stats = jet.GetComponent<WeaponController>();
        int life = stats.lifeEnemy;
        // SendMessage calls the jet's ApplyDamage, which lowers lifeEnemy by exactly the 10 given.
        jet.SendMessage("ApplyDamage", 10);
        Assert.Equal(life - 10, stats.lifeEnemy);
        // Two seconds with fire held destroy the jet; jet == null uses the engine's equality,
        // which is true for a destroyed object.
        Run("press MainWeaponFire", "wait 2", "release MainWeaponFire");
        Assert.True(jet == null);
        // The totals equal index 0 of each reward list, the entries for the first enemy level.
        Assert.Equal(stats.scoreList[0], (int)Game.scoreGame);
        Assert.Equal(stats.xpList[0], (int)Game.xpGame);
        Assert.Equal(stats.coinList[0], (int)Game.coinGame);
        Assert.True(Game.enemyF16InGame > 0);
        Assert.Equal(Game.scoreGame.ToString(), TextOf("ScoreText"));

        // Two deadly hits in one frame reward one kill.
        GameObject tank = Place(spawner.waves[4].enemyGround2, player.position + new Vector3(0f, 0f, 800f), Vector3.back);
        tank.SendMessage("ApplyDamage", 1000);
        tank.SendMessage("ApplyDamage", 1000);
        Run("wait 0.1");
        Assert.True(tank == null);
        // Two kills in all, the jet and the tank: the second 1000 hit on the dying tank adds none.
        Assert.Equal(2, (int)Game.enemyDeathInGame);
        Assert.True(Game.enemyMissileTankInGame > 0);
    }

    [Fact]
    public void EnemyJetsAttackThePlayerAndEvadeHisMissiles()
    {
        ToHangar();
        WaveSpawnerLoop spawner = LoadSurvival();
        // Taking off and flying 4 seconds puts the player in motion before the jet is placed 450
        // ahead of him, facing back at him.
        Run("press TakeOff", "release TakeOff", "wait 4");
        Transform player = Player.transform;
        GameObject jet = Place(spawner.waves[1].enemy, player.position + player.forward * 450f, -player.forward);
        DamageBase shot = null;
        // Polls every 0.05 seconds for up to 3 seconds for a shot of the jet aimed at the player
        // that is 150 to 250 units from him, one in flight and not yet at him.
        for (float t = 0f; t < 3f && shot == null; t += 0.05f)
        {
            Run("wait 0.05");
            shot = Object.FindObjectsOfType<DamageBase>().FirstOrDefault(d => d.Owner == jet && d.name != "Flare(Clone)" && d.TargetTag.Contains("Player")
                && Vector3.Distance(d.transform.position, player.position) is > 150f and < 250f);
        }
        Assert.True(shot != null);
        // The anti-missile clears the shots coming at the plane.
        Run("press AntiMissileFire", "release AntiMissileFire");
        // One press of the anti-missile leaves that shot destroyed.
        Assert.True(shot == null);

        // A missile in the air: the jet throws flares, speeds up or slows down.
        var motor = jet.GetComponent<EnemyMotor>();
        // Speed is read before the missile is fired, so a change shows as a value different from
        // this one.
        float speed = motor.airFighterSpeed;
        Run("press MainWeaponFire", "release MainWeaponFire", "wait 0.1");
        Assert.True(jet != null);
        bool flares = Object.FindObjectsOfType<DamageBase>().Any(d => d.Owner == jet && d.name == "Flare(Clone)");
        // 0.1 seconds after the launch the jet is alive and has either a flare of its own in the
        // scene or a new speed.
        Assert.True(flares || motor.airFighterSpeed != speed);
    }

    [Fact]
    public void AJetThatChangesStateAfterEvadingEvadesAgainWhenItsHoldEnds()
    {
        ToHangar();
        WaveSpawnerLoop spawner = LoadSurvival();
        GameObject jet = Place(spawner.waves[1].enemy, Player.transform.position + new Vector3(0f, 50f, 400f), Vector3.back);
        var motor = jet.GetComponent<EnemyMotor>();
        Run("wait 0.1");
        // A player missile stays in the air; the jet goes on to attack. Each evasion throws a flare or changes speed.
        new GameObject("Missile") { tag = "PlayerMissile" };
        float speed = motor.airFighterSpeed;
        var flares = new HashSet<DamageBase>();
        int evasions = 0;
        for (int i = 0; i < 60; i++)
        {
            Run("wait 0.1");
            // flares.Add keeps a flare that lasts several steps from counting twice; Count is used
            // instead of Any so that Add runs for every new flare in the step.
            bool flared = Object.FindObjectsOfType<DamageBase>().Count(d => d.Owner == jet && d.name == "Flare(Clone)" && flares.Add(d)) > 0;
            // A step counts one evasion whether it flared, changed speed or both; speed is read
            // again each step, so a single change is counted once.
            if (flared || motor.airFighterSpeed != speed) evasions++;
            speed = motor.airFighterSpeed;
        }
        // Over 6 seconds there are exactly two evasions: the first, and the one when the hold
        // after the state change ends.
        Assert.Equal(2, evasions);
    }

    [Fact]
    public void HeldAntiMissileFiresAtItsRateFromTwoLaunchPointsWithOneShellPoint()
    {
        ToHangar();
        LoadSurvival();
        var flares = Player.GetComponentInChildren<AntiMissileLauncher>();
        // Two launch points, the launcher's own transform and the player, with the launcher as the
        // only shell point.
        flares.MissileOuter = new[] { flares.transform, Player.transform };
        flares.ShellOuter = new[] { flares.transform };
        flares.Shell = new GameObject("Shell");
        Run("press AntiMissileFire", "wait 0.5", "release AntiMissileFire");
        // Holding fire 0.5 seconds gives five flare copies over both launch points together.
        Assert.Equal(5, Object.FindObjectsOfType<DamageBase>().Count(d => d.name == "Flare(Clone)"));
    }

    [Fact]
    public void TanksDriveTheirRouteAndShootThePlayerInRange()
    {
        ToHangar();
        WaveSpawnerLoop spawner = LoadSurvival();
        Vector3 start = Player.transform.position + new Vector3(0f, 0f, 450f);
        GameObject tank = Place(spawner.waves[2].enemyGround1, start, Vector3.back);
        // The route name is set right after Instantiate, before any frame has run.
        tank.GetComponent<TankAI>().waypointNameLevel = "WayPointEG1";
        // A second target, out of range, comes later in the list.
        new GameObject("FarTarget") { tag = "Player" }.transform.position = start + new Vector3(0f, 0f, 5000f);
        Run("wait 1");
        Assert.True(Vector3.Distance(start, tank.transform.position) > 5f);
        // Within 3 seconds the tank fires at the near player, although the far target also carries
        // the Player tag.
        Assert.True(Fires(tank, 3f));
    }

    [Fact]
    public void GoldChangedInFlightAndEveryKindOfKillAreSavedIntoTheTotals()
    {
        // A save from earlier games: 300 in jet kills, 50 in tank kills, and 10 gold.
        foreach (var (key, value) in new[] { ("TotalEnemyF16Death", 300), ("TotalAirEnemyDeath", 300), ("TotalEnemyMisTanDeath", 50), ("TotalGroundEnemyDeath", 50), ("Gold", 10) })
            ObscuredPrefs.SetInt(key, value);
        ToHangar();
        StartSurvival();
        // With the shop slider at 3, gold falls from 10 to 7 and the coin balance reads 2060.
        Run("press PuseButton", "release PuseButton", "click CoinShopButton", "slide GoldToCoinSlider 3", "click BuyCoinToGold");
        Assert.Equal((7, 2060), (ObscuredPrefs.GetInt("Gold"), ObscuredPrefs.GetInt("Coin")));
        // Closing the message and the shop and pressing pause again resumes play before the tank
        // is placed.
        Run("click CoinMassageOkButton", "click CoinBackButton", "press PuseButton", "release PuseButton");

        // A tank is destroyed, then the player dies; the summary is collected in the hangar.
        GameObject tank = Place(Object.FindObjectOfType<WaveSpawnerLoop>().waves[2].enemyGround1, Player.transform.position + new Vector3(0f, 0f, 800f), Vector3.back);
        tank.SendMessage("ApplyDamage", 1000);
        Run("wait 0.1");
        // The expected ground total is the saved 50 plus this mission's tank kills.
        int tanks = 50 + Game.enemyMissileTankInGame;
        Game.GameOverPlay();
        // The totals are read after the collect button of the hangar's summary; seven seconds are
        // given for the hangar to load.
        Run("click GoToHangerButton", "wait 7", "click CollectButton");
        string[] keys = { "TotalEnemyF16Death", "TotalAirEnemyDeath", "TotalEnemyMisTanDeath", "TotalGroundEnemyDeath" };
        // The air totals stay at 300, and both ground totals equal the same new sum.
        Assert.Equal(new[] { 300, 300, tanks, tanks }, keys.Select(k => ObscuredPrefs.GetInt(k)));
        // A later save keeps them.
        Data.Save();
        Assert.Equal(new[] { 300, 300, tanks, tanks }, keys.Select(k => ObscuredPrefs.GetInt(k)));
    }

    [Fact]
    public void EverySpawnerBringsTheCopyOfAnInactiveWaveEnemyToLifeAndLeavesTheTemplate()
    {
        // The first launch's second wave, a survival wave, a story wave.
        ToQuestion(fresh: true);
        Answer(yes: false);
        Run("wait 6");
        // An inactive object tagged Enemy becomes enemy2 of the first launch's second wave.
        GameObject template = Inactive();
        Object.FindObjectOfType<WaveSpawner>().waves[1].enemy2 = template;
        // Up to 12 rounds hit every enemy with 1000 damage and wait a second, stopping once a
        // Template(Clone) is found.
        for (int s = 0; s < 12 && !Enemies().Any(e => e.name == "Template(Clone)"); s++)
        {
            foreach (GameObject enemy in Enemies()) enemy.SendMessage("ApplyDamage", 1000);
            Run("wait 1");
        }
        Spawned(template);

        // For survival, the template becomes enemy of the second wave right after loading, and
        // seven seconds must bring its copy.
        LoadSurvival().waves[1].enemy = template = Inactive();
        Run("wait 7");
        Spawned(template);

        // The story mission starts from a reloaded hangar, and its first wave uses a new template.
        ReloadHangar();
        StartStory(0);
        Object.FindObjectOfType<WaveSpawnerStory>().waves[0].enemy = template = Inactive();
        Run("wait 5");
        Spawned(template);
    }

    private static GameObject Inactive()
    {
        // Being disabled, the template is missed by Enemies, so only its copies are found there.
        var template = new GameObject("Template") { tag = "Enemy" };
        template.SetActive(false);
        return template;
    }

    private static void Spawned(GameObject template)
    {
        // The template stays inactive while an active copy, found by tag, exists.
        Assert.False(template.activeSelf);
        Assert.Contains("Template(Clone)", Enemies().Select(e => e.name));
    }

    [Fact]
    public void FirstLaunchShowsTheHintsAndItsLastWaveEndsTheMissionThroughGameOverPlay()
    {
        ToQuestion(fresh: true);
        Answer(yes: false);
        Run("wait 6");
        Assert.Equal("Level1", EngineLoop.ActiveScene);
        Assert.True(Game.firstLunchBool);
        // The player starts at the first launch's point, and the first hint panel is present.
        Assert.Equal(Game.FirstLunchlevelTransform.position, Player.transform.position);
        Assert.True(GameObject.Find("TutorialPanel0") != null);

        // Hits every enemy with 1000 damage each second, for up to 30 seconds, until the game-over
        // panel shows.
        for (int s = 0; s < 30 && !Game.gameOverPanel.activeSelf; s++)
        {
            foreach (GameObject enemy in Enemies()) enemy.SendMessage("ApplyDamage", 1000);
            Run("wait 1");
        }
        Assert.True(Game.gameOverPanel.activeSelf && Game.goToHangerButton.activeSelf);
        // Three enemy kills end the launch; one player death is recorded and FirstLunche becomes
        // 1.
        Assert.Equal(3, (int)Game.enemyDeathInGame);
        Assert.Equal(1, (int)Data.playerDeathNow);
        Assert.Equal(1, ObscuredPrefs.GetInt("FirstLunche"));
        Run("click GoToHangerButton", "wait 1");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
    }

    [Fact]
    public void QuittingFromThePauseMenuEndsTheMissionAndTheNextOnePausesOnTheFirstPress()
    {
        ToHangar();
        StartSurvival();
        // Pause, main menu and confirm: the game-over panel shows at once, and five seconds later
        // the hangar scene is active.
        Run("press PuseButton", "release PuseButton", "click MainMenuButton", "click YesButton");
        Assert.True(Game.gameOverPanel.activeSelf);
        Run("wait 5");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);

        StartSurvival();
        Run("press PuseButton", "release PuseButton");
        // In the next mission one press pauses: timeScale is 0 and the pause menu is shown.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.pauseMenuUI.activeSelf);
    }
}
