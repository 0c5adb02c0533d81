/*
 * Runs the menu's end-of-game results and its gold-to-coin exchange on the GameDataManager found
 * in Awake. When Start sees that a game has just ended, it opens the results panel and staggers
 * the coin, score and XP count-ups with Invoke. endGameDeActive credits coins, doubled after
 * GetRewardDoubleCoin, and credits XP, doubled when the stored XpDouble is 2. It then saves,
 * resets the game values and may queue the rate popup or tutorial. ChangeGoldToCoinSlider prices
 * the exchange at 20 coins per gold from the slider, and BuyCoin applies it.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;
using CodeStage.AntiCheat.Storage;
using GooglePlayGames;
using Firebase.Analytics;

public class CameraMenuRotation : MonoBehaviour
{
	public static CameraMenuRotation instance;

	public GameDataManager gameData;

	public LevelUpManager levelUpMNG;

	public TutorialMNG tutorialMNG;

	public float distance;

	public float height;

	public float orbitingSpeed;

	public float smoothRotX;

	public float upSpeed;

	public float rotX;

	private float refSmoothX;

	public string levelName;

	public SlidingText slideText;

	public GameObject endGamePanel;

	private bool endGamebool;

	public Button doubleCoinButton;

	public Text doubleCoinButtonText;

	private bool lockAir = true;

	public float weaponDistance;

	public float weaponHight;

	private int airNumber;

	public float smoothCamSpeed;

	public bool xpDouble;

	private ObscuredBool doubleCoinActive = false;

	public Slider changeSliderCoin;

	public Text goldToCoin;

	public Button goldToCoinButton;

	[HideInInspector]
	public ObscuredInt goldCH;

	[HideInInspector]
	public ObscuredInt coinCH;

	private bool noInternet;

	private void Awake()
	{
		// The found manager is stored for every later method, and none of them checks it for null.
		// A stored FirstLunche of 1 activates main weapon 0.
		gameData = (GameDataManager)Object.FindObjectOfType(typeof(GameDataManager));
		if (ObscuredPrefs.GetInt("FirstLunche") == 1)
		{
			gameData.ActiveMainWeapon(0);
			UnityEngine.Debug.Log("NoFirstLunch1");
		}
	}

	private void Start()
	{
		// Only the first instance to start is kept in the static field; later ones leave it
		// unchanged.
		if (instance == null)
		{
			instance = this;
		}
		// Timescale is forced to 1 so the Invoke delays below count at the normal rate.
		if (Time.timeScale != 1f)
		{
			Time.timeScale = 1f;
		}
		endGamebool = gameData.endGameActive;
		if (endGamebool)
		{
			gameData.Change(true);
			EndGameActive();
			// Delays of 1, 2.5 and 3.3 seconds make the coin, score and XP counters animate one
			// after another.
			Invoke("CoinActive", 1f);
			Invoke("ScoreActive", 2.5f);
			Invoke("XpActive", 3.3f);
		}
		else
		{
			gameData.Change(false);
		}
		// The Google sign-in event is logged once, and the second flag stops it from repeating.
		if (ObscuredPrefs.GetInt("FireBaseGoogle", 0) == 1 && ObscuredPrefs.GetInt("FireBaseGoogle2", 0) == 0)
		{
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter(FirebaseAnalytics.UserPropertySignUpMethod, "Google_Signed"));
			ObscuredPrefs.SetInt("FireBaseGoogle2", 1);
		}
	}

	public void EndGameActive()
	{
		endGamePanel.SetActive(true);
		// The double-coin button is enabled only with a connection and a coin total above zero for
		// this game.
		if (!TimeManager.sharedInstance.NoInternetConnection())
		{
			if (gameData.coinNow > 0)
			{
				doubleCoinButton.interactable = true;
			}
			else
			{
				doubleCoinButton.interactable = false;
			}
		}
		else
		{
			doubleCoinButton.interactable = false;
		}
	}

	public void endGameDeActive()
	{
		// For example, 150 coins this game credits 300 if the doubling reward was granted and 150
		// otherwise.
		if ((bool)doubleCoinActive)
		{
			gameData.PlusCoin(2 * (int)gameData.coinNow);
		}
		else
		{
			gameData.PlusCoin((int)gameData.coinNow);
		}
		// XP is doubled only when noInternet is false and XpDouble is 2; in every other case the
		// plain amount is credited.
		if (!noInternet)
		{
			if (ObscuredPrefs.GetInt("XpDouble") == 2)
			{
				levelUpMNG.UpdateXp(2 * (int)gameData.xpGameNow);
			}
			else
			{
				levelUpMNG.UpdateXp((int)gameData.xpGameNow);
			}
		}
		else
		{
			levelUpMNG.UpdateXp((int)gameData.xpGameNow);
		}
		levelUpMNG.UpdateScore((int)gameData.scorePlayerGame);
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			gameData.Change(true);
		}
		else
		{
			gameData.Change(false);
		}
		endGamebool = false;
		endGamePanel.SetActive(false);
		gameData.SaveScore();
		gameData.ReasetValuGame();
		// The rate popup waits 2 seconds and only appears when FirstLunche is 3 and it has not
		// been shown before.
		if (ObscuredPrefs.GetInt("FirstLunche") == 3 && ObscuredPrefs.GetInt("RatePopUp") == 0)
		{
			Invoke("ActiveRatePopUP", 2f);
		}
		if (ObscuredPrefs.GetInt("FirstLunche") == 1)
		{
			tutorialMNG.ActivePanel(0);
		}
	}

	public void ActiveRatePopUP()
	{
		PopupView.instance.OnRatePopUp();
	}

	private void CoinActive()
	{
		// The counter's current and target values are zeroed so the count-up starts from 0 each
		// time it runs.
		slideText.desiredNumber9 = 0f;
		slideText.currentNumber9 = 0f;
		slideText.AddToNumberCoinEndGame((int)gameData.coinNow, 9);
		UnityEngine.Debug.Log("CoinCount");
	}

	private void ScoreActive()
	{
		slideText.desiredNumber10 = 0f;
		slideText.currentNumber10 = 0f;
		slideText.AddToNumberScoreEndGame((int)gameData.scorePlayerGame, 10);
		UnityEngine.Debug.Log("ScoreCount");
	}

	private void XpActive()
	{
		// The shown XP is doubled under the same XpDouble value of 2 that endGameDeActive checks.
		if (ObscuredPrefs.GetInt("XpDouble") == 2)
		{
			slideText.desiredNumber11 = 0f;
			slideText.currentNumber11 = 0f;
			slideText.AddToNumberXpEndGame(2f * (int)gameData.xpGameNow, 11);
			UnityEngine.Debug.Log("XPCount");
		}
		else
		{
			slideText.desiredNumber11 = 0f;
			slideText.currentNumber11 = 0f;
			slideText.AddToNumberXpEndGame((int)gameData.xpGameNow, 11);
			UnityEngine.Debug.Log("XPCount");
		}
	}

	public void DoubleCoinButton()
	{
		// The button is disabled before the video is shown, so it cannot start a second video.
		doubleCoinButton.interactable = false;
		TaplighFunction.Instance.ShowVideoDoubleCoin();
	}

	public void GetRewardDoubleCoin()
	{
		doubleCoinActive = true;
		DobleCoinActive();
	}

	private void DobleCoinActive()
	{
		slideText.desiredNumber9 = 0f;
		slideText.currentNumber9 = 0f;
		slideText.AddToNumberCoinEndGame(2f * (int)gameData.coinNow, 9);
	}

	public void ChangeGoldToCoinSlider()
	{
		if (goldToCoinButton == null)
		{
			// The button is looked up by the object name BuyCoinToGold only when no reference is
			// assigned.
			goldToCoinButton = GameObject.Find("BuyCoinToGold").GetComponent<Button>();
		}
		if (gameData.Gold > 0)
		{
			goldToCoinButton.interactable = true;
			// Old listeners are cleared first, because BuyCoin calls this method again and BuyCoin
			// would otherwise be attached twice.
			goldToCoinButton.onClick.RemoveAllListeners();
			goldToCoinButton.onClick.AddListener(BuyCoin);
			changeSliderCoin.minValue = 0f;
			// The slider's upper limit is the gold held, so the chosen amount cannot exceed it.
			changeSliderCoin.maxValue = gameData.Gold;
			goldCH = (int)changeSliderCoin.value;
			// For example, a slider value of 7 gives goldCH 7 and coinCH 140.
			coinCH = (int)changeSliderCoin.value * 20;
			string goldText = goldCH.ToString();
			string coinText = coinCH.ToString();
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				goldToCoin.text = "<color=withe>ﻪﮑﺳ   </color><size=44><color=withe>" + coinText + "</color></size><color=withe>   =   </color><size=44>" + goldText + "</size>   ﻼﻃ";
			}
			else
			{
				goldToCoin.text = "<color=withe>Coins   </color><size=44><color=withe>" + coinText + "</color></size><color=withe>   =   </color><size=44>" + goldText + "</size>   Golds";
			}
		}
		else
		{
			goldToCoinButton.onClick.RemoveAllListeners();
			goldToCoinButton.interactable = false;
			if (ObscuredPrefs.GetString("locale") == "Farsi")
			{
				goldToCoin.text = "ﺪﺷﺎﺑ ﯽﻤﻧ ﯽﻓﺎﮐ ﺎﻤﺷ ﻼﻃ ﺭﺍﺪﻘﻣ ﻪﻧﺎﻔﺳﺎﺘﻣ";
			}
			else
			{
				goldToCoin.text = "Your Amount of Gold is not Enough";
			}
		}
	}

	public void BuyCoin()
	{
		// The amounts come from the last ChangeGoldToCoinSlider call, and the refresh after them
		// re-limits the slider to the reduced gold.
		gameData.PlusGold(-(int)goldCH);
		gameData.PlusCoin(coinCH);
		ChangeGoldToCoinSlider();
	}

	public void SaveTime2XP(int xpcount)
	{
		// The activation time and the given XP count are stored before Check2XPDays reads them
		// back.
		ObscuredPrefs.SetInt("_date2XPActive", TimeManager.sharedInstance.getCurrentTimeNowSeconds());
		ObscuredPrefs.SetInt("XpDouble", xpcount);
		UnityEngine.Debug.Log("Bouth Time Sub" + ObscuredPrefs.GetInt("_dateSubscribBuy"));
		UnityEngine.Debug.Log("OKEY");
		Check2XPDays();
	}

	private void Check2XPDays()
	{
		int currentTimeNowSeconds = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
		int activatedSeconds = ObscuredPrefs.GetInt("_date2XPActive");
		// Integer division by 86400 seconds turns both times into whole day numbers; for example,
		// 172800 seconds is day 2. XpDouble then becomes 1 only while the current day is below the
		// stored one, and 0 otherwise.
		int activatedDay = activatedSeconds / 86400;
		int currentDay = currentTimeNowSeconds / 86400;
		UnityEngine.Debug.Log(activatedDay + " ////// " + currentDay);
		if (currentDay < activatedDay)
		{
			UnityEngine.Debug.Log("------------------ 2XP ACTIVATED ----------------");
			ObscuredPrefs.SetInt("XpDouble", 1);
		}
		else
		{
			ObscuredPrefs.SetInt("XpDouble", 0);
		}
		UnityEngine.Debug.Log("CheckDays");
	}

	/// <summary>
	/// The same amount is added to both gold and coins.
	/// </summary>
	public void plussgold(int amount)
	{
		gameData.PlusGold(amount);
		gameData.PlusCoin(amount);
	}

	public void sendinvite()
	{
		// The analytics component is searched for on every call, not cached.
		FireBaseAnalyticsFun fireBaseAnalyticsFun = (FireBaseAnalyticsFun)Object.FindObjectOfType(typeof(FireBaseAnalyticsFun));
		fireBaseAnalyticsFun.sendinviteMassageNew();
	}

	public void sendinvite2()
	{
		FireBaseAnalyticsFun fireBaseAnalyticsFun = (FireBaseAnalyticsFun)Object.FindObjectOfType(typeof(FireBaseAnalyticsFun));
		fireBaseAnalyticsFun.SendMassageInvite();
	}
}
