// The hangar's menu and shop (jobs 5 to 8): pages, counters, exit and save wipe; aircraft; weapons and machine guns;
// the feature slot. Each test starts the game through the start program and drives it with its commands.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using GameStart;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test boots through ToHangar, sometimes after SavedGame writes a save first. A new save has
/// 2000 coins and aircraft 0 equipped, so prices are checked as differences from those amounts.
/// </summary>
public class ShopTests : TestWorld
{
    /// <summary>A save as the first mission leaves it: not a first launch, the second slot locked again.</summary>
    private static void SavedGame(int coin, int gold, int level = 1)
    {
        // These values are written before the boot, so the game loads them. FirstLunche 2 is
        // non-zero, so ToQuestion leaves it as it is and the sign-in answer leads to the hangar.
        ObscuredPrefs.SetInt("FirstLunche", 2);
        ObscuredPrefs.SetInt("Coin", coin);
        ObscuredPrefs.SetInt("Gold", gold);
        ObscuredPrefs.SetInt("LevelPlayer", level);
        ObscuredPrefs.SetInt("SecondWeaponBouth", 0);
    }

    // ---- job 5: pages, counters, exit prompt, save wipe ----

    [Fact]
    public void APageFadesInWhileTheOldOneFadesOutAndTheTopBarShowsOnlyOnTheFirstPage()
    {
        ToHangar();
        Run("click WeaponsButton");
        // The page fading out takes no taps.
        var refused = Assert.Throws<System.InvalidOperationException>(() => Run("click NextAirButton"));
        // The message names the outgoing MainMenuPanel, whose raycast blocking is off while it
        // fades, so the command runner refuses the click.
        Assert.Equal("NextAirButton takes no taps: MainMenuPanel blocks no raycasts", refused.Message);
        Run("wait 1");
        // One second finishes the fade: page 0 is inactive, the weapon page sits at full alpha and
        // unit scale, and the top bar is hidden.
        Assert.False(Scenes.HangarPages[0].gameObject.activeSelf);
        Assert.True(Active("WeaponPanel"));
        var page = GameObject.Find("WeaponPanel");
        Assert.Equal(1f, page.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Vector3.one, page.transform.localScale);
        Assert.Equal(0f, MenuFuction.instance.p_UpBarPanel.alpha);

        Run("click WeaponBackButton", "wait 1");
        Assert.True(Active("MainMenuPanel") && !Active("WeaponPanel"));
        Assert.Equal(1f, MenuFuction.instance.p_UpBarPanel.alpha);

        // Another page picked during the fade: only that one opens.
        Run("click WeaponsButton", "click BattleButton", "wait 2");
        // Picking Battle mid-fade opens only the mode page; neither the interrupted weapon page
        // nor the main menu remains.
        Assert.True(Active("ModeSelectionPanel") && !Active("WeaponPanel") && !Active("MainMenuPanel"));
    }

    [Fact]
    public void EscapeShowsTheInterstitialAndAsksAndYesQuitsAfterFourSeconds()
    {
        ToHangar();
        // Held for three frames, it is one press.
        Run("key Escape", "key Escape", "key Escape");
        // Assert.Single fails on a second interstitial line, so a held key taken as three presses
        // would fail here.
        Assert.Single(Log, l => l.StartsWith("[ads] interstitial shown"));
        Assert.True(Active("ExitPanel"));
        Run("click ExitNo");
        Assert.False(Active("ExitPanel"));

        Run("key Escape");
        Run("click ExitYes");
        // No is disabled as soon as Yes is tapped, while the quit counts down.
        Assert.False(GameObject.Find("ExitNo").GetComponent<Button>().interactable);
        // The quit request lands between 3.9 and 4.1 seconds after Yes, bracketing the four second
        // delay.
        Run("wait 3.9");
        Assert.False(EngineLoop.QuitRequested);
        Run("wait 0.2");
        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void TheSaveWipeMakesTheNextStartAFirstLaunch()
    {
        ToHangar();
        // Buying HARRIAR first gives the wipe a purchase to erase, which is checked after the
        // restart.
        Run("click NextAirButton", "wait 1", "click CoinPriceButton", "wait 1",
            "click YesBuyButton", "wait 1", "click SettingsButton", "wait 1", "click DeleteSaveButton");
        Assert.Contains("DeleteSaveData", Log);

        // The wipe forgets the sign-in answer too, so the next start asks again.
        Restart();
        // Restart skips ToQuestion, so FirstLunche is not raised and the wiped save is a real
        // first launch. After the sign-in question returns, No leads to Level1, with 2000 coins,
        // HARRIAR unbought and aircraft 0 equipped.
        Run("wait 14", "click No", "wait 6");
        Assert.Equal("Level1", EngineLoop.ActiveScene);
        Assert.Equal(2000, (int)Data.Coin);
        Assert.False(Data.airFighter[1].bought);
        Assert.Equal(0, (int)Data.airActive);
    }

    // ---- job 6: aircraft ----

    [Fact]
    public void AnAircraftBoughtWithCoinIsPaidEquippedAndKept()
    {
        ToHangar();
        Run("click NextAirButton", "wait 1");
        Assert.Equal("HARRIAR", TextOf("AirFighterNameText"));
        // HARRIAR costs 1500 coins, leaving 500 of the new save's 2000.
        Assert.Equal("1500", TextOf("AirFighterCoinPriceText"));
        Run("click CoinPriceButton", "wait 1");
        Assert.True(Active("BuyAirFighterPanel"));
        Run("click YesBuyButton");
        // The coin counter counts from the old amount to the new one.
        Assert.InRange(int.Parse(TextOf("CoinTextMain")), 501, 1999);
        Run("wait 1");

        // After the count the shop closes back to the main menu, HARRIAR is equipped as index 1,
        // and an analytics event names it.
        Assert.True(Active("MainMenuPanel") && !Active("PriceDetailPanel"));
        Assert.Equal(500, (int)Data.Coin);
        Assert.Equal(1, (int)Data.airActive);
        Assert.Contains("Analytics event: select_content item_name=HARRIAR_Bought", Log);

        // A new process on the same prefs still shows 500 coins and HARRIAR bought and displayed.
        RestartToHangar();
        Assert.Equal("500", TextOf("CoinTextMain"));
        Assert.Equal("HARRIAR", TextOf("AirFighterNameText"));
        Assert.True(Data.airFighter[1].bought);
    }

    [Fact]
    public void BrowsingShowsTheLevelGateTheCashOnlyAndTheComingSoonAircraftAndEquipsOwnedOnes()
    {
        SavedGame(coin: 100000, gold: 0);
        // HARRIAR's pref at 1 marks it owned, so stepping onto it equips it (airActive 1).
        ObscuredPrefs.SetInt("HARRIAR", 1);
        ToHangar();
        Run("click NextAirButton", "wait 1");
        Assert.Equal(1, (int)Data.airActive);

        // MIG29 needs level 2 for coins; gold has no level.
        Run("click NextAirButton", "wait 1");
        // MIG29 is not owned, so stepping onto it at level 1 keeps HARRIAR equipped; its coin
        // button is disabled while gold stays open.
        Assert.Equal(1, (int)Data.airActive);
        Assert.False(GameObject.Find("CoinPriceButton").GetComponent<Button>().interactable);
        Assert.True(GameObject.Find("GoldPriceButton").GetComponent<Button>().interactable);

        // Back past the first aircraft wraps to the last: not out yet; before it, one sold for money only.
        Run("click PrevAirButton", "wait 1", "click PrevAirButton", "wait 1",
            "click PrevAirButton", "wait 1");
        // Three steps back go from MIG29 to HARRIAR, to index 0, then wrap to the last aircraft,
        // MQ1, which shows the coming-soon text and no price buttons.
        Assert.Equal("MQ1", TextOf("AirFighterNameText"));
        Assert.True(Active("ComingSoonText") && !Active("CoinPriceButton") && !Active("GoldPriceButton"));
        Run("click PrevAirButton", "wait 1");
        // One step further back is A117, index 11, which shows only the money button.
        Assert.True(Active("MoneyBuyButton") && !Active("CoinPriceButton") && !Active("ComingSoonText"));

        // Back as soon as MQ1's name is typed, its 9 power bars still lighting: A117 shows its own 8.
        Run("click NextAirButton", "wait 0", "click PrevAirButton", "wait 1");
        // "wait 0" returns while MQ1's nine bars are still lighting. Going back must leave A117
        // with only its own eight of the ten bars lit.
        Assert.Equal(8, Enumerable.Range(0, 10).Count(b => Active("PowerBar" + b)));
    }

    [Fact]
    public void TheAircraftSoldForMoneyIsBoughtAndEquippedOnlyWhenPaid()
    {
        ToHangar();
        Run("click PrevAirButton", "wait 1", "click PrevAirButton", "wait 1");
        Assert.Equal("A117", TextOf("AirFighterNameText"));
        Run("click MoneyBuyButton");
        // With no store grant the money purchase fails with a message, and A117 stays unbought.
        Assert.Contains("Message: The purchase was not completed", Log);
        Assert.False(Data.airFighter[11].bought);

        // Once granted, the same button buys A117, equips it (airActive 11), saves its pref and
        // closes to the main menu.
        Billing.BillingStandIn.GrantForTest(ButtonsCallBacks.A117Sku);
        Run("click MoneyBuyButton", "wait 1");
        Assert.True(Active("MainMenuPanel") && !Active("PriceDetailPanel"));
        Assert.Equal((11, 1), ((int)Data.airActive, ObscuredPrefs.GetInt("A117")));
    }

    [Fact]
    public void TooFewCoinsOpenTheNotEnoughPageWhoseButtonLeadsToTheCoinShop()
    {
        SavedGame(coin: 1000, gold: 0);
        ToHangar();
        // 1000 coins is short of HARRIAR's 1500, so the price button opens the not-enough page
        // instead of the buy confirmation.
        Run("click NextAirButton", "wait 1", "click CoinPriceButton", "wait 1");
        Assert.True(Active("NotEnoughPanel"));
        Assert.Contains("ﻪﮑﺳ", TextOf("NotEnoughText"));
        Run("click GoToShopButton");
        Run("wait 1");
        Assert.True(Active("CoinShopPanel"));
        Assert.Equal(1000, (int)Data.Coin);
        Assert.False(Data.airFighter[1].bought);
    }

    [Fact]
    public void GoldBuysNeedAConnectionInEveryShop()
    {
        SavedGame(coin: 0, gold: 500, level: 10);
        // Offline, with 500 gold and level 10, so a gold buy here is stopped only by the
        // connection. A main weapon, a machine gun and an aircraft are each tried with gold.
        ToHangar(offline: true);
        Run("click WeaponButton", "wait 1", "click TANK33Item");
        Run("click buyWithGoldMain");
        Run("click WeaponBackButton", "wait 1", "click MachineGunButton", "wait 1", "click LASERGUNItem");
        Run("click buyWithGold");
        Run("click MachineGunBackButton", "wait 1", "click NextAirButton", "wait 1", "click GoldPriceButton", "wait 1");
        Assert.True(Active("MainMenuPanel") && !Active("BuyAirFighterPanel"));

        // Each of the three attempts logs the connection message once, no gold is spent, and none
        // of the three items is bought.
        Assert.Equal(3, Log.Count(l => l == "Message: You need to be connected to the Internet to buy gold"));
        Assert.Equal(500, (int)Data.Gold);
        Assert.False(Data.airFighter[1].bought || Data.mainWeapon[13].bought || Data.machineGun[4].bought);
    }

    [Fact]
    public void AnAircraftBoughtWithGoldOnlineIsPaidInGold()
    {
        SavedGame(coin: 0, gold: 100);
        ToHangar();
        // Two steps forward reach MIG29, index 2, whose gold price takes 100 gold down to 70.
        Run("click NextAirButton", "wait 1", "click NextAirButton", "wait 1",
            "click GoldPriceButton", "wait 1");
        Run("click YesBuyButton");
        Run("wait 1");
        Assert.Equal("70", TextOf("GoldTextMain"));
        Assert.True(Data.airFighter[2].bought);
        Assert.Equal(2, (int)Data.airActive);
    }

    // ---- job 7: weapons and machine guns ----

    [Fact]
    public void AMainWeaponBoughtWithCoinIsEquippedAndHungOnThePlane()
    {
        ToHangar();
        // AIM6 costs 400 coins, taking the new save's 2000 down to 1600.
        Run("click WeaponButton", "wait 1", "click AIM6Item");
        Assert.Equal("400", TextOf("coinMainWeaponPriceText"));
        Run("click buyWithCoinMain");
        Run("wait 1");

        Assert.Equal(1600, (int)Data.Coin);
        // Buying equips it as main weapon 1, saves its active pref, shows both wing models and
        // hides its lock.
        Assert.Equal(1, (int)Data.mainWeaponActive);
        Assert.Equal(1, ObscuredPrefs.GetInt("AIM6Active"));
        Assert.Contains("equipmented", TextOf("mainWeaaponEquipmentText"));
        Assert.True(Active("AIM6_MainLeft") && Active("AIM6_MainRight"));
        Assert.False(Active("AIM6Lock"));
    }

    [Fact]
    public void PreviewingAWeaponNotOwnedAndGoingBackKeepsTheEquippedOne()
    {
        SavedGame(coin: 0, gold: 0);
        ObscuredPrefs.SetInt("AIM6Active", 1);
        ObscuredPrefs.SetInt("MainWeaponActive", 1);
        ToHangar();
        // Previewing LAU21, which is not owned, hangs its model in place of AIM6's; going back
        // restores AIM6 and keeps mainWeaponActive at 1.
        Run("click WeaponButton", "wait 1", "click LAU21Item");
        Assert.True(Active("LAU21_MainLeft") && !Active("AIM6_MainLeft"));
        Run("click WeaponBackButton", "wait 1");
        Assert.True(Active("MainMenuPanel"));
        Assert.Equal(1, (int)Data.mainWeaponActive);
        Assert.True(Active("AIM6_MainLeft"));
    }

    [Fact]
    public void TheCarouselSnapsToTheChosenWeaponAndPlaysItsLock()
    {
        ToHangar();
        // Two seconds let the carousel finish snapping to AGM12, fourth in the row (lockObj[3]).
        // It shows level 3 and plays its lock, while no Weapon0Lock object is found.
        Run("click WeaponButton", "wait 1", "click AGM12Item", "wait 2");
        var carousel = GameObject.Find("MainWeaponCarousel").GetComponent<ScrollRectSnap>();
        Assert.Equal(-900f, carousel.panel.anchoredPosition.x);
        Assert.True(carousel.lockObj[3].isPlaying);
        Assert.Null(GameObject.Find("Weapon0Lock"));
        Assert.Equal("3", TextOf("mainWeaponLevelCount"));
    }

    [Fact]
    public void ASecondWeaponIsBoughtOnlyOnceTheSlotIsUnlockedWithGold()
    {
        SavedGame(coin: 5000, gold: 300);
        ToHangar();
        Run("click WeaponButton", "wait 1");
        // On this save the second slot is locked, and its section button is disabled.
        Assert.True(Active("SecondSectionLocked"));
        Assert.False(GameObject.Find("SecondSectionButton").GetComponent<Button>().interactable);

        // The unlock panel slides in, and its close button slides it out.
        Run("click SecondSectionLocked", "click CloseUnlockButton");
        // With no wait between opening and closing, the close still leaves the unlock panel
        // inactive.
        Assert.False(Active("SecondSlotUnlockPanel"));
        Run("click SecondSectionLocked");
        Assert.True(Active("SecondSlotUnlockPanel"));
        Assert.False(GameObject.Find("UnlockWithCoinButton").GetComponent<Button>().interactable);
        Run("click UnlockWithGoldButton");
        Run("wait 1");
        // The unlock takes all 300 gold, sets SecondWeaponBouth, and hides both the locked cover
        // and the panel.
        Assert.Equal(0, (int)Data.Gold);
        Assert.Equal(1, ObscuredPrefs.GetInt("SecondWeaponBouth"));
        Assert.False(Active("SecondSectionLocked") || Active("SecondSlotUnlockPanel"));

        Run("click AIM6SecondItem");
        Run("click buyWithCoinSeco");
        // The second slot sells AIM6 for the same 400 coins, so 5000 becomes 4600, and AIM6 is
        // equipped as second weapon 1.
        Assert.Equal(5000 - 400, (int)Data.Coin);
        Assert.Equal(1, (int)Data.secoWeaponActive);
        Assert.True(Active("AIM6_SecondLeft"));
    }

    [Fact]
    public void AMachineGunBoughtWithCoinIsEquipped()
    {
        ToHangar();
        Run("click MachineGunButton", "wait 1", "click VULCAN6Item");
        // VULCAN6 costs 800 coins (2000 to 1200). Data.Coin is read without a wait, so the charge
        // is applied immediately.
        Run("click buyWithCoin");
        Assert.Equal(1200, (int)Data.Coin);
        Assert.Equal(1, (int)Data.machinGunActive);
        Assert.Equal(1, ObscuredPrefs.GetInt("VULCAN6Active"));
        Assert.Contains("equipmented", TextOf("machinGunEquipmentText"));
    }

    // ---- job 8: the feature slot ----

    [Fact]
    public void AFeatureDroppedOnTheSlotIsShownSavedAndKeptOnTheNextStart()
    {
        ToHangar();
        Run("click WeaponButton", "wait 1");
        Assert.Equal("ANTIMISSILE", TextOf("Feature1Text"));
        // Dropping AC130 on slot 1 turns the slot white, shows AC-13 and saves that same string
        // under Feature1Active.
        Run("drag FeatureAC130 FeatureSlot1");
        Assert.Equal(Color.white, GameObject.Find("FeatureSlot1").GetComponent<Image>().color);
        Assert.Equal("AC-13", TextOf("Feature1Text"));
        Assert.Equal("AC-13", ObscuredPrefs.GetString("Feature1Active"));

        // After a new process, the weapon page reads the saved feature back into slot 1.
        RestartToHangar();
        Run("click WeaponButton", "wait 1");
        Assert.Equal("AC-13", TextOf("Feature1Text"));
    }
}
