/*
 * Keeps the player's currencies, progress, kill counters, owned aircraft and weapons, and current
 * selections in one component that survives scene loads and is reached through the static
 * Instance. Each value is stored under its own ObscuredPrefs key. Start seeds defaults on a first
 * launch, and Load reads the keys back into fields and arrays, then lets a waiting first scene
 * activate and refreshes the menu. Per-game counters build up during play; GameOverFunction folds
 * them into lifetime totals, SaveScore stores them and pushes scores online, and ReasetValuGame
 * clears them for the next game. Purchase and Plus methods change fields, write their keys and,
 * when googleManager reports a signed-in user, call OpenSave(true).
 */
#region

using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Analytics;
using System;

#endregion

namespace GameDataManagment
{
    public class GameDataManager : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake by the first instance to wake; other scripts reach the stored values
        /// through it.
        /// </summary>
        public static GameDataManager Instance { get; set; } //  It's a static Singleton    
        
        /// <summary>
        /// Found in the scene by Awake when not assigned. Save, SaveScore, GoogleSaveFun,
        /// BuyAirFighter and BuyLevel2 read its userSignedIn flag to decide whether to call
        /// OpenSave(true).
        /// </summary>
        public SignToGoogle googleManager;
        /// <summary>
        /// Found on demand by LoadLevelCompleted in the "LoadingFirst" scene.
        /// </summary>
        public LoadFirstLevel loadFirstLevel;
        /// <summary>
        /// Animates menu numbers; it is looked up by the "MenuFuction" object name, so it only
        /// resolves while that object exists in the loaded scene.
        /// </summary>
        public SlidingText slideText;

        #region AllSave

        /// <summary>
        /// Both currencies are kept as obscured ints, so they are encrypted in memory, and they are
        /// stored under the "Gold" and "Coin" keys.
        /// </summary>
        public ObscuredInt Gold;
        public ObscuredInt Coin;

        /// <summary>
        /// Stored under "TotalXpPoint" and "LevelPlayer". Load gives levelPlayer 1 when no value is
        /// stored.
        /// </summary>
        public ObscuredInt totalXpPoint;
        public ObscuredInt levelPlayer;

        /// <summary>
        /// Lifetime score, stored by Save and SaveScore under "TotalScore".
        /// </summary>
        public ObscuredInt totalScore;

        /// <summary>
        /// Deaths in the current game; GameOverFunction adds it to playerTotalDeath and
        /// ReasetValuGame zeroes it.
        /// </summary>
        public ObscuredInt playerDeathNow; 
        public ObscuredInt playerTotalDeath;

        /// <summary>
        /// Current-game counters, all zeroed by ReasetValuGame. SaveScore sends scorePlayerGame to
        /// the daily and weekly online scores.
        /// </summary>
        public ObscuredInt coinNow;
        public ObscuredInt xpGameNow;
        public ObscuredInt scorePlayerGame;

        /// <summary>
        /// Kills in the current game; GameOverFunction adds it to enemyDeathTotal.
        /// </summary>
        public ObscuredInt enemyDeathNow;

        /// <summary>
        /// Lifetime kill count, stored under "TotalEnemyDeath".
        /// </summary>
        public ObscuredInt enemyDeathTotal;

        /// <summary>
        /// Lifetime kill counts per enemy type. They are read in Load, stored by Save and
        /// SaveScore, and summed by GameOverFunction.
        /// </summary>
        public ObscuredInt enemyF16;
        public ObscuredInt enemyJ37;
        public ObscuredInt enemyF18;
        public ObscuredInt enemyMig29;
        public ObscuredInt enemyMig31;

        /// <summary>
        /// Ground enemy types; GameOverFunction sums these three into groundEnemyDeath.
        /// </summary>
        public ObscuredInt enemyMissileLuncher;
        public ObscuredInt enemyMissileTank;
        public ObscuredInt enemyPAC;

        /// <summary>
        /// Derived totals, recomputed by GameOverFunction from the per-type counters and stored by
        /// SaveScore.
        /// </summary>
        public ObscuredInt airEnemyDeath;
        public ObscuredInt groundEnemyDeath;

        /// <summary>
        /// Running totals per level: HighScoreLevel adds each score to them instead of keeping a
        /// maximum.
        /// </summary>
        public ObscuredInt highScoreLevel1;
        public ObscuredInt highScoreLevel2;

        /// <summary>
        /// 1 once BuyLevel2 has run. Load reads "Level2Bouth" with a default of 0.
        /// </summary>
        public ObscuredInt level2Open;

        /// <summary>
        /// Indices of the current selections in the matching arrays, each stored by its Active
        /// method and read back by Load.
        /// </summary>
        public ObscuredInt airActive;
        public ObscuredInt machinGunActive;
        public ObscuredInt mainWeaponActive;
        public ObscuredInt secoWeaponActive;

        /// <summary>
        /// Selected feature names, stored as strings by ActiveFeature1 and ActiveFeature2.
        /// </summary>
        public ObscuredString featureActive1;
        public ObscuredString featureActive2;


        public ObscuredBool featureAntiMissileActive;
        public ObscuredBool featureFerindsActive;
        public ObscuredBool featureAC130Active;

        #endregion

        /// <summary>
        /// Inspector-filled catalogs. Load indexes them directly, so airFighter needs at least 13
        /// entries, mainWeapon at least 16 and machineGun at least 6, or Load throws an index
        /// error.
        /// </summary>
        public AriFighter[] airFighter;
        public MainWeapon[] mainWeapon;
        public SecondWeapon[] secondWeapon;
        public MachineGun[] machineGun;
        /// <summary>
        /// A single feature entry; BuyFeature and Load only touch its bought flag.
        /// </summary>
        public Featurs feature;

        /// <summary>
        /// Mirrors the stored "SecondWeaponBouth" flag; Load and GameOverFunction refresh it from
        /// storage.
        /// </summary>
        public ObscuredBool secondWeaponBouth;
        public ObscuredBool doubleMachinGun;


        /// <summary>
        /// Selected avatar, stored under "AvatarActive" and read back with a default of 0.
        /// </summary>
        public ObscuredInt avatarActive;


        #region AllText

        /// <summary>
        /// Main menu currency labels; Change looks them up by object name when either one is null.
        /// </summary>
        public Text goldText;
        public Text coinText;

        public Text machineGunAmmoText;
        public Text mainWeaponAmmoText;
        public Text secondWeaponAmmoText;

        public Text[] featursAmountText;

        #endregion

        #region Subscribe

        public ObscuredBool silverSubscribeBouthe;
        public ObscuredBool goldSubscribeBouthe;

        #endregion
        /// <summary>
        /// Last wave passed to getWaveNumber. It lives only in memory, while the per-level keys
        /// hold the stored copy.
        /// </summary>
        public int waveMax;


        #region GAME MODE

        /// <summary>
        /// Completion flags per story mission, 1 when done. Load needs at least 11 entries and
        /// always sets entry 0 to 1.
        /// </summary>
        public ObscuredInt[] mission;
        /// <summary>
        /// Last story mission saved; Load reads "LastStoryMission" with a default of 0.
        /// </summary>
        public ObscuredInt missionNumberActive;

        /// <summary>
        /// Kept opposite to each other by ActiveStoryMode and DeActiveStoryMode. Neither flag is
        /// stored in prefs.
        /// </summary>
        public bool storyMode;
        public bool survivalMode;

        public bool endGameActive;
        /// <summary>
        /// Set by DayModeActive and NightModeActive; memory only.
        /// </summary>
        public bool dayMode;

        #endregion


        /// <summary>
        /// When set in the inspector, Awake wipes both ObscuredPrefs and PlayerPrefs before Start
        /// runs.
        /// </summary>
        public bool deleteSave;


        /// <summary>
        /// Runs before Start, so a wipe here is seen by Start's first-launch check, and the
        /// defaults are seeded again.
        /// </summary>
        private void Awake()
        {
            // Only the first instance to wake becomes Instance; a later one leaves it unchanged.
            if (Instance == null)
            {
                Instance = this;
            }
            if (googleManager == null)
            {
                googleManager = (SignToGoogle) FindObjectOfType(typeof(SignToGoogle));
            }
            // Keeps this object alive across scene loads so the stored values outlive menu and
            // level changes.
            DontDestroyOnLoad(gameObject);
            if (deleteSave)
            {
                ObscuredPrefs.DeleteAll();
                PlayerPrefs.DeleteAll();
            }
        }

        /// <summary>
        /// A missing "FirstLunche" key reads as 0, so a fresh install or a wiped save takes this
        /// branch and gets the default values.
        /// </summary>
        private void Start()
        {
            if (ObscuredPrefs.GetInt("FirstLunche") == 0)
            {
                // The starting coin amount is set in the field and stored at once, so a later Load
                // reads 2000 back.
                Coin = 2000;
                ObscuredPrefs.SetInt("Coin", Coin);

                ObscuredPrefs.SetInt("InvertControll", 0);
                ObscuredPrefs.SetInt("Accelometer", 0);

                ObscuredPrefs.SetInt("SoundSetting", 1);
                ObscuredPrefs.SetInt("MusicSetting", 1);
                ObscuredPrefs.SetInt("QualityGrapics", 2);

                // Default selections are stored only as keys here. The fields mainWeaponActive and
                // secoWeaponActive pick them up on the next Load.
                ObscuredPrefs.SetInt("MainWeaponActive", 14);
                ObscuredPrefs.SetInt("SecondWeaponActive", 4);
                ObscuredPrefs.SetInt("SecondWeaponBouth", 1);

                // Starts the first session in survival mode; this flag is not stored.
                survivalMode = true;
            }
        }

        /// <summary>
        /// Does its work only in the "MainMenu 1" scene; anywhere else it does nothing, and that
        /// includes the Save that cloudSave would trigger.
        /// </summary>
        public void Change(bool cloudSave)
        {
            if (SceneManager.GetActiveScene().name == "MainMenu 1")
            {
                if (goldText == null || coinText == null)
                {
                    // Labels are found by object name, so they must exist in the menu scene under
                    // these names.
                    goldText = GameObject.Find("GoldTextMain").GetComponent<Text>();
                    coinText = GameObject.Find("CoinTextMain").GetComponent<Text>();
                }
                goldText.text = Gold.ToString();
                coinText.text = Coin.ToString();

                // Looked up again on every call so it points at the menu's current slider after a
                // scene reload.
                slideText = GameObject.Find("MenuFuction").GetComponent<SlidingText>();

                // Passes 0 so the level display is refreshed without adding experience.
                LevelUpManager.instance.UpdateXp(0);
                // Load passes false so reading the save does not write it straight back or start a
                // cloud save.
                if (cloudSave)
                {
                    Save();
                }
                Debug.Log("======================================= CHANGE GAME_DATA_MANAGER ==================================");
            }
        }


        #region Save And Load

        /// <summary>
        /// Writes currency, level, score, high score, per-type kill and avatar keys, then starts a
        /// cloud save when a user is signed in.
        /// </summary>
        public void Save()
        {
            ObscuredPrefs.SetInt("Gold", Gold);
            ObscuredPrefs.SetInt("Coin", Coin);

            ObscuredPrefs.SetInt("TotalXpPoint", totalXpPoint);
            ObscuredPrefs.SetInt("LevelPlayer", levelPlayer);

            ObscuredPrefs.SetInt("TotalScore", totalScore);

            ObscuredPrefs.SetInt("HIGHSCORELVL1", highScoreLevel1);
            ObscuredPrefs.SetInt("HIGHSCORELVL2", highScoreLevel2);


            ObscuredPrefs.SetInt("TotalEnemyDeath", enemyDeathTotal);

            ObscuredPrefs.SetInt("TotalEnemyF16Death", enemyF16);
            ObscuredPrefs.SetInt("TotalEnemyF18Death", enemyF18);
            ObscuredPrefs.SetInt("TotalEnemyJ37Death", enemyJ37);
            ObscuredPrefs.SetInt("TotalEnemyMig29Death", enemyMig29);
            ObscuredPrefs.SetInt("TotalEnemyMig31Death", enemyMig31);


            ObscuredPrefs.SetInt("TotalEnemyPACDeath", enemyPAC);
            ObscuredPrefs.SetInt("TotalEnemyMisLunDeath", enemyMissileLuncher);
            ObscuredPrefs.SetInt("TotalEnemyMisTanDeath", enemyMissileTank);

            ObscuredPrefs.SetInt("AvatarActive", avatarActive);

            if (googleManager.userSignedIn)
            {
                googleManager.OpenSave(true);
                Debug.Log("---------------------------------------- GOOOOOOOOGLE SAAAAVEEEEE GAME DATA  -----------------------------------------");
            }
            Debug.Log("---------------------------------------- SAVE GAME DATA COPLETELY -----------------------------------------");
        }

        /// <summary>
        /// Stores only the coin amount.
        /// </summary>
        public void SaveReload()
        {
            ObscuredPrefs.SetInt("Coin", Coin);
        }
        /// <summary>
        /// Used at the end of a game: stores the current-game results, including the derived air,
        /// ground and player death totals, then pushes scores online.
        /// </summary>
        public void SaveScore()
        {
            ObscuredPrefs.SetInt("Coin", Coin);
            ObscuredPrefs.SetInt("TotalScore", totalScore);
            ObscuredPrefs.SetInt("TotalXpPoint", totalXpPoint);

            ObscuredPrefs.SetInt("TotalEnemyDeath", enemyDeathTotal);

            ObscuredPrefs.SetInt("TotalEnemyF16Death", enemyF16);
            ObscuredPrefs.SetInt("TotalEnemyF18Death", enemyF18);
            ObscuredPrefs.SetInt("TotalEnemyJ37Death", enemyJ37);
            ObscuredPrefs.SetInt("TotalEnemyMig29Death", enemyMig29);
            ObscuredPrefs.SetInt("TotalEnemyMig31Death", enemyMig31);

            ObscuredPrefs.SetInt("TotalEnemyMisLunDeath", enemyMissileLuncher);
            ObscuredPrefs.SetInt("TotalEnemyMisTanDeath", enemyMissileTank);
            ObscuredPrefs.SetInt("TotalEnemyPACDeath", enemyPAC);

            ObscuredPrefs.SetInt("TotalAirEnemyDeath", airEnemyDeath);
            ObscuredPrefs.SetInt("TotalGroundEnemyDeath", groundEnemyDeath);
            ObscuredPrefs.SetInt("TotalPlayerDeath", playerTotalDeath);

            // connectToPlayfab is checked first so the profile chain is only read when connected.
            // A null DisplayName skips the online score updates: the total, and this game's score on
            // the daily and weekly boards.
            if (AccountInfo.connectToPlayfab && AccountInfo.instance.InfoFab.PlayerProfile.DisplayName != null)
            {
                AccountInfo.Instance.UpdateTotalScore();
                AccountInfo.Instance.UpdateDataInfoDayliWeeklyScore(scorePlayerGame);
            }

            if (googleManager.userSignedIn)
            {
                googleManager.OpenSave(true);
            }
        }

        /// <summary>
        /// Starts a cloud save of what is already stored, without writing any field first.
        /// </summary>
        public void GoogleSaveFun()
        {
            if (googleManager.userSignedIn)
            {
                googleManager.OpenSave(true);
            }
        }

        /// <summary>
        /// Folds the current game into lifetime totals and must run once per game, before
        /// ReasetValuGame clears the counters. For example, enemyDeathTotal 40 with enemyDeathNow 5
        /// becomes 45, and running it twice would add the 5 twice.
        /// </summary>
        public void GameOverFunction()
        {
            enemyDeathTotal += enemyDeathNow;
            playerTotalDeath += playerDeathNow;

            // Air and ground totals are the sums of their per-type totals, which already hold this
            // game's kills. For example, F16 3, F18 1 and the other air types 0 give airEnemyDeath 4.
            airEnemyDeath = enemyF16 + enemyF18 + enemyJ37 + enemyMig29 + enemyMig31;
            groundEnemyDeath = enemyMissileLuncher + enemyMissileTank + enemyPAC;

            // Refreshes the in-memory flag from storage, since a purchase during play may have
            // changed the stored value.
            secondWeaponBouth = ObscuredPrefs.GetInt("SecondWeaponBouth") == 1;
        }
        /// <summary>
        /// Clears the per-game counters so the next game starts from zero.
        /// </summary>
        public void ReasetValuGame()
        {

            coinNow = 0;
            scorePlayerGame = 0;
            xpGameNow = 0;
            enemyDeathNow = 0;
            playerDeathNow = 0;

            // enemyF16 through enemyPAC hold the lifetime totals, as Load, Save and SaveScore treat
            // them, so they are not reset here.
        }

        /// <summary>
        /// Stores experience and level together so they stay in step.
        /// </summary>
        public void SaveXpPoint()
        {
            ObscuredPrefs.SetInt("TotalXpPoint", totalXpPoint);
            ObscuredPrefs.SetInt("LevelPlayer", levelPlayer);
        }

        /// <summary>
        /// Records the reached wave for levels 1 to 8 under "WaveComplete" plus the level number.
        /// For example, _Level 3 and _Wave 7 store 7 under "WaveComplete3". Any other level only
        /// updates waveMax.
        /// </summary>
        public void getWaveNumber(int _Wave, int _Level)
        {
            waveMax = _Wave;
            Debug.Log("GameData ----------> " + waveMax);

            switch (_Level)
            {
                case 1:
                    ObscuredPrefs.SetInt("WaveComplete1", _Wave);
                    break;
                case 2:
                    ObscuredPrefs.SetInt("WaveComplete2", _Wave);
                    break;
                case 3:
                    ObscuredPrefs.SetInt("WaveComplete3", _Wave);
                    break;
                case 4:
                    ObscuredPrefs.SetInt("WaveComplete4", _Wave);
                    break;
                case 5:
                    ObscuredPrefs.SetInt("WaveComplete5", _Wave);
                    break;
                case 6:
                    ObscuredPrefs.SetInt("WaveComplete6", _Wave);
                    break;
                case 7:
                    ObscuredPrefs.SetInt("WaveComplete7", _Wave);
                    break;
                case 8:
                    ObscuredPrefs.SetInt("WaveComplete8", _Wave);
                    break;
            }
        }

        /// <summary>
        /// Adds score to the level's running total and stores it. For example, highScoreLevel1 100
        /// and score 30 give 130. Levels other than 1 and 2 are ignored.
        /// </summary>
        public void HighScoreLevel(int lvl, int score)
        {
            switch (lvl)
            {
                case 1:
                    highScoreLevel1 += score;
                    ObscuredPrefs.SetInt("HIGHSCORELVL1", highScoreLevel1);
                    break;
                case 2:
                    highScoreLevel2 += score;
                    ObscuredPrefs.SetInt("HIGHSCORELVL2", highScoreLevel2);

                    break;
            }
        }

        /// <summary>
        /// Rebuilds all in-memory state from prefs. Missing keys read as 0 unless a default is
        /// given, so a fresh save yields zero counters, level 1 and only the index-0 items owned.
        /// </summary>
        public void Load()
        {

            Gold = ObscuredPrefs.GetInt("Gold");
            Coin = ObscuredPrefs.GetInt("Coin");

            totalXpPoint = ObscuredPrefs.GetInt("TotalXpPoint");
            levelPlayer = ObscuredPrefs.GetInt("LevelPlayer", 1);

            totalScore = ObscuredPrefs.GetInt("TotalScore");

            level2Open = ObscuredPrefs.GetInt("Level2Bouth", 0);

            highScoreLevel1 = ObscuredPrefs.GetInt("HIGHSCORELVL1");
            highScoreLevel2 = ObscuredPrefs.GetInt("HIGHSCORELVL2");


            enemyDeathTotal = ObscuredPrefs.GetInt("TotalEnemyDeath");
            playerTotalDeath = ObscuredPrefs.GetInt("TotalPlayerDeath");

            enemyF16 = ObscuredPrefs.GetInt("TotalEnemyF16Death");
            enemyF18 = ObscuredPrefs.GetInt("TotalEnemyF18Death");
            enemyJ37 = ObscuredPrefs.GetInt("TotalEnemyJ37Death");
            enemyMig29 = ObscuredPrefs.GetInt("TotalEnemyMig29Death");
            enemyMig31 = ObscuredPrefs.GetInt("TotalEnemyMig31Death");
            enemyMissileLuncher = ObscuredPrefs.GetInt("TotalEnemyMisLunDeath");
            enemyMissileTank = ObscuredPrefs.GetInt("TotalEnemyMisTanDeath");
            enemyPAC = ObscuredPrefs.GetInt("TotalEnemyPACDeath");

            airEnemyDeath = ObscuredPrefs.GetInt("TotalAirEnemyDeath");
            groundEnemyDeath = ObscuredPrefs.GetInt("TotalGroundEnemyDeath");

            airActive = ObscuredPrefs.GetInt("AirActive");
            machinGunActive = ObscuredPrefs.GetInt("MachinGunActive");
            mainWeaponActive = ObscuredPrefs.GetInt("MainWeaponActive");
            secoWeaponActive = ObscuredPrefs.GetInt("SecondWeaponActive");


            // The first aircraft is always owned; entries 1 to 12 use the same keys that
            // BuyAirFighter writes.
            airFighter[0].bought = true;
            airFighter[1].bought = ObscuredPrefs.GetInt("HARRIAR") == 1;
            airFighter[2].bought = ObscuredPrefs.GetInt("MIG29") == 1;
            airFighter[3].bought = ObscuredPrefs.GetInt("F4") == 1;
            airFighter[4].bought = ObscuredPrefs.GetInt("A7") == 1;
            airFighter[5].bought = ObscuredPrefs.GetInt("J37") == 1;
            airFighter[6].bought = ObscuredPrefs.GetInt("MIG31") == 1;
            airFighter[7].bought = ObscuredPrefs.GetInt("T50PAK") == 1;
            airFighter[8].bought = ObscuredPrefs.GetInt("FA18") == 1;
            airFighter[9].bought = ObscuredPrefs.GetInt("F22") == 1;
            airFighter[10].bought = ObscuredPrefs.GetInt("F35") == 1;
            airFighter[11].bought = ObscuredPrefs.GetInt("A117") == 1;
            airFighter[12].bought = ObscuredPrefs.GetInt("MQ1") == 1;

            // The first main weapon is always owned; entries 1 to 15 use the same keys that
            // BuyWeapon writes.
            mainWeapon[0].bought = true;

            mainWeapon[1].bought = ObscuredPrefs.GetInt("AIM6Active") == 1;
            mainWeapon[2].bought = ObscuredPrefs.GetInt("LAU65Active") == 1;
            mainWeapon[3].bought = ObscuredPrefs.GetInt("AGM12Active") == 1;
            mainWeapon[4].bought = ObscuredPrefs.GetInt("AGM45Active") == 1;
            mainWeapon[5].bought = ObscuredPrefs.GetInt("LAU21Active") == 1;
            mainWeapon[6].bought = ObscuredPrefs.GetInt("AIM25Active") == 1;
            mainWeapon[7].bought = ObscuredPrefs.GetInt("CBU71Active") == 1;
            mainWeapon[8].bought = ObscuredPrefs.GetInt("AGM33Active") == 1;
            mainWeapon[9].bought = ObscuredPrefs.GetInt("AUB7Active") == 1;
            mainWeapon[10].bought = ObscuredPrefs.GetInt("CBU11Active") == 1;
            mainWeapon[11].bought = ObscuredPrefs.GetInt("GBU16Active") == 1;
            mainWeapon[12].bought = ObscuredPrefs.GetInt("AIM2000Active") == 1;
            mainWeapon[13].bought = ObscuredPrefs.GetInt("TANK33Active") == 1;
            mainWeapon[14].bought = ObscuredPrefs.GetInt("CB44Active") == 1;
            mainWeapon[15].bought = ObscuredPrefs.GetInt("TANK330Active") == 1;

            machinGunActive = ObscuredPrefs.GetInt("MachinGunActive");

            // Entries 1 to 5 use the keys that BuyMachinGun writes for those indices. Entry 0's
            // bought flag is not assigned here and keeps its current value.
            machineGun[1].bought = ObscuredPrefs.GetInt("VULCAN6Active") == 1;
            machineGun[2].bought = ObscuredPrefs.GetInt("GSU500Active") == 1;
            machineGun[3].bought = ObscuredPrefs.GetInt("VULCAN31Active") == 1;
            machineGun[4].bought = ObscuredPrefs.GetInt("LASERGUNActive") == 1;
            machineGun[5].bought = ObscuredPrefs.GetInt("HEAVYRAINActive") == 1;


            feature.bought = ObscuredPrefs.GetInt("SUPPORTEDTEAMActive") == 1;

            secondWeaponBouth = ObscuredPrefs.GetInt("SecondWeaponBouth") == 1;
            featureActive1 = ObscuredPrefs.GetString("Feature1Active");

            avatarActive = ObscuredPrefs.GetInt("AvatarActive", 0);

            // The first mission is always treated as done; entries 1 to 10 use the keys that
            // MissionSaveStoryMode writes.
            mission[0] = 1;
            mission[1] = ObscuredPrefs.GetInt("missin_1");
            mission[2] = ObscuredPrefs.GetInt("missin_2");
            mission[3] = ObscuredPrefs.GetInt("missin_3");
            mission[4] = ObscuredPrefs.GetInt("missin_4");
            mission[5] = ObscuredPrefs.GetInt("missin_5");
            mission[6] = ObscuredPrefs.GetInt("missin_6");
            mission[7] = ObscuredPrefs.GetInt("missin_7");
            mission[8] = ObscuredPrefs.GetInt("missin_8");
            mission[9] = ObscuredPrefs.GetInt("missin_9");
            mission[10] = ObscuredPrefs.GetInt("missin_10");
            missionNumberActive = ObscuredPrefs.GetInt("LastStoryMission", 0);

            // Called only after every field is filled, so a waiting first scene activates with the
            // loaded data already in place.
            LoadLevelCompleted();

            Change(false);


            Debug.Log("======================================= LOAD GAME_DATA_MANAGER ==================================");
        }

        /// <summary>
        /// Acts only in the "LoadingFirst" scene: it finds loadFirstLevel if needed and, when its
        /// ao member is set, turns on that member's allowSceneActivation.
        /// </summary>
        public void LoadLevelCompleted()
        {
            if (SceneManager.GetActiveScene().name == "LoadingFirst")
            {
                if (loadFirstLevel == null)
                {
                    loadFirstLevel = (LoadFirstLevel)FindObjectOfType(typeof(LoadFirstLevel));
                }
                if (loadFirstLevel.ao != null)
                {
                    loadFirstLevel.ao.allowSceneActivation = true;
                    Debug.Log("ACTIVE ************************************* LOAD &&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&& LEVEL");
                }
            }
        }

        /// <summary>
        /// Clears ObscuredPrefs only, unlike the deleteSave path in Awake, which also clears
        /// PlayerPrefs. The fields keep their values until the next Load.
        /// </summary>
        public void ResetSave()
        {
            ObscuredPrefs.DeleteAll();
        }

        /// <summary>
        /// Slider slot 6 is set to the old gold value before the change, so the animation runs from
        /// the old amount to the new one. For example, Gold 500 and cost -200 animate 500 to 300,
        /// pass -200 to SubstracGoldInPlayFabAccount, and store the new value through Change(true).
        /// </summary>
        public void PlusGold(int cost)
        {
            if (slideText == null)
            {
                slideText = GameObject.Find("MenuFuction").GetComponent<SlidingText>();
            }

            slideText.desiredNumber6 = Gold;
            slideText.currentNumber6 = Gold;

            Gold = Gold + cost;
            slideText.AddToNumberGold(cost, 6);
            Change(true);


            // A cost of zero makes neither online account call.
            if (cost < 0)
            {
                AccountInfo.SubstracGoldInPlayFabAccount(cost);


            }
            else if (cost > 0)
            {
                AccountInfo.AddGoldInPlayFabAccount(cost);
            }

            Debug.Log("GoldPlus...");
        }

        /// <summary>
        /// Same flow as PlusGold on slider slot 7, with no online account call. The new amount is
        /// stored only through Change(true), so only in the main menu scene.
        /// </summary>
        public void PlusCoin(int cost)
        {
            if (slideText == null)
            {
                slideText = GameObject.Find("MenuFuction").GetComponent<SlidingText>();
            }
            slideText.desiredNumber7 = Coin;
            slideText.currentNumber7 = Coin;


            Coin = Coin + cost;
            slideText.AddToNumberCoin(cost, 7);
            Change(true);

        }

        /// <summary>
        /// The in-game variant skips the slider animation. Change(true) still does nothing outside
        /// the main menu scene, so the new amount is also stored here.
        /// </summary>
        public void PlusGoldINGame(int cost)
        {
            Gold = Gold + cost;
            ObscuredPrefs.SetInt("Gold", Gold);
            Change(true);

            if (cost < 0)
            {
                AccountInfo.SubstracGoldInPlayFabAccount(cost);


            }
            else if (cost > 0)
            {
                AccountInfo.AddGoldInPlayFabAccount(cost);
            }
            Debug.Log("GoldPlus...INGAME");
        }

        /// <summary>
        /// In-game coin change: stored directly, with no slider and no online call.
        /// </summary>
        public void PlusCoinINGame(int cost)
        {
            Coin = Coin + cost;
            ObscuredPrefs.SetInt("Coin", Coin);
            Change(true);
        }

        /// <summary>
        /// Deducts x and stores it, with no UI refresh. For example, Coin 1000 and x 150 give 850.
        /// </summary>
        public void saveCoinAmmo(int x)
        {
            Coin -= x;
            ObscuredPrefs.SetInt("Coin", Coin);
        }

        /// <summary>
        /// Slider slot 1 starts from the current bullet count. Because MachineGun is a struct, the
        /// count is updated through the array element itself; copying the element to a local first
        /// would drop the change.
        /// </summary>
        public void PlusMachineGunAmmo(int index, int amount)
        {
            if (slideText == null)
            {
                slideText = GameObject.Find("MenuFuction").GetComponent<SlidingText>();
            }

            slideText.desiredNumber1 = machineGun[index].bulletAmount;
            slideText.currentNumber1 = machineGun[index].bulletAmount;

            machineGun[index].bulletAmount = machineGun[index].bulletAmount + amount;
            slideText.AddToNumberMachinGun(amount, 1);

            Change(true);
        }

        /// <summary>
        /// Same pattern as PlusMachineGunAmmo for mainWeapon on slider slot 2.
        /// </summary>
        public void PlusAmmoMainWeapon(int index, int amount)
        {
            if (slideText == null)
            {
                slideText = GameObject.Find("MenuFuction").GetComponent<SlidingText>();
            }

            slideText.desiredNumber2 = mainWeapon[index].bulletAmount;
            slideText.currentNumber2 = mainWeapon[index].bulletAmount;

            mainWeapon[index].bulletAmount = mainWeapon[index].bulletAmount + amount;

            slideText.AddToNumberMainWeapon(amount, 2);

            Change(true);
        }

        /// <summary>
        /// Same pattern for secondWeapon on slider slot 3.
        /// </summary>
        public void PlusAmmoSecondWeapon(int index, int amount)
        {
            if (slideText == null)
            {
                slideText = GameObject.Find("MenuFuction").GetComponent<SlidingText>();
            }

            slideText.desiredNumber3 = secondWeapon[index].bulletAmount;
            slideText.currentNumber3 = secondWeapon[index].bulletAmount;


            secondWeapon[index].bulletAmount = secondWeapon[index].bulletAmount + amount;
            slideText.AddToNumberSecondWeapon(amount, 3);


            Change(true);
            Debug.Log("AmmoSecond...");
        }

        /// <summary>
        /// Marks the aircraft owned, stores its key, selects it and logs a purchase event. Index 0
        /// stores no key because Load always marks it owned. An index outside 0 to 12 changes
        /// nothing but still starts a cloud save when signed in.
        /// </summary>
        public void BuyAirFighter(int index)
        {
            switch (index)
            {
                case 0:
                    airFighter[0].bought = true;
                    ActiveAirFighter(0);
                    break;

                case 1:
                    airFighter[1].bought = true;

                    ObscuredPrefs.SetInt("HARRIAR", 1);
                    ActiveAirFighter(1);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "HARRIAR" + "_Bought"));
                    break;

                case 2:
                    airFighter[2].bought = true;

                    ObscuredPrefs.SetInt("MIG29", 1);
                    ActiveAirFighter(2);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "MIG29" + "_Bought"));
                    break;

                case 3:
                    airFighter[3].bought = true;

                    ObscuredPrefs.SetInt("F4", 1);
                    ActiveAirFighter(3);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "F4" + "_Bought"));
                    break;

                case 4:
                    airFighter[4].bought = true;
                    ObscuredPrefs.SetInt("A7", 1);
                    ActiveAirFighter(4);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "A7Crosiar" + "_Bought"));
                    break;

                case 5:
                    airFighter[5].bought = true;

                    ObscuredPrefs.SetInt("J37", 1);
                    ActiveAirFighter(5);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "J37" + "_Bought"));
                    break;

                case 6:
                    airFighter[6].bought = true;

                    ObscuredPrefs.SetInt("MIG31", 1);
                    ActiveAirFighter(6);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "MIG31" + "_Bought"));
                    break;

                case 7:
                    airFighter[7].bought = true;

                    ObscuredPrefs.SetInt("T50PAK", 1);
                    ActiveAirFighter(7);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "T50PAK" + "_Bought"));
                    break;

                case 8:
                    airFighter[8].bought = true;

                    ObscuredPrefs.SetInt("FA18", 1);
                    ActiveAirFighter(8);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "FA18" + "_Bought"));
                    break;

                case 9:
                    airFighter[9].bought = true;

                    ObscuredPrefs.SetInt("F22", 1);
                    ActiveAirFighter(9);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "F22" + "_Bought"));
                    break;

                case 10:
                    airFighter[10].bought = true;

                    ObscuredPrefs.SetInt("F35", 1);
                    ActiveAirFighter(10);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "F35" + "_Bought"));
                    break;

                case 11:
                    airFighter[11].bought = true;

                    ObscuredPrefs.SetInt("A117", 1);
                    ActiveAirFighter(11);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "A117" + "_Bought"));
                    break;

                case 12:
                    airFighter[12].bought = true;

                    ObscuredPrefs.SetInt("MQ1", 1);
                    ActiveAirFighter(12);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "MQ1" + "_Bought"));
                    break;
            }

            if (googleManager.userSignedIn)
            {
                googleManager.OpenSave(true);
            }
        }

        /// <summary>
        /// Marks the gun owned, stores its flag, selects it and logs an event. Unlike
        /// BuyAirFighter, it starts no cloud save.
        /// </summary>
        public void BuyMachinGun(int index)
        {
            switch (index)
            {
                case 0:
                    machineGun[0].bought = true;

                    ObscuredPrefs.SetInt("VULCAN21", 1);
                    ActiveMachinGun(0);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "VULCAN21" + "_Bought"));

                    break;

                case 1:
                    machineGun[1].bought = true;
                    ObscuredPrefs.SetInt("VULCAN6Active", 1);
                    ActiveMachinGun(1);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "VULCAN6" + "_Bought"));

                    break;

                case 2:
                    machineGun[2].bought = true;

                    ObscuredPrefs.SetInt("GSU500Active", 1);
                    ActiveMachinGun(2);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "GSU500" + "_Bought"));
                    break;

                case 3:
                    machineGun[3].bought = true;
                    ObscuredPrefs.SetInt("VULCAN31Active", 1);
                    ActiveMachinGun(3);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "VULCAN31" + "_Bought"));
                    break;

                case 4:
                    machineGun[4].bought = true;
                    ObscuredPrefs.SetInt("LASERGUNActive", 1);
                    ActiveMachinGun(4);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "LASERGUN" + "_Bought"));
                    break;

                case 5:
                    machineGun[5].bought = true;
                    ObscuredPrefs.SetInt("HEAVYRAINActive", 1);
                    ActiveMachinGun(5);

                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "HEAVYRAYN" + "_Bought"));
                    break;
            }
        }

        /// <summary>
        /// Marks a main weapon owned and stores its flag, but does not select it and starts no
        /// cloud save. Cases 0 and 16 store no key, and case 16 needs mainWeapon to hold at least
        /// 17 entries.
        /// </summary>
        public void BuyWeapon(int index)
        {
            switch (index)
            {
                case 0:
                    mainWeapon[0].bought = true;
                    break;
                case 1:
                    mainWeapon[1].bought = true;
                    ObscuredPrefs.SetInt("AIM6Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AIM6" + "_Bought"));
                    break;

                case 2:
                    mainWeapon[2].bought = true;
                    ObscuredPrefs.SetInt("LAU65Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "LAU65" + "_Bought"));
                    break;

                case 3:
                    mainWeapon[3].bought = true;
                    ObscuredPrefs.SetInt("AGM12Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AGM12" + "_Bought"));
                    break;
                case 4:
                    mainWeapon[4].bought = true;
                    ObscuredPrefs.SetInt("AGM45Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AGM45" + "_Bought"));
                    break;

                case 5:
                    mainWeapon[5].bought = true;
                    ObscuredPrefs.SetInt("LAU21Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "LAU21" + "_Bought"));
                    break;

                case 6:
                    mainWeapon[6].bought = true;
                    ObscuredPrefs.SetInt("AIM25Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AIM25" + "_Bought"));
                    break;

                case 7:
                    mainWeapon[7].bought = true;
                    ObscuredPrefs.SetInt("CBU71Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "CBU71" + "_Bought"));
                    break;

                case 8:
                    mainWeapon[8].bought = true;
                    ObscuredPrefs.SetInt("AGM33Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AGM33" + "_Bought"));
                    break;

                case 9:
                    mainWeapon[9].bought = true;
                    ObscuredPrefs.SetInt("AUB7Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AUB7" + "_Bought"));
                    break;

                case 10:
                    mainWeapon[10].bought = true;
                    ObscuredPrefs.SetInt("CBU11Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "CBU11" + "_Bought"));
                    break;

                case 11:
                    mainWeapon[11].bought = true;
                    ObscuredPrefs.SetInt("GBU16Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "GBU16" + "_Bought"));
                    break;

                case 12:
                    mainWeapon[12].bought = true;
                    ObscuredPrefs.SetInt("AIM2000Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "AIM2000" + "_Bought"));
                    break;

                case 13:
                    mainWeapon[13].bought = true;
                    ObscuredPrefs.SetInt("TANK33Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "TANK33" + "_Bought"));
                    break;

                case 14:
                    mainWeapon[14].bought = true;
                    ObscuredPrefs.SetInt("CB44Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "CB44" + "_Bought"));
                    break;
                case 15:
                    mainWeapon[15].bought = true;
                    ObscuredPrefs.SetInt("TANK330Active", 1);
                    FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "TANK330" + "_Bought"));
                    break;

                case 16:
                    mainWeapon[16].bought = true;
                    break;
            }
        }

        /// <summary>
        /// The index is not used: there is one feature entry, and this always marks it owned.
        /// </summary>
        public void BuyFeature(int index)
        {
            feature.bought = true;
            ObscuredPrefs.SetInt("SUPPORTEDTEAMActive", 1);
        }

        /// <summary>
        /// Each Active method stores its index under the key Load reads back into the same field.
        /// </summary>
        public void ActiveAirFighter(int index)
        {
            airActive = index;
            ObscuredPrefs.SetInt("AirActive", airActive);
        }
        public void ActiveMachinGun(int index)
        {
            machinGunActive = index;
            ObscuredPrefs.SetInt("MachinGunActive", machinGunActive);
        }
        public void ActiveMainWeapon(int index)
        {
            mainWeaponActive = index;
            ObscuredPrefs.SetInt("MainWeaponActive", mainWeaponActive);
        }
        public void ActiveSecondWeapon(int index)
        {
            secoWeaponActive = index;
            ObscuredPrefs.SetInt("SecondWeaponActive", secoWeaponActive);
        }
        /// <summary>
        /// Feature selections are stored as strings under their own keys. Load reads the first one
        /// back.
        /// </summary>
        public void ActiveFeature1(string data)
        {
            featureActive1 = data;
            ObscuredPrefs.SetString("Feature1Active", featureActive1);
        }
        public void ActiveFeature2(string data)
        {
            featureActive2 = data;
            ObscuredPrefs.SetString("Feature2Active", featureActive2);
        }

        /// <summary>
        /// The stored flag is what Load turns into level2Open, so the purchase lasts across
        /// sessions.
        /// </summary>
        public void BuyLevel2()
        {
            ObscuredPrefs.SetInt("Level2Bouth", 1);
            level2Open = 1;
            if (googleManager.userSignedIn)
            {
                googleManager.OpenSave(true);
            }

            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
new Parameter(FirebaseAnalytics.ParameterItemName, "BUY_LEVEL_2"));
        }
        /// <summary>
        /// Loads the named scene; this object survives the switch because of DontDestroyOnLoad.
        /// </summary>
        public void leveltwo(string scenName)
        {
            SceneManager.LoadScene(scenName);
        }

        /// <summary>
        /// missionIndex must be a valid mission index. The key built here matches Load's keys, for
        /// example missionIndex = 3 gives "missin_3".
        /// </summary>
        public void MissionSaveStoryMode(int missionIndex)
        {
            // Updates the in-memory flag and both keys together, so the current session and the
            // next Load agree on progress.
            missionNumberActive = missionIndex;

            mission[missionIndex] = 1;

            ObscuredPrefs.SetInt("LastStoryMission", missionNumberActive);
            ObscuredPrefs.SetInt("missin_" + missionIndex, 1);

            Debug.Log("missin_" + missionIndex);
        }

        /// <summary>
        /// Switches to story mode and clears survival, keeping exactly one mode set.
        /// </summary>
        public void ActiveStoryMode()
        {
            storyMode = true;
            survivalMode = false;
        }

        /// <summary>
        /// Switches back to survival mode, the mode Start picks on a first launch.
        /// </summary>
        public void DeActiveStoryMode()
        {
            storyMode = false;
            survivalMode = true;
        }
        #endregion

        #region GAME MODE

        /// <summary>
        /// Memory-only switch; the choice is not stored and is lost when the app closes.
        /// </summary>
        public void DayModeActive()
        {
            dayMode = true;
        }

        public void NightModeActive()
        {
            dayMode = false;
        }

        #endregion

        #region Class

        /// <summary>
        /// One aircraft entry set up in the inspector; of its fields, this class reads or writes
        /// only bought.
        /// </summary>
        [System.Serializable]
        public struct AriFighter
        {
            public string name;

            public ObscuredInt requiredLevel;
            public ObscuredInt boughtSave;
            public ObscuredBool bought;
            public ObscuredInt coinPrice;
            public ObscuredInt goldPrice;
            public ObscuredBool airFeature;
            public ObscuredBool coinBuy;
            public ObscuredBool goldBuy;
            public ObscuredBool buyWithMonye;
            public ObscuredBool comingSoon;

        }

        /// <summary>
        /// Feature entry set up in the inspector; this class reads or writes only its bought flag.
        /// </summary>
        [System.Serializable]
        public struct Featurs
        {
            public string name;
            public ObscuredInt amount;
            public ObscuredInt requiredLevel;
            public ObscuredInt boughtSave;
            public ObscuredBool bought;
            public ObscuredInt priceAmmo;
            public ObscuredBool coinBool;
            public ObscuredBool goldBool;
            public ObscuredInt coinPrice;
            public ObscuredInt goldPrice;

        }

        /// <summary>
        /// Machine gun entry; this class reads and writes its bought flag and bulletAmount.
        /// </summary>
        [System.Serializable]
        public struct MachineGun
        {
            public string name;
            public ObscuredInt bulletAmount;
            public ObscuredInt requiredLevel;
            public ObscuredInt boughtSave;
            public ObscuredBool bought;
            public ObscuredInt priceAmmo;
            public ObscuredBool coinBool;
            public ObscuredBool goldBool;
            public ObscuredInt coinPrice;
            public ObscuredInt goldPrice;
        }

        /// <summary>
        /// Main weapon entry; this class reads and writes its bought flag and bulletAmount.
        /// </summary>
        [System.Serializable]
        public struct MainWeapon
        {
            public string name;
            public ObscuredInt bulletAmount;
            public ObscuredInt requiredLevel;
            public ObscuredInt boughtSave;
            public ObscuredBool bought;
            public ObscuredInt priceAmmo;
            public ObscuredBool coinBool;
            public ObscuredBool goldBool;
            public ObscuredInt coinPrice;
            public ObscuredInt goldPrice;
        }

        /// <summary>
        /// Second weapon entry; this class changes only bulletAmount, through PlusAmmoSecondWeapon.
        /// </summary>
        [System.Serializable]
        public struct SecondWeapon
        {
            public string name;
            public ObscuredInt bulletAmount;
        }
        #endregion

    }
}
