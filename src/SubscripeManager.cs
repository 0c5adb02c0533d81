/*
 * Runs a silver and a gold timed subscription. On Start it reads the stored purchase flags: when
 * either plan is owned it disables both buy buttons and shows fixed status messages, and when
 * neither is owned it enables them. SaveTimeSilver and SaveTimeGold record the purchase moment in
 * seconds, set the plan's flag, then run the matching day check. The checks turn stored seconds
 * into whole day numbers by dividing by 86400, pay 15 gold for each day since the plan's last
 * collection while the plan runs, and set or clear the FullEnergy and XpDouble prefs. Each payout
 * stores the current seconds as the new collection time, so a second check on the same day pays
 * nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using UnityEngine.UI;
using DG.Tweening;
using ArabicSupport;

public class SubscripeManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to run Start; later instances leave it pointing at the first.
    /// </summary>
    public static SubscripeManager sharedInstance;

    public UnityEngine.UI.Button silverSubBuyButton;
    public UnityEngine.UI.Button goldSubBuyButton;
    public UnityEngine.UI.Text subscripMainSilverText;
    public UnityEngine.UI.Text subscripMainGoldText;

    /// <summary>
    /// Called by both day checks once today is past the plan's end day.
    /// </summary>
    public ButtonsCallBacks purcheaseMNG;
    public EnergyManager energyMNG;
    // Use this for initialization
    public void Start()
    {
        if (sharedInstance == null)
        {
            sharedInstance = this;
        }

        // With no connection nothing here runs, so the buttons and texts keep whatever state the
        // scene gave them and no gold is paid.
        if (TimeManager.sharedInstance.NoInternetConnection() == false)
        {
            // Silver is tested first, so if both flags are 1 the silver branch wins and the gold
            // check is skipped.
            if (ObscuredPrefs.GetInt("BuySilverSub") == 1)
            {
                CheckDaysSilver();
                silverSubBuyButton.interactable = false;
                goldSubBuyButton.interactable = false;
                subscripMainSilverText.text = "ﺪﯿﺘﺴﻫ ﯽﯾﺍ ﻩﺮﻘﻧ کﺍﺮﺘﺷﺍ ﻮﻀﻋ ﺎﻤﺷ";
                subscripMainGoldText.text = "ﺪﯿﻨﮐ ﺮﺒﺻ ﺪﯾﺎﺑ ﻩﺭﻭﺩ ﻥﺎﯾﺎﭘ ﺎﺗ ﯽﯾﻼﻃ کﺍﺮﺘﺷﺍ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ، ﺪﯾﺍ ﻩﺩﺮﮐ ﯼﺭﺍﺪﯾﺮﺧ ﺍﺭ ﯽﯾﺍ ﻩﺮﻘﻧ کﺍﺮﺘﺷﺍ ﺎﻤﺷ";
            }
            else if (ObscuredPrefs.GetInt("BuyGoldSub") == 1)
            {
                
                CheckDaysGold();
                silverSubBuyButton.interactable = false;
                goldSubBuyButton.interactable = false;
                subscripMainSilverText.text = "ﺪﯿﻨﮐ ﺮﺒﺻ ﺪﯾﺎﺑ ﻩﺭﻭﺩ ﻥﺎﯾﺎﭘ ﺎﺗ ﯽﯾﺍ ﻩﺮﻘﻧ کﺍﺮﺘﺷﺍ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ، ﺪﯾﺍ ﻩﺩﺮﮐ ﯼﺭﺍﺪﯾﺮﺧ ﺍﺭ ﯽﯾﻼﻃ کﺍﺮﺘﺷﺍ ﺎﻤﺷ";
                subscripMainGoldText.text = "ﺪﯿﺘﺴﻫ ﯽﯾﻼﻃ کﺍﺮﺘﺷﺍ ﻮﻀﻋ ﺎﻤﺷ";
            }
            else
            {
                silverSubBuyButton.interactable = true;
                goldSubBuyButton.interactable = true;
                subscripMainSilverText.text = "ﺪﯾﻮﺷ ﺪﻨﻣﺮﻬﺑ ﻻﺎﺑ ﯼﺎﯾﺍﺰﻣ ﺯﺍ ﺪﯿﻧﺍﻮﺘﯿﻣ ﯽﯾﺍ ﻩﺮﻘﻧ کﺍﺮﺘﺷﺍ ﺪﯾﺮﺧ ﺎﺑ";
                subscripMainGoldText.text = "ﺪﯾﻮﺷ ﺪﻨﻣﺮﻬﺑ ﻻﺎﺑ ﯼﺎﯾﺍﺰﻣ ﺯﺍ ﺪﯿﻧﺍﻮﺘﯿﻣ ﯽﯾﻼﻃ کﺍﺮﺘﺷﺍ ﺪﯾﺮﺧ ﺎﺑ";
            }
        }
    }


    public void CheckDaysSilver()
    {

        // Time of the last silver payout in seconds; 0 when none has been stored.
        ObscuredInt myDateGoldPrefs = ObscuredPrefs.GetInt("LastDatCillectGoldSilverSub", 0);

        ObscuredInt myDateSec = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
        ObscuredInt dateSubscripItemBuyPrefs = ObscuredPrefs.GetInt("dateSubscribSilverBuy");
        // 2678400 seconds is 31 days and 1296000 is 15 days, both added to the purchase time in
        // seconds.
        ObscuredInt dateSubscripItemBuyPrefs30Days = dateSubscripItemBuyPrefs + 2678400;
        ObscuredInt dateSubscripItem15Days = dateSubscripItemBuyPrefs + 1296000;
        // Integer division by 86400 turns each time into a day number, so times within the same
        // day compare equal.
        ObscuredInt toDayExpireDateSubscripBuyPrefsItem = dateSubscripItemBuyPrefs30Days / 86400; //+: 1 Day
        ObscuredInt toDayGoldPrefsItem = myDateGoldPrefs / 86400;  //+: 1 Day
        ObscuredInt toDaymyDatePrefs = myDateSec / 86400; // +: 1 Day
        Debug.Log(toDayGoldPrefsItem + " ////// " + toDaymyDatePrefs);
        if (toDaymyDatePrefs <= toDayExpireDateSubscripBuyPrefsItem)
        {
            // Example: last payout on day 100, today day 103, end day 120. Since 103 <= 120 and
            // 103 > 100, 3 days are paid as 45 gold and the payout time moves to today, so a
            // repeat call today finds 103 > 103 false.
            if (toDaymyDatePrefs > toDayGoldPrefsItem)
            {
                ObscuredInt MultiplyGold = toDaymyDatePrefs - toDayGoldPrefsItem;
                Debug.Log("MultiplyGold  " + MultiplyGold);
                if (MultiplyGold > 0) PlusGoldToPlayer(MultiplyGold);
            }
            Debug.Log("---------------------------------------- CheckDaysSilverSub --------------------------------------------");
        }
        else if (toDaymyDatePrefs > toDayExpireDateSubscripBuyPrefsItem) purcheaseMNG.CheckSubscripBouth();

        // Both sides are day numbers: the perks are on while the plan runs and today is past the
        // day 15 days after the purchase; before that, and once the plan has ended, they are off.
        if (toDaymyDatePrefs <= toDayExpireDateSubscripBuyPrefsItem && toDaymyDatePrefs > dateSubscripItem15Days / 86400)
        {
            ObscuredPrefs.SetInt("FullEnergy", 1);
            ObscuredPrefs.SetInt("XpDouble", 2);
        }
        else
        {
            ObscuredPrefs.SetInt("FullEnergy", 0);
            ObscuredPrefs.SetInt("XpDouble", 0);
        }
    }

    public void SaveTimeSilver()
    {
        ObscuredPrefs.SetInt("dateSubscribSilverBuy", TimeManager.sharedInstance.getCurrentTimeNowSeconds());
        ObscuredPrefs.SetInt("BuySilverSub", 1);
        Debug.Log("Bouth Time Sub");
        Debug.Log("OKEY");
        // Runs right after storing the purchase, so today is never past the end day here and the
        // first branch applies.
        CheckDaysSilver();
    }

    public void PlusGoldToPlayer(ObscuredInt amountGold)
    {
        // 15 gold per day, so 3 days give 45.
        ObscuredInt plusGoldMain = 15 * amountGold;

        GameDataManager.Instance.PlusGold(plusGoldMain);

        // Stamping now means CheckDaysSilver's next gap starts from today's day number.
        ObscuredPrefs.SetInt("LastDatCillectGoldSilverSub", TimeManager.sharedInstance.getCurrentTimeNowSeconds());

        // Shows a popup with the day count and gold amount placed inside fixed text.
        LoadingManagerProgress.instance.PopUpMassageFun(" ﺪﺷ ﻩﺩﺍﺩ ﺎﻤﺷ ﻪﺑ کﺍﺮﺘﺷﺍ ﺯﻭﺭ " + amountGold.ToString() + " ﯼﺍﺮﺑ ﻼﻃ ﺩﺪﻋ " + plusGoldMain.ToString());
        Debug.Log("Plus Gold  " + plusGoldMain);
    }

    
    public void PlusGoldToPlayerFirst()
    {
        ObscuredInt myDateGoldPrefs = ObscuredPrefs.GetInt("LastDatCillectGoldSilverSub", 0);

        ObscuredInt myDate = TimeManager.sharedInstance.getCurrentDateNow();

        // Compares TimeManager's current date value with the stored payout time; when it is
        // greater, a flat 15 gold is paid and the stamp is rewritten in seconds, which
        // CheckDaysSilver then reads.
        if (myDate > myDateGoldPrefs)
        {
            ObscuredInt plusGoldMain = 15;

            GameDataManager.Instance.PlusGold(plusGoldMain);

            ObscuredPrefs.SetInt("LastDatCillectGoldSilverSub", TimeManager.sharedInstance.getCurrentTimeNowSeconds());

            LoadingManagerProgress.instance.PopUpMassageFun(" ﺪﺷ ﻩﺩﺍﺩ ﺎﻤﺷ ﻪﺑ کﺍﺮﺘﺷﺍ ﺯﻭﺭ ﮏﯾ ﯼﺍﺮﺑ ﻼﻃ ﺩﺪﻋ " + plusGoldMain.ToString());
            Debug.Log("Plus Gold  " + plusGoldMain);
        }
    }

    public void CheckDaysGold()
    {

        // Uses its own payout key, so silver and gold collections are tracked apart.
        ObscuredInt myDateGoldPrefs = ObscuredPrefs.GetInt("LastDatCillectGoldGoldSub", 0);

        ObscuredInt myDateSec = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
        ObscuredInt dateSubscripItemBuyPrefs = ObscuredPrefs.GetInt("dateSubscribGoldBuy");
        ObscuredInt dateSubscripItemBuyPrefs30Days = dateSubscripItemBuyPrefs + 2678400;
        ObscuredInt toDayExpireDateSubscripBuyPrefsItem = dateSubscripItemBuyPrefs30Days / 86400; //+: 1 Day
        ObscuredInt toDayGoldPrefsItem = myDateGoldPrefs / 86400;  //+: 1 Day
        ObscuredInt toDaymyDatePrefs = myDateSec / 86400; // +: 1 Day
        Debug.Log(toDayGoldPrefsItem + " ////// " + toDaymyDatePrefs);
        if (toDaymyDatePrefs <= toDayExpireDateSubscripBuyPrefsItem)
        {
            if (toDaymyDatePrefs > toDayGoldPrefsItem)
            {
                ObscuredInt MultiplyGold = toDaymyDatePrefs - toDayGoldPrefsItem;
                Debug.Log("MultiplyGold  " + MultiplyGold);
                // Unlike the silver check, the perks are set only on a day with gold to pay and
                // cleared only after the end day, so a repeat call on the same day leaves them
                // unchanged.
                ObscuredPrefs.SetInt("FullEnergy", 1);
                ObscuredPrefs.SetInt("XpDouble", 2);

                if (MultiplyGold > 0) PlusGoldToPlayerGold(MultiplyGold);
            }
            Debug.Log("---------------------------------------- CheckDaysSilverSub --------------------------------------------");
        }
        else if (toDaymyDatePrefs > toDayExpireDateSubscripBuyPrefsItem)
        {
            purcheaseMNG.CheckSubscripBouth();
            ObscuredPrefs.SetInt("FullEnergy", 0);
            ObscuredPrefs.SetInt("XpDouble", 0);
        }
    }

    /// <summary>
    /// Mirrors SaveTimeSilver with the gold keys, then runs CheckDaysGold at once.
    /// </summary>
    public void SaveTimeGold()
    {
        ObscuredPrefs.SetInt("dateSubscribGoldBuy", TimeManager.sharedInstance.getCurrentTimeNowSeconds());
        ObscuredPrefs.SetInt("BuyGoldSub", 1);
        Debug.Log("Bouth Time Sub");
        Debug.Log("OKEY");
        CheckDaysGold();
    }

    public void PlusGoldToPlayerGold(ObscuredInt amountGold)
    {
        ObscuredInt plusGoldMain = 15 * amountGold;

        GameDataManager.Instance.PlusGold(plusGoldMain);

        // Writes the gold payout key read by CheckDaysGold and PlusGoldToPlayerFirstGold.
        ObscuredPrefs.SetInt("LastDatCillectGoldGoldSub", TimeManager.sharedInstance.getCurrentTimeNowSeconds());

        LoadingManagerProgress.instance.PopUpMassageFun(" ﺪﺷ ﻩﺩﺍﺩ ﺎﻤﺷ ﻪﺑ کﺍﺮﺘﺷﺍ ﺯﻭﺭ " + amountGold.ToString() + " ﯼﺍﺮﺑ ﻼﻃ ﺩﺪﻋ " + plusGoldMain.ToString());
        Debug.Log("Plus Gold  " + plusGoldMain);
    }

    public void PlusGoldToPlayerFirstGold()
    {
        ObscuredInt myDateGoldPrefs = ObscuredPrefs.GetInt("LastDatCillectGoldGoldSub", 0);

        ObscuredInt myDate = TimeManager.sharedInstance.getCurrentDateNow();

        // Same flat 15-gold rule as PlusGoldToPlayerFirst, but on the gold payout key.
        if (myDate > myDateGoldPrefs)
        {
            ObscuredInt plusGoldMain = 15;

            GameDataManager.Instance.PlusGold(plusGoldMain);

            ObscuredPrefs.SetInt("LastDatCillectGoldGoldSub", TimeManager.sharedInstance.getCurrentTimeNowSeconds());

            LoadingManagerProgress.instance.PopUpMassageFun(" ﺪﺷ ﻩﺩﺍﺩ ﺎﻤﺷ ﻪﺑ کﺍﺮﺘﺷﺍ ﺯﻭﺭ ﮏﯾ ﯼﺍﺮﺑ ﻼﻃ ﺩﺪﻋ " + plusGoldMain.ToString());
            Debug.Log("Plus Gold  " + plusGoldMain);
        }
    }
}
