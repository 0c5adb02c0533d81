/*
 * Drives three leaderboard views (daily, weekly and main) on top of PlayFab entries and static
 * calls into AccountInfo. For each board, a Ceack method turns on the loading indicator and asks
 * AccountInfo for the top entries and the player's own entry. The board's Update method then fills
 * the UI rows, and its player method writes the player's name and rank and hides the indicator.
 * Every board has a Farsi and an English statistic name, chosen by comparing the ObscuredPrefs
 * "locale" value with "Farsi". The entry button sends unnamed players to name registration first.
 */
using UnityEngine;
using PlayFab.ClientModels;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
public class LeaderBoardManager : MonoBehaviour
{
  /// <summary>
  /// Set by the first instance's Start and never cleared here, so the static list properties below
  /// throw NullReferenceException if used before any Start has run.
  /// </summary>
  private static LeaderBoardManager instance;
  /// <summary>
  /// Rows for the daily board. Each row needs a Text on child 0 for the name and on child 1 for the
  /// score, and there must be at least as many rows as entries the board holds.
  /// </summary>
  [SerializeField]
  private List<GameObject> leaderBoardGameObjects;
  /// <summary>
  /// Index 0 receives the player's display name and index 1 the one-based rank; the Weekly and Main
  /// arrays follow the same layout.
  /// </summary>
  public Text[] DailiLeaderBoardUserData;
  [SerializeField]
  private List<GameObject> leaderBoardGameObjectsWeekly;
  public Text[] DailiLeaderBoardUserDataWeekly;
  [SerializeField]
  private List<GameObject> leaderBoardGameObjectsMain;
  public Text[] DailiLeaderBoardUserDataMain;



  [SerializeField]
  private InputField registeUserName;
  public Button leaderBoardButton;
  public Button registerNameButton;
  public Button playerDetailButton;

  public Animator popUpMassage;
  public Text popUpMassageText;

  /// <summary>
  /// Set to true only when the leaderboard button sends a nameless player to registration. Register
  /// passes it on to AccountInfo.UpdateDisplayName.
  /// </summary>
  private bool leaderRegister;
  public static LeaderBoardManager Instance
  {
    get
    {
      return instance;
    }

    set
    {
      instance = value;
    }
  }

  /// <summary>
  /// Top entries for the daily board, rendered by UpdateLeaderboards; the list below holds the
  /// player's own entry and is read at index 0 only.
  /// </summary>
  [SerializeField]
  private List<PlayerLeaderboardEntry> leaderBoardEntries = new List<PlayerLeaderboardEntry>();

  [SerializeField]
  private List<PlayerLeaderboardEntry> playerleaderBoardEntries = new List<PlayerLeaderboardEntry>();
  /// <summary>
  /// Static access to the singleton's lists, so outside code can replace them without holding a
  /// reference to the manager.
  /// </summary>
  public static List<PlayerLeaderboardEntry> LeaderBoardEntries
  {
    get
    {
      return Instance.leaderBoardEntries;
    }

    set
    {
      Instance.leaderBoardEntries = value;
    }
  }

  public static List<PlayerLeaderboardEntry> PlayerleaderBoardEntries
  {
    get
    {
      return Instance.playerleaderBoardEntries;
    }

    set
    {
      Instance.playerleaderBoardEntries = value;
    }
  }

  /// <summary>
  /// Serialized, so the inspector value replaces these defaults. Farsi locale uses the plain name,
  /// and every other locale uses the _EN name.
  /// </summary>
  [SerializeField]
  private string leaderBoardScore = "PLAYER_SCORE_DAYLI";
  [SerializeField]
  private string leaderBoardScoreEN = "PLAYER_SCORE_DAYLI_EN";

  [SerializeField]
  private List<PlayerLeaderboardEntry> leaderBoardEntriesWeekly = new List<PlayerLeaderboardEntry>();

  [SerializeField]
  private List<PlayerLeaderboardEntry> playerleaderBoardEntriesWeekly = new List<PlayerLeaderboardEntry>();
  public static List<PlayerLeaderboardEntry> LeaderBoardEntriesWeekly
  {
    get
    {
      return Instance.leaderBoardEntriesWeekly;
    }

    set
    {
      Instance.leaderBoardEntriesWeekly = value;
    }
  }

  public static List<PlayerLeaderboardEntry> PlayerleaderBoardEntriesWeekly
  {
    get
    {
      return Instance.playerleaderBoardEntriesWeekly;
    }

    set
    {
      Instance.playerleaderBoardEntriesWeekly = value;
    }
  }

  [SerializeField]
  private string leaderBoardScoreWeekly = "PLAYER_SCORE_WEEKLY";
  [SerializeField]
  private string leaderBoardScoreWeeklyEN = "PLAYER_SCORE_WEEKLY_EN";



  [SerializeField]
  private List<PlayerLeaderboardEntry> leaderBoardEntriesMain = new List<PlayerLeaderboardEntry>();

  [SerializeField]
  private List<PlayerLeaderboardEntry> playerleaderBoardEntriesMain = new List<PlayerLeaderboardEntry>();
  public static List<PlayerLeaderboardEntry> LeaderBoardEntriesMain
  {
    get
    {
      return Instance.leaderBoardEntriesMain;
    }

    set
    {
      Instance.leaderBoardEntriesMain = value;
    }
  }

  public static List<PlayerLeaderboardEntry> PlayerleaderBoardEntriesMain
  {
    get
    {
      return Instance.playerleaderBoardEntriesMain;
    }

    set
    {
      Instance.playerleaderBoardEntriesMain = value;
    }
  }

  [SerializeField]
  private string leaderBoardScoreMain = "PLAYER_SCORE";
  [SerializeField]
  private string leaderBoardScoreMainEN = "PLAYER_SCORE_EN";




  /// <summary>
  /// A second manager does not replace the existing singleton but still resets its own
  /// leaderRegister flag.
  /// </summary>
  void Start()
  {
    if (instance == null)
    {
      instance = this;
    }
    leaderRegister = false;

  }
  /// <summary>
  /// Works through three checks in order: internet reachable, display name present, PlayFab
  /// connected. Any failed connection check shows the same localized connection-error popup.
  /// </summary>
  public void LeaderBoardeButtonFun()
  {

    if (TimeManager.sharedInstance.NoInternetConnection() == false)
    {
      // A null display name means the player has not registered a name, so the leaderboard is not
      // opened yet.
      if (AccountInfo.instance.InfoFab.PlayerProfile.DisplayName != null)
      {
        if (AccountInfo.connectToPlayfab == true)
        {
          // Opens sub-panel 4, starts fetching the main board and moves the camera to the
          // main-menu view.
          MenuFuction.instance.newShopSubPanel(4);
          CeackLeaderBoardMain();
          CameraMenuFunction.Instance.MainMenuView();

        }
        else
        {
          Debug.Log("Please Try Again");
          if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
          {
            string title = "اتصال به شبکه";
            string massage = "باید به اینترنت متصل شوید !";
            PopupView.instance.OnMessagePopUp(title, massage);
          }
          else
          {
            string title = "Cannot connect to server";
            string massage = "Please Connect To Intenet And Try Again";
            PopupView.instance.OnMessagePopUp(title, massage);
          }

        }
      }
      else
      {
        if (AccountInfo.connectToPlayfab == true)
        {
          // Opens sub-panel 12 for name entry and marks that registration came from the
          // leaderboard button.
          MenuFuction.instance.newShopSubPanel(12);
          leaderRegister = true;

        }
        else
        {
          if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
          {
            string title = "اتصال به شبکه";
            string massage = "باید به اینترنت متصل شوید !";
            PopupView.instance.OnMessagePopUp(title, massage);
          }
          else
          {
            string title = "Cannot connect to server";
            string massage = "Please Connect To Intenet And Try Again";
            PopupView.instance.OnMessagePopUp(title, massage);
          }

        }
      }
    }
    else
    {
      if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
      {
        string title = "اتصال به شبکه";
        string massage = "باید به اینترنت متصل شوید !";
        PopupView.instance.OnMessagePopUp(title, massage);
      }
      else
      {
        string title = "Cannot connect to server";
        string massage = "Please Connect To Intenet And Try Again";
        PopupView.instance.OnMessagePopUp(title, massage);
      }

    }


  }

  /// <summary>
  /// Needs a PlayFab connection. A non-empty name goes to AccountInfo with the leaderRegister flag,
  /// and an empty one plays the "PopUpStart" animation with a localized prompt.
  /// </summary>
  public void Register()
  {
    if (AccountInfo.connectToPlayfab == true)
    {
      if (!string.IsNullOrEmpty(registeUserName.text))
      {
        AccountInfo.UpdateDisplayName(registeUserName.text, leaderRegister);
      }
      else
      {
        // Only the empty string and null reach here; a name made only of spaces is accepted.
        Debug.LogError("ِEmpty Insert Name");
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
        {
          popUpMassage.SetTrigger("PopUpStart");
          popUpMassageText.text = "ﺪﯿﻨﮐ ﺩﺭﺍﻭ ﺩﻮﺧ ﯼﺍﺮﺑ ﯼﺮﺑﺭﺎﮐ ﻡﺎﻧ ﮏﯾ ﺎﻔﻄﻟ";

        }
        else
        {
          popUpMassage.SetTrigger("PopUpStart");
          popUpMassageText.text = "Please Insert a UserName";
        }

      }
    }
    else
    {
      if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
      {
        string title = "اتصال به شبکه";
        string massage = "باید به اینترنت متصل شوید !";
        PopupView.instance.OnMessagePopUp(title, massage);
      }
      else
      {
        string title = "Cannot connect to server";
        string massage = "Please Connect To Intenet And Try Again";
        PopupView.instance.OnMessagePopUp(title, massage);
      }

    }
  }
  /// <summary>
  /// Both requests go to AccountInfo with the same statistic name. The loading indicator turned on
  /// here is turned off by UpdateLeaderBoardPlayerDayli.
  /// </summary>
  public void CeackLeaderBoardDaily()
  {
    LoadingManagerProgress.instance.ActiveMidileLoading();
    if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
    {
      AccountInfo.UpdateLeaderBoard(leaderBoardScore);
      AccountInfo.UpdateLeaderBoardPlayer(leaderBoardScore);

    }
    else
    {
      AccountInfo.UpdateLeaderBoard(leaderBoardScoreEN);
      AccountInfo.UpdateLeaderBoardPlayer(leaderBoardScoreEN);

    }



  }
  /// <summary>
  /// With no entries yet, the board is requested again rather than drawn, so an empty result leads
  /// to another request. Otherwise row i shows entry i.
  /// </summary>
  public void UpdateLeaderboards()
  {
    if (leaderBoardEntries.Count == 0)
    {
      if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
      {
        AccountInfo.UpdateLeaderBoard(leaderBoardScore);
        AccountInfo.UpdateLeaderBoardPlayer(leaderBoardScore);
      }
      else
      {
        AccountInfo.UpdateLeaderBoard(leaderBoardScoreEN);
        AccountInfo.UpdateLeaderBoardPlayer(leaderBoardScoreEN);
      }
    }
    else
    {

      // Rows past the entry count are left as they were. Having more entries than rows throws
      // ArgumentOutOfRangeException.
      for (int i = 0; i < leaderBoardEntries.Count; i++)
      {
        leaderBoardGameObjects[i].transform.GetChild(0).GetComponent<Text>().text = leaderBoardEntries[i].DisplayName;
        leaderBoardGameObjects[i].transform.GetChild(1).GetComponent<Text>().text = leaderBoardEntries[i].StatValue.ToString();
        leaderBoardGameObjects[i].SetActive(true);
      }
    }
  }
  /// <summary>
  /// Needs playerleaderBoardEntries to hold at least one entry. Index 0 is taken as the player's
  /// own entry.
  /// </summary>
  public void UpdateLeaderBoardPlayerDayli()
  {
    DailiLeaderBoardUserData[0].text = playerleaderBoardEntries[0].DisplayName;
    // Position is shifted by one for display, so a Position of 0 shows as rank "1" and 9 shows as
    // "10".
    DailiLeaderBoardUserData[1].text = (1 + playerleaderBoardEntries[0].Position).ToString();
    LoadingManagerProgress.instance.DeactiveLoading();
  }

  //Weekly
  public void CeackLeaderBoardWeekly()
  {
    // Same flow as the daily board, using the weekly statistic names and AccountInfo's weekly
    // calls.
    LoadingManagerProgress.instance.ActiveMidileLoading();
    if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
    {
      AccountInfo.UpdateLeaderBoardWeekly(leaderBoardScoreWeekly);
      AccountInfo.UpdateLeaderBoardPlayerWeekly(leaderBoardScoreWeekly);

    }
    else
    {
      AccountInfo.UpdateLeaderBoardWeekly(leaderBoardScoreWeeklyEN);
      AccountInfo.UpdateLeaderBoardPlayerWeekly(leaderBoardScoreWeeklyEN);

    }

  }
  /// <summary>
  /// Mirrors UpdateLeaderboards over the weekly lists and rows, including the re-request when there
  /// are no entries.
  /// </summary>
  public void UpdateLeaderboardsWeekly()
  {
    if (leaderBoardEntriesWeekly.Count == 0)
    {
      if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
      {
        AccountInfo.UpdateLeaderBoardWeekly(leaderBoardScoreWeekly);
        AccountInfo.UpdateLeaderBoardPlayerWeekly(leaderBoardScoreWeekly);
      }
      else
      {
        AccountInfo.UpdateLeaderBoardWeekly(leaderBoardScoreWeeklyEN);
        AccountInfo.UpdateLeaderBoardPlayerWeekly(leaderBoardScoreWeeklyEN);
      }
    }
    else
    {

      for (int i = 0; i < leaderBoardEntriesWeekly.Count; i++)
      {
        leaderBoardGameObjectsWeekly[i].transform.GetChild(0).GetComponent<Text>().text = leaderBoardEntriesWeekly[i].DisplayName;
        leaderBoardGameObjectsWeekly[i].transform.GetChild(1).GetComponent<Text>().text = leaderBoardEntriesWeekly[i].StatValue.ToString();
        leaderBoardGameObjectsWeekly[i].SetActive(true);
      }
    }
  }
  /// <summary>
  /// Fills the weekly player Texts the same way as the daily version and hides the loading
  /// indicator.
  /// </summary>
  public void UpdateLeaderBoardPlayerWeekly()
  {
    DailiLeaderBoardUserDataWeekly[0].text = playerleaderBoardEntriesWeekly[0].DisplayName;
    DailiLeaderBoardUserDataWeekly[1].text = (1 + playerleaderBoardEntriesWeekly[0].Position).ToString();
    LoadingManagerProgress.instance.DeactiveLoading();
  }

  //Main
  public void CeackLeaderBoardMain()
  {
    // Also called by LeaderBoardeButtonFun, so opening the leaderboard always loads the main board
    // first.
    LoadingManagerProgress.instance.ActiveMidileLoading();
    {
      if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
      {
        AccountInfo.UpdateLeaderBoardMain(leaderBoardScoreMain);
        AccountInfo.UpdateLeaderBoardPlayerMain(leaderBoardScoreMain);

      }
      else
      {
        AccountInfo.UpdateLeaderBoardMain(leaderBoardScoreMainEN);
        AccountInfo.UpdateLeaderBoardPlayerMain(leaderBoardScoreMainEN);

      }
    }


  }
  /// <summary>
  /// Mirrors UpdateLeaderboards over the main lists and rows.
  /// </summary>
  public void UpdateLeaderboardsMain()
  {
    if (leaderBoardEntriesMain.Count == 0)
    {
      if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("locale") == "Farsi")
      {
        AccountInfo.UpdateLeaderBoardMain(leaderBoardScoreMain);
        AccountInfo.UpdateLeaderBoardPlayerMain(leaderBoardScoreMain);
      }
      else
      {
        AccountInfo.UpdateLeaderBoardMain(leaderBoardScoreMainEN);
        AccountInfo.UpdateLeaderBoardPlayerMain(leaderBoardScoreMainEN);
      }
    }
    else
    {

      for (int i = 0; i < leaderBoardEntriesMain.Count; i++)
      {
        leaderBoardGameObjectsMain[i].transform.GetChild(0).GetComponent<Text>().text = leaderBoardEntriesMain[i].DisplayName;
        leaderBoardGameObjectsMain[i].transform.GetChild(1).GetComponent<Text>().text = leaderBoardEntriesMain[i].StatValue.ToString();
        leaderBoardGameObjectsMain[i].SetActive(true);
      }
    }
  }
  /// <summary>
  /// Like the daily player method, but it also logs the name and stores it in ObscuredPrefs under
  /// "USERNAME".
  /// </summary>
  public void UpdateLeaderboardsPlayerMain()
  {
    Debug.Log(playerleaderBoardEntriesMain[0].DisplayName);
    DailiLeaderBoardUserDataMain[0].text = playerleaderBoardEntriesMain[0].DisplayName;
    DailiLeaderBoardUserDataMain[1].text = (1 + playerleaderBoardEntriesMain[0].Position).ToString();
    LoadingManagerProgress.instance.DeactiveLoading();
    // Runs after the loading indicator is hidden. The stored name comes from the leaderboard
    // entry, not from the registration input field.
    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("USERNAME", playerleaderBoardEntriesMain[0].DisplayName);
  }

}
