/*
 * Runs one level scene. Start reads PlayerPrefs for the sound setting, the current level, whether
 * this level was already cleared, and which guns are unlocked, then enables the matching spawner
 * and player objects. During play, UI handlers set flags that Update turns into per-frame calls on
 * looking.inst, and pauseActive gates those flags. The victory and lose pages save score, coins,
 * unlocks and star flags to PlayerPrefs, clear the remaining enemies after half a second, and
 * choose which buttons to show. The navigation methods write the "level" key and start a delayed
 * async scene load, which taptoplay or the loader itself then activates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SolvoVik;

public class GameManagement : MonoBehaviour {

    
    /// <summary>
    /// Set in Start, so the last instance to start wins. Other scripts must not read it before
    /// then; attack and the other input handlers read pauseActive through it.
    /// </summary>
    public static GameManagement inst;
    /// <summary>
    /// Shared by both loader coroutines and taptoplay. taptoplay must only run after
    /// loadLevelLoading has created it, or it dereferences null.
    /// </summary>
    AsyncOperation ao;

    public string mainMenu, levelName;
    /// <summary>
    /// Chapter number used in every per-level PlayerPrefs key below, for example "firstplay_1_2"
    /// for chapter 1, level 2.
    /// </summary>
    public int marhale = 1;
    public int level;
    public int score, totalScoreGame;

    /// <summary>
    /// Indexed by level. The base score and money are paid only on a level's first clear; see
    /// Start.
    /// </summary>
    public int[] levelScore;
    public int[] levelMoney;

    public int valuScore;
    public int valuScoreEnemy;
    public int valuMonye;
    public int valuFule;

    public int gunName;

    public GameObject gameUi;
    public GameObject mainCamerra;
    public GameObject YesNoExit;
    public GameObject startMission;
    public GameObject startNext;
    public GameObject startTry;
    public GameObject victoryPage;
    public GameObject losePage;
    public GameObject[] loadingPanel;
    public GameObject loadingBarObj;
    public GameObject[] loadingTextObj;
    public GameObject taptostart;
    public GameObject star1win;
    public GameObject star2win;
    public GameObject star3win;
    public GameObject star1lose;
    public GameObject star2lose;
    public GameObject star3lose;
    public GameObject nextLevelwin;
    public GameObject tryAgainwin;
    public GameObject menuWin;
    public GameObject menuBackWin;
    public GameObject nextLevellose;
    public GameObject tryAgainlose;
    public GameObject menulose;
    public GameObject menuBackLose;

    public GameObject[] spawner;

    /// <summary>
    /// Indexed by level in decreasFuleTry and by level + 1 in decreasFule, so it needs at least
    /// level + 2 entries.
    /// </summary>
    public int[] fualNeedLevel;


    /// <summary>
    /// While set, Update calls looking.inst.attack() every frame until disableAttack clears it.
    /// antimissileBool works the same way with AntiMissile.
    /// </summary>
    private bool attackBool;
    private bool antimissileBool;
    private bool boomBool;

    public bool pauseActive;

    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;
    public GameObject player5;
    public GameObject player6;
    public GameObject player7;
    public GameObject player8;
    public GameObject chengeBulletPlayer1;
    public GameObject chengeBulletPlayer2;
    public GameObject chengeBulletPlayer3;
    public GameObject chengeBulletPlayer4;
    public GameObject chengeBulletPlayer5;
    public GameObject chengeBulletPlayer6;
    public GameObject chengeBulletPlayer7;
    public GameObject chengeBulletPlayer8;

    public WeaponController playergun1;
    public WeaponController playergun2;
    public WeaponController playergun3;
    public WeaponController playergun4;
    public WeaponController playergun5;
    public WeaponController playergun6;
    public WeaponController playergun7;
    public WeaponController playergun8;



    public GameObject crosshiarPanel;

    public GameObject pauseMenu;

    /// <summary>
    /// Snapshot of tagged enemies taken when a result page opens. DeactiveWave destroys them.
    /// </summary>
    private GameObject[] enemyElive;
    
      void Start()
    {
        
        // Only 1 or 0 change the listener. Any other stored value leaves AudioListener.pause as it
        // was. A missing key reads as 0, so sound starts paused.
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sfx") == 0)
        {
            AudioListener.pause = true;
        }
        inst = this;

        // A missing key gives level 0. spawner must have an entry for every level the game can
        // store.
        level = PlayerPrefs.GetInt("level");
        spawner[level].SetActive(true);

        // ActiveVictoryPage sets this flag, so replaying a cleared level earns 0 base score and
        // money. Enemy score still counts.
        if (PlayerPrefs.GetInt("firstplay_" + marhale + "_" + level) == 1)
        {
            valuScore = 0;
            valuMonye = 0;
        }
        else
        {
            valuScore = levelScore[level];
            valuMonye = levelMoney[level];
        }

        // Each gunN key enables its own player and bullet-change pair. Pairs left locked keep
        // whatever active state the scene gave them.
        if (PlayerPrefs.GetInt("gun1") == 1)
        {
            player1.SetActive(true);
            chengeBulletPlayer1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun2") == 1)
        {
            player2.SetActive(true);
            chengeBulletPlayer2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun3") == 1)
        {
            player3.SetActive(true);
            chengeBulletPlayer3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun4") == 1)
        {
            player4.SetActive(true);
            chengeBulletPlayer4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun5") == 1)
        {
            player5.SetActive(true);
            chengeBulletPlayer5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun6") == 1)
        {
            player6.SetActive(true);
            chengeBulletPlayer6.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun7") == 1)
        {
            player7.SetActive(true);
            chengeBulletPlayer7.SetActive(true);
        }
        if (PlayerPrefs.GetInt("gun8") == 1)
        {
            player8.SetActive(true);
            chengeBulletPlayer8.SetActive(true);
        }

    }

 
    // Update is called once per frame
    public void Update()
    {

        if (attackBool == true)
        {
            looking.inst.attack();
        }
        if (antimissileBool == true)
        {
            looking.inst.AntiMissile();
        }
        
    }

    public void attack()
    {
        // The pause check only blocks setting the flag. A flag already set before pause stays set
        // until its disable method runs.
        if (inst.pauseActive == false)
        {
            attackBool = true;
        }
    }

    public void disableAttack()
    {
        attackBool = false;
    }

    public void antiMissile()
    {
        if (inst.pauseActive == false)
        {
            antimissileBool = true;
        }
    }

    public void disableAntiMissile()
    {
        antimissileBool = false;
    }

    public void boomMissile()
    {
        if (inst.pauseActive == false)
        {
            boomBool = true;
        }
    }

    public void disableBoomMissile()
    {
        boomBool = false;
    }

    /// <summary>
    /// Each changeGunN forwards to the WeaponController of the same number, so UI buttons can be
    /// wired per gun.
    /// </summary>
    public void changeGun1()
    {
        playergun1.SwitchWeapon();
    }

    public void changeGun2()
    {
        playergun2.SwitchWeapon();
    }

    public void changeGun3()
    {
        playergun3.SwitchWeapon();
    }

    public void changeGun4()
    {
        playergun4.SwitchWeapon();
    }

    public void changeGun5()
    {
        playergun5.SwitchWeapon();
    }

    public void changeGun6()
    {
        playergun6.SwitchWeapon();
    }

    public void changeGun7()
    {
        playergun7.SwitchWeapon();
    }

    public void changeGun8()
    {
        playergun8.SwitchWeapon();
    }


    /// <summary>
    /// Time.timeScale 0 also freezes deltaTime-based motion and every WaitForSeconds coroutine in
    /// the scene. Audio is paused whatever the sfx setting is.
    /// </summary>
    public void pause()
    {
        pauseActive = true;
        pauseMenu.SetActive(true);
        gameUi.SetActive(false);
        AudioListener.pause = true;
        crosshiarPanel.SetActive(false);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Audio is restored from the sfx preference instead of being forced on, so players who turned
    /// sound off stay muted after resuming.
    /// </summary>
    public void playe()
    {
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("sfx") == 0)
        {
            AudioListener.pause = true;
        }
        pauseActive = false;
        pauseMenu.SetActive(false);
        gameUi.SetActive(true);
        crosshiarPanel.SetActive(true);
        Time.timeScale = 1;
    }

    public void ActiveVictoryPage()
    {
        enemyElive = GameObject.FindGameObjectsWithTag("Enemy");
        int newLevel = level + 1;
        // Runs after 0.5 s of scaled time. It disables the spawner and destroys the snapshot taken
        // just above.
        StartCoroutine(DeactiveWave());

        // Marks the level as cleared for the next visit. Start has already read the rewards for
        // this round, so they still pay out now.
        PlayerPrefs.SetInt("firstplay_" + marhale + "_" + level, 1);
        victoryPage.SetActive(true);
        StartCoroutine(deactivePlayerWin());
        // highsCore is a running total across levels. For example, stored 500 + valuScore 100 +
        // valuScoreEnemy 40 = 640.
        PlayerPrefs.SetInt("highsCore", PlayerPrefs.GetInt("highsCore") + valuScore + valuScoreEnemy);
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + valuMonye);
        totalScoreGame = PlayerPrefs.GetInt("highsCore");
        PlayerPrefs.SetInt("Shilde", 0);
        PlayerPrefs.SetInt("Hpregen", 0);
        PlayerPrefs.SetInt("Hpregen3", 0);

        // Unlocks the next level under both key families for the current chapter.
        PlayerPrefs.SetInt("marhale" + marhale + "_" + newLevel, 1);
        PlayerPrefs.SetInt("level" + marhale + "_" + newLevel, 1);

        // Star flags are checked from three down to one, so the highest earned wins. Three stars
        // hides Try Again. With no star flag set, the star objects are left untouched.
        if (PlayerPrefs.GetInt("mamoryat_"+marhale + "_" + level+"_star_3") == 1)
        {
            star1win.SetActive(true);
            star2win.SetActive(true);
            star3win.SetActive(true);
            nextLevelwin.SetActive(true);
            tryAgainwin.SetActive(false);
            menuBackWin.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("mamoryat_" + marhale + "_" + level + "_star_2") == 1)
        {
            star1win.SetActive(true);
            star2win.SetActive(true);
            star3win.SetActive(false);
            nextLevelwin.SetActive(true);
            tryAgainwin.SetActive(true);
            menuBackWin.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("mamoryat_" + marhale + "_" + level + "_star_1") == 1)
        {
            star1win.SetActive(true);
            star2win.SetActive(false);
            star3win.SetActive(false);
            nextLevelwin.SetActive(true);
            tryAgainwin.SetActive(true);
            menuBackWin.SetActive(true);
        }

        else
        {
            nextLevelwin.SetActive(true);
            tryAgainwin.SetActive(true);
            menuBackWin.SetActive(true);
        }
    }

    /// <summary>
    /// A loss adds only the enemy score and pays no coins or base score.
    /// </summary>
    public void ActiveLosePage()
    {
        enemyElive = GameObject.FindGameObjectsWithTag("Enemy");
        StartCoroutine(DeactiveWave());

        int newLevel = level + 1;
        losePage.SetActive(true);
        PlayerPrefs.SetInt("highsCore",PlayerPrefs.GetInt("highsCore")+ valuScoreEnemy);
        totalScoreGame = PlayerPrefs.GetInt("highsCore");

        PlayerPrefs.SetInt("Shilde", 0);
        PlayerPrefs.SetInt("Hpregen", 0);
        PlayerPrefs.SetInt("Hpregen3", 0);
        // Clears this level's star flags, so a later win shows no stars unless they are set again
        // before it.
        PlayerPrefs.SetInt("mamoryat_" + marhale + "_" + level + "_star_1", 0);
        PlayerPrefs.SetInt("mamoryat_" + marhale + "_" + level + "_star_2", 0);
        PlayerPrefs.SetInt("mamoryat_" + marhale + "_" + level + "_star_3", 0);






        // Next Level is offered after a loss only if an earlier win already unlocked the next
        // level.
        if (PlayerPrefs.GetInt("level" + marhale + "_" + newLevel) == 1)
        {
            nextLevellose.SetActive(true);
            menuBackLose.SetActive(true);
            tryAgainlose.SetActive(true);
        }
        else
        {
            nextLevellose.SetActive(false);
            menuBackLose.SetActive(true);
            tryAgainlose.SetActive(true);
        }
    }

    /// <summary>
    /// After 2 s of scaled time, disables all eight player objects, whichever were active.
    /// </summary>
    IEnumerator deactivePlayerWin()
    {
        yield return new WaitForSeconds(2f);
        player1.SetActive(false);
        player2.SetActive(false);
        player3.SetActive(false);
        player4.SetActive(false);
        player5.SetActive(false);
        player6.SetActive(false);
        player7.SetActive(false);
        player8.SetActive(false);
    }

    /// <summary>
    /// Writes level + 1 to "level" so the next scene's Start loads that level. Random.Range(0, 4)
    /// on ints yields 0–3, so loadingPanel needs at least four entries.
    /// </summary>
    public void nextLevel(string levelName)
    {
        int newLevel = level + 1;
        StartCoroutine(loadLevelLoading(levelName));
        PlayerPrefs.SetInt("level", newLevel);
        loadingBarObj.SetActive(true);
        loadingPanel[Random.Range(0, 4)].SetActive(true);
        loadingTextObj[Random.Range(0, loadingTextObj.Length)].SetActive(true);
        menuBackWin.SetActive(true);
    }

    /// <summary>
    /// Same as nextLevel, but keeps the current level so the same scene setup reloads.
    /// </summary>
    public void tryAgain(string levelName)
    {
        int newLevel = level;
        StartCoroutine(loadLevelLoading(levelName));
        PlayerPrefs.SetInt("level", newLevel);
        loadingBarObj.SetActive(true);
        loadingPanel[Random.Range(0, 4)].SetActive(true);
        loadingTextObj[Random.Range(0, loadingTextObj.Length)].SetActive(true);
    }

    /// <summary>
    /// Waits 2 s, then loads with activation held back. Unity keeps progress at 0.9 while
    /// activation is blocked, so the loop hides the loading texts, shows the tap-to-start prompt,
    /// and keeps yielding each frame until taptoplay lets the scene activate.
    /// </summary>
    IEnumerator loadLevelLoading(string levelName)
    {
        yield return new WaitForSeconds(2f);
        ao = SceneManager.LoadSceneAsync(levelName);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {
                for (int i = 0; i < loadingTextObj.Length; i++)
                {
                    loadingTextObj[i].SetActive(false);
                }
                taptostart.SetActive(true);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Releases the held load started by loadLevelLoading. The scene switches once Unity finishes
    /// activation.
    /// </summary>
    public void taptoplay()
    {
        ao.allowSceneActivation = true;
    }

    public void backToMenuWin(string mainMenu)
    {
        // Restores time first, because the 2 s WaitForSeconds in the loader never elapses while
        // timeScale is 0, as it is when called from the pause menu.
        Time.timeScale = 1;
        StartCoroutine(loadLevelMainMenu(mainMenu));
        PlayerPrefs.SetInt("level", level);
        loadingBarObj.SetActive(true);
        loadingPanel[Random.Range(0, 4)].SetActive(true);
        loadingTextObj[Random.Range(0, loadingTextObj.Length)].SetActive(true);

    }

    /// <summary>
    /// Same load pattern as loadLevelLoading, but activation is allowed automatically once progress
    /// reaches 0.9, with no tap needed.
    /// </summary>
    IEnumerator loadLevelMainMenu(string mainMenu)
    {
        yield return new WaitForSeconds(2f);
        ao = SceneManager.LoadSceneAsync(mainMenu);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {

                for (int i = 0; i < loadingTextObj.Length; i++)
                {
                    loadingTextObj[i].SetActive(false);
                }
                ao.allowSceneActivation = true;
            }
            yield return null;
        }

    }

    /// <summary>
    /// Adds up the score from kills during the level. Both result pages add it to highsCore.
    /// </summary>
    public void plusScore(int enemyScore)
    {
        valuScoreEnemy += enemyScore;
    }

    /// <summary>
    /// Charges the fuel needed for the next level from "samFual". For example, level 2 with
    /// fualNeedLevel[3] = 20 and 50 stored leaves 30.
    /// </summary>
    public void decreasFule()
    {
        valuFule = fualNeedLevel[level + 1];
        PlayerPrefs.SetInt("samFual", PlayerPrefs.GetInt("samFual") - valuFule);
    }

    /// <summary>
    /// Retry variant: charges the current level's fuel cost instead.
    /// </summary>
    public void decreasFuleTry()
    {
        valuFule = fualNeedLevel[level];
        PlayerPrefs.SetInt("samFual", PlayerPrefs.GetInt("samFual") - valuFule);
    }

    public void ActiveYesNo()
    {
        YesNoExit.SetActive(true);
    }

    public void DeActiveYesNo()
    {
       YesNoExit.SetActive(false);
    }

    public void StartMissionNext()
    {
        startMission.SetActive(true);
        startNext.SetActive(true);
    }

    public void StartMissionTry()
    {
        startMission.SetActive(true);
        startTry.SetActive(true);
    }

    /// <summary>
    /// Hides the panel and both of its variants, whichever one StartMissionNext or StartMissionTry
    /// opened.
    /// </summary>
    public void DeactiveStartMission()
    {
        startMission.SetActive(false);
        startNext.SetActive(false);
        startTry.SetActive(false);
    }

    /// <summary>
    /// Disabling the spawner stops further waves. Only enemies captured in enemyElive when the
    /// result page opened are destroyed.
    /// </summary>
    IEnumerator DeactiveWave()
    {
        yield return new WaitForSeconds(0.5f);
        spawner[level].SetActive(false);
        for (int i = 0; i < enemyElive.Length; i++)
        {
            Destroy(enemyElive[i]);
        }
    }
}
