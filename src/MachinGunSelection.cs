/*
 * Drives a machine-gun shop panel. Showing a gun fills three stat bars, then either marks the gun
 * as equipped or lays out its coin price, gold price and required level. The shown index is kept
 * in buyButton, and the click handlers wired onto the two buy buttons read it together with the
 * cached prices. A successful purchase spends currency through GameDataManager, records and
 * activates the gun, and redraws the panel, which now takes the bought branch. A shortfall opens a
 * shop sub-panel instead.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using Language;

public class MachinGunSelection : MonoBehaviour
{
    public GameDataManager gameData;

    public Text machinGunEquipmentText;
    public Text machinGunLevelCount;
    public Text machinGunPriceAmmo;

    public Button buyWithCoin;
    public Button buyWithGold;
    public Text coinMachinPriceText;
    public Text goldMachinPriceText;


	public string[] machinGunLevelReq;
    public string[] machinGunMagazin;

	/// <summary>
	/// Indexed by gun number, like machinReloadPrecent and machinMagazinePrecent. Each array needs
	/// an entry for every index passed to MachinGunSelectionFun.
	/// </summary>
	public float[] machinPowerPrecent;
	public Image machinGunPower;

	public float[] machinReloadPrecent;
	public Image machinGunReload;

	public float[] machinMagazinePrecent;
	public Image machinGunMagazine;

	public Text machinGunLevelText;
	public Text machinGunMagazinText;

    /// <summary>
    /// Index of the gun shown in the panel; BuyMachinGun and both buy handlers act on it.
    /// </summary>
    private int buyButton;
    private ObscuredInt machinCoinPrice;
    private ObscuredInt machinGoldPrice;
    private int ammoForBuy;
    private int costForAmmo;
	private string price;

    public Text notEnoughCoinGold;
    public Button goToCoinGoldShop;

	public GameObject[] lockObjMachinGun;

	// Use this for initialization
	void Start ()
    {	
        // Looks the manager up by the GameObject name "GameDataManager", overwriting any value set
        // in the inspector.
        gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();
        MachinGunSelectionFun((int)gameData.machinGunActive);
	}

    public void MachinGunSelectionFun(int MachinGunNum)
    {
        // Only a bought gun becomes active; an unbought one is only displayed.
        if (gameData.machineGun[MachinGunNum].bought)
        {
            gameData.ActiveMachinGun(MachinGunNum);
        }
        ammoForBuy = MachinGunNum;

		PRMActive (machinPowerPrecent[MachinGunNum], machinReloadPrecent[MachinGunNum], machinMagazinePrecent[MachinGunNum]);

        ActiveBuyButton(MachinGunNum);
    }

	/// <summary>
	/// Image.fillAmount is clamped to 0..1, so the percent arrays hold fractions: a value of 0.75
	/// fills three quarters of a bar.
	/// </summary>
	private void PRMActive(float precentpower, float precentReload, float precentMagazine){
		machinGunPower.fillAmount = 0.0f;
		machinGunReload.fillAmount = 0.0f;
		machinGunMagazine.fillAmount = 0.0f;

		machinGunPower.fillAmount = precentpower;
		machinGunReload.fillAmount = precentReload;
		machinGunMagazine.fillAmount = precentMagazine;
	}

    public void ActiveBuyButton(int numMachine)
    {
        buyButton = numMachine;

        // In the bought case, both buy buttons are disabled, the prices are cleared and the gun's
        // lock overlay, if any, is destroyed. Unity's null check then treats the destroyed entry
        // as false, so a later call skips it.
        if (gameData.machineGun[buyButton].bought)
        {
			buyWithCoin.interactable = false;
			buyWithGold.interactable = false;
			coinMachinPriceText.text = string.Empty;
			goldMachinPriceText.text = string.Empty;

			machinGunEquipmentText.gameObject.SetActive (true);

			if (ObscuredPrefs.GetString ("locale") == "Farsi")
			{
				machinGunEquipmentText.text = "<color=lime><b>ﺖﺳﺍ ﻩﺪﺷ ﺐﺼﻧ ﻩﺪﻨﮕﻨﺟ ﯼﻭﺭ ﺮﺑ</b></color>";
			}
			else
			{
				machinGunEquipmentText.text = "<color=lime><b>equipmented</b></color>";
			}



			machinGunLevelCount.text = string.Empty;
			machinGunPriceAmmo.text = gameData.machineGun[buyButton].priceAmmo.ToString();

			if(lockObjMachinGun[buyButton])
				Destroy(lockObjMachinGun[buyButton]);
        }
        else
        {
            // In the unbought case, BuyMachinGun sets up the buttons and prices, and the label
            // shows the required level.
            BuyMachinGun();

			if (ObscuredPrefs.GetString ("locale") == "Farsi")
			{
				machinGunEquipmentText.text = ": ﺯﺎﯿﻧ ﺩﺭﻮﻣ ﺢﻄﺳ";
			}
			else
			{
				machinGunEquipmentText.text = "Required Level :";
			}
			machinGunEquipmentText.gameObject.SetActive (true);
            machinGunLevelCount.text = gameData.machineGun[buyButton].requiredLevel.ToString();

            machinGunPriceAmmo.text = gameData.machineGun[buyButton].priceAmmo.ToString();
        }
    }


    public void BuyMachinGun()
    {
        // This runs on every unbought display, and removing listeners first keeps one handler per
        // button; otherwise a single click would run the handler once per earlier display.
        // RemoveAllListeners does not touch listeners set in the inspector.
        buyWithCoin.onClick.RemoveAllListeners();
        buyWithCoin.onClick.AddListener(BuyButtonMachinGunCoin);

        buyWithGold.onClick.RemoveAllListeners();
        buyWithGold.onClick.AddListener(BuyButtonMachinGunGold);

        int btnNum = buyButton;

        string requiredLevel = gameData.machineGun[btnNum].requiredLevel.ToString();
        string coinPrice = gameData.machineGun[btnNum].coinPrice.ToString();
        string goldPrice = gameData.machineGun[btnNum].goldPrice.ToString();

        machinCoinPrice = gameData.machineGun[btnNum].coinPrice;
        machinGoldPrice = gameData.machineGun[btnNum].goldPrice;

            // Without coinBool, only gold is offered. With coinBool, the coin button also needs
            // requiredLevel <= levelPlayer: requiredLevel 5 at player level 3 leaves coin disabled
            // with a grey price, while gold stays enabled.
            if (gameData.machineGun[btnNum].coinBool)
            {
				if (gameData.machineGun[btnNum].requiredLevel <= gameData.levelPlayer)
				{
					buyWithCoin.interactable = true;
					buyWithGold.interactable = true;
					coinMachinPriceText.text = coinPrice;
					coinMachinPriceText.color = Color.white;
					goldMachinPriceText.text = goldPrice;
				}
				else 
				{
					buyWithCoin.interactable = false;
					buyWithGold.interactable = true;
					coinMachinPriceText.text = coinPrice;
					coinMachinPriceText.color = Color.gray;
					goldMachinPriceText.text = goldPrice;
				}
            }
            else
            {
				buyWithCoin.interactable = false;
				buyWithGold.interactable = true;
                coinMachinPriceText.text = string.Empty;
                goldMachinPriceText.text = goldPrice;
            }
    }


    public void BuyButtonMachinGunCoin()
    {
        // On success, the panel is redrawn after BuyMachinGun, so ActiveBuyButton sees the gun as
        // bought and disables both buttons.
        if (gameData.Coin >= machinCoinPrice)
        {
            gameData.PlusCoin (-machinCoinPrice);
            gameData.BuyMachinGun (buyButton);
            gameData.ActiveMachinGun (buyButton);
            ActiveBuyButton(buyButton);
        }
        else
		{
			if (ObscuredPrefs.GetString ("locale") == "Farsi")
			{
				notEnoughCoinGold.text = "<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻪﮑﺳ </color>";
			}
			else
			{
				notEnoughCoinGold.text = "<color=white> Your coins are not enough to buy </color>";
			}
			MenuFuction.instance.newShopSubPanel(7);

			CameraMenuFunction.Instance.MainMenuView ();
			// The shop button is rewired on each shortfall so that it leads to BuyCoin instead of
			// whatever handler it last held.
			goToCoinGoldShop.onClick.RemoveAllListeners ();
			goToCoinGoldShop.onClick.AddListener (BuyCoin);

            Debug.Log("Not enught Coin");
        }
    }

    public void BuyButtonMachinGunGold()
    {
		// Unlike coin purchases, gold purchases need a connection. Without one, a message is
		// shown, TimeManager's getTime coroutine is started by name, and nothing is bought.
		if (!TimeManager.sharedInstance.NoInternetConnection()) 
		{
			if (gameData.Gold >= machinGoldPrice)
			{
				gameData.PlusGold (-machinGoldPrice);
				gameData.BuyMachinGun (buyButton);
				gameData.ActiveMachinGun (buyButton);
				ActiveBuyButton (buyButton);
			}
			else
			{
				if (ObscuredPrefs.GetString ("locale") == "Farsi")
				{
					notEnoughCoinGold.text = "<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ </color>";
				} 
				else
				{
					notEnoughCoinGold.text = "<color=white> Your Golds are not enough to buy </color>";
				}
				MenuFuction.instance.newShopSubPanel(7);

				CameraMenuFunction.Instance.MainMenuView ();
				goToCoinGoldShop.onClick.RemoveAllListeners ();
				goToCoinGoldShop.onClick.AddListener (BuyGold);

				Debug.Log ("Not enught Gold");
			}
		} 
		else
		{
			if(ObscuredPrefs.GetString("locale") == "Farsi")
            {
                LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﺷﺎﺑ ﻞﺼﺘﻣ ﺖﻧﺮﺘﻨﯾﺍ ﻪﺑ ﺪﯾﺎﺑ ﻼﻃ ﺎﺑ ﺪﯾﺮﺧ ﯼﺍﺮﺑ");
            }
			else
			{
				LoadingManagerProgress.instance.PopUpMassageFun("You need to be connected to the Internet to buy gold");
			}
			TimeManager.sharedInstance.StartCoroutine("getTime");
		}
    }

	private void BuyCoin()
	{
		MenuFuction.instance.newShopSubPanel(8);
	}

	private void BuyGold()
	{
		MenuFuction.instance.newShopSubPanel(1);
	}

	public void BackMachinGunFunction()
	{
		// Redraws the panel for the active gun, discarding whichever gun was being browsed.
		MachinGunSelectionFun((int)gameData.machinGunActive);
	}

}
