/*
 * Drives the mission-select menu for two play paths: a survival path that loads one of two scenes,
 * and a story path of ten missions that each map onto one of those same two scenes. Start
 * refreshes the level 2 lock, the story buttons and arrows, then re-selects the saved mission.
 * Choosing a level or mission checks energy, fills the loadout labels and stores the scene name
 * and energy cost in fields. A later start call deducts that cost and runs LoadLevelLoading, which
 * holds the scene at the ready point until TapToStartFun releases it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class ModeSelection : MonoBehaviour {

    /// <summary>
    /// Filled in Start by looking up an object named GameDataManager, so that object must exist in
    /// the scene. CheckLevelForUnlock and BuyLevel2Gold also use the static Instance for the level
    /// 2 flags.
    /// </summary>
    GameDataManagment.GameDataManager gameData;
    public EnergyManager energyMNG;

    /// <summary>
    /// Shared between LoadLevelLoading, which creates it, and TapToStartFun, which releases scene
    /// activation; it stays null until the first load starts.
    /// </summary>
    AsyncOperation asyncLoad;

    /// <summary>
    /// Scene names passed to SceneManager.LoadSceneAsync; the story missions reuse these two scenes
    /// too.
    /// </summary>
    public string level1Name = "Level1";
    public string level2Name = "Level2";

    public Button StartBattle;
    public Button backButton;

    public Button level2Button;

    public Text HighScoreShowText;
    public Text airFighterNameText;
    public Text machinGunNameText;
    public Text mainWeaponNameText;
    public Text secondWeaponNameText;

    public Text nameOfLevelText;


    private string storyLevelName;
    public GameObject loadingPanel;
    public Slider loadingBar;
    public Text loadingText;
    /// <summary>
    /// A random entry is shown on each load, so the array needs at least one element or the index
    /// throws.
    /// </summary>
    public string[] loadingMassage;
    public GameObject tapToStart;

    /// <summary>
    /// Indexed by gameData.airActive, so it must hold an entry for every aircraft index the game
    /// data can hold; the same holds for the two arrays below.
    /// </summary>
    public string[] airFighterName;
    public string[] machinGunName;
    /// <summary>
    /// Also used for the second weapon label, indexed by gameData.secoWeaponActive, so it must
    /// cover the second weapon indexes as well.
    /// </summary>
    public string[] mainWeaponName;

    public Animation lockObj;
    public GameObject lockButtonObj;
    public Animator subscripeBuyLvl2;

    public Text notEnoughCoinGold;
    public Button goToCoinGoldShop;

    /// <summary>
    /// Gold cost of unlocking level 2 in BuyLevel2Gold; kept in an ObscuredInt like the other
    /// anti-cheat values here.
    /// </summary>
    private ObscuredInt level2price = 400;

    public Color conectorColor;
    public Color conectorColorDeActive;

    /// <summary>
    /// Connector images tinted per story mission; CheckForUnlockLevelStory indexes this,
    /// levelStoryName and gameData.mission with each index of levelStoryButton, so all of them must
    /// be at least as long as levelStoryButton.
    /// </summary>
    public Image[] connectorLB;

    public Text[] levelStoryName;

    public Button[] levelStoryButton;

    /// <summary>
    /// One arrow per story mission. The LevelSelectedStoryMode cases index it from 0 to 9, so it
    /// needs at least ten entries.
    /// </summary>
    public GameObject[] levelSelectorArrow;

    /// <summary>
    /// Energy cost of the last level or mission selected successfully. The selection methods set it
    /// and the start methods deduct it, so a start uses whatever the most recent successful
    /// selection stored. It begins at 1.
    /// </summary>
    private int energyDecreas = 1;

    public Button StoryModeStartButton;

    public Text airFighterNameTextStoryMode;
    public Text machinGunNameTextStoryMode;
    public Text mainWeaponNameTextStoryMode;
    public Text secondWeaponNameTextStoryMode;

    public Text nameOfLevelTextStoryMode;

    public ScrollRect storyModeScrrol;

    /// <summary>
    /// Index of the arrow currently shown for the story path; LevelSelectedStoryMode clamps it to 9
    /// before hiding the old arrow and moving it to the new mission.
    /// </summary>
    public int levelSelectorID;

    /// <summary>
    /// Runs once when the menu loads and sets up the UI in order: level 2 lock, story button
    /// unlocks, selection arrow, then the saved mission's details and start button.
    /// </summary>
    void Start()
    {
        // Reuses a reference assigned before Start if there is one; otherwise the named
        // scene-object lookup is made once here.
        if (gameData == null)
        {
            gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManagment.GameDataManager>();
        }

        CheckLevelForUnlock();

       

        CheckForUnlockLevelStory();

        // If an arrow index matches the saved mission this also switches story mode on, before
        // StartStorySelecto re-selects that mission.
        MissinSelectorFun();

        // Runs the full mission selection, including its energy check, so with too little energy a
        // popup can appear as soon as the menu opens and the story start button is disabled.
        StartStorySelecto();

    }

    /// <summary>
    /// Survival entry point: a coarse energy check (any positive amount) and then a jump to the
    /// last opened level saved under LastOpenLevel, which defaults to 1.
    /// </summary>
    public void CheckButtonSurvival()
    {
        if (energyMNG.sumFual > 0)
        {
            // LevelSelected checks the real cost again. With sumFual 1 and LastOpenLevel 2, this
            // test passes but case 2 needs 2 energy, so the popup comes from LevelSelected
            // instead. A stored value other than 1 or 2 falls into its empty default case and
            // nothing happens.
            LevelSelected(ObscuredPrefs.GetInt("LastOpenLevel", 1));

        }

        else {
            LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
        }
    }

    /// <summary>
    /// Level 2 opens if it was bought (level2Open == 1) or the player level is at least 4. For
    /// example, levelPlayer 4 unlocks it with no purchase. Otherwise the lock icon and the buy
    /// panel are shown and the button is disabled.
    /// </summary>
    public void CheckLevelForUnlock()
    {
        if (GameDataManagment.GameDataManager.Instance.level2Open == 1 || GameDataManagment.GameDataManager.Instance.levelPlayer >= 4)
        {
            level2Button.interactable = true;

            lockButtonObj.SetActive(false);
            subscripeBuyLvl2.gameObject.SetActive(false);
        }
        else {
            lockButtonObj.SetActive(true);
            // Only the locked branch turns the lock animation object on; the unlocked branch hides
            // its parent button object instead.
            lockObj.gameObject.SetActive(true);

            subscripeBuyLvl2.gameObject.SetActive(true);


            level2Button.interactable = false;

        }
    }

    /// <summary>
    /// Plays the lock animation and raises the ShowSub animator flag that opens the level 2
    /// purchase panel; CloseLockLevel2 lowers the same flag.
    /// </summary>
    public void LockLevel2Fun()
    {
        lockObj.Play();
        subscripeBuyLvl2.SetBool("ShowSub", true);



    }

    public void CloseLockLevel2()
    {
        subscripeBuyLvl2.SetBool("ShowSub", false);
    }

    /// <summary>
    /// Spends gold to unlock level 2. For example, with Gold 500 it takes 400, leaving 100, and
    /// unlocks. With Gold 350 it takes the else branch and points the player to the gold shop
    /// instead.
    /// </summary>
    public void BuyLevel2Gold()
    {
        if (gameData.Gold >= level2price)
        {
            // Gold is removed by passing a negative amount to PlusGold, before the unlock flag is
            // set.
            gameData.PlusGold(-level2price);
            GameDataManagment.GameDataManager.Instance.level2Open = 1;
            // Sets the flag on the shared instance, then calls BuyLevel2 on it. The UI changes
            // after this match the unlocked branch of CheckLevelForUnlock.
            GameDataManagment.GameDataManager.Instance.BuyLevel2();

            level2Button.interactable = true;

            lockButtonObj.SetActive(false);
            subscripeBuyLvl2.gameObject.SetActive(false);
        }
        else {
                      
            // Shows a localized not-enough-gold message in white rich text inside the shop
            // sub-panel.
            notEnoughCoinGold.text = "<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ </color>";
            MenuFuction.instance.newShopSubPanel(7);


            // The shop button is rebound on each failure; clearing its listeners first keeps
            // repeated failures from stacking several BuyGold calls on one click.
            goToCoinGoldShop.onClick.RemoveAllListeners();
            goToCoinGoldShop.onClick.AddListener(BuyGold);


            // Hides the purchase panel so that only the shop sub-panel stays in view.
            CloseLockLevel2();
            Debug.Log("Not enught Gold");
        }
    }

    /// <summary>
    /// Opens shop sub-panel 1; reached only through the listener added in BuyLevel2Gold.
    /// </summary>
    void BuyGold()
    {
        MenuFuction.instance.newShopSubPanel(1);
    }



    /// <summary>
    /// Prepares a survival level without loading it. It checks energy against the level's cost (1
    /// for level 1, 2 for level 2), picks day or night at random, saves the level number, stores
    /// the cost and binds StartBattle to the matching loader. It then fills the high score and
    /// loadout labels. Any other level number does nothing.
    /// </summary>
    public void LevelSelected(int level)
    {

        switch (level)
        {
            case 1:
                if (energyMNG.sumFual >= 1)
                {
                    // Random.Range with int arguments excludes the upper bound, so this yields 0
                    // or 1: day and night each have a 50% chance.
                    if (Random.Range(0, 2) == 0)
                    {
                        gameData.DayModeActive();
                    }
                    else
                    {
                        gameData.NightModeActive();
                    }

                    // Saved through ObscuredPrefs under levelnumber before the scene load, where
                    // the loaded scene can read it back.
                    ObscuredPrefs.SetInt("levelnumber", 1);
                    Debug.Log(ObscuredPrefs.GetInt("levelnumber"));


                    // This cost is deducted only later, when StartBattle is pressed; selecting
                    // alone spends nothing.
                    energyDecreas = 1;

                    // The listeners are cleared before the new one is added, so switching between
                    // levels leaves exactly one loader on StartBattle.
                    StartBattle.onClick.RemoveAllListeners();
                    StartBattle.onClick.AddListener(Level1ButtonFun);

                    HighScoreShowText.text = gameData.highScoreLevel1.ToString();
                    airFighterNameText.text = airFighterName[gameData.airActive];
                    machinGunNameText.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameText.text = mainWeaponName[gameData.mainWeaponActive];

                    // The stage name follows the locale pref; any value other than Farsi,
                    // including an unset one, gets the English text.
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelText.text = "ﻝﻭﺍ ﻪﻠﺣﺮﻣ";
                    }
                    else {
                        nameOfLevelText.text = "First Stage";
                    }

                    // With no second weapon bought, the label shows "--" and the weapon index is
                    // not read.
                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameText.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameText.text = "--";
                    }
                }
                else {
                    // Energy failure only shows a popup; StartBattle keeps whatever listener an
                    // earlier selection bound.
                    LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                }
                break;
            case 2:
                // Level 2 costs 2 energy, matching the energyDecreas value stored below.
                if (energyMNG.sumFual >= 2)
                {
                    if (Random.Range(0, 2) == 0)
                    {
                        gameData.DayModeActive();
                    }
                    else
                    {
                        gameData.NightModeActive();
                    }

                    ObscuredPrefs.SetInt("levelnumber", 2);
                    Debug.Log(ObscuredPrefs.GetInt("levelnumber"));


                    energyDecreas = 2;

                    StartBattle.onClick.RemoveAllListeners();
                    // Binds the level 2 loader; the label filling below mirrors case 1 but reads
                    // highScoreLevel2.
                    StartBattle.onClick.AddListener(Level2ButtonFun);


                    HighScoreShowText.text = gameData.highScoreLevel2.ToString();
                    airFighterNameText.text = airFighterName[gameData.airActive];
                    machinGunNameText.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameText.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelText.text = "ﻡﻭﺩ ﻪﻠﺣﺮﻣ";
                    }
                    else {
                        nameOfLevelText.text = "Second Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameText.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameText.text = "--";
                    }

                }
                else
                {
                    LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                }
                break;
            default:
                break;

        }

    }


    /// <summary>
    /// Starts survival level 2. It clears story mode, deducts the stored cost, shows the loading
    /// panel and starts the delayed load, and the loading text is chosen at random.
    /// </summary>
    public void Level2ButtonFun()
    {
        gameData.DeActiveStoryMode();
        // The deduction happens before the load starts, so energy is spent even though the scene
        // only activates after the tap.
        energyMNG.DeceresFual(energyDecreas);
        loadingPanel.SetActive(true);
        StartCoroutine(LoadLevelLoading(level2Name));
        loadingText.text = loadingMassage[Random.Range(0, loadingMassage.Length)];
    
    }

    /// <summary>
    /// Same sequence as Level2ButtonFun, but it loads level1Name.
    /// </summary>
    public void Level1ButtonFun()
    {
        
        gameData.DeActiveStoryMode();
        energyMNG.DeceresFual(energyDecreas);
        loadingPanel.SetActive(true);
        StartCoroutine(LoadLevelLoading(level1Name));
        loadingText.text = loadingMassage[Random.Range(0, loadingMassage.Length)];
        
    }


    /// <summary>
    /// Waits 2 seconds, then loads the scene in the background with activation held back. Unity
    /// then stops progress at 0.9 and isDone stays false, so this loop runs each frame until
    /// TapToStartFun allows activation.
    /// </summary>
    IEnumerator LoadLevelLoading(string levelName)
    {
        yield return new WaitForSeconds(2f);

        // The single-mode load replaces the current scene once activation is allowed, which ends
        // this coroutine with the menu.
        asyncLoad = SceneManager.LoadSceneAsync(levelName);
        asyncLoad.allowSceneActivation = false;

        
        while (!asyncLoad.isDone)
        {
            

            // Mirrors the raw progress, which runs from 0 up to 0.9 while activation is held.
            loadingBar.value = asyncLoad.progress;

            // Once progress reaches 0.9 the load is waiting on activation. The bar is forced to
            // full and replaced by the tap-to-start prompt, which exposes TapToStartFun.
            if (asyncLoad.progress == 0.9f)
            {
               
                loadingText.text = "ﺪﺷ ﻞﻣﺎﮐ ﯼﺭﺍﺬﮔﺭﺎﺑ";
                loadingBar.value = 1f;
                tapToStart.SetActive(true);
                loadingBar.gameObject.SetActive(false);
                loadingText.gameObject.SetActive(false);
               
            }
            // The block above runs again on every frame spent waiting; it only repeats the same
            // assignments.
            yield return null;
        }

    }

    public void TapToStartFun()
    {
        // Requires that LoadLevelLoading has already created asyncLoad; the tap-to-start object is only
        // shown after that, so the prompt and this handler stay in step.
        asyncLoad.allowSceneActivation = true;
    }


    /// <summary>
    /// Sets every story button from gameData.mission. A value of 1 makes it clickable, with a white
    /// name and the active connector colour; any other value greys it out.
    /// </summary>
    public void CheckForUnlockLevelStory()
    {

        for (int i = 0; i < levelStoryButton.Length; i++)
        {
            if (gameData.mission[i] == 1)
            {
                levelStoryButton[i].interactable = true;
                levelStoryName[i].color = Color.white;

                connectorLB[i].color = conectorColor;
            }
            else
            {
                levelStoryButton[i].interactable = false;
                levelStoryName[i].color = Color.gray;

                connectorLB[i].color = conectorColorDeActive;
            }
        }
    }

    /// <summary>
    /// Shows only the arrow whose index equals the saved missionNumberActive and hides the rest.
    /// For example, with 3 it shows arrow 3. If no index matches, for example when the value is at
    /// least the arrow count, every arrow is hidden and ActiveStoryMode is not called.
    /// </summary>
    public void MissinSelectorFun()
    {

        for (int i = 0; i < levelSelectorArrow.Length; i++)
        {
            if (gameData.missionNumberActive == i)
            {
                levelSelectorArrow[i].SetActive(true);

              gameData.ActiveStoryMode();

            }
            else {
                levelSelectorArrow[i].SetActive(false);
               
                
            }


        }
        
    }


    /// <summary>
    /// Story start: switches story mode on, then loads the scene name and deducts the cost stored
    /// by the last successful LevelSelectedStoryMode.
    /// </summary>
    public void StoryLevelStart()
    {
        gameData.ActiveStoryMode();
        LevelStoryButtonFun();
    

    }


    /// <summary>
    /// Selects story mission 0 to 9. It scrolls the map, checks energy against the mission cost,
    /// and on success moves the arrow, saves the mission as active, fills the loadout labels,
    /// enables the start button and sets day or night. On failure it shows a localized popup and
    /// disables the start button, leaving the active mission, stored scene and stored cost
    /// unchanged.
    /// </summary>
    public void LevelSelectedStoryMode(int mission)
    {
        // Clamps the arrow index so that an out-of-range saved mission cannot index past the ten
        // arrows. For example, missionNumberActive 12 gives levelSelectorID 9, and 4 gives 4.
        if (gameData.missionNumberActive > 9)
        {
            levelSelectorID = 9;

        }
        else {
            levelSelectorID = gameData.missionNumberActive;

        }

        switch (mission)
        {


            // Missions 0 to 2 cost 1 energy and load level1Name. Each case hides the old arrow
            // before levelSelectorID is overwritten, then shows the new one.
            case 0:
                // Scroll positions rise with the mission number, from 0 for missions 0 and 1 up to
                // 1 for mission 9, so the selected mission scrolls into view.
                storyModeScrrol.horizontalNormalizedPosition = 0;
                Debug.Log("Mission____1");

                if (energyMNG.sumFual >= 1)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 1;

                    // Hides the arrow of the previous selection; the index must be read before the
                    // assignments below replace it.
                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    // Overwrites the saved active mission, which Start reads back through
                    // StartStorySelecto the next time the menu opens.
                    gameData.missionNumberActive = 0;
                    levelSelectorID = 0;
                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله اول";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "First Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    // Enabling the start button here is what allows StoryLevelStart to use the
                    // storyLevelName and energyDecreas set just above.
                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                  
                }
                else {
                    // Energy popup in the chosen locale; an unset locale gets the English text.
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }
                    
                    // The disabled button blocks a start with the stale scene and cost that a
                    // failed selection leaves behind.
                    StoryModeStartButton.interactable = false;
                    // Only this branch shows the arrow again after a failed energy check; it
                    // indexes with levelSelectorID, clamped to 9 above.
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                }
                break;


            case 1:
                storyModeScrrol.horizontalNormalizedPosition = 0;
                Debug.Log("Mission____2");
                if (energyMNG.sumFual >= 1)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 1;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 1;
                    levelSelectorID = 1;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله دوم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Second Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                    

                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }
                    
                    StoryModeStartButton.interactable = false;
                    
                }
                break;
            case 2:
                storyModeScrrol.horizontalNormalizedPosition = 0.1360f;
                Debug.Log("Mission____3");
                if (energyMNG.sumFual >= 1)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 1;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 2;
                    levelSelectorID = 2;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله سوم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Third Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                    

                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            // Missions 3 to 6 cost 2 energy. Mission 3 is the only one that loads level2Name with
            // night mode; the others use day mode.
            case 3:
                storyModeScrrol.horizontalNormalizedPosition = 0.2672f;
                Debug.Log("Mission____4");
                if (energyMNG.sumFual >= 2)
                {
                    // The story path reuses the survival scenes: only missions 3 and 7 load
                    // level2Name, and all the others load level1Name.
                    storyLevelName = level2Name;

                    energyDecreas = 2;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 3;
                    levelSelectorID = 3;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله چهارم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Fourth Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    // The only call to NightModeActive in the story cases; the survival path picks
                    // day or night at random instead.
                    gameData.NightModeActive();
                   

                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            case 4:
                storyModeScrrol.horizontalNormalizedPosition = 0.4049f;
                Debug.Log("Mission____5");
                if (energyMNG.sumFual >= 2)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 2;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 4;
                    levelSelectorID = 4;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله پنجم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Fifth Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                    

                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            case 5:
                storyModeScrrol.horizontalNormalizedPosition = 0.5223f;
                Debug.Log("Mission____6");
                if (energyMNG.sumFual >= 2)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 2;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 5;
                    levelSelectorID = 5;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله ششم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Sixth Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                    
                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            case 6:
                storyModeScrrol.horizontalNormalizedPosition = 0.6398f;
                Debug.Log("Mission____7");
                if (energyMNG.sumFual >= 2)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 2;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 6;
                    levelSelectorID = 6;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله هفتم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Seventh Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                    
                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            // Missions 7 to 9 cost 3 energy. Mission 7 loads level2Name in day mode.
            case 7:
                storyModeScrrol.horizontalNormalizedPosition = 0.7742f;
                Debug.Log("Mission____8");
                if (energyMNG.sumFual >= 3)
                {
                    storyLevelName = level2Name;

                    energyDecreas = 3;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 7;
                    levelSelectorID = 7;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله هشتم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Eighth Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                    
                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            case 8:
                storyModeScrrol.horizontalNormalizedPosition = 0.9107f;
                Debug.Log("Mission____9");
                if (energyMNG.sumFual >= 3)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 3;

                    levelSelectorArrow[levelSelectorID].SetActive(false);

                    gameData.missionNumberActive = 8;
                    levelSelectorID = 8;

                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله نهم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Ninth Stage";
                    }

                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);
                    gameData.DayModeActive();
                   
                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;
            case 9:
                // The last mission scrolls the map fully to the right end.
                storyModeScrrol.horizontalNormalizedPosition = 1;
                Debug.Log("Mission____10");
                if (energyMNG.sumFual >= 3)
                {
                    storyLevelName = level1Name;

                    energyDecreas = 3;

                    levelSelectorArrow[levelSelectorID].SetActive(false);


                    gameData.missionNumberActive = 9;
                    levelSelectorID = 9;


                    airFighterNameTextStoryMode.text = airFighterName[gameData.airActive];
                    machinGunNameTextStoryMode.text = machinGunName[gameData.machinGunActive];
                    mainWeaponNameTextStoryMode.text = mainWeaponName[gameData.mainWeaponActive];

                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        nameOfLevelTextStoryMode.text = "مرحله دهم";
                    }
                    else {
                        nameOfLevelTextStoryMode.text = "Tenth Stage";
                    }
                    
                    if (gameData.secondWeaponBouth)
                    {
                        secondWeaponNameTextStoryMode.text = mainWeaponName[gameData.secoWeaponActive];
                    }
                    else {
                        secondWeaponNameTextStoryMode.text = "--";
                    }

                    StoryModeStartButton.interactable = true;
                    levelSelectorArrow[levelSelectorID].SetActive(true);

                    gameData.DayModeActive();
                    
                }
                else {
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﯼﮊﺮﻧﺍ");
                    }
                    else {
                        LoadingManagerProgress.instance.PopUpMassageFun("Your energy is not enough");
                    }

                    StoryModeStartButton.interactable = false;
                }
                break;


            // A mission outside 0 to 9 changes only levelSelectorID, through the clamp above, and
            // leaves the UI as it was.
            default:
                break;
        }

    }

    /// <summary>
    /// Shared loader for the story path. It deducts the stored cost, shows the loading panel and
    /// starts LoadLevelLoading with the stored scene name. It does not touch story mode itself;
    /// StoryLevelStart switches it on first.
    /// </summary>
    public void LevelStoryButtonFun()
    {
        energyMNG.DeceresFual(energyDecreas);
        loadingPanel.SetActive(true);
        StartCoroutine(LoadLevelLoading(storyLevelName));
        loadingText.text = loadingMassage[Random.Range(0, loadingMassage.Length)];

    }

    /// <summary>
    /// Re-applies the saved mission so that the scroll, the arrow, the labels and the start button
    /// match it when the menu opens.
    /// </summary>
    public void StartStorySelecto()
    {
        LevelSelectedStoryMode(gameData.missionNumberActive);
    }

    /// <summary>
    /// Returns to the menu by asking MenuFuction for sub-panel 0.
    /// </summary>
    public void BackToMenu()
    {
        MenuFuction.instance.newShopSubPanel(0);
    }
}
