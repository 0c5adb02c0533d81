/*
 * Connects the game to PlayFab and keeps the local save, the server account and the shop catalog
 * in step. A device-ID login stores the PlayFabId in ObscuredPrefs and starts two requests whose
 * answers may arrive in either order. One fetches combined account info; its handler keeps the
 * payload and uploads local gold, coins, scores and level as user data. The other fetches the
 * catalog and rebuilds the in-app item lists. The static callbacks reach instance state through
 * Instance, which is set in Start, and further methods fetch leaderboards and title news for their
 * managers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using PlayFab;
using PlayFab.ClientModels;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using UnityEngine.SceneManagement;

public class AccountInfo : MonoBehaviour
{
    /// <summary>
    /// Singleton reference used by every static callback; it stays null until Start runs, so
    /// responses handled before then cannot reach the lists or the payload.
    /// </summary>
    public static AccountInfo instance;
    [SerializeField]
    List<InAppItem> inAppItem;
    [SerializeField]
    List<CatalogItem> catalogCards;
    public static bool playerRegistered;
    /// <summary>
    /// Set true after account info arrives or a statistics update succeeds, and false on any login
    /// or API error routed through OnAPIError.
    /// </summary>
    public static bool connectToPlayfab = false;
    [SerializeField]
    GetPlayerCombinedInfoResultPayload infoFab;
    public List<CatalogItem> CatalogCards { get => catalogCards; set => catalogCards = value; }
    public List<InAppItem> InAppItem { get => inAppItem; set => inAppItem = value; }
    public static AccountInfo Instance { get => instance; set => instance = value; }
    public GetPlayerCombinedInfoResultPayload InfoFab { get => infoFab; set => infoFab = value; }

    // Use this for initialization
    void Start()
    {
        // The first instance to start keeps the slot; a later copy does not replace it.
        if(instance == null)
        {
            instance = this;
        }
    }

    public void PopUpRegisteredMassageFun()
    {
        //If Current scene is main menu show pop up massage
        if (SceneManager.GetActiveScene().name == "MainMenu 1")
        {
            //check for current language seetting
            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                // Farsi text, shown when the saved locale is "Farsi"; every other locale gets the
                // English line below.
                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯾﺩﺮﮔ ﺖﺒﺛ ﺖﯿﻘﻓﻮﻣ ﺎﺑ ﺎﻤﺷ ﯼﺮﺑﺭﺎﮐ ﻡﺎﻧ");

            }
            else
            {
                LoadingManagerProgress.instance.PopUpMassageFun("Username Has Been Successfully Registered");

            }
        }
    }
    /// <summary>
    /// Shared by the prize and error paths, so server errors are also shown only while "MainMenu 1"
    /// is active.
    /// </summary>
    public void PopUpPrizeMassageFun(string str)
    {
        //If Current scene is main menu show pop up massage
        if (SceneManager.GetActiveScene().name == "MainMenu 1")
        {
            LoadingManagerProgress.instance.PopUpMassageFun(str);
        }
    }

    public void LoginButton()
    {
        LoginWithDeviceId();
    }

    // Build the request object and access the API
    public static void LoginWithDeviceId()
    {
        // CreateAccount true makes the login create a new PlayFab account when this device ID has
        // none yet.
        var request = new LoginWithAndroidDeviceIDRequest
        {
            AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
            CreateAccount = true
        };
        PlayFabClientAPI.LoginWithAndroidDeviceID(request, result =>
        {
            Debug.Log("Successfully logged in a player with DEviceID: " + result.PlayFabId);
            // Saved so UpdateDisplayName and the around-player leaderboard requests can later send
            // this ID without logging in again.
            ObscuredPrefs.SetString("PlayFabId", result.PlayFabId);
            GetAccountInfo(result.PlayFabId);
            // Started without waiting for the account-info response, so the catalog and the
            // account payload can come back in either order.
            UpdateDatabase();
        }, error =>
        {
            connectToPlayfab = false;
            Debug.LogError(error.GenerateErrorReport());
        });
    }

    // Build the request object and access the API
    public static void Login()
    {
        // Unlike the device login, this one does not create an account, so an unknown custom ID
        // ends in the error branch.
        var request = new LoginWithCustomIDRequest
        {
            CustomId = "sample-custom-id",
            CreateAccount = false
        };
        PlayFabClientAPI.LoginWithCustomID(request, result =>
        {
            Debug.Log("Successfully logged in a player with PlayFabId: " + result.PlayFabId);
            ObscuredPrefs.SetString("PlayFabId", result.PlayFabId);
            GetAccountInfo(result.PlayFabId);
            UpdateDatabase();
        }, error =>
        {
            connectToPlayfab = false;
            Debug.LogError(error.GenerateErrorReport());
        });
    }
    public static void UpdateDisplayName(string displayName,bool leaderBoard)
    {
        UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
        request.DisplayName = displayName;

        // On success the account info is fetched again so infoFab holds the new display name,
        // which UpdateDataInfo checks before it pushes the score.
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, result =>
        {
            // Marks the local save as registered before the refresh request comes back.
            ObscuredPrefs.SetInt("Registered",1);
            GetAccountInfo(ObscuredPrefs.GetString("PlayFabId"));
            Debug.Log("The player's display name is now: " + result.DisplayName);
            ObscuredPrefs.SetString("USERNAME", result.DisplayName);
            instance.PopUpRegisteredMassageFun();
            MenuFuction.instance.newShopSubPanel(0);
            //If its first time of passed in tutorial so go for next level
            if(ObscuredPrefs.GetInt("PassTutorial") !=1)
            {
                // Needs a TutorialMNG in the scene, because NextTutorial is called on the result
                // with no null check.
                TutorialMNG tut = (TutorialMNG)FindObjectOfType(typeof(TutorialMNG));
                tut.NextTutorial();
            }
        }, error =>
        {
            Debug.LogError(error.GenerateErrorReport());
            // The error report is already logged above; only the two name-availability codes add a
            // pop-up, and the other listed codes do nothing more.
            switch (error.Error)
            {
                case PlayFabErrorCode.AccountAlreadyLinked:
                    break;
                case PlayFabErrorCode.AccountNotFound:
                    break;
                case PlayFabErrorCode.InvalidDeviceID:
                    break;
                case PlayFabErrorCode.NameNotAvailable:
                    //If current lang is Farsi
                    if(ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺏﺎﺨﺘﻧﺍ ﯼﺮﮕﯾﺩ ﻡﺎﻧ ﺎﻔﻄﻟ ﺖﺴﯿﻧ ﺱﺮﺘﺳﺩ ﺭﺩ ﻡﺎﻧ ﻦﯾﺍ");
                    }
                    else
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("This name is unavailable Please choose another name");
                    }
                    break;
                case PlayFabErrorCode.UsernameNotAvailable:
                    if (ObscuredPrefs.GetString("locale") == "Farsi")
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﻨﮐ ﺏﺎﺨﺘﻧﺍ ﯼﺮﮕﯾﺩ ﻡﺎﻧ ﺎﻔﻄﻟ ﺖﺴﯿﻧ ﺱﺮﺘﺳﺩ ﺭﺩ ﯼﺮﺑﺭﺎﮐ ﻡﺎﻧ ﻦﯾﺍ");
                    }
                    else
                    {
                        LoadingManagerProgress.instance.PopUpMassageFun("This username is unavailable Please choose another name");
                    }
                    break;
                case PlayFabErrorCode.ProfaneDisplayName:
                    break;
            }
        });
    }
    
    
    // Build the request object and access the API
    public static void GetAccountInfo(string playfabId)
    {
        // Requests every block the rest of the class reads, including virtual currency for
        // GetPrizeForLeaderBoard and the profile for the display name.
        var requestParams = new GetPlayerCombinedInfoRequestParams()
        {
            GetTitleData = true,
            GetUserInventory = true,
            GetUserAccountInfo = true,
            GetUserVirtualCurrency = true,
            GetPlayerProfile = true,
            GetPlayerStatistics = true,
            GetUserData = true,
            GetUserReadOnlyData = true,
        };
        var request = new GetPlayerCombinedInfoRequest
        {
            PlayFabId = playfabId,
            InfoRequestParameters = requestParams
        };
        // Failures go to OnAPIError, which also clears connectToPlayfab.
        PlayFabClientAPI.GetPlayerCombinedInfo(request, OnGotAccountInfo, OnAPIError);
    }
    /// <summary>
    /// Shared failure handler for most requests here; the message goes through
    /// PopUpPrizeMassageFun, so it appears only in the main menu scene.
    /// </summary>
    public static void OnAPIError(PlayFabError error)
    {
        connectToPlayfab = false;
        //Check player lang to show notification on current lang
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            Instance.PopUpPrizeMassageFun(" ﺭﻭﺮﺳ ﺎﺑ ﻁﺎﺒﺗﺭﺍ ﺭﺩ ﻞﮑﺸﻣ");
        }
        else
        {
            Instance.PopUpPrizeMassageFun("Unable Connect To Server");
        }
        Debug.LogError(error);
    }

    /// <summary>
    /// Keeps the payload, then calls SetUpAccount to upload the local save, copies the profile name
    /// and ID to SignToGoogle, and marks the connection live. The flag is set once the upload has
    /// been sent, not when it finishes.
    /// </summary>
    static void OnGotAccountInfo(GetPlayerCombinedInfoResult result)
    {
        Debug.Log("Update Account Info!");
        Instance.InfoFab = result.InfoResultPayload;
        Instance.SetUpAccount();

        // Reads PlayerProfile directly, so this relies on GetPlayerProfile having been requested
        // in GetAccountInfo.
        SignToGoogle.SharedInstance.userNamePlayFab = Instance.InfoFab.PlayerProfile.DisplayName;
        SignToGoogle.SharedInstance.playFabID = Instance.InfoFab.PlayerProfile.PlayerId;
        connectToPlayfab = true;
    }

    /// <summary>
    /// PlayFab virtual currency code used for gold; COINS_CODE is not referenced in this class.
    /// </summary>
    public static string GEMS_CODE = "PG";
    public static string COINS_CODE = "PC";
    /// <summary>
    /// User-data keys under which SetUpAccount stores the local values; DATA_AIR and DATA_AVATAR
    /// are not written here.
    /// </summary>
    public static string DATA_GEMS = "PLAYER_GOLD";
    public static string DATA_COINS = "PLAYER_COIN";
    public static string DATA_TOTALSCORE = "PLAYER_TOTALSCORE";
    public static string DATA_LEVEL1SCORE = "PLAYER_1SCORE";
    public static string DATA_LEVEL2SCORE = "PLAYER_2SCORE";
    public static string DATA_LEVEL = "PLAYER_LEVEL";
    public static string DATA_AIR = "PLAYER_AIR_ACTIVE";
    public static string DATA_AVATAR = "PLAYER_AVATAR";
    /// <summary>
    /// Passed as the catalog version name in UpdateDatabase.
    /// </summary>
    public static string CATALOG_ITEMS = "items";
    /// <summary>
    /// Item class that marks a catalog entry as an in-app card; entries of any other class are
    /// skipped.
    /// </summary>
    public static string ITEM_CARDS = "inApp";
    /// <summary>
    /// Positions in the token array built by GetCatalogCustomData. Odd numbers pick the value of
    /// the first, second, third and fourth key/value pair of the item's CustomData.
    /// </summary>
    public static int ITEM_PRICEOFF = 1;
    public static int ITEM_PRICETOMAN = 3;
    public static int ITEM_NEWGOLD = 5;
    public static int ITEM_PRICDOLLAR = 7;
    /// <summary>
    /// Pushes the local GameDataManager values to PlayFab user data, overwriting the server copies
    /// of these six keys. On success UpdateDataInfo runs; on failure OnAPIError runs.
    /// </summary>
    public void SetUpAccount()
    {
        // Each key is a distinct constant, so Add cannot throw for duplicates here.
        Dictionary<string, string> dataInfo = new Dictionary<string, string>();
        dataInfo.Add(DATA_GEMS,GameDataManager.Instance.Gold.ToString());
        dataInfo.Add(DATA_COINS,GameDataManager.Instance.Coin.ToString());
        dataInfo.Add(DATA_TOTALSCORE, GameDataManager.Instance.totalScore.ToString());
        dataInfo.Add(DATA_LEVEL1SCORE, GameDataManager.Instance.highScoreLevel1.ToString());
        dataInfo.Add(DATA_LEVEL2SCORE, GameDataManager.Instance.highScoreLevel2.ToString());
        dataInfo.Add(DATA_LEVEL, GameDataManager.Instance.levelPlayer.ToString());

        var request = new UpdateUserDataRequest()
        {
            Data = dataInfo
        };
        PlayFabClientAPI.UpdateUserData(request, UpdateDataInfo, OnAPIError);
    }

    //Add Gold when game Play
    public static void AddGoldInPlayFabAccount(int gold)
    {
        // Only changes the server balance when the DonotSave flag reads 0; otherwise the call does
        // nothing.
        if (ObscuredPrefs.GetInt("DonotSave") == 0)
        {
            AddUserVirtualCurrencyRequest request = new AddUserVirtualCurrencyRequest()
            {
                Amount = gold,
                VirtualCurrency = GEMS_CODE,
            };
            PlayFabClientAPI.AddUserVirtualCurrency(request, resualt => { Debug.Log("PlayFab Virtual Currency Update plus Gold" + resualt.BalanceChange.ToString()); }, error => { Debug.LogError(error.GenerateErrorReport()); });
        }
    }
    //Substrac Gold In PlayFab
    public static void SubstracGoldInPlayFabAccount(int cost)
    {
        if (ObscuredPrefs.GetInt("DonotSave") == 0)
        {
            // The negated cost goes into the request; for example a cost of 30 is sent as Amount
            // -30.
            int finalCost = -1 * cost;
            SubtractUserVirtualCurrencyRequest request = new SubtractUserVirtualCurrencyRequest()
            {
                Amount = finalCost,
                VirtualCurrency = GEMS_CODE,
            };
            PlayFabClientAPI.SubtractUserVirtualCurrency(request, resualt => { Debug.Log("PlayFab Virtual Currency Update plus Gold" + resualt.BalanceChange.ToString()); }, error => { Debug.LogError(error.GenerateErrorReport()); });
        }
    }


    /// <summary>
    /// Compares the server gold balance with local gold and settles the difference. For example,
    /// server 150 and local 100 adds 50 locally and shows a prize message; server 80 and local 100
    /// sends 20 to the server. Equal values change nothing.
    /// </summary>
    public void GetPrizeForLeaderBoard()
    {
        int value;
        // TryGetValue leaves value unset and the branch skipped when the payload has no "PG"
        // entry; infoFab itself must already be set.
        if (ObscuredPrefs.GetInt("DonotSave") == 0 && infoFab.UserVirtualCurrency !=null && infoFab.UserVirtualCurrency.TryGetValue(GEMS_CODE,out value))
        {
            if (value > GameDataManager.Instance.Gold)
            {
                int plusGold = value - GameDataManager.Instance.Gold;
                GameDataManager.Instance.PlusGold(plusGold);
                //If current lsng is Farsi
                if (ObscuredPrefs.GetString("locale") == "Farsi")
                {
                    PopUpPrizeMassageFun("ﺪﯾﺩﺮﮔ ﻪﻓﺎﺿﺍ ﺎﻤﺷ ﻩﺰﯾﺎﺟ ﻼﻃ ﺩﺪﻋ" + plusGold.ToString() + "ﺩﺍﺪﻌﺗ");
                }
                else
                {
                    PopUpPrizeMassageFun("Your" + plusGold.ToString() + "Prize GOLDs has been added");
                }
                
            }
            else if (value < GameDataManager.Instance.Gold)
            {
                int cost = GameDataManager.Instance.Gold - value;
                // Raises the server balance by the gap so both sides end at the local amount.
                AddGoldInPlayFabAccount(cost);
                
            }
        }
        
    }

    /// <summary>
    /// Runs after the user-data upload succeeds. The statistic is pushed only when the stored
    /// profile has a display name, that is, after the player has registered one.
    /// </summary>
    private void UpdateDataInfo(UpdateUserDataResult result)
    {
        if (instance.InfoFab.PlayerProfile.DisplayName !=null)
        {
            UpdateTotalScore();
            // The local save is written only for players signed in through SignToGoogle.
            if (SignToGoogle.SharedInstance.userSignedIn)
            {
                GameDataManager.Instance.Save();
            }
            Debug.Log(" ++++++++++++++++++++++++++++++++++++++++++ UpdateWith___________USERNAME++++++++++++++++++++++++++++++++++++");
        }
        else
        {
            Debug.Log(" ++++++++++++++++++++++++++++++++++++++++++ NOOOOOOO UPDATEEEEEEE ++++++++++++++++++++++++++++++++++++");
        }
    }

    /// <summary>
    /// Sends GameDataManager.totalScore as a single statistic; the statistic name depends on
    /// locale, so Farsi and other players are ranked on separate boards.
    /// </summary>
    public void UpdateTotalScore()
    {
        Debug.Log("UpdateDataINfo");

        List<StatisticUpdate> statistics = new List<StatisticUpdate>();
        StatisticUpdate playerUpdate = new StatisticUpdate();
        //If current lang is Farsi
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            playerUpdate.StatisticName = "PLAYER_SCORE";
        }
        else
        {
            playerUpdate.StatisticName = "PLAYER_SCORE_EN";
        }
        
        playerUpdate.Value = GameDataManager.Instance.totalScore;

        statistics.Add(playerUpdate);

        var request = new UpdatePlayerStatisticsRequest()
        {
            Statistics = statistics
        };
        // A successful update sets connectToPlayfab back to true through UpdateStatInfo.
        PlayFabClientAPI.UpdatePlayerStatistics(request, UpdateStatInfo, OnAPIError);
    }

    /// <summary>
    /// Sends the same score to both a daily and a weekly statistic in one request, each named by
    /// locale. For example, a score of 120 with a non-Farsi locale updates PLAYER_SCORE_DAYLI_EN
    /// and PLAYER_SCORE_WEEKLY_EN to 120.
    /// </summary>
    public void UpdateDataInfoDayliWeeklyScore(int score)
    {
        Debug.Log("UpdateDataINfoDayliWeekly");

        List<StatisticUpdate> statistics = new List<StatisticUpdate>();
        StatisticUpdate playerUpdate = new StatisticUpdate();

         //If current lang is Farsi
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            playerUpdate.StatisticName = "PLAYER_SCORE_DAYLI";
        }
        else
        {
            playerUpdate.StatisticName = "PLAYER_SCORE_DAYLI_EN";
        }
        
        playerUpdate.Value = score;
        statistics.Add(playerUpdate);

        StatisticUpdate playerUpdateWeekly = new StatisticUpdate();
          //If current lang is Farsi
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            playerUpdateWeekly.StatisticName = "PLAYER_SCORE_WEEKLY";
        }
        else
        {
            playerUpdateWeekly.StatisticName = "PLAYER_SCORE_WEEKLY_EN";
        }
        playerUpdateWeekly.Value = score;
        statistics.Add(playerUpdateWeekly);

        var request = new UpdatePlayerStatisticsRequest()
        {
            Statistics = statistics
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request, UpdateStatInfo, OnAPIError);
    }

    static void UpdateStatInfo(UpdatePlayerStatisticsResult result)
    {
        connectToPlayfab = true;
        Debug.Log("UpdateStatINfo");
    }

    /// <summary>
    /// Static, so it can be called straight from the login callback; the result handler writes into
    /// Instance's lists.
    /// </summary>
    public static void UpdateDatabase()
    {
        Debug.Log("UpdateDataBase");
        GetCatalogItemsRequest request = new GetCatalogItemsRequest()
        {
            CatalogVersion = CATALOG_ITEMS
        };
        PlayFabClientAPI.GetCatalogItems(request, OnUpdateDatabase, OnAPIError);
    }

    static void OnUpdateDatabase(GetCatalogItemsResult result)
    {
        // Both lists are cleared first, so a repeated fetch replaces them instead of appending
        // duplicates.
        Instance.CatalogCards.Clear();
        Instance.InAppItem.Clear();
        for (int i = 0; i < result.Catalog.Count; i++)
        {
            if(result.Catalog[i].ItemClass == ITEM_CARDS)
            {
                Instance.CatalogCards.Add(result.Catalog[i]);
                // Index stores the position in the full catalog, not in the filtered list. If only
                // entries 0 and 2 are "inApp", the two InAppItems get Index 0 and 2.
                Instance.InAppItem.Add(CreateCard(result.Catalog[i], i));
            }
        }

    }

    public static InAppItem CreateCard(CatalogItem item, int i)
    {
        return new InAppItem()
        {
            Index = i,
            Name = item.DisplayName,
            PriceOff = GetCatalogCustomData(ITEM_PRICEOFF, item),
            PriceToman = GetCatalogCustomData(ITEM_PRICETOMAN, item),
            NewGold = int.Parse(GetCatalogCustomData(ITEM_NEWGOLD, item)),
            PriceDollar = GetCatalogCustomData(ITEM_PRICDOLLAR, item),
        };
    }

    /// <summary>
    /// Reads a value from flat JSON-like CustomData by position, not by key. It strips the outer
    /// braces, splits on both commas and colons, then trims spaces and quotes from the chosen
    /// token. For {"a":"10","b":"5"}, the tokens are a, 10, b, 5, so index 1 gives 10 and index 3
    /// gives 5.
    /// </summary>
    public static string GetCatalogCustomData(int i,CatalogItem item)
    {
        string noSpacesOrBrackets = item.CustomData.Trim();
        noSpacesOrBrackets = noSpacesOrBrackets.TrimStart('{');
        noSpacesOrBrackets = noSpacesOrBrackets.TrimEnd('}');
        // A comma or colon inside a key or value adds extra tokens and shifts every later
        // position.
        string[] temp = noSpacesOrBrackets.Split(',', ':');

        for (int k = 0; k < temp.Length; k++)
        {
            if (i == k)
            {
                temp[k] = temp[k].Trim();
                temp[k] = temp[k].TrimStart('"');
                temp[k] = temp[k].TrimEnd('"');
                temp[k] = temp[k].Trim();
                
                return temp[k];
            }
        }
        // Reached when the index is negative or past the last token; callers get the literal
        // "ERROR" back.
        Debug.Log(string.Format("GetCatalogCustomData - Cold not find ID: {0} {1}", i, item.DisplayName));
        return "ERROR";
    }


    #region Leaderboard


    //Request Getting Leaderboard
    public static void UpdateLeaderBoard(string dayli)
    {
        GetLeaderboardRequest request = new GetLeaderboardRequest();
        request.ProfileConstraints = new PlayerProfileViewConstraints();
        // Asks for the top 100 rows of the named statistic, with display names and statistics
        // included for each profile.
        request.MaxResultsCount = 100;
        request.StatisticName = dayli;
        request.ProfileConstraints.ShowDisplayName = true;
        request.ProfileConstraints.ShowStatistics = true;
        PlayFabClientAPI.GetLeaderboard(request, GotLeaderBoards, OnAPIError);
    }
    //Response And Setup Leaderboard
    static void GotLeaderBoards(GetLeaderboardResult result)
    {
        // Stores the rows in the static field, then asks the manager to refresh; the weekly and
        // main variants below follow the same pattern.
        LeaderBoardManager.LeaderBoardEntries = result.Leaderboard;
        LeaderBoardManager.Instance.UpdateLeaderboards();
    }

    //Request Getting Dayli Leaderboard Around Player Around Player
    public static void UpdateLeaderBoardPlayer(string dayli)
    {
        GetLeaderboardAroundPlayerRequest request = new GetLeaderboardAroundPlayerRequest();
        Debug.Log(ObscuredPrefs.GetString("PlayFabId"));
        // Uses the ID saved at login; before any login the stored value is empty.
        request.PlayFabId = ObscuredPrefs.GetString("PlayFabId");
        request.ProfileConstraints = new PlayerProfileViewConstraints();
        // A single row around the stored player ID is requested, for showing the player's own
        // placing.
        request.MaxResultsCount = 1;
        request.StatisticName = dayli;
        request.ProfileConstraints.ShowDisplayName = true;
        PlayFabClientAPI.GetLeaderboardAroundPlayer(request, GotLeaderBoardsAround, OnAPIError);
    }
    //Response And Setup 
    static void GotLeaderBoardsAround(GetLeaderboardAroundPlayerResult result)
    {
        LeaderBoardManager.PlayerleaderBoardEntries = result.Leaderboard;
        LeaderBoardManager.Instance.UpdateLeaderBoardPlayerDayli();
    }


    //Request Getting Leaderboard
    public static void UpdateLeaderBoardWeekly(string weekly)
    {
        GetLeaderboardRequest request = new GetLeaderboardRequest();
        request.ProfileConstraints = new PlayerProfileViewConstraints();
        request.MaxResultsCount = 100;
        request.StatisticName = weekly;
        request.ProfileConstraints.ShowDisplayName = true;
        request.ProfileConstraints.ShowStatistics = true;
        PlayFabClientAPI.GetLeaderboard(request, GotLeaderBoardsWeekly, OnAPIError);
    }
    //Response And Setup Leaderboard
    static void GotLeaderBoardsWeekly(GetLeaderboardResult result)
    {
        LeaderBoardManager.LeaderBoardEntriesWeekly = result.Leaderboard;
        LeaderBoardManager.Instance.UpdateLeaderboardsWeekly();
    }

    //Request Getting Weekly Leaderboard Around Player Around Player
    public static void UpdateLeaderBoardPlayerWeekly(string weekly)
    {
        GetLeaderboardAroundPlayerRequest request = new GetLeaderboardAroundPlayerRequest();
        Debug.Log(ObscuredPrefs.GetString("PlayFabId"));
        request.PlayFabId = ObscuredPrefs.GetString("PlayFabId");
        request.ProfileConstraints = new PlayerProfileViewConstraints();
        request.MaxResultsCount = 1;
        request.StatisticName = weekly;
        request.ProfileConstraints.ShowDisplayName = true;
        PlayFabClientAPI.GetLeaderboardAroundPlayer(request, GotLeaderBoardsAroundWeekly, OnAPIError);
    }
    //Response And Setup 
    static void GotLeaderBoardsAroundWeekly(GetLeaderboardAroundPlayerResult result)
    {
        LeaderBoardManager.PlayerleaderBoardEntriesWeekly = result.Leaderboard;
        LeaderBoardManager.Instance.UpdateLeaderBoardPlayerWeekly();
    }


    //Request Getting Main Leaderboard
    public static void UpdateLeaderBoardMain(string main)
    {
        GetLeaderboardRequest request = new GetLeaderboardRequest();
        request.ProfileConstraints = new PlayerProfileViewConstraints();
        request.MaxResultsCount = 100;
        request.StatisticName = main;
        request.ProfileConstraints.ShowDisplayName = true;
        request.ProfileConstraints.ShowStatistics = true;
        PlayFabClientAPI.GetLeaderboard(request, GotLeaderBoardsMain, OnAPIError);
    }
    //Response And Setup Main Leaderboard
    static void GotLeaderBoardsMain(GetLeaderboardResult result)
    {
        LeaderBoardManager.LeaderBoardEntriesMain = result.Leaderboard;
        LeaderBoardManager.Instance.UpdateLeaderboardsMain();
    }

    //Request Getting Main Leaderboard Around Player
    public static void UpdateLeaderBoardPlayerMain(string main)
    {
        GetLeaderboardAroundPlayerRequest request = new GetLeaderboardAroundPlayerRequest();
        Debug.Log(ObscuredPrefs.GetString("PlayFabId"));
        request.PlayFabId = ObscuredPrefs.GetString("PlayFabId");
        request.ProfileConstraints = new PlayerProfileViewConstraints();
        request.MaxResultsCount = 1;
        request.StatisticName = main;
        request.ProfileConstraints.ShowDisplayName = true;
        PlayFabClientAPI.GetLeaderboardAroundPlayer(request, GotLeaderBoardsAroundMain, OnAPIError);
    }
    //Response And Setup Main Leaderboard Around Player
    static void GotLeaderBoardsAroundMain(GetLeaderboardAroundPlayerResult result)
    {
        LeaderBoardManager.PlayerleaderBoardEntriesMain = result.Leaderboard;
        LeaderBoardManager.Instance.UpdateLeaderboardsPlayerMain();
    }
    #endregion

    #region Title News

    //Request
    public static void GetTitleNews()
    {
        // Sends an empty request; the returned news list goes to PlayFabNewsTitle, and failures go
        // to OnAPIError like the other requests.
        GetTitleNewsRequest request = new GetTitleNewsRequest();
        PlayFabClientAPI.GetTitleNews(request,OnNewsResult,OnAPIError);
    }
    //Response And Setup News
    static void OnNewsResult(GetTitleNewsResult result)
    {
        Debug.Log("Get On TitleNews");
            PlayFabNewsTitle.NewsText = result.News;
            PlayFabNewsTitle.instance.checkMassage();
        
    }

    #endregion

}
