// The hangar's in-app purchases, bought through the store's billing service: pack 7 (the paid spin
// of the prize wheel) and the silver and gold subscriptions (the subscription panel's two buy
// buttons). Only a paid purchase gives anything. CheckSubscripBouth asks the store again once a
// subscription period has run out: a subscription still owned starts a new period, one no longer
// owned is cleared.
using Billing;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class ButtonsCallBacks : MonoBehaviour
{
    public static ButtonsCallBacks sharedInstance;

    // The store's item ids.
    public const string Pack7Sku = "pack7";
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
        BillingStandIn.Purchase(Pack7Sku, paid =>
        {
            if (!paid)
            {
                PurchaseNotDone();
                return;
            }
            BillingStandIn.Consume(Pack7Sku);
            SpinWheel spinWheel = (SpinWheel)FindObjectOfType(typeof(SpinWheel));
            spinWheel.BuyDollarSpin();
        });
    }

    /// <summary>
    /// The subscription panel's silver buy button.
    /// </summary>
    public void OnPurchaseSilverSub()
    {
        BillingStandIn.Purchase(SilverSubSku, paid =>
        {
            if (!paid)
            {
                PurchaseNotDone();
                return;
            }
            // A new subscription's daily gold is counted from the day it is bought (one day paid now).
            ObscuredPrefs.SetInt("LastDatCillectGoldSilverSub", TimeManager.sharedInstance.getCurrentTimeNowSeconds() - 86400);
            SubscripeManager.sharedInstance.SaveTimeSilver();
        });
    }

    /// <summary>
    /// The subscription panel's gold buy button.
    /// </summary>
    public void OnPurchaseGoldSub()
    {
        BillingStandIn.Purchase(GoldSubSku, paid =>
        {
            if (!paid)
            {
                PurchaseNotDone();
                return;
            }
            // A new subscription's daily gold is counted from the day it is bought (one day paid now).
            ObscuredPrefs.SetInt("LastDatCillectGoldGoldSub", TimeManager.sharedInstance.getCurrentTimeNowSeconds() - 86400);
            SubscripeManager.sharedInstance.SaveTimeGold();
        });
    }

    /// <summary>
    /// Called by SubscripeManager when the active subscription's period is over.
    /// </summary>
    public void CheckSubscripBouth()
    {
        if (ObscuredPrefs.GetInt("BuySilverSub") == 1)
        {
            if (BillingStandIn.IsOwned(SilverSubSku))
            {
                SubscripeManager.sharedInstance.SaveTimeSilver();
            }
            else
            {
                ObscuredPrefs.SetInt("BuySilverSub", 0);
                Debug.Log("Silver subscription ended");
            }
        }
        if (ObscuredPrefs.GetInt("BuyGoldSub") == 1)
        {
            if (BillingStandIn.IsOwned(GoldSubSku))
            {
                SubscripeManager.sharedInstance.SaveTimeGold();
            }
            else
            {
                ObscuredPrefs.SetInt("BuyGoldSub", 0);
                Debug.Log("Gold subscription ended");
            }
        }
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
