/*
 * Runs one mission scene around a shared GameDataManager. Awake finds the manager and uses the
 * FirstLunche pref to choose between the tutorial run and a normal run. Start then spawns the
 * player, sets the title text, moves the launch counter on, resets the per-mission tallies and
 * applies the saved sound, music and invert settings. During play, calls to UpdateScoreLevel,
 * UpdateXPLevel, UpdateCoin and the EnemyDeath methods build up ObscuredInt tallies, which
 * GameFinished or GameOverPlay hand to the manager. Pausing works through a static flag,
 * Time.timeScale and AudioListener.pause. A slider lets the player change gold into coins at 20
 * coins per gold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Static, so one value is shared by every instance and keeps its value across scene loads.
    /// Pause, Resume and LoadMainMenu are what write it.
    /// </summary>
    [HideInInspector]
    public static bool GameIsPaused = false;

    public GameDataManagment.GameDataManager gameData;

    public GameObject WaveSpawnerFirstLunch;
    public GameObject firstLunchAirFighter;
    public Transform FirstLunchlevelTransform;
    public GameObject pauseMenuUI;
    public GameObject pauseMenuPanel;
    public GameObject settingPanelUI;

    public ToggleController soundHandler;
    /// <summary>
    /// Mirrors the SoundSetting pref. Pause and Resume check it so that resuming does not unpause
    /// audio the player turned off.
    /// </summary>
    private bool soundOff = false;
    public ToggleController musicHandler;
    public ToggleController invertHandler;

    public AudioSource MusicSource;
   
    /// <summary>
    /// Indexed by playerNumber, which Awake takes from gameData.airActive on a normal run. The
    /// tutorial run spawns firstLunchAirFighter and never reads this array.
    /// </summary>
    public GameObject[] airPlayer;
    /// <summary>
    /// Start indexes slots 0 to 3 by player level, so four entries are needed outside story mode.
    /// </summary>
    public Level[] levelTransform;
        
    public int playerNumber;
    public int levelNumber;
    public int missionNumber;
    public int waveCurrentPlayer;

    /// <summary>
    /// Start zeroes coin, score, XP and kills, and the end-of-mission methods copy these into
    /// gameData.
    /// </summary>
    public ObscuredInt coinGame;
    public ObscuredInt scoreGame;
    public ObscuredInt scoreGameLevel1;
    public ObscuredInt scoreGameLevel2;
    public ObscuredInt enemyDeathInGame;
    public ObscuredInt xpGame;
    public ObscuredInt waveGame;

    public Text scoreText;
    public Text waveCount;

    /// <summary>
    /// Kill tallies for each enemy type. At mission end they are added onto the running totals in
    /// gameData rather than replacing them.
    /// </summary>
    public ObscuredInt enemyF16InGame;
    public ObscuredInt enemyJ37InGame;
    public ObscuredInt enemyF18InGame;
    public ObscuredInt enemyMig29InGame;
    public ObscuredInt enemyMig31InGame;
    public ObscuredInt enemyPACInGame;
    public ObscuredInt enemyMissileTankInGame;
    public ObscuredInt enemyMissileTankLuncherInGame;

    public GameObject gameOverPanel;
    public GameObject cadrMission;
    public GameObject yesOrNoPanel;
    public GameObject returnToHanger; 
    public GameObject goToHangerButton;
    public GameObject coinBuyPanel;

    public Text playerNameText;
    public Text enemyDeathText;
    public Text scoreGetPlayerText;
    public Text missionCompleteText;
    public Text backToHangerText;

    public bool firstLunchBool;
    public GameObject[] firstLuncheObjct;

    [Header("Story Mode")]
    public bool storyModeActive;
    public Text titrText;
    public string[] titrString;
    public string[] titrStringEn;

    [Header("GoldToCoinChange")]
    public Slider changeSliderCoin;
    public Text goldToCoin;
    public Button goldToCoinButton;
    [HideInInspector]
    public ObscuredInt goldCH;
    [HideInInspector]
    public ObscuredInt coinCH;

    public GameObject BuyCoinMassagePanel;
    public Text MasssageCoin;


    private void Awake()
    {
        // storyMode is read on the next line, so a GameDataManager must already exist when Awake
        // runs.
        gameData = (GameDataManagment.GameDataManager)FindObjectOfType(typeof(GameDataManagment.GameDataManager));
        storyModeActive = gameData.storyMode;

        // FirstLunche works as a launch counter. On a fresh install Awake reads 0 and writes 1,
        // Start moves it to 2, and GameFinished on that tutorial run writes 1 again. The next
        // launch then reads 1, takes the normal branch, and Start moves it to 2.
        if (ObscuredPrefs.GetInt("FirstLunche") == 0)
        {
            firstLunchBool = true;
            ObscuredPrefs.SetInt("FirstLunche", 1);
            Debug.Log("FirstLunch");
        }
        else
        {
            firstLunchBool = false;
            playerNumber = (int)gameData.airActive;
            Debug.Log("NoFirstLunch");
        }


        
    }

    // Use this for initialization
    void Start()
    {
        if (!storyModeActive)
        {
            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                // The title text is picked from an index and a language. Index 0 is for normal
                // mode and 1 for story mode. Only the exact locale "Farsi" picks the Farsi array,
                // and every other value falls back to English.
                titrText.text = titrString[0];
            }
            else
            {
                titrText.text = titrStringEn[0];
            }
            if (firstLunchBool == true)
            {
                // The tutorial run spawns the fixed fighter, turns on its own wave spawner and
                // objects, selects main weapon 0 and zeroes the weapon prefs.
                FirstLunchRespawn();
                WaveSpawnerFirstLunch.SetActive(true);
                for (int i = 0; i < firstLuncheObjct.Length; i++)
                    firstLuncheObjct[i].SetActive(true);
                gameData.ActiveMainWeapon(0);

                ObscuredPrefs.SetInt("MainWeaponActive", 0);
                ObscuredPrefs.SetInt("SecondWeaponActive", 0);
                ObscuredPrefs.SetInt("SecondWeaponBouth", 0);


            }
            else
            {
                // Slots are banded by levelPlayer: below 10 gives slot 0, 10 to 19 gives slot 1,
                // 20 to 29 gives slot 2, and 30 or more gives slot 3. For example, level 25 spawns
                // at slot 2 and starts slot 2's wave spawner. Negative levels fall into slot 0.
                if (gameData.levelPlayer < 10)
                {
                    RespawnPlayer(0);
                    levelTransform[0].waveSpawnerOBJ.gameObject.SetActive(true);
                    Debug.Log("Level1Spawn --------------------------////////////");
                }
                else if (gameData.levelPlayer >= 10 && gameData.levelPlayer < 20)
                {
                    RespawnPlayer(1);
                    levelTransform[1].waveSpawnerOBJ.gameObject.SetActive(true);
                    Debug.Log("Level2Spawn --------------------------////////////");
                }
                else if (gameData.levelPlayer >= 20 && gameData.levelPlayer < 30)
                {
                    RespawnPlayer(2);
                    levelTransform[2].waveSpawnerOBJ.gameObject.SetActive(true);
                    Debug.Log("Level3Spawn --------------------------////////////");
                }
                else
                {
                    RespawnPlayer(3);
                    levelTransform[3].waveSpawnerOBJ.gameObject.SetActive(true);
                    Debug.Log("Level4Spawn --------------------------////////////");
                }
                // Objects used only by the tutorial are hidden on every normal run.
                for (int i = 0; i < firstLuncheObjct.Length; i++)
                    firstLuncheObjct[i].SetActive(false);
            }
        }
        else
        {
            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                titrText.text = titrString[1];
            }
            else
            {
                titrText.text = titrStringEn[1];
            }
        }

        

        // Counter values 1 and 2 move on by one step; a value of 3 or more is left unchanged.
        if(ObscuredPrefs.GetInt("FirstLunche") == 1)
        {
            ObscuredPrefs.SetInt("FirstLunche", 2);
            Debug.Log("LunchSecond");
        }
        else if (ObscuredPrefs.GetInt("FirstLunche") == 2)
        {
            ObscuredPrefs.SetInt("FirstLunche", 3);
            Debug.Log("LunchThird");
        }
        

        xpGame = 0;
        coinGame = 0;
        scoreGame = 0;
        enemyDeathInGame = 0;

        // The music ignores AudioListener.pause, so pausing the game or turning sound off leaves
        // the music playing. The music is controlled only through its own mute.
        MusicSource.ignoreListenerPause = true;

        // A value of 0 turns sound off, and any other value turns it on. The same 0 versus nonzero
        // rule applies to music and invert below.
        if (ObscuredPrefs.GetInt("SoundSetting") == 0)
        {
            AudioListener.pause = true;
            soundOff = true;
            soundHandler.isOn = false;
        }
        else
        {            
            AudioListener.pause = false;
            soundOff = false;
            soundHandler.isOn = true;
        }

        if (ObscuredPrefs.GetInt("MusicSetting") == 0)
        {
            MusicSource.mute = true;
            musicHandler.isOn = false;
        }
        else
        {           
            MusicSource.mute = false;
            musicHandler.isOn = true;
        }

        if (ObscuredPrefs.GetInt("InvertControll") == 0)
        {
            invertHandler.isOn = false;
        }
        else
        {
            invertHandler.isOn = true;
        }
    }

    /// <summary>
    /// Syncs the three toggles with the saved prefs when the settings panel opens. Unlike Start, it
    /// leaves AudioListener.pause alone, so the state set by Pause stays in effect.
    /// </summary>
    public void SettingConfigh()
    {
        

        if (ObscuredPrefs.GetInt("SoundSetting") == 0)
        {
            soundOff = true;
            soundHandler.isOn = false;
        }
        else
        {
            soundOff = false;
            soundHandler.isOn = true;
        }

        if (ObscuredPrefs.GetInt("MusicSetting") == 0)
        {
            MusicSource.mute = true;
            musicHandler.isOn = false;
        }
        else
        {
            MusicSource.mute = false;
            musicHandler.isOn = true;
        }

        if (ObscuredPrefs.GetInt("InvertControll") == 0)
        {
            invertHandler.isOn = false;
        }
        else
        {
            invertHandler.isOn = true;
        }
    }

    void Update()
    {
        // The same button toggles between paused and running, based on the static flag.
        if (ControlFreak2.CF2Input.GetButtonDown("PuseButton"))
        {
            if (GameIsPaused)
                Resume();
            else
                Pause();
        }       
    }

    /// <summary>
    /// Time scale goes back to 1 so gameplay and Invoke timers run again. Audio is unpaused only if
    /// sound is enabled.
    /// </summary>
    public void Resume()
    {
        Time.timeScale = 1f;
        pauseMenuUI.SetActive(false);
        GameIsPaused = false;
        if (soundOff == false)
        {
            AudioListener.pause = false;
        }


    }

    /// <summary>
    /// A time scale of 0 freezes physics and scaled timers. Coroutines that yield null still
    /// advance each frame.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0f;
        pauseMenuUI.SetActive(true);
        GameIsPaused = true;

        if (soundOff == false)
        {
            AudioListener.pause = true;
        }


    }

    /// <summary>
    /// GameFinished schedules the hangar button with Invoke, which runs on scaled time. The time
    /// scale must therefore be 1 for the 4-second delay to pass.
    /// </summary>
    public void LoadMainMenu()
    {
        Time.timeScale = 1f;       
        GameFinished();       
        pauseMenuUI.SetActive(false);
        // The pause flag is static: left set, the next mission's first pause press would resume.
        GameIsPaused = false;

    }

    /// <summary>
    /// Swaps the pause menu for the yes/no confirmation. DeActiveYesOrNoPanel swaps them back.
    /// </summary>
    public void ActiveYesOrNoPanel()
    {
        yesOrNoPanel.SetActive(true);
        pauseMenuPanel.SetActive(false);
    }
    public void DeActiveYesOrNoPanel()
    {
        yesOrNoPanel.SetActive(false);
        pauseMenuPanel.SetActive(true);
    }

    public void OpenSettingPanel()
    {
        pauseMenuPanel.SetActive(false);
        settingPanelUI.SetActive(true);
        SettingConfigh();
    }
    /// <summary>
    /// Hides all three sub-panels whichever one was open, so it works as the single back action.
    /// </summary>
    public void BackToPauseMnue()
    {
        yesOrNoPanel.SetActive(false);
        settingPanelUI.SetActive(false);
        coinBuyPanel.SetActive(false);
        pauseMenuPanel.SetActive(true);
    }

    public void OpenCoinBuyPanel()
    {
        pauseMenuPanel.SetActive(false);
        coinBuyPanel.SetActive(true);
    }

    /// <summary>
    /// Toggle ids are 0 for off and 1 for on, and any other id is ignored. The music and invert
    /// selectors use the same mapping.
    /// </summary>
    public void SelectionSoundToggle(int id)
    {
        switch (id)
        {
            case 0:
                OFFSound();
                break;
            case 1:
                ONSound();
                break;
        }
    }

    /// <summary>
    /// Saves 0 and pauses the listener at once. Because soundOff is now true, a later Resume will
    /// not unpause it.
    /// </summary>
    public void OFFSound()
    {                     
        soundOff = true;
        AudioListener.pause = true;
        ObscuredPrefs.SetInt("SoundSetting", 0);        
        Debug.Log("SoundOFF");
    }
    public void ONSound()
    {                       
        soundOff = false;
        AudioListener.pause = false;
        ObscuredPrefs.SetInt("SoundSetting", 1);        
        Debug.Log("SoundON");
    }

    public void SelectionMusicToggle(int id)
    {
        switch (id)
        {
            case 0:
                OFFMusic();
                break;
            case 1:
                ONMusic();
                break;
        }
    }

    /// <summary>
    /// Mutes only MusicSource. Effects go through AudioListener and are governed by the sound
    /// setting.
    /// </summary>
    public void OFFMusic()
    {                    
        MusicSource.mute = true;        
        ObscuredPrefs.SetInt("MusicSetting", 0);        
        Debug.Log("MusicOFF");
    }
    public void ONMusic()
    {                  
        MusicSource.mute = false;        
        ObscuredPrefs.SetInt("MusicSetting", 1);        
        Debug.Log("MusicON");
    }

    public void SelectionInvertToggle(int id)
    {
        switch (id)
        {
            case 0:
                OFFInvert();
                break;
            case 1:
                ONInvert();
                break;
        }
    }

    /// <summary>
    /// Acts on whatever PlayerMotor FindObjectOfType returns, so the player aircraft must already
    /// be spawned. Both invert methods change only that motor's flag.
    /// </summary>
    public void OFFInvert()
    {
        PlayerMotor playerMotor = (PlayerMotor)FindObjectOfType(typeof(PlayerMotor));        
        playerMotor.invertController = false;       
    }
    public void ONInvert()
    {
        PlayerMotor playerMotor = (PlayerMotor)FindObjectOfType(typeof(PlayerMotor));
        playerMotor.invertController = true;
    }


    /// <summary>
    /// Spawns the chosen aircraft at the slot's mission transform, using both its position and
    /// rotation.
    /// </summary>
    void RespawnPlayer(int levelSlot)
    {        
        Instantiate(airPlayer[playerNumber], levelTransform[levelSlot].playerMissionTransform.position, levelTransform[levelSlot].playerMissionTransform.rotation);
    }

    /// <summary>
    /// Writes FirstLunche as 1, the same value Awake has already set, and Start later in the same
    /// call moves it to 2.
    /// </summary>
    void FirstLunchRespawn()
    {
        Instantiate(firstLunchAirFighter, FirstLunchlevelTransform.position, FirstLunchlevelTransform.rotation);
        ObscuredPrefs.SetInt("FirstLunche", 1);
    }



    /// <summary>
    /// Adds to the running mission score and refreshes the HUD text. For example, kills worth 100
    /// and 250 make it show 350.
    /// </summary>
    public void UpdateScoreLevel(int score)
    {
        scoreGame += score;
        scoreText.text = scoreGame.ToString();
        Debug.Log("ScorePlus ++++++ " + score.ToString());
    }

    public void UpdateXPLevel(int xp)
    {
        xpGame += xp;
        Debug.Log("XPPlus ++++++ " + xp.ToString());
    }

    public void EnemyCountDeath()
    {
        enemyDeathInGame += 1;
    }

    /// <summary>
    /// Each EnemyDeath method adds its argument to one type's tally, which is passed on to gameData
    /// at mission end.
    /// </summary>
    public void EnemyDeathF16(int score)
    {
        enemyF16InGame += score;
    }
    public void EnemyDeathF18(int score)
    {
        enemyF18InGame += score;
    }
    public void EnemyDeathJ37(int score)
    {
        enemyJ37InGame += score;
    }
    public void EnemyDeathMig29(int score)
    {
        enemyMig29InGame += score;
    }
    public void EnemyDeathMig31(int score)
    {
        enemyMig31InGame += score;
    }
    public void EnemyDeathTank(int score)
    {
        enemyMissileTankInGame += score;
    }
    public void EnemyDeathTankLuncher(int score)
    {
        enemyMissileTankLuncherInGame += score;
    }
    public void EnemyDeathPacLuncher(int score)
    {
        enemyPACInGame += score;
    }

    public void UpdateCoin(int coin)
    {
        coinGame += coin;
    }


    /// <summary>
    /// Ends the mission. It restores time, hands every tally to gameData, runs GameOverFunction,
    /// and after 4 seconds starts the typed return-to-hangar sequence, which loads the menu scene.
    /// </summary>
    public void GameFinished()
    {
        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }
            

        // Resetting to 1 after the tutorial makes the next Awake treat the launch as a normal run,
        // and the tutorial's second-weapon purchase flag is cleared.
        if (firstLunchBool == true)
        {
            ObscuredPrefs.SetInt("FirstLunche", 1);
            ObscuredPrefs.SetInt("SecondWeaponBouth", 0);
        }




        gameOverPanel.SetActive(true);
        goToHangerButton.SetActive(false);

        // Finds the manager again in case the stored reference no longer points to a live object.
        if (!gameData)
        {
            gameData = (GameDataManagment.GameDataManager)FindObjectOfType(typeof(GameDataManagment.GameDataManager));
        }

        // Coins are added to what the manager already holds, while score and XP replace its values
        // with this mission's totals.
        gameData.coinNow += coinGame;
        gameData.scorePlayerGame = scoreGame;
        gameData.xpGameNow = xpGame;
        gameData.endGameActive = true;
        if (!storyModeActive)
        {
            // High scores are recorded only outside story mode and only when levelnumber is 1 or
            // 2. Any other value records nothing here.
            if (ObscuredPrefs.GetInt("levelnumber") == 1)
            {
                gameData.HighScoreLevel(1, scoreGame);
                Debug.Log("level1 --------->" + ObscuredPrefs.GetInt("levelnumber"));
            }
            if (ObscuredPrefs.GetInt("levelnumber") == 2)
            {
                gameData.HighScoreLevel(2, scoreGame);
                Debug.Log("level2 --------->" + ObscuredPrefs.GetInt("levelnumber"));
            }
        }
            

        scoreGetPlayerText.text = scoreGame.ToString();
        enemyDeathText.text = enemyDeathInGame.ToString();
        gameData.enemyDeathNow = enemyDeathInGame;



        // Adding onto the manager's totals lets kill counts build up across missions in the
        // manager.
        gameData.enemyF16 += enemyF16InGame;
        gameData.enemyF18 += enemyF18InGame;
        gameData.enemyJ37 += enemyJ37InGame;
        gameData.enemyMig29 += enemyMig29InGame;
        gameData.enemyMig31 += enemyMig31InGame;
        gameData.enemyMissileTank += enemyMissileTankInGame;
        gameData.enemyMissileLuncher += enemyMissileTankLuncherInGame;
        gameData.enemyPAC += enemyPACInGame;

        // Runs after every field above is set, so it sees this mission's final values.
        gameData.GameOverFunction();

        // Fires GoToHangerButton after 4 seconds of scaled time, which can pass because the time
        // scale was reset at the top.
        Invoke("GoToHangerButton", 4f);


        // An empty saved name is shown as "PLAYER".
        if (ObscuredPrefs.GetString("USERNAME") == string.Empty)
        {
            playerNameText.text = "PLAYER";
        }
        else
        {
            playerNameText.text = ObscuredPrefs.GetString("USERNAME");
        }

    }

    /// <summary>
    /// The death path. It hands over the same tallies as GameFinished and also adds one to
    /// playerDeathNow, but it keeps the hangar button visible and schedules no return to the
    /// hangar.
    /// </summary>
    public void GameOverPlay()
    {
        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }

        if (firstLunchBool == true)
        {
            ObscuredPrefs.SetInt("FirstLunche", 1);
            ObscuredPrefs.SetInt("SecondWeaponBouth", 0);
        }



        gameOverPanel.SetActive(true);

        if (!gameData)
        {
            gameData = (GameDataManagment.GameDataManager)FindObjectOfType(typeof(GameDataManagment.GameDataManager));
        }

        gameData.coinNow += coinGame;
        gameData.scorePlayerGame = scoreGame;
        gameData.xpGameNow = xpGame;
        gameData.enemyDeathNow = enemyDeathInGame;
        gameData.endGameActive = true;
        gameData.playerDeathNow += 1;

        if (!storyModeActive)
        {
            if (ObscuredPrefs.GetInt("levelnumber") == 1)
            {
                gameData.HighScoreLevel(1, scoreGame);
                Debug.Log("level1 --------->" + ObscuredPrefs.GetInt("levelnumber"));
            }
            if (ObscuredPrefs.GetInt("levelnumber") == 2)
            {
                gameData.HighScoreLevel(2, scoreGame);
                Debug.Log("level2 --------->" + ObscuredPrefs.GetInt("levelnumber"));
            }
        }

        gameData.enemyF16 += enemyF16InGame;
        gameData.enemyF18 += enemyF18InGame;
        gameData.enemyJ37 += enemyJ37InGame;
        gameData.enemyMig29 += enemyMig29InGame;
        gameData.enemyMig31 += enemyMig31InGame;
        gameData.enemyMissileTank += enemyMissileTankInGame;
        gameData.enemyMissileLuncher += enemyMissileTankLuncherInGame;
        gameData.enemyPAC += enemyPACInGame;

        scoreGetPlayerText.text = scoreGame.ToString();
        enemyDeathText.text = enemyDeathInGame.ToString();

        gameData.GameOverFunction();

        if (ObscuredPrefs.GetString("USERNAME") == string.Empty)
        {
            playerNameText.text = "PLAYER";
        }
        else
        {
            playerNameText.text = ObscuredPrefs.GetString("USERNAME");
        }
    }

    /// <summary>
    /// Replaces the mission frame with the return panel, then types the two localised lines at the
    /// same time.
    /// </summary>
    public void GoToHangerButton()
    {        
        cadrMission.SetActive(false);
        returnToHanger.SetActive(true);
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            StartCoroutine(typeNameMissionComplete("ﺪﺷ ﻡﺎﺠﻧﺍ ﺖﯾﺭﻮﻣﺎﻣ"));
            StartCoroutine(typeNameBackToHanger(". . . ﻩﺎﮕﯾﺎﭘ ﻪﺑ ﺖﺸﮔﺯﺎﺑ"));
        }
        else
        {
            StartCoroutine(typeNameMissionComplete("MISSION COMPLETE"));
            StartCoroutine(typeNameBackToHanger("Returning To Hangar . . ."));
        }
        
    }

    /// <summary>
    /// Loads the menu scene by its exact name, so renaming that scene breaks the return.
    /// </summary>
    private void GoToHangarScene()
    {
        SceneManager.LoadScene("MainMenu 1");
    }

    /// <summary>
    /// Adds one character per frame. Because it yields null, it also runs while the time scale is
    /// 0.
    /// </summary>
    IEnumerator typeNameMissionComplete(string mission)
    {

        missionCompleteText.text = string.Empty;
        foreach (char letter in mission.ToCharArray())
        {
            missionCompleteText.text += letter;

            yield return null;
        }


    }

    /// <summary>
    /// The scene load fires on the frame that appends the last character. For "Returning To Hangar
    /// . . ." that is the 25th frame. An empty string never enters the loop and so never loads the
    /// scene.
    /// </summary>
    IEnumerator typeNameBackToHanger(string backToHanger)
    {

        backToHangerText.text = string.Empty;
        foreach (char letter in backToHanger.ToCharArray())
        {
            backToHangerText.text += letter;
            if (backToHangerText.text.Length == backToHanger.Length)
            {
                GoToHangarScene();
            }
                

            yield return null;
        }


    }

    /// <summary>
    /// Quotes a gold-to-coin exchange from the slider, whose range is set to 0 up to the gold held.
    /// The value is cast before multiplying, so a slider at 7.6 gives goldCH 7 and coinCH 140.
    /// </summary>
    public void ChangeGoldToCoinSlider()
    {
        if (goldToCoinButton == null)
        {
            // If no button was assigned, one named "BuyCoinToGold" is looked up. That object must
            // exist in the scene.
            goldToCoinButton = GameObject.Find("BuyCoinToGold").GetComponent<Button>();
        }

       
        if (gameData.Gold > 0)
        {
            goldToCoinButton.interactable = true;
            // Clearing the listeners before adding BuyCoin keeps a single handler, even though
            // this runs every time the slider changes.
            goldToCoinButton.onClick.RemoveAllListeners();
            goldToCoinButton.onClick.AddListener(BuyCoin);
            changeSliderCoin.minValue = 0;
            changeSliderCoin.maxValue = gameData.Gold;

            goldCH = (int)changeSliderCoin.value;
            coinCH = (int)changeSliderCoin.value * 20;

            string goldText = goldCH.ToString();
            string coinText = coinCH.ToString();

            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                goldToCoin.text = "<color=withe>ﻩﺮﻘﻧ   </color><size=44><color=withe>" + coinText + "</color></size><color=withe>   =   </color><size=44>" + goldText + "</size>   ﻼﻃ";
            }
            else
            {
                goldToCoin.text = "<color=withe>Coins   </color><size=44><color=withe>" + coinText + "</color></size><color=withe>   =   </color><size=44>" + goldText + "</size>   Golds";
            }
        }
        else
        {
            // With no gold, the button loses its handler and is disabled until a later call finds
            // gold again.
            goldToCoinButton.onClick.RemoveAllListeners();
            goldToCoinButton.interactable = false;
            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                goldToCoin.text = "ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﻼﻃ ﺭﺍﺪﻘﻣ ﻪﻧﺎﻔﺳﺎﺘﻣ";
            }
            else
            {
                goldToCoin.text = "Your Amount of Gold is not Enough";
            }

        }

    }

    /// <summary>
    /// The button is disabled first so a second click cannot trade the same quote twice. Gold is
    /// taken away by passing a negative amount and coins are added. DeActiveMassageCoinBuy
    /// recomputes the quote and turns the button back on if gold remains.
    /// </summary>
    public void BuyCoin()
    {
        goldToCoinButton.interactable = false;
        gameData.PlusGoldINGame(-(int)goldCH);
        gameData.PlusCoinINGame(coinCH);
        BuyCoinMassagePanel.SetActive(true);
        ActiveBuyMassageCoin();
    }

    public void ActiveBuyMassageCoin()
    {
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            MasssageCoin.text = "ﻩﺮﻘﻧ ﻪﮑﺳ ﺩﺪﻋ " + coinCH.ToString() + " ﻪﺑ ﺪﺷ ﻞﯾﺪﺒﺗ ﻼﻃ ﻪﮑﺳ ﺩﺪﻋ  " + goldCH.ToString();
        }
        else
        {
            MasssageCoin.text = goldCH.ToString()+ " Change To " +  coinCH.ToString();
        }
        
    }

    public void DeActiveMassageCoinBuy()
    {
        ChangeGoldToCoinSlider();
        BuyCoinMassagePanel.SetActive(false);
    }

    /// <summary>
    /// Serializable so level slots can be set in the inspector. The name field is not read in this
    /// class.
    /// </summary>
    [System.Serializable]
    public struct Level
    {

        public string name;
        public Transform playerMissionTransform;
        public WaveSpawnerLoop waveSpawnerOBJ;

    }
}
