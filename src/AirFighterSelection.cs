/*
 * Drives an aircraft selection menu. Each child of this object is one aircraft model, and the same
 * index selects its entry in the parallel inspector arrays, in gameData.airFighter, in m_Animator
 * and in featureParticle. Each navigation method hides the old model and shows the new one. It
 * then clears and refills the stat bars over several frames, types the name one letter at a time
 * and refreshes the buy or equip controls. A flag blocks further navigation until the name has
 * finished typing. A purchase takes two steps: a check that caches the price and opens a confirm
 * panel, then a confirm handler that charges, marks the aircraft bought and equips it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using UnityEngine.SceneManagement;

public class AirFighterSelection : MonoBehaviour {

	/// <summary>
	/// Set only by the first instance whose Start runs; later instances leave it unchanged.
	/// </summary>
	public static AirFighterSelection instance;
	//Script GameDataManager
	public GameDataManager gameData;
	//UI List airfighter
	private GameObject[] AirFighterList;
	/// <summary>
	/// Position of the aircraft now shown; it indexes AirFighterList and every parallel array, and
	/// wraps at both ends.
	/// </summary>
	private int index;
	//UI buy AirFighter,Coin And Gold
	[Header("UI Buy")]
	public Button FeaturAirfighterButton;
	/// <summary>
	/// Price strings for display only; an empty entry disables the matching buy button. The amount
	/// actually charged is read from gameData.airFighter.
	/// </summary>
	public ObscuredString[]airFighterCoinPriceSTR;
	public ObscuredString[]airFighterGoldPriceSTR;
	public string[] airFighterName;
	public string[] airFighterNameEn;
	[TextArea(3,10)]
	public string [] airFighterDetail;
	/// <summary>
	/// Count of bars to light for each aircraft, from 0 up to the length of airFighterPower; the
	/// same range applies to the speed and attack counts.
	/// </summary>
	public int[] airFighterPowerPrecent;
	public GameObject[] airFighterPower;
	public int[]airFighterSpeedPrecent;
	public GameObject[] airFighterSpeed;
	public int[] airFighterAttakPrecent;
	public GameObject[] airFighterAttak;
	public Text airFighterNameText;
	public Text airFighterDetailText;
	public Text airFighterCoinPriceText;
	public Text airFighterGoldPriceText;
	public Button CoinPriceButton;
	public Button GoldPriceButton;
	public Button MoneyBuyButton;
	public GameObject levelRequairedText;
	public GameObject comingSoonText;
	public Button freeCamButton;
	public GameObject priceDetailePanel;
	//UI buy yes button
	public Button YesBuyButton;
	public Image airPanel;
	public Sprite[]airSpriteImage;
	//current buy Button
	public int buyButton;
	public Button goToCoinGoldShop;
	public Text notEnoughCoinGold;
	public Animator []m_Animator;
	/// <summary>
	/// The enum values are sent to the animator as integers: -1 when shown or opened, 1 when hidden
	/// or closed.
	/// </summary>
	private enum FeatureAir
	{
		Showed=-1,
		notShowed=1,
	}
	private enum MissileFeature
	{
		Opened=-1,
		Closed=1
	}
	private FeatureAir m_State= FeatureAir.notShowed;
	private MissileFeature m_missileState= MissileFeature.Closed;
	public ParticleSystem[] featureParticle;
	//for next or prev button 
	private bool nextPrewBoolBut=true;
	//current coinPrice
	public ObscuredInt airFighterCoinPrice;
	/// <summary>
	/// Like the coin price, this is cached by the check method and read again by the confirm
	/// handler, so the check must run first.
	/// </summary>
	public ObscuredInt airFighterGoldPrice;
	//featured Show random
	public bool featuredShow;
	public Button[] StartWeaponButton;
	/// <summary>
	/// Needs a scene object named GameDataManager. The children are collected in hierarchy order,
	/// and that order defines every index used elsewhere.
	/// </summary>
	void Start ()
	{
		if (instance == null) {
			instance = this;
		}
		//find script GameDataManager in Game
		gameData = GameObject.Find ("GameDataManager").GetComponent<GameDataManager> ();
		//init list 
		AirFighterList = new GameObject[transform.childCount];
		//fill list with all the childern
		for (int i = 0; i < transform.childCount; i++) {
			AirFighterList [i] = transform.GetChild (i).gameObject;
		}
		//close all the Airfighter 
		foreach (GameObject go in AirFighterList) {
			go.SetActive (false);
		}
		//activate airfighter that player use at this moment
		StartMenuAirFighter ();

	}
	/// <summary>
	/// Shows the aircraft stored in gameData.airActive without hiding any model; it does nothing
	/// while a name is still typing.
	/// </summary>
	public void StartMenuAirFighter()
	{
		if (!nextPrewBoolBut)
		{
			return;
		}
		// Closed here and reopened by TypeName on the final letter or by ActiveButton; with an
		// empty name TypeName never reopens it.
		nextPrewBoolBut=false;
		//current avtive air fighter number
		index = gameData.airActive;
		//activate airfighter
		AirFighterList [index].SetActive (true);
		//start power,speed and tracking
		DeactivePrecentOBJ ();
		//check buy button
		ActiveBuyButton (index);
		//detail airfighter name at the top of page
		if (ObscuredPrefs.GetString ("locale") == "Farsi") {
			// The locale preference picks which name array is typed; any value other than Farsi
			// uses the English names.
			StartCoroutine (TypeName (airFighterName [index]));
		} else {
			StartCoroutine (TypeName (airFighterNameEn [index]));
		}
		//start power wit precent
		StartCoroutine (PowerActive (airFighterPowerPrecent [index]));
		//start speed wit precent
		StartCoroutine (SpeedActive (airFighterSpeedPrecent [index]));
		//start tracking wit precent
		StartCoroutine (TrackingActive (airFighterAttakPrecent [index]));
		ActiveFeaturButton (index);
	}
	/// <summary>
	/// Same sequence as StartMenuAirFighter, but it keeps the current index instead of reloading
	/// gameData.airActive.
	/// </summary>
	public void ActMenuAirFighter()
	{
		if (!nextPrewBoolBut)
		{
			return;
		}
		nextPrewBoolBut=false;
		//activate airfighter
		AirFighterList [index].SetActive (true);
		//start power,speed and tracking
		DeactivePrecentOBJ ();
		//check buy button
		ActiveBuyButton (index);
		//detail airfighter name at the top of page
		if (ObscuredPrefs.GetString ("locale") == "Farsi") {
			StartCoroutine (TypeName (airFighterName [index]));
		} else {
			StartCoroutine (TypeName (airFighterNameEn [index]));
		}
		//start power wit precent
		StartCoroutine (PowerActive (airFighterPowerPrecent [index]));
		//start speed wit precent
		StartCoroutine (SpeedActive (airFighterSpeedPrecent [index]));
		//start tracking wit precent
		StartCoroutine (TrackingActive (airFighterAttakPrecent [index]));
		ActiveFeaturButton (index);
	}
	/// <summary>
	/// Steps back one aircraft and wraps from the first to the last; with five models, index 0
	/// becomes 4.
	/// </summary>
	public void PrevAirFighter ()
	{
		if (!nextPrewBoolBut) {
			return;
		}
		nextPrewBoolBut=false;
		// The old model is hidden before index changes, because afterwards nothing refers to it.
		AirFighterList [index].SetActive (false);
		index--;
		if (index < 0) {
			index = AirFighterList.Length - 1;
		}
		AirFighterList [index].SetActive (true);
		// Must come before the StartCoroutine calls below, because it stops every coroutine on
		// this component.
		DeactivePrecentOBJ ();
		ActiveBuyButton (index);
		if (ObscuredPrefs.GetString ("locale") == "Farsi") {
			StartCoroutine (TypeName (airFighterName [index]));
		} else {
			StartCoroutine (TypeName (airFighterNameEn [index]));
		}
		StartCoroutine (PowerActive (airFighterPowerPrecent [index]));
		StartCoroutine (SpeedActive (airFighterSpeedPrecent [index]));
		StartCoroutine (TrackingActive (airFighterAttakPrecent [index]));
		ActiveFeaturButton (index);
	}

	/// <summary>
	/// Steps forward one aircraft and wraps from the last to the first; with five models, index 4
	/// becomes 0.
	/// </summary>
	public void NextAirFighter ()
	{
		if (!nextPrewBoolBut) {
			return;
		}
		nextPrewBoolBut=false;
		AirFighterList [index].SetActive (false);
		index++;
		if (index == AirFighterList.Length) {
			index = 0;
		}
		AirFighterList [index].SetActive (true);
		DeactivePrecentOBJ ();
		ActiveBuyButton (index);
		if (ObscuredPrefs.GetString ("locale") == "Farsi") {
			StartCoroutine (TypeName (airFighterName [index]));
		} else {
			StartCoroutine (TypeName (airFighterNameEn [index]));
		}
		StartCoroutine (PowerActive (airFighterPowerPrecent [index]));
		StartCoroutine (SpeedActive (airFighterSpeedPrecent [index]));
		StartCoroutine (TrackingActive (airFighterAttakPrecent [index]));
		ActiveFeaturButton (index);
	}
	//wait for active next button again
	public void ActiveButton()
	{
		// Reopens navigation directly, which is the only way out when the typed name is empty.
		nextPrewBoolBut=true;
	}
	// when nextPrewBoolBut show up calls again so
	//we have to whait for finish the function
	IEnumerator TypeName (string airFighterName)
	{
		// Adds one letter per frame; a six-letter name takes six frames, and the lock reopens on
		// the frame the sixth letter is added.
		airFighterNameText.text = string.Empty;
		foreach (char letter in airFighterName.ToCharArray()) {	
			airFighterNameText.text += letter;
			if (airFighterNameText.text.Length == airFighterName.Length) {
				nextPrewBoolBut = true;

			}
			yield return null;  
		}

	}
	/// <summary>
	/// Fills the price panel and picks one of three layouts from gameData.airFighter[index]: a
	/// money button, a coming-soon label, or coin and gold buttons. When both flags are set, the
	/// money button wins. The entry is read through the index field, not a parameter.
	/// </summary>
	void DetailWeapon(string airFighterDetail,string coinPrice,string goldPrice)
	{
		airFighterDetailText.text= airFighterDetail;
		airFighterGoldPriceText.text= goldPrice;
		airFighterCoinPriceText.text= coinPrice;
		if (gameData.airFighter[index].buyWithMonye) {
			CoinPriceButton.gameObject.SetActive (false);
			GoldPriceButton.gameObject.SetActive (false);
			MoneyBuyButton.gameObject.SetActive (true);
			levelRequairedText.SetActive (false);
			comingSoonText.SetActive (false);
		} else if (gameData.airFighter[index].comingSoon) {
			CoinPriceButton.gameObject.SetActive (false);
			GoldPriceButton.gameObject.SetActive (false);
			MoneyBuyButton.gameObject.SetActive (false);
			levelRequairedText.SetActive (false);
			comingSoonText.SetActive (true);
		}
		else {
			CoinPriceButton.gameObject.SetActive (true);
			GoldPriceButton.gameObject.SetActive (true);
			MoneyBuyButton.gameObject.SetActive (false);
			levelRequairedText.SetActive (true);
			comingSoonText.SetActive (false);
			// The coin button needs a non-empty price string and a player level at least the
			// required level; level 4 against a required 5 greys it out.
			if (coinPrice!=string.Empty) {
				if (gameData.levelPlayer >= gameData.airFighter[index].requiredLevel) 
				{
					CoinPriceButton.interactable=true;
					airFighterCoinPriceText.color=Color.white;
				} else 
				{
					CoinPriceButton.interactable=false;
					airFighterCoinPriceText.color=Color.gray;
				}
			} else {
				CoinPriceButton.interactable=false;
				airFighterCoinPriceText.color=Color.gray;
			}
			// The gold button has no level check, only a non-empty price string.
			if (goldPrice!=string.Empty) {
				GoldPriceButton.interactable=true;
			} else {
				GoldPriceButton.interactable=false;
			}
		}
	}
	//activate pwer,speed and tracking allocat
	//deactivate all them bofore activate again
	public void DeactivePrecentOBJ()
	{
		// The previous aircraft's bar coroutines (and its name, if still typing) stop here, so they
		// light no bar after the clear.
		StopAllCoroutines ();
		// Loops over the power bar count and uses the same i for the speed and attack bars, so
		// those arrays need at least as many entries.
		for (int i = 0; i < airFighterPower.Length; i++) {
			airFighterPower [i].SetActive (false);
			airFighterSpeed[i].SetActive (false);
			airFighterAttak[i].SetActive (false);
		}
	}
	IEnumerator PowerActive(int precentpower)
	{
		// Lights bars 0 to precentpower minus 1, one per frame: a value of 3 lights three bars
		// over three frames, and 0 lights none.
		for (int i = 0; i < precentpower; i++) {
			airFighterPower[i].SetActive(true);
			yield return null;

		}
	}
	/// <summary>
	/// Same stepping as PowerActive, applied to the speed bars.
	/// </summary>
	IEnumerator SpeedActive(int precentSpeed)
	{
		for (int i = 0; i < precentSpeed; i++) {
			airFighterSpeed[i].SetActive(true);
			yield return null;

		}
	}
	IEnumerator TrackingActive(int precentTracking)
	{
		for (int i = 0; i < precentTracking; i++) {
			airFighterAttak[i].SetActive(true);
			yield return null;

		}
	}
	//check if airFighter bought
	//buy button set false
	//use airFighter button set true
	//if not
	//else
	//buy button set true
	//use airFighter button set false
	public void ActiveBuyButton (int numMachine)
	{	
		//buy Button number Use for set airfighter that want to buy
		buyButton=numMachine;
		// For an owned aircraft it hides the price panel, enables the free camera and both weapon
		// buttons, and makes the aircraft active through EquipmentAir. So browsing to an owned
		// aircraft also equips it.
		if (gameData.airFighter [numMachine].bought) {
			freeCamButton.interactable = true;
			priceDetailePanel.SetActive (false);
			EquipmentAir (numMachine);
			StartWeaponButton [0].interactable = true;
			StartWeaponButton [1].interactable = true;
		}
		else 
		{
			// For an aircraft not owned, the detail and price strings come from arrays indexed by
			// the index field, and the camera and weapon buttons are disabled.
			freeCamButton.interactable=false;
			priceDetailePanel.SetActive(true);
			DetailWeapon ( airFighterDetail[index],(string)airFighterCoinPriceSTR[index],(string)airFighterGoldPriceSTR[index]);
			StartWeaponButton[0].interactable=false;
			StartWeaponButton[1].interactable=false;
		}
	}
	//start particle and animation
	public void ActiveFeaturButton(int airNumber)
	{
		// An aircraft without the feature flag only hides the shared button; otherwise the feature
		// starts shown and the button is wired to hide it.
		if(gameData.airFighter[airNumber].airFeature)
		{
			m_State=FeatureAir.Showed;
			m_missileState=MissileFeature.Opened;
			m_Animator[airNumber].SetInteger("FeatureAir",(int)m_State);
			m_Animator[airNumber].SetInteger("MissileFeature",(int)m_missileState);
			if(featureParticle[airNumber]!=null)
			{
				featureParticle[airNumber].Play();
			}
			FeaturAirfighterButton.gameObject.SetActive(false);
			FeaturAirfighterButton.gameObject.SetActive(true);
			// Listeners are cleared before one is added, so repeated calls do not stack handlers.
			FeaturAirfighterButton.onClick.RemoveAllListeners();
			FeaturAirfighterButton.onClick.AddListener(() => NotShowFeatured(airNumber));

		}
		else
		{
			FeaturAirfighterButton.gameObject.SetActive(false);
		}
			
	}
	/// <summary>
	/// ShowFeatured and NotShowFeatured rebind the button to each other, so each click flips both
	/// animator parameters between -1 and 1 and plays or stops the particle.
	/// </summary>
	public void ShowFeatured(int airNumber)
	{
		FeaturAirfighterButton.onClick.RemoveAllListeners();
		FeaturAirfighterButton.onClick.AddListener(() => NotShowFeatured(airNumber));
		m_State=FeatureAir.Showed;
		m_missileState=MissileFeature.Opened;
		m_Animator[airNumber].SetInteger("FeatureAir",(int)m_State);
		m_Animator[airNumber].SetInteger("MissileFeature",(int)m_missileState);
		if(featureParticle[airNumber]!=null)
		{
			featureParticle[airNumber].Play();
		}
	}
	public void NotShowFeatured(int airNumber)
	{
		FeaturAirfighterButton.onClick.RemoveAllListeners();
		FeaturAirfighterButton.onClick.AddListener(() => ShowFeatured(airNumber));
		m_State=FeatureAir.notShowed;
		m_missileState=MissileFeature.Closed;
		m_Animator[airNumber].SetInteger("FeatureAir",(int)m_State);
		m_Animator[airNumber].SetInteger("MissileFeature",(int)m_missileState);
		if(featureParticle[airNumber]!=null)
		{
			featureParticle[airNumber].Stop();
		}
	}
	//Buy airfighter With Coin
	public void BuyAirFighterWithCoin ()
	{
		// Caches the price for BuyButtonAirFighteCoin. With 500 coins and a price of 300, the
		// confirm sub-panel 5 opens; with 200 coins, the not-enough sub-panel 7 opens.
		airFighterCoinPrice = gameData.airFighter [buyButton].coinPrice;
		if (gameData.Coin >= airFighterCoinPrice) {
			YesBuyButton.onClick.RemoveAllListeners();
			YesBuyButton.onClick.AddListener(BuyButtonAirFighteCoin);
			MenuFuction.instance.newShopSubPanel(5);
		} else {
			notEnoughCoinGold.text="<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻪﮑﺳ </color>";
			MenuFuction.instance.newShopSubPanel (7);
			goToCoinGoldShop.onClick.RemoveAllListeners();
			// The shop button leads to sub-panel 8 through BuyCoin.
			goToCoinGoldShop.onClick.AddListener(BuyCoin);
		}
	}
	//Buy airFighter With Gold
	public void BuyAirFighterWithGold ()
	{
		airFighterGoldPrice = gameData.airFighter [buyButton].goldPrice;
		// Gold purchases are refused offline. The popup text follows the locale, and a getTime
		// coroutine is started by name on TimeManager.
		if (!TimeManager.sharedInstance.NoInternetConnection()) {
			if (gameData.Gold >= airFighterGoldPrice) {	
				YesBuyButton.onClick.RemoveAllListeners();
				YesBuyButton.onClick.AddListener(BuyButtonAirFighteGold);
				MenuFuction.instance.newShopSubPanel(5);
			} else {
				notEnoughCoinGold.text="<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ </color>";
				MenuFuction.instance.newShopSubPanel (7);
				goToCoinGoldShop.onClick.RemoveAllListeners();
				goToCoinGoldShop.onClick.AddListener(BuyGold);
			}
		} else {
			if(ObscuredPrefs.GetString ("locale") == "Farsi")
			{
				LoadingManagerProgress.instance.PopUpMassageFun("ﺪﯿﺷﺎﺑ ﻞﺼﺘﻣ ﺖﻧﺮﺘﻨﯾﺍ ﻪﺑ ﺪﯾﺎﺑ ﻼﻃ ﺎﺑ ﺪﯾﺮﺧ ﯼﺍﺮﺑ");
				TimeManager.sharedInstance.StartCoroutine("getTime");
			}
			else{
				LoadingManagerProgress.instance.PopUpMassageFun("You need to be connected to the Internet to buy gold");
				TimeManager.sharedInstance.StartCoroutine("getTime");
			}
		}
	}
	//Buy airfighter with Coin and Gold
	public void BuyButtonAirFighteCoin ()
	{
		// Checks the balance again against the price cached by BuyAirFighterWithCoin before
		// charging.
		if (gameData.Coin >= airFighterCoinPrice) {
			// Pays by adding the negated price, then marks the aircraft bought and active;
			// ActiveBuyButton then redraws the owned layout.
			gameData.PlusCoin (-airFighterCoinPrice);
			gameData.BuyAirFighter (buyButton);
			gameData.ActiveAirFighter (buyButton);
			ActiveBuyButton (buyButton);
			EquipmentAir (buyButton);
			MenuFuction.instance.newShopSubPanel (0);
		} else {
			notEnoughCoinGold.text="<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻪﮑﺳ </color>";
			MenuFuction.instance.newShopSubPanel (7);
			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyCoin);
			Debug.Log ("Not enught Coin");
		}
	}
	public void BuyButtonAirFighteGold ()
	{
		// Mirrors the coin confirm, using Gold, PlusGold and the gold shop route.
		if (gameData.Gold >= airFighterGoldPrice) {
			gameData.PlusGold (-airFighterGoldPrice);
			gameData.BuyAirFighter (buyButton);
			gameData.ActiveAirFighter (buyButton);
			ActiveBuyButton (buyButton);
			EquipmentAir (buyButton);
			MenuFuction.instance.newShopSubPanel (0);
		} else {
			notEnoughCoinGold.text="<color=white> ﺖﺴﯿﻧ ﯽﻓﺎﮐ ﺪﯾﺮﺧ ﯼﺍﺮﺑ ﺎﻤﺷ ﻼﻃ </color>";
			MenuFuction.instance.newShopSubPanel (7);
			goToCoinGoldShop.onClick.RemoveAllListeners();
			goToCoinGoldShop.onClick.AddListener(BuyGold);
			Debug.Log ("Not enught Gold");
		}
	}
	//no button parchase 
	public void NoButtonBuyAirFighter()
	{
		MenuFuction.instance.newShopSubPanel (0);
	}
	/// <summary>
	/// Grants and equips the selected aircraft without checking or deducting coin or gold.
	/// </summary>
	public void BuyAirA117()
	{
		gameData.BuyAirFighter (buyButton);
		gameData.ActiveAirFighter (buyButton);
		ActiveBuyButton (buyButton);
		EquipmentAir (buyButton);
		MenuFuction.instance.newShopSubPanel (0);
	}
	//call function in gamedatamanagment script
	public void EquipmentAir (int airNumber)
	{
		// Only forwards to gameData.ActiveAirFighter; ActiveBuyButton and each purchase path call
		// it.
		gameData.ActiveAirFighter (airNumber);
	}
	/// <summary>
	/// BuyCoin and BuyGold are the targets of goToCoinGoldShop, set by the not-enough branches;
	/// they open sub-panels 8 and 1.
	/// </summary>
	private void BuyCoin ()
	{
		MenuFuction.instance.newShopSubPanel (8);
	}
	private void BuyGold ()
	{
		MenuFuction.instance.newShopSubPanel (1);
	}
}
