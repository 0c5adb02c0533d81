/*
 * Runs a 16-slot prize wheel with a two-hour cooldown, using the start time stored under
 * "timeSpin" in ObscuredPrefs. getTimeInServer reads the current time from TimeManager and picks
 * one of four button states: free spin, locked after a paid prize, paid spin owned, or purchase
 * offer. It wires SpinButton for that state and starts the once-a-second kamshodan countdown.
 * SpinActive picks a random slot and runs the SpinTheWheel coroutine, then the collect button pays
 * out through the handler SpinActive chose: CollectGiftFun for free spins, CollectFift1Dollar for
 * paid ones. The prefs flags "BouthSpinDollar" and "1DollarSpin" carry the paid-spin state across
 * calls, and itemNumber carries the chosen slot from the spin to the payout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;

public class SpinWheel : MonoBehaviour {
	// Wheel
	public List<AnimationCurve> animationCurves;
	/// <summary>
	/// True while SpinTheWheel is running; both branches of SpinActive check it, so a second tap
	/// cannot start an overlapping coroutine on the same transform.
	/// </summary>
	bool spinning;
	/// <summary>
	/// Degrees between neighbouring slots, set in Start; the wheel's resting angle after a spin is
	/// itemNumber times this value.
	/// </summary>
	float anglePerItem;
	/// <summary>
	/// Extra full turns for the current spin, 1 to 3; it also sets the spin length at 5 seconds per
	/// turn.
	/// </summary>
	int randomTime;
	/// <summary>
	/// Slot picked by SpinActive; it sets where the wheel stops and is read again by the collect
	/// handlers to choose the reward.
	/// </summary>
	int itemNumber;
	public Transform wheelSpin;
	public Button SpinButton;
	public Text ButtonText;
	public Button collectSpinGift;
	public GameObject tapToSpin;
	public GameObject FreePrize;
	public GameObject DollarPrize;
	public Text textRewardCollect;
	/// <summary>
	/// Set by a paid spin so the countdown text is hidden when the wheel stops; every case in
	/// CollectFift1Dollar sets it back to false.
	/// </summary>
	bool timingOffDollar;


	/// <summary>
	/// Holds the latest reading from TimeManager.getCurrentTimeNowSeconds, taken by getTimeInServer
	/// and CollectGiftFun, and used for every elapsed-time calculation below.
	/// </summary>
	int i;
	/// <summary>
	/// Seconds left on the cooldown, set as 7200 minus the seconds elapsed since "timeSpin", then
	/// lowered by one on each kamshodan tick.
	/// </summary>
	int x;
	/// <summary>
	/// Shows the countdown as hours:minutes:seconds while the cooldown runs.
	/// </summary>
	public Text timeing;
    /// <summary>
    /// Only resets the spin flag and slot angle; the button state and listeners are set by
    /// getTimeInServer and the other handlers, not here.
    /// </summary>
    private void Start()
    {
		spinning = false;
		anglePerItem = 22f;


	}
  
    /// <summary>
    /// Starts a spin if none is running, choosing the paid or free path from the persisted
    /// "BouthSpinDollar" flag, and binds the collect button to the matching payout handler before
    /// the wheel turns.
    /// </summary>
    public void SpinActive(){	

		
         // Paid path: "BouthSpinDollar" is 1 after BuyDollarSpin and is cleared again by
         // CollectFift1Dollar.
         if (ObscuredPrefs.GetInt("BouthSpinDollar", 0) == 1)
        {
			if (!spinning)
			{
				Debug.Log("Spin 1 Dollar");
				// Tells SpinTheWheel to hide the countdown text when this spin ends.
				timingOffDollar = true;
				// AddListener appends, so clearing first keeps a single handler; without it
				// repeated spins would stack handlers and one click would pay out several times.
				collectSpinGift.onClick.RemoveAllListeners();
					collectSpinGift.onClick.AddListener(CollectFift1Dollar);

				// Integer Random.Range excludes its upper bound, so turns are 1 to 3 and the paid
				// slot is 0 to 15.
				randomTime = Random.Range(1, 4);
				itemNumber = Random.Range(0, 16);

				// Example: randomTime 2 and itemNumber 5 give 720 + 5 × 22 = 830 degrees, which
				// the coroutine turns into a resting angle of 110.
				float maxAngle = 360 * randomTime + (itemNumber * anglePerItem);

				// Duration scales with the turn count, so 1, 2 or 3 turns take 5, 10 or 15
				// seconds.
				StartCoroutine(SpinTheWheel(5 * randomTime, maxAngle));

				// Locks the spin button for the length of the spin; SpinTheWheel re-enables it
				// only for slot 13 on a free spin.
				SpinButton.interactable = false;
				tapToSpin.SetActive(false);
				Debug.Log(itemNumber);
			}
		}
        else
        {
			
			if (!spinning)
			{
				// Free path: rebinds SpinButton to this method and the collect button to
				// CollectGiftFun, clearing both first so no handler from an earlier state stays
				// attached.
				SpinButton.onClick.RemoveAllListeners();
				SpinButton.onClick.AddListener(SpinActive);
				collectSpinGift.onClick.RemoveAllListeners();
				collectSpinGift.onClick.AddListener(CollectGiftFun);

				randomTime = Random.Range(1, 4);
				// The lower bound is 1 here, so a free spin picks slots 1 to 15 and never slot 0.
				itemNumber = Random.Range(1, 16);

				float maxAngle = 360 * randomTime + (itemNumber * anglePerItem);

				StartCoroutine(SpinTheWheel(5 * randomTime, maxAngle));

				SpinButton.interactable = false;
				tapToSpin.SetActive(false);
				Debug.Log(itemNumber);
			}

		}
		
		



	}

	/// <summary>
	/// Rotates the wheel from its current angle to the target over the given seconds, eased by a
	/// curve, then enables collecting and handles the free re-spin slot.
	/// </summary>
	IEnumerator SpinTheWheel(float time,float maxAngle){
		spinning = true;

		float timer = 0.0f;
		// eulerAngles.z comes back in the range 0 to 360, so this is the wheel's current resting
		// angle.
		float startAngle = wheelSpin.transform.eulerAngles.z;
		// Subtracting the start angle makes the final angle, start + maxAngle, equal the value
		// SpinActive computed. The landing slot therefore depends only on itemNumber, whatever
		// angle the last spin left behind. Example: start 110 and target 830 gives a sweep of 720
		// that ends at 830.
		maxAngle = maxAngle - startAngle;

		int animationCurveNumber = 2;

		Debug.Log("Animation Curve No. : " + animationCurveNumber);

		// Each frame samples the curve at the fraction of time elapsed, 0 to just under 1, and
		// scales the sweep by it.
		while(timer < time) {
			//to calculate rotation
			float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
			wheelSpin.transform.eulerAngles = new Vector3 (0.0f,0.0f, angle + startAngle);
			timer += Time.deltaTime;
			// Yielding waits one frame, so timer advances by that frame's deltaTime.
			yield return 0;
		}

		// The loop exits before the curve is sampled at exactly 1, so the wheel is snapped to the
		// exact target angle to land squarely on the slot.
		wheelSpin.transform.eulerAngles = new Vector3 (0.0f,0.0f, maxAngle+ startAngle);
		Debug.Log(maxAngle + startAngle);

		spinning = false;
		// The collect button turns on only after the wheel stops; its listener was chosen by
		// SpinActive.
		collectSpinGift.interactable = true;

				   // On a free spin, slot 13 re-enables the spin button with the free-spin label,
				   // localized when the stored locale is "Farsi", so the player can spin again at
				   // once.
				   if (itemNumber == 13)
					{
					  if (ObscuredPrefs.GetInt("BouthSpinDollar", 0) == 0)
						{
							SpinButton.interactable = true;
							if (ObscuredPrefs.GetString("locale") == "Farsi")
							{
								ButtonText.text = "ﯽﺴﻧﺎﺷ\nﻥﺎﮕﯾﺍﺭ";
							}
							else
							{
								ButtonText.text = "FREE\nSPIN";
							}
							tapToSpin.SetActive(true);
						}
					}
				// After a paid spin the countdown text is hidden until the prize is collected.
				if (timingOffDollar)
				{
					timeing.gameObject.SetActive(false);
			    }
			

		
		Debug.Log("Prize: " + itemNumber);

	}



	/// <summary>
	/// Runs once a second via InvokeRepeating. It lowers x and shows it as hours:minutes:seconds
	/// without zero padding, and once x drops below zero it re-evaluates the button state through
	/// getTimeInServer.
	/// </summary>
	void kamshodan()
	{
		x--;
		if (x >= 0)
		{
			// Example: x = 3725 gives totalMinutes 62, hour 1, minute 2 and seconds 5, shown as
			// "1:2:5".
			int totalMinutes = x / 60;
			int hour = totalMinutes / 60;
			int minute = totalMinutes % 60;
			int seconds = x % 60;
			timeing.text = hour + ":" + minute + ":" + seconds;
			timeing.gameObject.SetActive(true);
		}
		else
		{
			// The countdown has run out, so the cooldown is checked again against the current
			// time.
			getTimeInServer();
			CancelInvoke("kamshodan");
		}
	}
	

	/// <summary>
	/// Refreshes i from TimeManager and sets the whole spin UI from two inputs: the seconds elapsed
	/// since "timeSpin", and the two paid-spin flags. The branches are checked in order, so an
	/// elapsed cooldown wins over either flag.
	/// </summary>
	public void getTimeInServer()
	{

		// Stops TimeManager's coroutine named "getTime" before the current time is read.
		TimeManager.sharedInstance.StopCoroutine("getTime");
		i = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
		// 7200 seconds is two hours. Once more has passed since the last stored spin time, a free
		// spin is offered whatever the paid flags hold.
		if (i - ObscuredPrefs.GetInt("timeSpin", 0) > 7200)
		{
			Debug.Log("FreeSpin");
			SpinButton.onClick.RemoveAllListeners();
			SpinButton.onClick.AddListener(SpinActive);
			// Turning the prize panels off before the chosen one goes on means the chosen object
			// is disabled and re-enabled, so its components get OnDisable and OnEnable again.
			DollarPrize.SetActive(false);
			FreePrize.SetActive(false);
			FreePrize.SetActive(true);
			collectSpinGift.interactable = false;
			tapToSpin.SetActive(true);
			SpinButton.interactable = true;
			if (ObscuredPrefs.GetString("locale") == "Farsi") {
				ButtonText.text = "ﯽﺴﻧﺎﺷ\nﻥﺎﮕﯾﺍﺭ";
			} else {
				ButtonText.text = "FREE\nSPIN";
			                        }
			timeing.gameObject.SetActive(false);

		}
		else if (ObscuredPrefs.GetInt("1DollarSpin", 0) == 1)
		{
			// Set after a paid prize is collected: the wheel stays locked, with no label, until
			// the cooldown ends.
			Debug.Log("Take 1 Dollar");
			SpinButton.onClick.RemoveAllListeners();
			SpinButton.onClick.AddListener(SpinActive);
			FreePrize.SetActive(false);
			FreePrize.SetActive(true);
			DollarPrize.SetActive(false);
			tapToSpin.SetActive(false);
			SpinButton.interactable = false;
			collectSpinGift.interactable = false;
			ButtonText.text = string.Empty;
			timeing.gameObject.SetActive(true);
			// Remaining seconds. Example: "timeSpin" 1000 and i 2800 give 1800 elapsed and x 5400;
			// the first tick lowers it to 5399 and shows "1:29:59".
			x = i - ObscuredPrefs.GetInt("timeSpin");
			x = 7200 - x;
			// Cancelling first keeps a single repeating call; two would lower x twice each second.
			CancelInvoke("kamshodan");
			InvokeRepeating("kamshodan", 1, 1);

		}
		else if (ObscuredPrefs.GetInt("BouthSpinDollar", 0) == 1)
		{
			// A paid spin is owned but not yet used: the button spins and shows a spin label while
			// the countdown keeps running.
			Debug.Log("BOught 1 Dollar");
			SpinButton.onClick.RemoveAllListeners();
			SpinButton.onClick.AddListener(SpinActive);
			tapToSpin.SetActive(true);
			FreePrize.SetActive(false);
			DollarPrize.SetActive(false);
			DollarPrize.SetActive(true);
			SpinButton.interactable = true;
			collectSpinGift.interactable = false;
			if (ObscuredPrefs.GetString("locale") == "Farsi") {
				ButtonText.text = "ﻥﺎﺧﺮﭽﺑ";
			} else {
				ButtonText.text = "SPIN";
			                        }
			timeing.gameObject.SetActive(false);
			x = i - ObscuredPrefs.GetInt("timeSpin");
			x = 7200 - x;
			CancelInvoke("kamshodan");
			InvokeRepeating("kamshodan", 1, 1);

		}
		else
		{
			// No free spin, no paid spin owned, and no locked paid prize, so SpinButton starts the
			// purchase while the countdown shows when the next free spin comes.
			Debug.Log("Active 1 Dollar");
			SpinButton.onClick.RemoveAllListeners();
			SpinButton.onClick.AddListener(BuyInAppDollarSpine);
			tapToSpin.SetActive(true);
			FreePrize.SetActive(false);
			DollarPrize.SetActive(false);
			DollarPrize.SetActive(true);
			SpinButton.interactable = true;
			collectSpinGift.interactable = false;
			if (ObscuredPrefs.GetString("locale") == "Farsi") {
				ButtonText.text = "900 ﻥﺎﻣﻮﺗ ";
			} else {
				ButtonText.text = "PAY\n0.99$";
			}
			timeing.gameObject.SetActive(true);
			x = i - ObscuredPrefs.GetInt("timeSpin");
			x = 7200 - x;
			CancelInvoke("kamshodan");
			InvokeRepeating("kamshodan", 1, 1);

		}

	}

	/// <summary>
	/// Pays out a free spin by itemNumber. Most slots store the current time under "timeSpin",
	/// grant a reward and restart the countdown at a full 7200 seconds; the method then rebinds
	/// SpinButton and lets getTimeInServer set the final UI.
	/// </summary>
	public void CollectGiftFun()
	{
		// Clears the locked-after-paid state, so getTimeInServer cannot pick that branch after
		// this payout.
		ObscuredPrefs.SetInt("1DollarSpin", 0);
		i = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
		switch (itemNumber)
		{
			case 0:
				CameraMenuRotation.instance.SaveTime2XP(2);
				// "timeSpin" is written before it is read back, so x = i − i = 0 and then 7200: a
				// fresh two-hour countdown.
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				// Deactivating and reactivating the label re-runs its enable callbacks each time a
				// reward is shown.
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				textRewardCollect.text = "2XP";
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("2XP");
				break;
			case 1:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(5);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+5 ﻼﻃ";
				} else {
					textRewardCollect.text = "+5 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 5 Gold");
				break;
			case 2:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(100);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+100 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+100 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 100 Coin");
				break;
			case 3:
				CameraMenuRotation.instance.SaveTime2XP(3);
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				textRewardCollect.text = "3XP";
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("3XP");
				break;
			case 4:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(2);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+2 ﻼﻃ";
				} else {
					textRewardCollect.text = "+2 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 2 Gold");
				break;
			case 5:
				// Slot 5 grants nothing and leaves the reward text as it was, but still starts the
				// cooldown.
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Pooch");
				break;
			case 6:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(5);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+5 ﻼﻃ";
				} else {
					textRewardCollect.text = "+5 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 5 Gold");
				break;
			case 7:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(500);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+500 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+500 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 500 Coin");
				break;
			case 8:
				CameraMenuRotation.instance.SaveTime2XP(4);
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				textRewardCollect.text = "4XP";
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("4XP");
				break;
			case 9:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(10);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+10 ﻼﻃ";
				} else {
					textRewardCollect.text = "+10 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 10 Gold");
				break;
			case 10:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(1000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+1000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+1000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 1000 Coin");
				break;
			case 11:
				CameraMenuRotation.instance.SaveTime2XP(5);
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				textRewardCollect.text = "5XP";
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("5XP");
				break;
			case 12:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(5);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+5 ﻼﻃ";
				} else {
					textRewardCollect.text = "+5 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 5 Gold");
				break;
			// Slot 13 does not write "timeSpin", so the cooldown is not restarted and the spin
			// button stays usable for another spin.
			case 13:
				SpinButton.interactable = true;
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				textRewardCollect.text = "Try Again";
				timeing.text = " ";
				collectSpinGift.interactable = false;
				Debug.Log("Try Again Spin");
				break;
			case 14:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(1);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+1 ﻼﻃ";
				} else {
					textRewardCollect.text = "+1 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 1 Gold");
				break;
			case 15:
				ObscuredPrefs.SetInt("timeSpin", i);
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(200);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+200 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+200 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 200 Coin");
				break;

		}
		// The purchase handler is bound here, but getTimeInServer below rebinds SpinButton to
		// SpinActive in its first three branches. This binding stays only when no paid flag is set
		// and the cooldown is still running.
		SpinButton.onClick.RemoveAllListeners();
		SpinButton.onClick.AddListener(BuyInAppDollarSpine);
		// After a normal slot the cooldown was just restarted, so this falls through to the
		// purchase offer. After slot 13 it can still choose the free-spin branch if two hours have
		// already passed.
		getTimeInServer();
	}

	/// <summary>
	/// Pays out a paid spin by itemNumber. It first moves the flags from paid spin owned to locked
	/// after paid prize, then grants a reward from a larger table; every slot, including 13, pays
	/// something.
	/// </summary>
	public void CollectFift1Dollar()
	{
		Debug.Log("Collect 1 Dollar");
		ObscuredPrefs.SetInt("1DollarSpin", 1);
		ObscuredPrefs.SetInt("BouthSpinDollar", 0);
		// Must run before the switch: it refreshes i, which the x calculations below use, and it
		// applies the locked state set just above.
		getTimeInServer();
		switch (itemNumber)
		{
			case 0:
				timingOffDollar = false;
				// "timeSpin" is not rewritten here, so the countdown continues from the last free
				// spin. If more than 7200 seconds have passed, x is negative and the first tick
				// calls getTimeInServer again.
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(3000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+3000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+3000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				break;
			case 1:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(20);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+20 ﻼﻃ";
				} else {
					textRewardCollect.text = "+20 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 20 Gold");
				break;
			case 2:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(2000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+2000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+2000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 2000 Coin");
				break;
			case 3:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(30);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+30 ﻼﻃ";
				} else {
					textRewardCollect.text = "+30 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("plus 30 GOLD");
				break;
			case 4:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(25);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+25 ﻼﻃ";
				} else {
					textRewardCollect.text = "+25 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 100 Gold");
				break;
			case 5:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(2000);
				collectSpinGift.interactable = false;
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+2000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+2000 COIN";
				}
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 2000 Coin");
				break;
			case 6:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(20);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+20 ﻼﻃ";
				} else {
					textRewardCollect.text = "+20 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				Debug.Log("Plus 20 Gold");
				break;
			case 7:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(3000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+3000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+3000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 3000 Coin");
				break;
			case 8:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(20);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+20 ﻼﻃ";
				} else {
					textRewardCollect.text = "+20 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 20 Gold");
				break;
			case 9:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(30);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+30 ﻼﻃ";
				} else {
					textRewardCollect.text = "+30 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 40 Gold");
				break;
			case 10:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(2500);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+2500 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+2500 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 10000 Coin");
				break;
			case 11:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(5000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+5000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+5000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 5000 Coin");
				break;
			case 12:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(20);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+20 ﻼﻃ";
				} else {
					textRewardCollect.text = "+20 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 20 Gold");
				break;
			case 13:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(2000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+2000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+2000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 8000 Coin");
				break;
			case 14:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusGold(25);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+25 ﻼﻃ";
				} else {
					textRewardCollect.text = "+25 GOLD";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 25 Gold");
				break;
			case 15:
				timingOffDollar = false;
				x = i - ObscuredPrefs.GetInt("timeSpin");
				x = 7200 - x;
				GameDataManager.Instance.PlusCoin(2000);
				textRewardCollect.gameObject.SetActive(false);
				textRewardCollect.gameObject.SetActive(true);
				if (ObscuredPrefs.GetString("locale") == "Farsi") {
					textRewardCollect.text = "+2000 ﻪﮑﺳ";
				} else {
					textRewardCollect.text = "+2000 COIN";
				}
				collectSpinGift.interactable = false;
				CancelInvoke("kamshodan");
				InvokeRepeating("kamshodan", 1, 1);
				timeing.gameObject.SetActive(true);
				Debug.Log("Plus 2000 Coin");
				break;

		}
	}

	/// <summary>
	/// Bound to SpinButton in the purchase-offer state; it only forwards the tap to
	/// ButtonsCallBacks.sharedInstance.OnPurchasePack7.
	/// </summary>
	private void BuyInAppDollarSpine()
	{
		ButtonsCallBacks.sharedInstance.OnPurchasePack7();
	}


	/// <summary>
	/// Public entry for granting a paid spin. It sets "BouthSpinDollar", rebuilds the UI, then
	/// binds SpinButton to SpinActive last, so the spin button works even in branches that bound
	/// the purchase handler.
	/// </summary>
	public void BuyDollarSpin()
	{
		Debug.Log("Buy 1 Dollar");
		// SpinActive reads this flag to take the paid path and bind CollectFift1Dollar as the
		// collect handler.
		ObscuredPrefs.SetInt("BouthSpinDollar", 1);
		getTimeInServer();
		SpinButton.onClick.RemoveAllListeners();
		SpinButton.onClick.AddListener(SpinActive);
	}
	
}
