/*
 * Runs a weapon shop screen with two matching halves: one for the main weapon slot and one for the
 * second slot. Picking an index shows that weapon's model through the spawn components and fills
 * three stat bars from per-index arrays. It then either shows an equipped label or wires the coin
 * and gold buy buttons to cached prices. Buy handlers check balances on the shared
 * GameDataManager, deduct the price, mark the weapon bought, equip it and refresh the buttons; if
 * the player is short, they open a shop sub-panel. A separate purchase unlocks the second slot
 * itself and is saved through ObscuredPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using GameDataManagment;

public class MainWeaponSelection : MonoBehaviour 
{   
    /// <summary>
    /// Start replaces this with the component found on the scene object named "GameDataManager".
    /// Every handler reads ownership, prices, player level and balances from it, so Start must run
    /// before any button is used.
    /// </summary>
    public GameDataManager gameData;
    /// <summary>
    /// Each entry is told to show the same index whenever a main weapon is previewed;
    /// secondweaponSpawn works the same way for the second slot.
    /// </summary>
    public MainWeaponSpawn[] mainweaponSpawn;
    public SecondWeaponSpawn[] secondweaponSpawn;
	private int mainWeaponNumber;
	private int secoWeaponNumber;

	public Text mainWeaaponEquipmentText;
	public Text mainWeaponLevelCount;
	public Text mainWeaponPriceAmmo;

	public Text secoWeaaponEquipmentText;
	public Text secoWeaponLevelCount;
	public Text secoWeaponPriceAmmo;

	public Button buyWithCoinMain;
	public Button buyWithGoldMain;
	public Button buyWithCoinSeco;
	public Button buyWithGoldSeco;
	/// <summary>
	/// Fill values for the main stat bars, indexed by weapon number. Each array must be at least as
	/// long as the weapon list, and values are meant to be Image fill amounts in the 0 to 1 range.
	/// </summary>
	public float[] mainWeaponPowerPrecent;
	public Image mainWeaponPower;
	public float[] mainWeaponReloadPrecent;
	public Image mainWeaponReload;
	public float[] mainWeaponMagazinePrecent;
	public Image mainWeaponMagazine;
	/// <summary>
	/// Index of the weapon currently shown in the main half. The coin and gold buy handlers buy
	/// this index, so ActiveBuyButton must set it before any buy click.
	/// </summary>
	public int buyButton;
	public Text coinMainWeaponPriceText;
	public Text goldMainWeaponPriceText;
	/// <summary>
	/// BuymainWeapon fills these from the last unowned weapon it previewed, and the buy handlers
	/// compare balances against them.
	/// </summary>
	private ObscuredInt mainWeaponCoinPrice;
	private ObscuredInt mainWeaponGoldPrice;
	private ObscuredInt secoWeaponCoinPrice;
	private ObscuredInt secoWeaponGoldPrice;
	private int ammoForBuy;
	private int costForAmmo;
	private string price;

	public float[] secondWeaponPowerPrecent;
	public Image secondWeaponPower;
	public float[] secondWeaponReloadPrecent;
	public Image secondWeaponReload;
	public float[] secondWeaponMagazinePrecent;
	public Image secondWeaponMagazine;
	public Text coinSecoWeaponPriceText;
	public Text goldSecoWeaponPriceText;
	/// <summary>
	/// Second-slot counterpart of buyButton, set by ActiveBuyButton2 and read by the second-slot
	/// buy handlers.
	/// </summary>
	public int buyButton2;
	private int ammoForBuy2;

	public Button BuySecondWeaponSectionButCoin;
	public Text buyButtonCoinTextSeconSec;
	public Button BuySecondWeaponSectionButGold;
	public Text notEnoughCoinGold;
	public Button goToCoinGoldShop;
	/// <summary>
	/// Lock overlays per weapon index. An entry is destroyed once its weapon shows as bought; after
	/// that, Unity's null check on the destroyed object skips it.
	/// </summary>
	public GameObject[] lockObjMainWeapon;
	public GameObject[] lockObjSecoWeapon;
	public GameObject subscripSecond;
	public GameObject weaponButtonSectionDisabled;
	public Button weaponButtnSection;
	public Animator sub_Animator;
	public Animation lockAnim;
	public Text SecondWeaponText;
	public GameObject DisableTextButton;
	// Use this for initialization
	void Start () 
	{	
		// GameObject.Find returns null when no object has this name, and calling GetComponent on
		// that null throws, so the scene must contain the object.
		gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();
		// Opens on the weapons that are currently active, then sets the locked or unlocked look of
		// the second-slot section.
		MainWeaponFun((int)gameData.mainWeaponActive);
		secondWeaponFun((int)gameData.secoWeaponActive);
		BuyOffButtonSecondWeaponSection();
	}
	/// <summary>
	/// Previews weapon weaponNum and updates its stat bars and buy buttons. The index must be in
	/// range for gameData.mainWeapon and all three percent arrays.
	/// </summary>
	public void MainWeaponFun(int weaponNum)
	{	
		// An unbought weapon is still previewed; the equipped main weapon stays, or falls back to
		// index 0 when it is not owned. The main slot never stays set to something unowned.
		if((bool)gameData.mainWeapon[weaponNum].bought)
		{
			gameData.ActiveMainWeapon(weaponNum);
		}else if(!(bool)gameData.mainWeapon[(int)gameData.mainWeaponActive].bought){
			gameData.ActiveMainWeapon(0);
		}
		ammoForBuy = weaponNum;
        MainWeaponSelect(weaponNum);
		// The same index reads all three stat arrays, so they must stay aligned with the weapon
		// list.
		PRMActive(mainWeaponPowerPrecent[weaponNum],mainWeaponReloadPrecent[weaponNum],mainWeaponMagazinePrecent[weaponNum]);
		ActiveBuyButton(weaponNum);
	}
	/// <summary>
	/// Second-slot counterpart of MainWeaponFun. Ownership and records come from
	/// gameData.mainWeapon here as well, so both slots read the same bought flag per index. An
	/// unowned pick only previews the weapon and leaves the active second weapon unchanged.
	/// </summary>
	public void secondWeaponFun(int SecondGunNum)
	{	
		if((bool)gameData.mainWeapon[SecondGunNum].bought)
		{
			gameData.ActiveSecondWeapon(SecondGunNum);
		}
		ammoForBuy2 = SecondGunNum;
        SecondWeaponSelect(SecondGunNum);
		PRMActiveSecond(secondWeaponPowerPrecent[SecondGunNum],secondWeaponReloadPrecent[SecondGunNum],secondWeaponMagazinePrecent[SecondGunNum]);
		ActiveBuyButton2(SecondGunNum);
	}
	/// <summary>
	/// Clears all three bars, then sets them to the given values, so each bar ends at its new
	/// value.
	/// </summary>
	private void PRMActive(float precentpower,float precentReload,float precentMagazine)
	{	
		mainWeaponPower.fillAmount = 0;
		mainWeaponReload.fillAmount = 0;
		mainWeaponMagazine.fillAmount = 0;
		mainWeaponPower.fillAmount = precentpower;
		mainWeaponReload.fillAmount = precentReload;
		mainWeaponMagazine.fillAmount = precentMagazine;
	}
	/// <summary>
	/// Saves the index in buyButton and branches on ownership. An owned weapon disables both buy
	/// buttons, clears the prices, shows the equipped label and removes its lock overlay. An
	/// unowned one hands button wiring to BuymainWeapon and shows the required level. The text
	/// language comes from the ObscuredPrefs "locale" string: "Farsi" selects Farsi and anything
	/// else English.
	/// </summary>
	public void ActiveBuyButton(int mainWeapon)
	{
		buyButton = mainWeapon;
		if ((bool)gameData.mainWeapon[mainWeapon].bought)
		{
			buyWithCoinMain.interactable = false;
			buyWithGoldMain.interactable = false;
			coinMainWeaponPriceText.text = string.Empty;
			goldMainWeaponPriceText.text = string.Empty;
			mainWeaaponEquipmentText.gameObject.SetActive(true);
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				mainWeaaponEquipmentText.text = "<color=lime><b>" + "ﺖﺳﺍ ﻩﺪﺷ ﺐﺼﻧ ﻩﺪﻨﮕﻨﺟ ﯼﻭﺭ ﺮﺑ" + "</b></color>";
			}else{
				mainWeaaponEquipmentText.text = "<color=lime><b>" + "equipmented" + "</b></color>";
			}
			mainWeaponLevelCount.text = string.Empty;
			// The ammo price is shown in both branches, whether or not the weapon is owned.
			mainWeaponPriceAmmo.text = gameData.mainWeapon[buyButton].priceAmmo.ToString();

			//lock section machine gun
			if(lockObjMainWeapon[buyButton])
			{
				Destroy(lockObjMainWeapon[buyButton]);
			}

		}else{
			// BuymainWeapon reads buyButton, so it depends on the assignment at the top of this
			// method having already run.
			BuymainWeapon();
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				mainWeaaponEquipmentText.text = ": ﺯﺎﯿﻧ ﺩﺭﻮﻣ ﺢﻄﺳ";
			}else{
				mainWeaaponEquipmentText.text = "Required Level :";
			}
			
			mainWeaaponEquipmentText.gameObject.SetActive(true);
			mainWeaponLevelCount.text = gameData.mainWeapon[buyButton].requiredLevel.ToString();
			mainWeaponPriceAmmo.text = gameData.mainWeapon[buyButton].priceAmmo.ToString();

		}
	}
	/// <summary>
	/// Listeners are removed before being added, so repeated previews leave exactly one handler per
	/// button. With coinBool set, the coin button is enabled only when requiredLevel is at most
	/// levelPlayer; for example, required 5 with player level 4 greys the coin price but keeps gold
	/// open. With only goldBool set, just gold is offered. With neither, it only logs, and the
	/// buttons and price texts keep whatever state the previous preview left.
	/// </summary>
	public void BuymainWeapon()
	{
		buyWithCoinMain.onClick.RemoveAllListeners();
		buyWithCoinMain.onClick.AddListener(BuyButtonMainWeaponCoin);

		buyWithGoldMain.onClick.RemoveAllListeners();
		buyWithGoldMain.onClick.AddListener(BuyButtonMainWeaponGold);

		int buyNum = buyButton;
		string LevelBuy = gameData.mainWeapon[buyNum].requiredLevel.ToString();
		string coinBuyText = gameData.mainWeapon[buyNum].coinPrice.ToString();
		string goldBuyText = gameData.mainWeapon[buyNum].goldPrice.ToString();
		// These cached prices are what the buy handlers charge, not values re-read at click time.
		mainWeaponCoinPrice = gameData.mainWeapon[buyNum].coinPrice;
		mainWeaponGoldPrice = gameData.mainWeapon[buyNum].goldPrice;


		if((bool)gameData.mainWeapon[buyNum].coinBool)
		{	
			if((int)gameData.mainWeapon[buyNum].requiredLevel <= (int)gameData.levelPlayer)
			{
				buyWithCoinMain.interactable = true;
				buyWithGoldMain.interactable = true;
				coinMainWeaponPriceText.text = coinBuyText;
				coinMainWeaponPriceText.color = Color.white;
				goldMainWeaponPriceText.text = goldBuyText;
			}else{
				buyWithCoinMain.interactable = false;
				buyWithGoldMain.interactable = true;
				coinMainWeaponPriceText.text = coinBuyText;
				coinMainWeaponPriceText.color = Color.gray;
				goldMainWeaponPriceText.text = goldBuyText;
			}
			
			
		}else if((bool)gameData.mainWeapon[buyNum].goldBool)
		{
			buyWithCoinMain.interactable = false;
			buyWithGoldMain.interactable = true;
			coinMainWeaponPriceText.text = string.Empty;
			goldMainWeaponPriceText.text = goldBuyText;

		}else{
			Debug.Log("Cash Buy");
		}
		
		

	}
	/// <summary>
	/// A balance equal to the price is enough: 500 coins against a price of 500 buys the weapon and
	/// leaves 0. The price is removed by passing its negative to PlusCoin, then the weapon is
	/// marked bought and equipped. ActiveBuyButton runs last so it sees bought as true and switches
	/// to the equipped state.
	/// </summary>
	public void BuyButtonMainWeaponCoin()
	{	
		if((int)gameData.Coin >= (int)mainWeaponCoinPrice)
		{
			gameData.PlusCoin(-(int)mainWeaponCoinPrice);
			gameData.BuyWeapon(buyButton);
			gameData.ActiveMainWeapon(buyButton);
			ActiveBuyButton(buyButton);

			
		}else{
			// If the player is short, this sets the message, opens shop sub-panel 7, moves the
			// camera to the main menu view and points the shop button at the coin store.
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				notEnoughCoinGold.text = "<color=white>" + " ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻪﮑﺳ " + "</color>";
			}else{
				notEnoughCoinGold.text = "<color=white>" + " Your coins are not enough to buy " + "</color>";
			}
			
			MenuFuction.instance.newShopSubPanel(7);

			CameraMenuFunction.Instance.MainMenuView();
			// Replacing the listener means the shop button opens only the coin store, even if an
			// earlier gold shortfall had pointed it at the gold store.
			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyCoin);
		}
	}
	/// <summary>
	/// Gold purchases require TimeManager to report a connection. When offline, nothing is
	/// deducted; a popup is shown and TimeManager's "getTime" coroutine is started by name.
	/// </summary>
	public void BuyButtonMainWeaponGold()
	{
		if(!TimeManager.sharedInstance.NoInternetConnection())
		{	
			if((int)gameData.Gold >= (int)mainWeaponGoldPrice)
			{
				gameData.PlusGold(-(int)mainWeaponGoldPrice);
				gameData.BuyWeapon(buyButton);
				gameData.ActiveMainWeapon(buyButton);
				ActiveBuyButton(buyButton);

				
			}else{
				if (ObscuredPrefs.GetString("locale") == "Farsi")
				{
					notEnoughCoinGold.text = "<color=white>" + " ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ " + "</color>";
				}else{
					notEnoughCoinGold.text = "<color=white>" + " Your Golds are not enough to buy " + "</color>";
				}
				MenuFuction.instance.newShopSubPanel(7);
				CameraMenuFunction.Instance.MainMenuView();
				goToCoinGoldShop.onClick.RemoveAllListeners();
				goToCoinGoldShop.onClick.AddListener(BuyGold);
			}

		}else{
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﺷﺎﺑ ﻞﺼﺘﻣ ﺖﻧﺮﺘﻨﯾﺍ ﻪﺑ ﺪﯾﺎﺑ ﻼﻃ ﺎﺑ ﺪﯾﺮﺧ ﯼﺍﺮﺑ");
				TimeManager.sharedInstance.StartCoroutine ("getTime");
			}else{
				LoadingManagerProgress.instance.PopUpMassageFun("You need to be connected to the Internet to buy gold");
				TimeManager.sharedInstance.StartCoroutine ("getTime");
			}
			
		}
		
		
	}
	/// <summary>
	/// Saves the index and forwards it to every main spawn component, each of which hides its
	/// previous model and shows this one.
	/// </summary>
	public void MainWeaponSelect(int weaponNum)
	{	
		mainWeaponNumber = weaponNum;
		for ( int i=0; i < mainweaponSpawn.Length; i++)
		{
			mainweaponSpawn[i].SpawnMainWeapon(weaponNum);
		}
	}
	//secondSection
	private void PRMActiveSecond(float precentpower,float precentReload,float precentMagazine)
	{	
		secondWeaponPower.fillAmount = 0;
		secondWeaponReload.fillAmount = 0;
		secondWeaponMagazine.fillAmount = 0;
		secondWeaponPower.fillAmount = precentpower;
		secondWeaponReload.fillAmount = precentReload;
		secondWeaponMagazine.fillAmount = precentMagazine;
	}
	/// <summary>
	/// Mirror of ActiveBuyButton for the second half, using buyButton2, the second-slot texts and
	/// buttons, and lockObjSecoWeapon.
	/// </summary>
	public void ActiveBuyButton2(int mainWeapon)
	{
		buyButton2 = mainWeapon;
		
		if ((bool)gameData.mainWeapon[mainWeapon].bought)
		{
			buyWithCoinSeco.interactable = false;
			buyWithGoldSeco.interactable = false;
			coinSecoWeaponPriceText.text = string.Empty;
			goldSecoWeaponPriceText.text = string.Empty;
			secoWeaaponEquipmentText.gameObject.SetActive(true);
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				secoWeaaponEquipmentText.text = "<color=lime><b>" + "ﺖﺳﺍ ﻩﺪﺷ ﺐﺼﻧ ﻩﺪﻨﮕﻨﺟ ﯼﻭﺭ ﺮﺑ" + "</b></color>";
			}else{
				secoWeaaponEquipmentText.text = "<color=lime><b>" + "equipmented" + "</b></color>";
			}
			secoWeaponLevelCount.text = string.Empty;
			secoWeaponPriceAmmo.text = gameData.mainWeapon[buyButton2].priceAmmo.ToString();
		
			//lock section machine gun
			if(lockObjSecoWeapon[buyButton2])
			{
				Destroy(lockObjSecoWeapon[buyButton2]);
			}

		}else{
			BuySecondWeapon();
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				secoWeaaponEquipmentText.text = ": ﺯﺎﯿﻧ ﺩﺭﻮﻣ ﺢﻄﺳ";
			}else{
				secoWeaaponEquipmentText.text = "Required Level :";
			}
			
			secoWeaaponEquipmentText.gameObject.SetActive(true);
			secoWeaponLevelCount.text = gameData.mainWeapon[buyButton2].requiredLevel.ToString();
			secoWeaponPriceAmmo.text = gameData.mainWeapon[buyButton2].priceAmmo.ToString();
		}
	}
	/// <summary>
	/// Follows the same coin, gold and level rule as BuymainWeapon, but wires the second-slot
	/// buttons and caches secoWeaponCoinPrice and secoWeaponGoldPrice.
	/// </summary>
	public void BuySecondWeapon()
	{
		buyWithCoinSeco.onClick.RemoveAllListeners();
		buyWithCoinSeco.onClick.AddListener(BuyButtonSecondWeaponCoin);

		buyWithGoldSeco.onClick.RemoveAllListeners();
		buyWithGoldSeco.onClick.AddListener(BuyButtonSecondWeaponGold);

		int buyNum = buyButton2;
		string levelBuy = gameData.mainWeapon[buyNum].requiredLevel.ToString();
		string coinBuyText = gameData.mainWeapon[buyNum].coinPrice.ToString();
		string goldBuyText = gameData.mainWeapon[buyNum].goldPrice.ToString();
		secoWeaponCoinPrice = gameData.mainWeapon[buyNum].coinPrice;
		secoWeaponGoldPrice = gameData.mainWeapon[buyNum].goldPrice;


		if((bool)gameData.mainWeapon[buyNum].coinBool)
		{	
			if((int)gameData.mainWeapon[buyNum].requiredLevel <= (int)gameData.levelPlayer)
			{
				buyWithCoinSeco.interactable = true;
				buyWithGoldSeco.interactable = true;
				coinSecoWeaponPriceText.text = coinBuyText;
				coinSecoWeaponPriceText.color = Color.white;
				goldSecoWeaponPriceText.text = goldBuyText;
			}else{
				buyWithCoinSeco.interactable = false;
				buyWithGoldSeco.interactable = true;
				coinSecoWeaponPriceText.text = coinBuyText;
				coinSecoWeaponPriceText.color = Color.gray;
				goldSecoWeaponPriceText.text = goldBuyText;
			}
			
			
		}else if((bool)gameData.mainWeapon[buyNum].goldBool)
		{
			buyWithCoinSeco.interactable = false;
			buyWithGoldSeco.interactable = true;
			coinSecoWeaponPriceText.text = string.Empty;
			goldSecoWeaponPriceText.text = goldBuyText;

		}else{
			Debug.Log("Cash Buy");
		}
		
		

	}
	/// <summary>
	/// Same balance check and order as the main coin purchase, except the bought weapon is equipped
	/// into the second slot.
	/// </summary>
	public void BuyButtonSecondWeaponCoin()
	{	
		if((int)gameData.Coin >= (int)secoWeaponCoinPrice)
		{
			gameData.PlusCoin(-(int)secoWeaponCoinPrice);
			gameData.BuyWeapon(buyButton2);
			gameData.ActiveSecondWeapon(buyButton2);
			ActiveBuyButton2(buyButton2);
			
		}else{
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				notEnoughCoinGold.text = "<color=white>" + " ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻪﮑﺳ " + "</color>";
			}else{
				notEnoughCoinGold.text = "<color=white>" + " Your coins are not enough to buy " + "</color>";
			}
			MenuFuction.instance.newShopSubPanel(7);
			CameraMenuFunction.Instance.MainMenuView();
			
			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyCoin);
		}
	}
	/// <summary>
	/// Balance handling matches the main gold purchase, and the weapon is equipped into the second
	/// slot. If the player is short, the shop button is pointed at the gold store.
	/// </summary>
	public void BuyButtonSecondWeaponGold()
	{
		if((int)gameData.Gold >= (int)secoWeaponGoldPrice)
		{
			gameData.PlusGold(-(int)secoWeaponGoldPrice);
			gameData.BuyWeapon(buyButton2);
			gameData.ActiveSecondWeapon(buyButton2);
			ActiveBuyButton2(buyButton2);
		}else{
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				notEnoughCoinGold.text = "<color=white>" + " ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ " + "</color>";
			}else{
				notEnoughCoinGold.text = "<color=white>" + " Your Golds are not enough to buy " + "</color>";
			}
			MenuFuction.instance.newShopSubPanel(7);
			CameraMenuFunction.Instance.MainMenuView();
			
			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyGold);
			print("Not enught Gold");
		}
	}
	/// <summary>
	/// Calls SpawnMainWeapon on the second-slot spawn components, so switching models works the
	/// same way as for the main slot.
	/// </summary>
	public void SecondWeaponSelect(int weaponNum)
	{	
		secoWeaponNumber = weaponNum;
		for ( int i=0; i < secondweaponSpawn.Length; i++)
		{
			secondweaponSpawn[i].SpawnMainWeapon(weaponNum);
		}
	}

	/// <summary>
	/// BuyCoin and BuyGold are attached to goToCoinGoldShop after a shortfall and open shop
	/// sub-panels 8 and 1.
	/// </summary>
	public void BuyCoin()
	{
		MenuFuction.instance.newShopSubPanel(8);
	}
	public void BuyGold()
	{	
		MenuFuction.instance.newShopSubPanel(1);
	}
	/// <summary>
	/// When secondWeaponBouth is set, this hides the subscription object and the disabled cover,
	/// enables the section button, shows its label, and destroys the disabled text object and the
	/// lockAnim component. Otherwise the cover is shown and the button is disabled.
	/// </summary>
	public void BuyOffButtonSecondWeaponSection()
	{
		if((bool)gameData.secondWeaponBouth)
		{
			subscripSecond.SetActive(false);
			weaponButtonSectionDisabled.SetActive(false);
			weaponButtnSection.interactable = true;
			SecondWeaponText.gameObject.SetActive(true);
			Destroy(DisableTextButton);
			Destroy(lockAnim);
		}else{
			SecondWeaponText.gameObject.SetActive(false);
			weaponButtonSectionDisabled.SetActive(true);
			weaponButtnSection.interactable = false;
		}
	}
	/// <summary>
	/// Opens the unlock panel: plays the lock animation, shows the subscription object, sets the
	/// animator bool "SubSecoWeapon" and wires the unlock buttons.
	/// </summary>
	public void SeconWeaponDisableBut()
	{
		lockAnim.Play();
		subscripSecond.SetActive(true);
		sub_Animator.SetBool("SubSecoWeapon",true);
		BuySecondWeaponSection();
	}
	/// <summary>
	/// Closes the panel only while the slot is still locked. After a purchase,
	/// BuyOffButtonSecondWeaponSection has already set the final state.
	/// </summary>
	public void BackSecondSectinBuy()
	{
		if (!(bool)gameData.secondWeaponBouth)
		{
			sub_Animator.SetBool("SubSecoWeapon",false);
			weaponButtonSectionDisabled.SetActive(true);
			weaponButtnSection.interactable = false;
		}
		
	}
	/// <summary>
	/// At player level 4 or higher, the coin unlock is wired and its price text is white. Below
	/// that, the coin button is disabled and greyed, and gold stays available.
	/// </summary>
	public void BuySecondWeaponSection()
	{
		if ((int)gameData.levelPlayer >= 4)
		{
			buyButtonCoinTextSeconSec.color = Color.white;
			BuySecondWeaponSectionButCoin.onClick.RemoveAllListeners();
			BuySecondWeaponSectionButCoin.onClick.AddListener(BuyButtonSecondSectionCoin);

			BuySecondWeaponSectionButGold.onClick.RemoveAllListeners();
			BuySecondWeaponSectionButGold.onClick.AddListener(BuyButtonSecondSectionGold);
			
		}else{
			buyButtonCoinTextSeconSec.color = Color.gray;
			BuySecondWeaponSectionButCoin.interactable = false;

			BuySecondWeaponSectionButGold.onClick.RemoveAllListeners();
			BuySecondWeaponSectionButGold.onClick.AddListener(BuyButtonSecondSectionGold);
			Debug.Log("Required Level Low");
		}
	}
	/// <summary>
	/// The unlock costs 300 gold, so 300 gold buys it and leaves 0. The flag is saved under
	/// "SecondWeaponBouth" and set on gameData before the section UI refreshes.
	/// </summary>
	public void BuyButtonSecondSectionGold()
	{
		if((int)gameData.Gold >= 300)
		{
			gameData.PlusGold(-300);
			ObscuredPrefs.SetInt("SecondWeaponBouth",1);
			gameData.secondWeaponBouth = true;
			BuyOffButtonSecondWeaponSection();
		}else{
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				notEnoughCoinGold.text = "<color=white>" + " ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ " + "</color>";
			}else{
				notEnoughCoinGold.text = "<color=white>" + " Your Golds are not enough " + "</color>";
			}
			MenuFuction.instance.newShopSubPanel(7);
			CameraMenuFunction.Instance.MainMenuView();
			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyGold);
		}
	}
	/// <summary>
	/// The coin unlock costs 70000 coins and otherwise follows the same steps as the gold unlock.
	/// </summary>
	public void BuyButtonSecondSectionCoin()
	{
		if((int)gameData.Coin >= 70000)
		{
			gameData.PlusCoin(-70000);
			ObscuredPrefs.SetInt("SecondWeaponBouth",1);
			gameData.secondWeaponBouth = true;
			BuyOffButtonSecondWeaponSection();
		}else{
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				notEnoughCoinGold.text = "<color=white>" + "!!! ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﻪﮑﺳ" + "</color>";
			}else{
				notEnoughCoinGold.text = "<color=white>" + " Your coins are not enough " + "</color>";
			}
			MenuFuction.instance.newShopSubPanel(7);
			CameraMenuFunction.Instance.MainMenuView();

			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyCoin);
		}
	}
	/// <summary>
	/// The back buttons re-preview the equipped weapon, so the screen does not stay on an unowned
	/// preview.
	/// </summary>
	public void BackMainWeaponFun()
	{
		MainWeaponFun((int)gameData.mainWeaponActive);
	}
	public void BackSecondWeaponFun()
	{
		secondWeaponFun((int)gameData.secoWeaponActive);
	}
}
