// Job 1: the boot scene: sponsor fade, the sign-in question, the loading bar, the save loaded, the first battle of a
// fresh install or the hangar.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ObscuredPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;

public class BootTests : OnlineWorld
{
    [Fact]
    public void TheSponsorFadesThenNoToTheQuestionLoadsTheSaveAndOpensTheFirstBattle()
    {
        GameStart.Program.Boot(false);
        // At 5 seconds the question is not up yet; 9 seconds later it is shown, over the loading
        // panel.
        Run("wait 5");
        Assert.False(Active("SignInQuestionPanel"));
        Run("wait 9");
        Assert.True(Active("SignInQuestionPanel"));
        Assert.True(Active("LoadingPanel"));
        // The first Slider found in the boot scene is taken as the loading bar.
        var bar = Object.FindObjectOfType<Slider>();
        var loadingText = GameObject.Find("LoadingText").GetComponent<Text>();

        // Answering no hides the question at once; three seconds later the bar is full and reads
        // completed, and one second after that the first battle's scene is active.
        Answer(yes: false);
        Assert.False(Active("SignInQuestionPanel"));
        Run("wait 3");
        Assert.Equal(1f, bar.value);
        Assert.Equal("Loading Completed", loadingText.text);
        Run("wait 1");
        Assert.Equal("Level1", EngineLoop.ActiveScene);
        // A fresh save holds 2000 coins; the no answer is stored as 2 under ActiveSignInGoogle,
        // and DonotSave stays 0.
        Assert.Equal(2000, (int)Data.Coin);
        Assert.Equal(2, ObscuredPrefs.GetInt("ActiveSignInGoogle"));
        Assert.Equal(0, ObscuredPrefs.GetInt("DonotSave"));
    }

    [Fact]
    public void TheStoredNoIsUsedOnTheNextStartWithoutAsking()
    {
        ToHangar(signIn: false);
        // The coin balance is changed in storage only, so the hangar after the restart can show
        // 1500 only by reading the saved value.
        ObscuredPrefs.SetInt("Coin", 1500);

        Restart();
        Run("wait 16");
        // 16 seconds after the restart the hangar is active, the log holds no Play Games
        // activation, and connectToPlayfab is set.
        Assert.DoesNotContain("PlayGames: activated", Log);
        Assert.Equal("MainMenu 1", EngineLoop.ActiveScene);
        Assert.Equal("1500", TextOf("CoinTextMain"));
        Assert.True(AccountInfo.connectToPlayfab);
    }
}
