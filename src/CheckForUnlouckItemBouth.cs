using UnityEngine;
using UnityEngine.UI;
using GameDataManagment;
using CodeStage.AntiCheat.ObscuredTypes;
using Stores;

public class CheckForUnlouckItemBouth : MonoBehaviour
{
    public static CheckForUnlouckItemBouth Instance;
    /*   Initial   */
    public GameDataManager gameData;
    /*   Air Fighter Item   */
    public GameObject[] AirFighterPanelBuyBut; // first buy button
    public GameObject[] secondWeaponPanelLock; // secondWeapon panel closed
    public GameObject[] machinGunWeaponLock;    // machine gun locked
    public GameObject[] BoughLightMachinGun;    // machinGun locked text
    public GameObject[] machinGunPriceText; // machinGun that is buyeble
    public GameObject[] mainWeaponLock;    // Main weapon lock
    public GameObject[] mainWeaponPriceText; // Main weapon price
    public GameObject[] BoughLightMainWeapon; // Main weapon text lock


    /*   Second Weapon */
    public GameObject[] SecWeaponLock; // lock image 
    public GameObject[] SecWeaponPriceText; //Price text
    public GameObject[] BoughLightSecondWeapon;  // Sekond weapon lock 

    /*   Feature   */
    public GameObject featurLock;

    /*Change Sever to pay by Coin */
    public Slider changeSliderCoin;
    public Text goldToCoin;
    public Button goldToCoinButton;
    [HideInInspector]
    public ObscuredInt goldCH;
    [HideInInspector]
    public ObscuredInt coinCH;

    private void Awake()
    {
        Instance = this;
        gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();
    }
    //*---------------- Gold To Coin ---------------//
    public void ChangeGoldToCoinSlider()
    {
        // Falls back to a scene lookup by name when the button was not assigned.
        if(goldToCoinButton == null)
        {
            goldToCoinButton = GameObject.Find("BuyCoinToGold").GetComponent<Button>();
        }
        // With no gold the button is disabled and its listeners cleared, so BuyCoin cannot run.
        if ((int)gameData.Gold > 0)
        {
            goldToCoinButton.interactable = true;
            // Clearing first keeps repeated refreshes from stacking BuyCoin listeners.
            goldToCoinButton.onClick.RemoveAllListeners();
            goldToCoinButton.onClick.AddListener(BuyCoin);
            // slider set for the gold
            changeSliderCoin.minValue = 0;
            // Caps the slider at current gold so a trade can never spend more than the player has.
            changeSliderCoin.maxValue = (int)gameData.Gold;
            // the gold of player
            goldCH = (int)changeSliderCoin.value;
            // One gold buys three coins; a slider value of 5 gives 5 gold for 15 coins.
            coinCH = ((int)changeSliderCoin.value * 3);
            // gold of player trade return to text
            string goldText = goldCH.ToString();
            string coinText = coinCH.ToString();
            // Right-to-left text assembled with rich-text tags; coin and gold counts are inserted
            // between them.
            goldToCoin.text = "<color=white>ﻪﮑﺳ   </color><size=44><color=white>" + coinText + "</color></size><color=white>   =   </color><size=44>" + goldText + "</size>   ﻼﻃ";
        }
        else
        {
            goldToCoinButton.onClick.RemoveAllListeners();
            goldToCoinButton.interactable = false;
            goldToCoin.text = "ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﻼﻃ ﺭﺍﺪﻘﻣ ﻪﻧﺎﻔﺳﺎﺘﻣ";
        }
    }
    public void BuyCoin()
    {
        // Uses the amounts stored at the last slider refresh, not the slider's value now.
        gameData.PlusGold(-goldCH);
        gameData.PlusCoin(coinCH);
        // Refreshes the slider range and text so the next trade sees the reduced gold.
        ChangeGoldToCoinSlider();
    }
}
