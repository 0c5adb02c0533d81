// The hangar's rewards: mission summary (16), spin wheel (17), video gifts (18), subscriptions (19), medals (20).
using Billing;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test boots a new save into the hangar through ToHangar. A new save holds 2000 coins and no
/// gold, so each expected balance is that start plus or minus the reward.
/// </summary>
public class RewardsTests : TestWorld
{
    /// <summary>
    /// Seconds in a day. The subscription tests subtract multiples of it from Now to make a saved
    /// buy or collect date look that many days old.
    /// </summary>
    private const int Day = 86400;


    /// <summary>
    /// The game's clock in seconds. Timestamps written into prefs are set relative to it, so Now -
    /// 7201 reads as two hours and one second ago.
    /// </summary>
    private static int Now => TimeManager.sharedInstance.getCurrentTimeNowSeconds();

    private static void Tap(string name) => Run("click " + name, "wait 1");

    // ---- 16 mission summary ----

    [Fact]
    public void MissionSummaryCountsTheTotalsAndCollectCreditsThemWithALevelUp()
    {
        ToHangar();
        // Coins 300, xp 150, score 1200. The assert's tuple reads coin, score, xp, in the order of
        // the summary's text fields.
        FinishMission(300, 150, 1200);
        Assert.True(GameObject.Find("EndGamePanel") != null);
        Assert.Equal(("300", "1200", "150"), (TextOf("CoinEndGame"), TextOf("ScoreEndGame"), TextOf("XpEndGame")));

        Tap("CollectButton");
        Assert.Null(GameObject.Find("EndGamePanel"));
        // 2300 is the new save's 2000 coins plus the mission's 300, and 150 xp reaches level 2.
        // The same three totals are also written to the saved prefs.
        Assert.Equal("2300", TextOf("CoinTextMain"));
        Assert.Equal("2", TextOf("levelText"));
        Assert.Contains("Level up: 2", Log);
        Assert.Equal((2300, 150, 1200), (ObscuredPrefs.GetInt("Coin"), ObscuredPrefs.GetInt("TotalXpPoint"), ObscuredPrefs.GetInt("TotalScore")));
        // coinNow reads zero once collected, so the pending mission coins are not left over for a
        // second credit.
        Assert.Equal(0, (int)Data.coinNow);

        // A few missions after the first battle, a collect asks once for a rating, and its button closes it.
        ObscuredPrefs.SetInt("FirstLunche", 3);
        // An empty summary leaves the balances unchanged. The 2.5 second wait, longer than Tap's
        // one, is the time the test gives the rating prompt to appear.
        FinishMission(0, 0, 0);
        Run("click CollectButton", "wait 2.5");
        Assert.True(Active("RatePopUpPanel"));
        Run("click CloseRateButton");
        Assert.False(Active("RatePopUpPanel"));
    }

    [Fact]
    public void DoubleCoinVideoDoublesTheCountedAndCollectedCoins()
    {
        ToHangar();
        FinishMission(300, 0, 0);
        Tap("DoubleCoinButton");
        // The video doubles the counted coins, and the two second wait lets the summary recount
        // from 300 to 600. The collect then credits 600 on top of 2000, giving 2600.
        Run("wait 2");
        Assert.Equal("600", TextOf("CoinEndGame"));
        Tap("CollectButton");
        Assert.Equal("2600", TextOf("CoinTextMain"));
    }

    [Fact]
    public void GoldIsTradedForTwentyCoinsAGold()
    {
        ToHangar();
        Data.Gold = 10;
        Run("click ShopButton", "wait 1");
        // The slider's maximum follows the 10 gold held, so no more gold than owned can be chosen.
        Assert.Equal(10f, GameObject.Find("GoldToCoinSlider").GetComponent<Slider>().maxValue);
        Run("slide GoldToCoinSlider 3");
        // 3 gold at 20 coins each is 60. After the buy, gold drops from 10 to 7 and coins rise
        // from 2000 to 2060.
        Assert.Contains("60", TextOf("GoldToCoinText"));
        Tap("BuyCoinToGold");
        Assert.Equal(("7", "2060"), (TextOf("GoldTextMain"), TextOf("CoinTextMain")));
    }

    // ---- 17 spin wheel ----

    private static void Spin(int seed)
    {
        // Seeding Unity's random generator fixes where the wheel stops, so each seed gives the
        // prize noted beside its call. The 16 second wait covers the whole spin.
        UnityEngine.Random.InitState(seed);
        Tap("SpinButton");
        Run("wait 16");
    }

    [Fact]
    public void FreeSpinPaysItsPrizeAndThenThePayButtonIsRefusedWhileUnpaid()
    {
        ToHangar();
        Run("click OpenSpinWheel");
        Assert.Equal("FREE\nSPIN", TextOf("ButtonText"));
        Spin(1);                                   // prize 2: +100 coins
        Tap("collectSpinGift");
        Assert.Equal(("+100 COIN", "2100"), (TextOf("textRewardCollect"), TextOf("CoinTextMain")));
        // Once the free spin is used, the button switches to the paid spin, which is bought as the
        // pack7 product.
        Assert.Equal("PAY\n0.99$", TextOf("ButtonText"));

        Tap("SpinButton");
        Assert.Contains("Billing: purchase of pack7 refused (not paid)", Log);
        Assert.Equal(0, ObscuredPrefs.GetInt("BouthSpinDollar"));
        Assert.Equal("PAY\n0.99$", TextOf("ButtonText"));
    }

    [Fact]
    public void APaidSpinPaysADollarPrizeAndTheFreeSpinReturnsAfterTwoHours()
    {
        ToHangar();
        // A free spin taken a minute ago keeps the wheel in pay mode, so granting pack7 turns the
        // button into a plain SPIN.
        ObscuredPrefs.SetInt("timeSpin", Now - 60);
        Run("click OpenSpinWheel");
        BillingStandIn.GrantForTest(ButtonsCallBacks.Pack7Sku);
        Tap("SpinButton");
        Assert.Equal("SPIN", TextOf("ButtonText"));
        Spin(18);                                  // dollar prize 1: +20 gold
        Tap("collectSpinGift");
        Assert.Equal("20", TextOf("GoldTextMain"));
        // Collecting the paid prize consumes the pack7 purchase, so the next paid spin must be
        // bought again.
        Assert.False(BillingStandIn.IsOwned(ButtonsCallBacks.Pack7Sku));

        // 7201 seconds is one second past two hours, so reopening the wheel offers the free spin
        // again.
        ObscuredPrefs.SetInt("timeSpin", Now - 7201);
        Run("click OpenSpinWheel");
        Assert.Equal("FREE\nSPIN", TextOf("ButtonText"));
    }

    [Fact]
    public void TryAgainGivesAnotherFreeSpinNotAPaidOne()
    {
        ToHangar();
        Run("click OpenSpinWheel");
        Spin(24);                                  // prize 13: try again
        // The try-again prize leaves the free label in place instead of switching to pay.
        Assert.Equal("FREE\nSPIN", TextOf("ButtonText"));
        Spin(1);
        // The repeated spin is still free: no paid spin is marked, and it pays its own prize.
        Assert.Equal(0, ObscuredPrefs.GetInt("BouthSpinDollar"));
        Tap("collectSpinGift");
        Assert.Equal("+100 COIN", TextOf("textRewardCollect"));
    }

    // ---- 18 video gifts ----

    [Fact]
    public void TheThreeVideoGiftsPayInTurnThenWaitFiveHours()
    {
        ToHangar();
        Run("click VideoGiftsButton");
        Tap("VideoGift1");
        Tap("VideoGift2");
        Run("wait 10");
        Tap("VideoGift3");
        // The third gift starts the wait. timeVideo holds the tap's time, and the range allows two
        // seconds for the frames run since.
        Assert.InRange(ObscuredPrefs.GetInt("timeVideo"), Now - 2, Now);
        // 2700 is 2000 plus 700 from the three gifts, of which the popup names the third's 400.
        Assert.Equal("2700", TextOf("CoinTextMain"));
        Assert.Equal("400 Coins  Recived", TextOf("popUpMassageText"));
        Run("wait 2");
        // Two seconds into a five hour (18000 second) wait, the countdown reads 4:59:5x and the
        // gift buttons are disabled.
        Assert.StartsWith("4:59:5", TextOf("timmingText"));
        Assert.False(GameObject.Find("VideoGift1").GetComponent<Button>().interactable);

        // 18001 seconds is one past five hours, so the reloaded hangar enables the gift buttons
        // again.
        ObscuredPrefs.SetInt("timeVideo", Now - 18001);
        ReloadHangar();
        Assert.True(GameObject.Find("TaplighFunction").GetComponent<TaplighFunction>().vidoeShowButton[0].interactable);

        // A countdown that ends while the server's time still shows seconds to wait counts them down too.
        ObscuredPrefs.SetInt("timeVideo", Now - 17997);
        ReloadHangar();
        // The hangar's countdown began with three seconds left, and the saved time is then moved
        // so that six remain. Ten seconds cover both, and the gifts are open afterwards.
        ObscuredPrefs.SetInt("timeVideo", Now - 17994);
        Run("wait 10", "click VideoGiftsButton");
        Assert.True(GameObject.Find("VideoGift1").GetComponent<Button>().interactable);
    }

    // ---- 19 subscriptions ----

    [Fact]
    public void ASubscriptionIsRefusedWhileUnpaid()
    {
        ToHangar();
        // With no store grant the gold plan is refused, and neither the plan flag nor the gold
        // balance changes.
        Tap("GoldSubBuyButton");
        Assert.Contains("Billing: purchase of gold_subscription refused (not paid)", Log);
        Assert.Equal((0, "0"), (ObscuredPrefs.GetInt("BuyGoldSub"), TextOf("GoldTextMain")));
    }

    [Fact]
    public void APaidSubscriptionPaysOneDayOfGoldThenFifteenADay()
    {
        ToHangar();
        BillingStandIn.GrantForTest(ButtonsCallBacks.SilverSubSku);
        // A paid silver plan credits one day's 15 gold at once but leaves both perks off.
        Tap("SilverSubBuyButton");
        Assert.Equal("15", TextOf("GoldTextMain"));
        Assert.Equal((0, 0), (ObscuredPrefs.GetInt("FullEnergy"), ObscuredPrefs.GetInt("XpDouble")));

        // A last collect two days back pays both missed days on reload: 15 + 2 × 15 = 45.
        ObscuredPrefs.SetInt("LastDatCillectGoldSilverSub", Now - 2 * Day);
        ReloadHangar();
        Assert.Equal("45", TextOf("GoldTextMain"));

        // Past its first fifteen days, silver turns the perks on.
        ObscuredPrefs.SetInt("dateSubscribSilverBuy", Now - 16 * Day);
        // With the buy date 16 days back, FullEnergy reads 1 and XpDouble reads 2 after the
        // reload.
        ReloadHangar();
        Assert.Equal((1, 2), (ObscuredPrefs.GetInt("FullEnergy"), ObscuredPrefs.GetInt("XpDouble")));

        // An ended plan takes its perks with it.
        BillingStandIn.RevokeForTest(ButtonsCallBacks.SilverSubSku);
        // Revoked in the store and bought 32 days ago, past a 31 day term, the plan is logged as
        // ended and its flag and perks are cleared.
        ObscuredPrefs.SetInt("dateSubscribSilverBuy", Now - 32 * Day);
        ReloadHangar();
        Assert.Contains("Silver subscription ended", Log);
        Assert.Equal((0, 0, 0), (ObscuredPrefs.GetInt("BuySilverSub"), ObscuredPrefs.GetInt("FullEnergy"), ObscuredPrefs.GetInt("XpDouble")));
    }

    [Fact]
    public void GoldSubscriptionPerksDoubleTheMissionXp()
    {
        ToHangar();
        BillingStandIn.GrantForTest(ButtonsCallBacks.GoldSubSku);
        // Unlike silver, the gold plan turns both perks on at purchase. XpDouble 2 doubles mission
        // xp, so 40 is shown as 80 and 80 is saved.
        Tap("GoldSubBuyButton");
        Assert.Equal((1, 2), (ObscuredPrefs.GetInt("FullEnergy"), ObscuredPrefs.GetInt("XpDouble")));

        FinishMission(0, 40, 0);
        Assert.Equal("80", TextOf("XpEndGame"));
        Tap("CollectButton");
        Assert.Equal(80, (int)Data.totalXpPoint);
    }

    [Fact]
    public void AfterThirtyOneDaysTheSubscriptionEndsUnlessTheStoreRenewedIt()
    {
        ToHangar();
        BillingStandIn.GrantForTest(ButtonsCallBacks.GoldSubSku);
        Tap("GoldSubBuyButton");
        // Bought 32 days ago but still owned in the store, the plan counts as renewed and keeps
        // its flag and perks.
        ObscuredPrefs.SetInt("dateSubscribGoldBuy", Now - 32 * Day);
        ObscuredPrefs.SetInt("LastDatCillectGoldGoldSub", Now - 2 * Day);
        ReloadHangar();
        Assert.Equal((1, 1, 2), (ObscuredPrefs.GetInt("BuyGoldSub"), ObscuredPrefs.GetInt("FullEnergy"), ObscuredPrefs.GetInt("XpDouble")));

        // Once revoked, the same 32 day age ends the plan and clears its flag and perks.
        BillingStandIn.RevokeForTest(ButtonsCallBacks.GoldSubSku);
        ObscuredPrefs.SetInt("dateSubscribGoldBuy", Now - 32 * Day);
        ReloadHangar();
        Assert.Contains("Gold subscription ended", Log);
        Assert.Equal((0, 0, 0), (ObscuredPrefs.GetInt("BuyGoldSub"), ObscuredPrefs.GetInt("FullEnergy"), ObscuredPrefs.GetInt("XpDouble")));
    }

    // ---- 20 medals ----

    [Fact]
    public void ScoreMedalsAreReportedOnceToTheSignedInPlayer()
    {
        // The medals follow the total score that the mission summary's collect saves.
        ToHangar(signIn: true);
        // A total score of 35000 earns medals 2 and 3 but not 4. They are recorded on the hangar
        // load after the collect saves the score, and gems then read 15.
        FinishMission(0, 0, 35000);
        Tap("CollectButton");
        ReloadHangar();
        Assert.Contains(Log, l => l.Contains("achievement ACHIEVEMENT_ID_MEDAL2 progress 100 recorded"));
        Assert.Contains(Log, l => l.Contains("achievement ACHIEVEMENT_ID_MEDAL3 progress 100 recorded"));
        Assert.DoesNotContain(Log, l => l.Contains("ACHIEVEMENT_ID_MEDAL4"));
        Assert.Equal(15, PlayerPrefs.GetInt("gems"));

        // Clearing the log leaves only the second reload's lines, so the assert shows reported
        // medals are not recorded again, and gems stay at 15.
        Log.Clear();
        ReloadHangar();
        Assert.DoesNotContain(Log, l => l.Contains("ACHIEVEMENT_ID_MEDAL"));
        Assert.Equal(15, PlayerPrefs.GetInt("gems"));
    }
}
