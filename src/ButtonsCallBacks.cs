// The hangar's in-app purchases, bought through the store's billing service: pack 7 (the paid spin
// of the prize wheel), the aircraft sold for money (the aircraft page's money buy button) and the
// silver and gold subscriptions (the subscription panel's two buy buttons). Only a paid purchase
// gives anything. CheckSubscripBouth asks the store again once a subscription period has run out:
// a subscription still owned starts a new period, one no longer owned is cleared. The store
// answers on a later frame.
using Billing;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class ButtonsCallBacks : MonoBehaviour
{
    public static ButtonsCallBacks sharedInstance;

    // The store's item ids.
    public const string Pack7Sku = "pack7";
    public const string A117Sku = "a117";
    public const string SilverSubSku = "silver_subscription";
    public const string GoldSubSku = "gold_subscription";

    private void Awake()
    {
        sharedInstance = this;
    }

    /// <summary>
    /// The paid spin: once paid, the wheel's paid spin is armed (SpinWheel.BuyDollarSpin).
    /// </summary>
    public void OnPurchasePack7()
    {
        Buy(Pack7Sku, () =>
        {
            BillingStandIn.Consume(Pack7Sku);
            SpinWheel spinWheel = (SpinWheel)FindObjectOfType(typeof(SpinWheel));
            spinWheel.BuyDollarSpin();
        });
    }

    /// <summary>
    /// The money-only aircraft: once paid, the aircraft shown is bought and equipped
    /// (AirFighterSelection.BuyAirA117).
    /// </summary>
    public void OnPurchaseA117()
    {
        Buy(A117Sku, () =>
        {
            AirFighterSelection airFighterSelection = (AirFighterSelection)FindObjectOfType(typeof(AirFighterSelection));
            airFighterSelection.BuyAirA117();
        });
    }

    /// <summary>
    /// The subscription panel's silver buy button.
    /// </summary>
    public void OnPurchaseSilverSub()
    {
        Buy(SilverSubSku, () => StartSubscription("LastDatCillectGoldSilverSub", () => SubscripeManager.sharedInstance.SaveTimeSilver()));
    }

    /// <summary>
    /// The subscription panel's gold buy button.
    /// </summary>
    public void OnPurchaseGoldSub()
    {
        Buy(GoldSubSku, () => StartSubscription("LastDatCillectGoldGoldSub", () => SubscripeManager.sharedInstance.SaveTimeGold()));
    }

    /// <summary>
    /// Called by SubscripeManager when the active subscription's period is over.
    /// </summary>
    public void CheckSubscripBouth()
    {
        Recheck("BuySilverSub", SilverSubSku, () => SubscripeManager.sharedInstance.SaveTimeSilver(), "Silver");
        Recheck("BuyGoldSub", GoldSubSku, () => SubscripeManager.sharedInstance.SaveTimeGold(), "Gold");
    }

    // Asks the store for the item; only a paid purchase runs onPaid.
    private void Buy(string sku, System.Action onPaid)
    {
        BillingStandIn.Purchase(sku, paid =>
        {
            if (paid)
            {
                onPaid();
            }
            else
            {
                PurchaseNotDone();
            }
        });
    }

    // A new subscription's daily gold is counted from the day it is bought (one day paid now).
    private static void StartSubscription(string lastClaimKey, System.Action saveTime)
    {
        ObscuredPrefs.SetInt(lastClaimKey, TimeManager.sharedInstance.getCurrentTimeNowSeconds() - 86400);
        saveTime();
    }

    // A subscription whose period ran out starts a new period if the store still owns it, else it is cleared.
    private static void Recheck(string boughtKey, string sku, System.Action saveTime, string name)
    {
        if (ObscuredPrefs.GetInt(boughtKey) != 1)
        {
            return;
        }
        BillingStandIn.QueryOwned(sku, owned =>
        {
            if (owned)
            {
                saveTime();
            }
            else
            {
                ObscuredPrefs.SetInt(boughtKey, 0);
                Debug.Log(name + " subscription ended");
            }
        });
    }

    private void PurchaseNotDone()
    {
        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            LoadingManagerProgress.instance.PopUpMassageFun(Fa.faConvert("خرید انجام نشد"));
        }
        else
        {
            LoadingManagerProgress.instance.PopUpMassageFun("The purchase was not completed");
        }
    }
}
