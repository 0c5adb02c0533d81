// Jobs 2, 3, 4 and 23: Google sign-in and the cloud save, the PlayFab account, the leaderboards, the native dialogs.
using System.Collections.Generic;
using System.Text;
using GameDataManagment;
using GameStart;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ObscuredPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;

/// <summary>A fresh device for each test (no Google account signed in, no cloud save) and the start's commands.</summary>
public abstract class OnlineWorld : TestWorld
{
    /// <summary>The leaderboard button of a player without a name opens the registration: a name typed and sent.</summary>
    protected static void Register(string name)
        => Run("click LeaderBoardButton", "wait 1", "type UserNameInput " + name, "click RegisterNameButton", "wait 1");

    /// <summary>Another player of the title, with a display name and an all-time score.</summary>
    protected static void Rival(string name, int score)
    {
        // Creates the rival's account on first login. The empty callbacks ignore both the result
        // and any error.
        PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = name, CreateAccount = true }, r => { }, e => { });
        // Answers the login before the name and score calls, which are then made as the rival.
        PlayFabServer.AnswerPendingCalls();
        PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest { DisplayName = name }, r => { }, e => { });
        // The same statistic that the all-time board reads back.
        var stat = new StatisticUpdate { StatisticName = "PLAYER_SCORE_EN", Value = score };
        PlayFabClientAPI.UpdatePlayerStatistics(new UpdatePlayerStatisticsRequest { Statistics = new List<StatisticUpdate> { stat } }, r => { }, e => { });
        PlayFabServer.AnswerPendingCalls();
    }

    /// <summary>The player's gold on the server.</summary>
    protected static int ServerGold()
    {
        // Stays 0 if the call fails. TryGetValue also writes 0 when the "PG" currency is missing.
        int gold = 0;
        var parts = new GetPlayerCombinedInfoRequestParams { GetUserVirtualCurrency = true };
        PlayFabClientAPI.GetPlayerCombinedInfo(new GetPlayerCombinedInfoRequest { InfoRequestParameters = parts },
            r => r.InfoResultPayload.UserVirtualCurrency.TryGetValue("PG", out gold), e => { });
        // The callback runs while the pending calls are answered, so gold is set before it is
        // returned.
        PlayFabServer.AnswerPendingCalls();
        return gold;
    }
}

public class GoogleTests : OnlineWorld
{
    [Fact]
    public void YesSignsInAndUploadsThenTheNextStartSignsInAndDownloads()
    {
        ToHangar(signIn: true);
        Assert.True(SignToGoogle.SharedInstance.userSignedIn);
        Register("عقاب");

        // Progress lost on the device comes back from the cloud at the next start, with no question asked.
        ObscuredPrefs.SetInt("Coin", 5);
        Restart();
        Run("wait 16");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
        Assert.Equal(("2000", "عقاب"), (TextOf("CoinTextMain"), ObscuredPrefs.GetString("USERNAME")));

        // Without a connection the sign-in cannot reach Google: the retry dialog, no download, the save marked offline.
        ObscuredPrefs.SetInt("Coin", 5);
        // Offline, the coins stay at the local 5. DonotSave becomes 1.
        RestartToHangar(offline: true);
        Assert.Contains("[dialog] Google Play: Problem signing in with the Google Play account. Try again? [Try again] [No]", Log);
        Assert.False(SignToGoogle.SharedInstance.userSignedIn);
        Assert.Equal(("5", 1), (TextOf("CoinTextMain"), ObscuredPrefs.GetInt("DonotSave")));
    }

    [Fact]
    public void TheSettingsOnlineToggleSignsInAndUploadsOrTurnsItselfOffWhenRefused()
    {
        ToHangar(signIn: false);
        ObscuredPrefs.SetInt("Coin", 1234);

        // Declining the question turns the switch back off.
        Run("click SettingsButton", "wait 1", "click OnlineSwitch", "click CloseButton");
        // Declining leaves neither the popup nor the switch on.
        Assert.False(Active("ButtonPopUpPanel") || GameObject.FindObjectOfType<SettingMenu>().onlineHandler.isOn);

        // A static flag that makes the next sign-in fail. It is set back to false before the later
        // attempt.
        PlayGamesPlatform.SignInRefused = true;
        Run("click OnlineSwitch");
        Assert.True(Active("ButtonPopUpPanel"));
        Run("click SignInGoogleButton", "wait 5");
        Assert.False(Active("ButtonPopUpPanel"));
        Assert.False(SignToGoogle.SharedInstance.userSignedIn);
        Assert.Contains("[dialog] Google Play: Problem signing in with the Google Play account. Try again? [Try again] [No]", Log);
        Assert.Equal("Problem To Logging with the Google Play Account", TextOf("popUpMassageText"));
        Assert.False(GameObject.FindObjectOfType<SettingMenu>().onlineHandler.isOn);
        // After a refused sign-in, 2 is stored. A successful one stores 1.
        Assert.Equal(2, ObscuredPrefs.GetInt("ActiveSignInGoogle"));

        PlayGamesPlatform.SignInRefused = false;
        Run("click OnlineSwitch", "click SignInGoogleButton", "wait 5");
        Assert.True(SignToGoogle.SharedInstance.userSignedIn);
        Assert.Equal(1, ObscuredPrefs.GetInt("ActiveSignInGoogle"));
        ObscuredPrefs.SetInt("Coin", 5);
        Restart();
        Run("wait 16");
        // The 1234 coins uploaded when signing in through the switch replace the local 5 at the
        // next start.
        Assert.Equal("1234", TextOf("CoinTextMain"));
    }

    [Fact]
    public void ARefusedSignInAtBootAsksToRetryAndTheRetrySignsIn()
    {
        PlayGamesPlatform.SignInRefused = true;
        ToQuestion();
        Answer(yes: true);
        Assert.Contains("[dialog] Google Play: Problem signing in with the Google Play account. Try again? [Try again] [No]", Log);

        PlayGamesPlatform.SignInRefused = false;
        // "Try again" is the dialog's button label. Signing in then succeeds and clears DonotSave.
        Run("click Try again", "wait 6");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
        Assert.True(SignToGoogle.SharedInstance.userSignedIn);
        Assert.Equal(0, ObscuredPrefs.GetInt("DonotSave"));
    }
}

public class PlayFabAccountTests : OnlineWorld
{
    [Fact]
    public void TheDeviceLogsInGoldFollowsTheGameAndANameIsRegistered()
    {
        ToHangar(signIn: false);
        // PlayFab connects with the device login even when Google sign-in is declined. The account
        // id is saved in the prefs.
        Assert.True(AccountInfo.connectToPlayfab);
        Assert.Equal(SignToGoogle.SharedInstance.playFabID, ObscuredPrefs.GetString("PlayFabId"));

        Data.PlusGold(50);
        Run("wait 0.1");
        // +50 then −20 leaves 30, both locally and on the server. A tenth of a second passes after
        // each change.
        Data.PlusGold(-20);
        Run("wait 0.1");
        Assert.Equal(30, (int)GameDataManager.Instance.Gold);
        Assert.Equal(30, ServerGold());

        Register("Ace");
        Assert.True(Active("MainMenuPanel"));
        Assert.Equal("Username Has Been Successfully Registered", TextOf("popUpMassageText"));
        Assert.Equal("Ace", ObscuredPrefs.GetString("USERNAME"));
        Assert.Equal(1, ObscuredPrefs.GetInt("Registered"));
        Assert.Equal("Ace", SignToGoogle.SharedInstance.userNamePlayFab);
    }

    [Fact]
    public void ATakenOrEmptyNameIsRefused()
    {
        // Ace is created as a rival first, so the same name is taken when registering.
        Rival("Ace", 10);
        ToHangar(signIn: false);

        Register("Ace");
        Assert.True(Active("RegisterPanel"));
        Assert.Equal("This name is unavailable Please choose another name", TextOf("popUpMassageText"));
        Assert.Equal(0, ObscuredPrefs.GetInt("Registered"));

        // Sending an empty name is refused before any server call. The name popup is triggered,
        // and no PlayFab name is set.
        Run("type UserNameInput", "click RegisterNameButton", "wait 0.2");
        Assert.Equal("Please Insert a UserName", TextOf("NamePopUpText"));
        Assert.True(GameObject.Find("NamePopUp").GetComponent<Animator>().IsTriggerSet("PopUpStart"));
        Assert.Null(SignToGoogle.SharedInstance.userNamePlayFab);
    }

    [Fact]
    public void GoldIsNotSyncedAfterAStartWithoutConnection()
    {
        // No to Google with no connection: the device login cannot reach the server, so the loader takes the
        // no-internet load and marks the save as offline; gold is then not sent.
        ToHangar(signIn: false, offline: true);
        Assert.Contains("Error: ConnectionError: Cannot reach the server: no connection", Log);
        Assert.False(AccountInfo.connectToPlayfab);
        Assert.Equal(1, ObscuredPrefs.GetInt("DonotSave"));
        // Clearing the log means the check below sees only what follows the gold change.
        Log.Clear();
        Data.PlusGold(50);
        Run("wait 0.1");
        Assert.Equal(50, (int)GameDataManager.Instance.Gold);
        Assert.DoesNotContain(Log, l => l.Contains("ConnectionError"));
    }
}

public class LeaderBoardTests : OnlineWorld
{
    [Fact]
    public void TheAllTimeBoardRanksThePlayersAndShowsTheOwnRank()
    {
        Rival("Zed", 500);
        ToHangar(signIn: false);
        // Set before the registration so that Ace's row shows 120 under Zed's 500.
        GameDataManager.Instance.totalScore = 120;
        Register("Ace");

        Run("click LeaderBoardButton", "wait 1");
        Assert.Equal(new[] { "Zed", "500", "Ace", "120" }, new[] { TextOf("AllTimeName1"), TextOf("AllTimeScore1"), TextOf("AllTimeName2"), TextOf("AllTimeScore2") });
        // Only the two accounts exist, so there is no third row. Ace's own rank is 2.
        Assert.False(Active("AllTimeRow3"));
        Assert.Equal(("Ace", "2"), (TextOf("AllTimePlayerName"), TextOf("AllTimePlayerRank")));
        Assert.False(Active("MiddleLoadingPanel"));
    }

    [Fact]
    public void AMissionScoreReachesTheDailyAndWeeklyBoards()
    {
        ToHangar(signIn: false);
        Register("Ace");

        // Back from a mission: the summary's collect button.
        FinishMission(0, 0, 75);
        Run("click CollectButton", "wait 0.2");
        Run("click LeaderBoardButton", "wait 1", "click DailyTab", "wait 0.2");
        Assert.Equal(("Ace", "75"), (TextOf("DailyName1"), TextOf("DailyScore1")));
        Assert.Equal(("Ace", "1"), (TextOf("DailyPlayerName"), TextOf("DailyPlayerRank")));
        Run("click WeeklyTab", "wait 0.2");
        Assert.Equal(("Ace", "75"), (TextOf("WeeklyName1"), TextOf("WeeklyScore1")));

        // The next launch on this device logs in with the loaded save, so the boards keep the name and the score.
        RestartToHangar();
        Run("click LeaderBoardButton", "wait 1");
        Assert.Equal(("Ace", "75"), (TextOf("AllTimeName1"), TextOf("AllTimeScore1")));
        Run("click DailyTab", "wait 0.2");
        Assert.Equal(("Ace", "75"), (TextOf("DailyName1"), TextOf("DailyScore1")));
    }

    [Fact]
    public void WithoutANameTheBoardButtonOpensTheRegistrationAndOfflineItRefuses()
    {
        ToHangar(signIn: false);
        Run("click LeaderBoardButton", "wait 1");
        Assert.True(Active("RegisterPanel"));

        // Offline, the board button reports that the server is unreachable instead of opening a
        // board.
        Restart(offline: true);
        Run("wait 16", "click LeaderBoardButton");
        Assert.Equal("Cannot connect to server", TextOf("TitledMessageTitle"));
    }
}

public class NativeDialogTests : OnlineWorld
{
    [Fact]
    public void TheExitAndTamperedCopyDialogsAnswerThroughTheirCallbacks()
    {
        ToHangar(signIn: false);

        AndroidExit.Create("Exit", "Leave?");
        // Answering No drops the interstitial, does not request quit, and removes the popup
        // object.
        Run("click No");
        Assert.Contains("[dialog] Exit: Leave? [Yes] [No]", Log);
        Assert.Contains("Interstitial dropped", Log);
        Assert.False(EngineLoop.QuitRequested);
        Assert.Null(GameObject.Find("AndroidExitPopup"));

        AndroidCrackApp.Create("Tampered", "Copy");
        Run("click No");
        Assert.Contains("[dialog] Tampered: Copy [Yes] [No]", Log);
        Assert.False(EngineLoop.QuitRequested);
        // A new dialog is created because the first one was already answered. Only Yes requests
        // quit.
        AndroidCrackApp.Create("Tampered", "Copy");
        Run("click Yes");
        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void NoToTheRetryDialogAtBootLoadsWithoutGoogleAndMarksTheSaveOffline()
    {
        PlayGamesPlatform.SignInRefused = true;
        ToQuestion();
        Answer(yes: true);
        // No to the retry dialog marks the save offline (DonotSave 1). The hangar still loads
        // without Google.
        Run("click No");
        Assert.Equal(1, ObscuredPrefs.GetInt("DonotSave"));
        Run("wait 6");
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
        Assert.False(SignToGoogle.SharedInstance.userSignedIn);
    }
}
