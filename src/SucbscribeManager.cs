/*
 * Runs two 30-day daily-reward subscriptions, silver and gold, which pay 10 or 30 gold for each
 * day the player collects. Buying a plan saves a start date, a start time in seconds and a plan
 * flag through ObscuredPrefs, then a checking coroutine unlocks every day whose threshold the
 * elapsed date count has reached and starts one countdown toward the next day. Update redraws that
 * countdown each frame while UsingTimer is set; when it runs out, FinishAction reruns the silver
 * check, which can start the next countdown. All progress lives in prefs keys ("_date",
 * "SilverTime", "BuySilverSub", "BuyGoldSub", "Days{n}", "EarnDays{n}"), so it persists across
 * launches, while the countdown itself is rebuilt on each run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataManagment;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// Unity creates this component from the scene, so every public reference below is assigned in the
/// Inspector, and Start and Update are called by the engine rather than by other code.
/// </summary>
public class SucbscribeManager : MonoBehaviour
{
    /// <summary>
    /// Silver reward panel, shown once the silver plan is owned and hidden when the gold plan is
    /// owned at startup.
    /// </summary>
    public GameObject SilverDailyCollect;
    /// <summary>
    /// Silver purchase button; it is hidden after a purchase, and CheckDays only makes it
    /// non-interactable when the gold flag blocks the silver check.
    /// </summary>
    public GameObject BuySilverSubButton;
    /// <summary>
    /// Spinner that is shown for each two-second wait in CheckDays and CheckDaysGold and again at
    /// the end of a purchase.
    /// </summary>
    public GameObject Loading;
	/// <summary>
	/// Silver day labels, where index k is day k. The checking code touches indices 0 to 29, so the
	/// array needs at least 30 entries. SetUIText also writes the running countdown into entry t of
	/// this array.
	/// </summary>
	public Text[] timeingDay;
	/// <summary>
	/// Silver collect buttons, indexed like timeingDay; a button is interactable only while its day
	/// is unlocked and not yet collected.
	/// </summary>
	public Button[] collectButton;

	/// <summary>
	/// Gold reward panel, the counterpart of SilverDailyCollect, shown by Start or
	/// BuyGoldSubscribe.
	/// </summary>
	public GameObject GoldDailyCollect;
	public GameObject BuyGoldSubButton;
	/// <summary>
	/// Gold day labels, indexed 0 to 29 like timeingDay, so they also need at least 30 entries.
	/// </summary>
	public Text[] timeingDayGold;
	public Button[] collectButtonGold;

    /// <summary>
    /// Days[k] is (k+1) times 86400 seconds, which is the end of day k+1 counted from the purchase
    /// second. For example, Days[2] is 259200. Being public and serialized, values saved in the
    /// scene replace these initializers.
    /// </summary>
    public ObscuredInt[] Days = new ObscuredInt[] { 1 * 86400, 2 * 86400, 3 * 86400, 4 * 86400, 5 * 86400, 6 * 86400, 7 * 86400, 8 * 86400, 9 * 86400, 10 * 86400, 11 * 86400, 12 * 86400, 13 * 86400, 14 * 86400, 15 * 86400, 16 * 86400, 17 * 86400, 18 * 86400, 19 * 86400, 20 * 86400, 21 * 86400, 22 * 86400, 23 * 86400, 24 * 86400, 25 * 86400, 26 * 86400, 27 * 86400, 28 * 86400, 29 * 86400, 30 * 86400 };
	/// <summary>
	/// Days1[k] equals k and is the threshold iTime must reach for the block of day k to run, so
	/// day 0 is open from the day of purchase.
	/// </summary>
	public ObscuredInt[] Days1 = new ObscuredInt[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
    /// <summary>
    /// Difference between the current date value from TimeManager and the saved "_date", compared
    /// against the Days1 thresholds.
    /// </summary>
    public int iTime;
	private ObscuredBool silverSubBouth = true;
    /// <summary>
    /// Current time in seconds from TimeManager, captured at the start of each check and compared
    /// with the saved "SilverTime".
    /// </summary>
    public int i;
    /// <summary>
    /// Scratch value that first holds the seconds elapsed since purchase and then the seconds left
    /// until the chosen day boundary, which is passed to SetTimer.
    /// </summary>
    public int x;
    public static bool fristShowDally;
	bool once;
	/// <summary>
	/// Label index used by SetUIText for the countdown; each check block sets it to the number of
	/// the next day.
	/// </summary>
	public int t;
	public Text TimeSilver;

	private ObscuredBool GoldSubBouth = true;
	// Use this for initialization
	void Start () {
		// The default for a missing "SilverTime" is the field i, which is 0 at Start unless the
		// scene sets it.
		Debug.Log("SaveTime" + ObscuredPrefs.GetInt("SilverTime", i));
		// With no stored value the flag reads as 0, so a fresh install shows neither reward panel
		// and leaves the buy buttons in their scene state.
		if(ObscuredPrefs.GetInt("BuySilverSub") == 1)
		{
			BuyGoldSubButton.SetActive(false);
			GoldDailyCollect.SetActive(false);
			SilverDailyCollect.SetActive(true);
			BuySilverSubButton.SetActive(false);
			// The silver check starts only after the panels are set, because it writes into labels
			// and buttons inside SilverDailyCollect.
			StartCoroutine(CheckDays());
		}

		// This is a separate if and not an else, so if both flags were 1 this branch runs second:
		// its panel choice wins and both checking coroutines start. The purchase coroutines write
		// one flag as 1 and the other as 0.
		if(ObscuredPrefs.GetInt("BuyGoldSub") == 1)
		{
			BuyGoldSubButton.SetActive(false);
			GoldDailyCollect.SetActive(true);
			SilverDailyCollect.SetActive(false);
			BuySilverSubButton.SetActive(false);
			StartCoroutine(CheckDaysGold());
		}
	
	}


	// Update is called once per frame
	void Update () {
		// The countdown text is refreshed every frame only while a countdown is armed; SetUIText
		// clears the flag through FinishAction when time runs out.
		if (UsingTimer){
			SetUIText();

		}
	}

    /// <summary>
    /// Recomputes the state of all 30 silver days from the saved dates and arms at most one
    /// countdown per pass. It is started by Start, SaveTime, CheckSilverDays and FinishAction.
    /// </summary>
    IEnumerator CheckDays()
	{
		// The coroutine runs to this first yield as soon as it is started, so Loading appears in
		// the same frame and everything after the wait happens two seconds later.
		Loading.SetActive(true);
		yield return new WaitForSeconds(2f);
		Loading.SetActive(false);
		// Owning gold blocks the whole silver pass, and the else branch below only disables the
		// silver buy button.
		if(ObscuredPrefs.GetInt("BuyGoldSub") == 0)
		{			
			if(ObscuredPrefs.GetInt("BuySilverSub") == 1)
			{
          		// Both time reads happen after the wait, so they reflect the moment the check runs
          		// and not the moment it was started.
          		i = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
				Debug.Log("ITime" + TimeManager.sharedInstance.getCurrentDateNow());
				Debug.Log("ITime2" + ObscuredPrefs.GetInt("_date"));
          		// For example, a saved "_date" of 40 and a current value of 43 give iTime 3, so
          		// the blocks for days 0 to 3 run and later days keep their scene text and button
          		// state.
          		iTime = TimeManager.sharedInstance.getCurrentDateNow() - ObscuredPrefs.GetInt("_date");

          		// The blocks below are independent ifs in ascending order, so each pass visits
          		// every unlocked day and not just the newest.
          		if(iTime >= Days1[0])
				{		
					// Only this block tests a flag that it does not set itself, because "Days1" is
					// written by the next block. On the first pass after a purchase only this
					// block runs and arms the day-1 countdown. Once iTime reaches 1, this block
					// still sees "Days1" as 0 and arms 86400 minus the elapsed seconds; if that
					// value is zero or negative, the next Update finishes it, and the rerun skips
					// this block because "Days1" is then 1.
					if(ObscuredPrefs.GetInt("Days1", 0) == 0)
					{
						t = 1;
						// If "SilverTime" was never saved, the default is the current time i, so
						// the elapsed time is 0 and the countdown becomes the full boundary value.
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						// For example, a purchase at second 1000 checked at second 5000 gives 4000
						// elapsed and 82400 seconds left to the first day boundary.
						x = 86400-x;
						// SetTimer does nothing while a countdown is running, so in a pass only
						// the first block that reaches its SetTimer call arms one.
						SetTimer(x);
						Debug.Log("set1");
					}
   					// A value of 0, or no stored value, means day 0 is unlocked but not collected.
   					// Value 1 is written by CollectGoldDays or CollectGoldDaysGold. Any other
   					// value leaves the label and button unchanged.
   					if(ObscuredPrefs.GetInt("EarnDays0") == 0)
					{
						timeingDay[0].text = "Touch On Collect Button";
						collectButton[0].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays0") == 1)
					{
						timeingDay[0].text = "YOU EARN 10 GOLD";
						collectButton[0].interactable = false;
					}
   				}

   				// From day 1 onward, each block first marks its own day as reached and then tests
   				// the flag of the following day, so on later passes that day is no longer offered
   				// for a countdown.
   				if(iTime >= Days1[1])
				{
					// Writing this flag here is what stops the day-0 block from rearming its
					// countdown on the next pass.
					ObscuredPrefs.SetInt("Days1", 1);
					if(ObscuredPrefs.GetInt("Days2", 0) == 0)
					{
						// t is set before SetTimer even when SetTimer returns early. After a pass,
						// t holds the number of the last block whose next-day flag was still 0,
						// and SetUIText writes the running countdown into that label.
						t = 2;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						// Example: 100000 seconds after purchase, Days[1] of 172800 minus 100000
						// leaves 72800 seconds, about 20.2 hours, until the end of day 2.
						x = Days[1] - x;
						SetTimer(x);
						Debug.Log("set2");
					}
   					if(ObscuredPrefs.GetInt("EarnDays1") == 0)
					{
						timeingDay[1].text = "Touch On Collect Button";
						collectButton[1].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays1") == 1)
					{
						timeingDay[1].text = "YOU EARN 10 GOLD";
						collectButton[1].interactable = false;
					}
   				}

   				// Same pattern for day 2: "Days2" is set, and a countdown to Days[2] (259200
   				// seconds after purchase) is armed only if "Days3" is still 0.
   				if(iTime >= Days1[2])
				{
					ObscuredPrefs.SetInt("Days2", 1);
					if(ObscuredPrefs.GetInt("Days3", 0) == 0)
					{
						t = 3;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[2] - x;
						SetTimer(x);
						Debug.Log("set3");
					}
   					if(ObscuredPrefs.GetInt("EarnDays2") == 0)
					{
						timeingDay[2].text = "Touch On Collect Button";
						collectButton[2].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays2") == 1)
					{
						timeingDay[2].text = "YOU EARN 10 GOLD";
						collectButton[2].interactable = false;
					}
   				}

   				// For day 3 the target is Days[3], 345600 seconds after purchase, and the
   				// countdown label becomes index 4.
   				if(iTime >= Days1[3])
				{
					ObscuredPrefs.SetInt("Days3", 1);
					if(ObscuredPrefs.GetInt("Days4", 0) == 0)
					{
						t = 4;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[3] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays3") == 0)
					{
						timeingDay[3].text = "Touch On Collect Button";
						collectButton[3].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays3") == 1)
					{
						timeingDay[3].text = "YOU EARN 10 GOLD";
						collectButton[3].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[4])
				{
					ObscuredPrefs.SetInt("Days4", 1);
					if(ObscuredPrefs.GetInt("Days5", 0) == 0)
					{
						t = 5;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[4] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays4") == 0)
					{
						timeingDay[4].text = "Touch On Collect Button";
						collectButton[4].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays4") == 1)
					{
						timeingDay[4].text = "YOU EARN 10 GOLD";
						collectButton[4].interactable = false;
					}
					
   				}
				// Day 5 marks "Days5" and aims at Days[5], 518400 seconds after purchase.
				if(iTime >= Days1[5])
				{
					ObscuredPrefs.SetInt("Days5", 1);
					if(ObscuredPrefs.GetInt("Days6", 0) == 0)
					{
						t = 6;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[5] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays5") == 0)
					{
						timeingDay[5].text = "Touch On Collect Button";
						collectButton[5].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays5") == 1)
					{
						timeingDay[5].text = "YOU EARN 10 GOLD";
						collectButton[5].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[6])
				{
					ObscuredPrefs.SetInt("Days6", 1);
					if(ObscuredPrefs.GetInt("Days7", 0) == 0)
					{
						t = 7;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[6] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays6") == 0)
					{
						timeingDay[6].text = "Touch On Collect Button";
						collectButton[6].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays6") == 1)
					{
						timeingDay[6].text = "YOU EARN 10 GOLD";
						collectButton[6].interactable = false;
					}
					
   				}

   				// With iTime of 7 or more, this block writes "Days7" and, if "Days8" is still 0,
   				// sets t to 8 and counts toward 691200 seconds after purchase.
   				if(iTime >= Days1[7])
				{
					ObscuredPrefs.SetInt("Days7", 1);
					if(ObscuredPrefs.GetInt("Days8", 0) == 0)
					{
						t = 8;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[7] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays7") == 0)
					{
						timeingDay[7].text = "Touch On Collect Button";
						collectButton[7].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays7") == 1)
					{
						timeingDay[7].text = "YOU EARN 10 GOLD";
						collectButton[7].interactable = false;
					}
   				}

   				if(iTime >= Days1[8])
				{
					ObscuredPrefs.SetInt("Days8", 1);
					if(ObscuredPrefs.GetInt("Days9", 0) == 0)
					{
						t = 9;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[8] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays8") == 0)
					{
						timeingDay[8].text = "Touch On Collect Button";
						collectButton[8].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays8") == 1)
					{
						timeingDay[8].text = "YOU EARN 10 GOLD";
						collectButton[8].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[9])
				{
					ObscuredPrefs.SetInt("Days9", 1);
					if(ObscuredPrefs.GetInt("Days10", 0) == 0)
					{
						t = 10;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[9] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays9") == 0)
					{
						timeingDay[9].text = "Touch On Collect Button";
						collectButton[9].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays9") == 1)
					{
						timeingDay[9].text = "YOU EARN 10 GOLD";
						collectButton[9].interactable = false;
					}
					
   				}

   				// Day 10 counts toward Days[10], 950400 seconds after purchase. If the purchase
   				// was 900000 seconds ago, 50400 seconds (14 hours) remain.
   				if(iTime >= Days1[10])
				{
					ObscuredPrefs.SetInt("Days10", 1);
					if(ObscuredPrefs.GetInt("Days11", 0) == 0)
					{
						t = 11;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[10] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays10") == 0)
					{
						timeingDay[10].text = "Touch On Collect Button";
						collectButton[10].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays10") == 1)
					{
						timeingDay[10].text = "YOU EARN 10 GOLD";
						collectButton[10].interactable = false;
					}
					
   				}

   				// From here to the last day, each block repeats the same three steps with its own
   				// keys: mark "Days{k}", maybe count toward Days[k], then show the collect state of
   				// "EarnDays{k}".
   				if(iTime >= Days1[11])
				{
					ObscuredPrefs.SetInt("Days11", 1);
					if(ObscuredPrefs.GetInt("Days12", 0) == 0)
					{
						t = 12;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[11] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays11") == 0)
					{
						timeingDay[11].text = "Touch On Collect Button";
						collectButton[11].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays11") == 1)
					{
						timeingDay[11].text = "YOU EARN 10 GOLD";
						collectButton[11].interactable = false;
					}
   				}
				
   				if(iTime >= Days1[12])
				{
					ObscuredPrefs.SetInt("Days12", 1);
					if(ObscuredPrefs.GetInt("Days13", 0) == 0)
					{
						t = 13;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[12] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays12") == 0)
					{
						timeingDay[12].text = "Touch On Collect Button";
						collectButton[12].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays12") == 1)
					{
						timeingDay[12].text = "YOU EARN 10 GOLD";
						collectButton[12].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[13])
				{
					ObscuredPrefs.SetInt("Days13", 1);
					if(ObscuredPrefs.GetInt("Days14", 0) == 0)
					{
						t = 14;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[13] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays13") == 0)
					{
						timeingDay[13].text = "Touch On Collect Button";
						collectButton[13].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays13") == 1)
					{
						timeingDay[13].text = "YOU EARN 10 GOLD";
						collectButton[13].interactable = false;
					}
   				}

   				if(iTime >= Days1[14])
				{
					ObscuredPrefs.SetInt("Days14", 1);
					if(ObscuredPrefs.GetInt("Days15", 0) == 0)
					{
						t = 15;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[14] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays14") == 0)
					{
						timeingDay[14].text = "Touch On Collect Button";
						collectButton[14].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays14") == 1)
					{
						timeingDay[14].text = "YOU EARN 10 GOLD";
						collectButton[14].interactable = false;
					}
   				}

   				if(iTime >= Days1[15])
				{
					ObscuredPrefs.SetInt("Days15", 1);
					if(ObscuredPrefs.GetInt("Days16", 0) == 0)
					{
						t = 16;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[15] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays15") == 0)
					{
						timeingDay[15].text = "Touch On Collect Button";
						collectButton[15].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays15") == 1)
					{
						timeingDay[15].text = "YOU EARN 10 GOLD";
						collectButton[15].interactable = false;
					}
					
   				}
				
   				// Day 16 counts toward Days[16], 1468800 seconds after purchase, and uses label
   				// index 17.
   				if(iTime >= Days1[16])
				{
					ObscuredPrefs.SetInt("Days16", 1);
					if(ObscuredPrefs.GetInt("Days17", 0) == 0)
					{
						t = 17;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[16] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays16") == 0)
					{
						timeingDay[16].text = "Touch On Collect Button";
						collectButton[16].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays16") == 1)
					{
						timeingDay[16].text = "YOU EARN 10 GOLD";
						collectButton[16].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[17])
				{
					ObscuredPrefs.SetInt("Days17", 1);
					if(ObscuredPrefs.GetInt("Days18", 0) == 0)
					{
						t = 18;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[17] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays17") == 0)
					{
						timeingDay[17].text = "Touch On Collect Button";
						collectButton[17].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays17") == 1)
					{
						timeingDay[17].text = "YOU EARN 10 GOLD";
						collectButton[17].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[18])
				{
					ObscuredPrefs.SetInt("Days18", 1);
					if(ObscuredPrefs.GetInt("Days19", 0) == 0)
					{
						t = 19;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[18] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays18") == 0)
					{
						timeingDay[18].text = "Touch On Collect Button";
						collectButton[18].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays18") == 1)
					{
						timeingDay[18].text = "YOU EARN 10 GOLD";
						collectButton[18].interactable = false;
					}
   				}

   				if(iTime >= Days1[19])
				{
					ObscuredPrefs.SetInt("Days19", 1);
					if(ObscuredPrefs.GetInt("Days20", 0) == 0)
					{
						t = 20;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[19] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays19") == 0)
					{
						timeingDay[19].text = "Touch On Collect Button";
						collectButton[19].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays19") == 1)
					{
						timeingDay[19].text = "YOU EARN 10 GOLD";
						collectButton[19].interactable = false;
					}
					
   				}

   				// Day 20 counts toward Days[20], 1814400 seconds after purchase, and uses label
   				// index 21.
   				if(iTime >= Days1[20])
				{
					ObscuredPrefs.SetInt("Days20", 1);
					if(ObscuredPrefs.GetInt("Days21", 0) == 0)
					{
						t = 21;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[20] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays20") == 0)
					{
						timeingDay[20].text = "Touch On Collect Button";
						collectButton[20].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays20") == 1)
					{
						timeingDay[20].text = "YOU EARN 10 GOLD";
						collectButton[20].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[21])
				{
					ObscuredPrefs.SetInt("Days21", 1);
					if(ObscuredPrefs.GetInt("Days22", 0) == 0)
					{
						t = 22;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[21] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays21") == 0)
					{
						timeingDay[21].text = "Touch On Collect Button";
						collectButton[21].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays21") == 1)
					{
						timeingDay[21].text = "YOU EARN 10 GOLD";
						collectButton[21].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[22])
				{
					ObscuredPrefs.SetInt("Days22", 1);
					if(ObscuredPrefs.GetInt("Days23", 0) == 0)
					{
						t = 23;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[22] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays22") == 0)
					{
						timeingDay[22].text = "Touch On Collect Button";
						collectButton[22].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays22") == 1)
					{
						timeingDay[22].text = "YOU EARN 10 GOLD";
						collectButton[22].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[23])
				{
					ObscuredPrefs.SetInt("Days23", 1);
					if(ObscuredPrefs.GetInt("Days24", 0) == 0)
					{
						t = 24;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[23] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays23") == 0)
					{
						timeingDay[23].text = "Touch On Collect Button";
						collectButton[23].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays23") == 1)
					{
						timeingDay[23].text = "YOU EARN 10 GOLD";
						collectButton[23].interactable = false;
					}
   				}

   				// Day 24 counts toward Days[24], 2160000 seconds after purchase, and uses label
   				// index 25.
   				if(iTime >= Days1[24])
				{
					ObscuredPrefs.SetInt("Days24", 1);
					if(ObscuredPrefs.GetInt("Days25", 0) == 0)
					{
						t = 25;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[24] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays24") == 0)
					{
						timeingDay[24].text = "Touch On Collect Button";
						collectButton[24].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays24") == 1)
					{
						timeingDay[24].text = "YOU EARN 10 GOLD";
						collectButton[24].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[25])
				{
					ObscuredPrefs.SetInt("Days25", 1);
					if(ObscuredPrefs.GetInt("Days26", 0) == 0)
					{
						t = 26;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[25] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays25") == 0)
					{
						timeingDay[25].text = "Touch On Collect Button";
						collectButton[25].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays25") == 1)
					{
						timeingDay[25].text = "YOU EARN 10 GOLD";
						collectButton[25].interactable = false;
					}
					
   				}

				if(iTime >= Days1[26])
				{
					ObscuredPrefs.SetInt("Days26", 1);
					if(ObscuredPrefs.GetInt("Days27", 0) == 0)
					{
						t = 27;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[26] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays26") == 0)
					{
						timeingDay[26].text = "Touch On Collect Button";
						collectButton[26].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays26") == 1)
					{
						timeingDay[26].text = "YOU EARN 10 GOLD";
						collectButton[26].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[27])
				{
					ObscuredPrefs.SetInt("Days27", 1);
					if(ObscuredPrefs.GetInt("Days28", 0) == 0)
					{
						t = 28;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[27] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays27") == 0)
					{
						timeingDay[27].text = "Touch On Collect Button";
						collectButton[27].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays27") == 1)
					{
						timeingDay[27].text = "YOU EARN 10 GOLD";
						collectButton[27].interactable = false;
					}
					
   				}

   				// Day 28 is the last block that sets t, to 29, which is also the highest index
   				// SetUIText then uses.
   				if(iTime >= Days1[28])
				{
					ObscuredPrefs.SetInt("Days28", 1);
					if(ObscuredPrefs.GetInt("Days29", 0) == 0)
					{
						t = 29;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[28] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays28") == 0)
					{
						timeingDay[28].text = "Touch On Collect Button";
						collectButton[28].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays28") == 1)
					{
						timeingDay[28].text = "YOU EARN 10 GOLD";
						collectButton[28].interactable = false;
					}
					
   				}

   				// The last day writes "Days29" and may count toward Days[29], 2592000 seconds (30
   				// days) after purchase. It leaves t as set by an earlier block, and no block ever
   				// reads or writes a "Days30" flag here except this read, so it stays 0 unless
   				// other code sets it.
   				if(iTime >= Days1[29])
				{
					ObscuredPrefs.SetInt("Days29", 1);
					if(ObscuredPrefs.GetInt("Days30", 0) == 0)
					{
						// Same elapsed-time calculation as the other blocks, with the current time
						// as default when "SilverTime" is missing.
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[29] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays29") == 0)
					{
						timeingDay[29].text = "Touch On Collect Button";
						collectButton[29].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays29") == 1)
					{
						timeingDay[29].text = "YOU EARN 10 GOLD";
						collectButton[29].interactable = false;
					}
   				}
			}
		}
		else
		{
			// Reached when the gold flag is not 0, so the silver purchase cannot be started from
			// this button while the gold check governs the screen.
			BuySilverSubButton.GetComponent<Button>().interactable = false;
		}
		// Logged whichever branch ran, after the pass has finished.
		Debug.Log("CheckDays");
	}

	/// <summary>
	/// Entry point for the silver purchase button. It swaps the panels at once but saves the
	/// purchase only two seconds later inside SaveTime.
	/// </summary>
	public void BuySilverSubscribe()
	{
		// The TimeManager coroutine is started by its string name, so renaming that method on
		// TimeManager breaks this call without a compile error.
		TimeManager.sharedInstance.StartCoroutine("getTime");
		// Started after getTime, so SaveTime's delayed reads come after getTime has had two
		// seconds to run.
		StartCoroutine(SaveTime());
        SilverDailyCollect.SetActive(true);
        BuySilverSubButton.SetActive(false);
        Loading.SetActive(false);
        // Hiding and then showing Loading in the same call leaves it visible. CheckDays, started
        // from SaveTime, hides it after its own wait, so the spinner stays up for about four
        // seconds.
        Loading.SetActive(true);
	}

    /// <summary>
    /// Writes the purchase record and then starts the first silver check.
    /// </summary>
    IEnumerator SaveTime()
    {
		yield return new WaitForSeconds(2f);
		// "_date" and "SilverTime" are the baselines that every later check subtracts from, so
		// buying again resets the progress of both plans.
		ObscuredPrefs.SetInt("_date", TimeManager.sharedInstance.getCurrentDateNow());
        ObscuredPrefs.SetInt("SilverTime", TimeManager.sharedInstance.getCurrentTimeNowSeconds());
        // The flags are written as a pair so that only one plan is active; CheckDays reads
        // "BuyGoldSub" as 0 and proceeds.
        ObscuredPrefs.SetInt("BuySilverSub" , 1);
		ObscuredPrefs.SetInt("BuyGoldSub" , 0);
		Debug.Log("TimeSave" + TimeManager.sharedInstance.getCurrentDateNow());
		// Started only after the prefs are written, so the first pass sees iTime near 0 and
		// unlocks day 0 only.
		StartCoroutine(CheckDays());
    }

	/// <summary>
	/// Public wrapper that lets a UI event rerun the silver check; it can be called at any time,
	/// and each call starts another coroutine.
	/// </summary>
	public void CheckSilverDays()
	{
		StartCoroutine(CheckDays());
	}

	/// <summary>
	/// Collects a silver day. number is the day index as text, from "0" to "29". Any other string
	/// matches no case and changes nothing.
	/// </summary>
	public void CollectGoldDays(string number)
	{
		// Each case touches only the label and button with the matching index, so the string must
		// match the button's own position in collectButton.
		switch(number)
		{
			case "0" :	
			// The key is built from the string itself, so "EarnDays7" is written for "7". This is
			// the value CheckDays reads to keep the day shown as collected after a restart.
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[0].text = "YOU EARN 10 GOLD";
			collectButton[0].interactable = false;
			// 10 gold is added each time a case runs; the key above does not block a repeat call,
			// only the disabled button does.
			GameDataManager.Instance.PlusGold(10);
			break;

			case "1" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[1].text = "YOU EARN 10 GOLD";
			collectButton[1].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "2" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[2].text = "YOU EARN 10 GOLD";
			collectButton[2].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "3" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[3].text = "YOU EARN 10 GOLD";
			collectButton[3].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "4" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[4].text = "YOU EARN 10 GOLD";
			collectButton[4].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "5" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[5].text = "YOU EARN 10 GOLD";
			collectButton[5].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "6" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[6].text = "YOU EARN 10 GOLD";
			collectButton[6].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "7" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[7].text = "YOU EARN 10 GOLD";
			collectButton[7].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "8" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[8].text = "YOU EARN 10 GOLD";
			collectButton[8].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "9" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[9].text = "YOU EARN 10 GOLD";
			collectButton[9].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			// Two-digit days follow the same pattern; "10" writes "EarnDays10" and updates index
			// 10.
			case "10" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[10].text = "YOU EARN 10 GOLD";
			collectButton[10].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "11" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[11].text = "YOU EARN 10 GOLD";
			collectButton[11].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "12" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[12].text = "YOU EARN 10 GOLD";
			collectButton[12].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "13" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[13].text = "YOU EARN 10 GOLD";
			collectButton[13].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "14" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[14].text = "YOU EARN 10 GOLD";
			collectButton[14].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "15" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[15].text = "YOU EARN 10 GOLD";
			collectButton[15].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "16" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[16].text = "YOU EARN 10 GOLD";
			collectButton[16].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "17" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[17].text = "YOU EARN 10 GOLD";
			collectButton[17].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "18" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[18].text = "YOU EARN 10 GOLD";
			collectButton[18].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "19" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[19].text = "YOU EARN 10 GOLD";
			collectButton[19].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "20" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[20].text = "YOU EARN 10 GOLD";
			collectButton[20].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "21" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[21].text = "YOU EARN 10 GOLD";
			collectButton[21].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "22" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[22].text = "YOU EARN 10 GOLD";
			collectButton[22].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "23" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[23].text = "YOU EARN 10 GOLD";
			collectButton[23].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "24" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[24].text = "YOU EARN 10 GOLD";
			collectButton[24].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "25" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[25].text = "YOU EARN 10 GOLD";
			collectButton[25].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "26" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[26].text = "YOU EARN 10 GOLD";
			collectButton[26].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "27" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[27].text = "YOU EARN 10 GOLD";
			collectButton[27].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "28" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[28].text = "YOU EARN 10 GOLD";
			collectButton[28].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			break;

			case "29" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDay[29].text = "YOU EARN 10 GOLD";
			collectButton[29].interactable = false;
			GameDataManager.Instance.PlusGold(10);
			// After the last case nothing else runs, and no countdown is changed by collecting.
			break;

		}
	}

    /// <summary>
    /// Gold counterpart of CheckDays with the same thresholds, flags and countdown logic, writing
    /// into the gold labels and buttons instead.
    /// </summary>
    IEnumerator CheckDaysGold()
    {
        Loading.SetActive(true);
        yield return new WaitForSeconds(2f);
        Loading.SetActive(false);

		// Mirror of the silver guard: a stored silver flag of anything but 0 skips the whole pass.
		if(ObscuredPrefs.GetInt("BuySilverSub") == 0)
		{
			if(ObscuredPrefs.GetInt("BuyGoldSub") == 1)
			{
          		i = TimeManager.sharedInstance.getCurrentTimeNowSeconds();
				Debug.Log("ITime" + TimeManager.sharedInstance.getCurrentDateNow());
				Debug.Log("ITime2" + ObscuredPrefs.GetInt("_date"));
          		iTime = TimeManager.sharedInstance.getCurrentDateNow() - ObscuredPrefs.GetInt("_date");

          		if(iTime >= Days1[0])
				{		
					if(ObscuredPrefs.GetInt("Days1", 0) == 0)
					{
						t = 1;
						// The gold plan also measures elapsed time from the "SilverTime" key,
						// which SaveTimeGold writes, so both plans share one start time.
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = 86400-x;
						// The shared SetTimer and UsingTimer mean that a countdown already armed
						// by a silver pass also blocks this one.
						SetTimer(x);
						Debug.Log("set1");
					}
   					// Gold days read the same "EarnDays{k}" keys as silver days, so a day marked
   					// collected by either collect method shows as collected in both panels.
   					if(ObscuredPrefs.GetInt("EarnDays0") == 0)
					{
						timeingDayGold[0].text = "Touch On Collect Button";
						collectButtonGold[0].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays0") == 1)
					{
						timeingDayGold[0].text = "YOU EARN 10 GOLD";
						collectButtonGold[0].interactable = false;
					}
				}

   				// Gold day 1 writes the shared "Days1" flag and, if "Days2" is 0, counts toward
   				// Days[1] from the shared start time.
   				if(iTime >= Days1[1])
				{
					ObscuredPrefs.SetInt("Days1", 1);
					if(ObscuredPrefs.GetInt("Days2", 0) == 0)
					{
						t = 2;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[1] - x;
						SetTimer(x);
						Debug.Log("set2");
					}
   					if(ObscuredPrefs.GetInt("EarnDays1") == 0)
					{
						timeingDayGold[1].text = "Touch On Collect Button";
						collectButtonGold[1].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays1") == 1)
					{
						timeingDayGold[1].text = "YOU EARN 10 GOLD";
						collectButtonGold[1].interactable = false;
					}
   				}

   				if(iTime >= Days1[2])
				{
					ObscuredPrefs.SetInt("Days2", 1);
					if(ObscuredPrefs.GetInt("Days3", 0) == 0)
					{
						t = 3;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[2] - x;
						SetTimer(x);
						Debug.Log("set3");
					}
   					if(ObscuredPrefs.GetInt("EarnDays2") == 0)
					{
						timeingDayGold[2].text = "Touch On Collect Button";
						collectButtonGold[2].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays2") == 1)
					{
						timeingDayGold[2].text = "YOU EARN 10 GOLD";
						collectButtonGold[2].interactable = false;
					}
   				}

   				if(iTime >= Days1[3])
				{
					ObscuredPrefs.SetInt("Days3", 1);
					if(ObscuredPrefs.GetInt("Days4", 0) == 0)
					{
						t = 4;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[3] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays3") == 0)
					{
						timeingDayGold[3].text = "Touch On Collect Button";
						collectButtonGold[3].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays3") == 1)
					{
						timeingDayGold[3].text = "YOU EARN 10 GOLD";
						collectButtonGold[3].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[4])
				{
					ObscuredPrefs.SetInt("Days4", 1);
					if(ObscuredPrefs.GetInt("Days5", 0) == 0)
					{
						t = 5;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[4] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays4") == 0)
					{
						timeingDayGold[4].text = "Touch On Collect Button";
						collectButtonGold[4].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays4") == 1)
					{
						timeingDayGold[4].text = "YOU EARN 10 GOLD";
						collectButtonGold[4].interactable = false;
					}
					
   				}
				if(iTime >= Days1[5])
				{
					ObscuredPrefs.SetInt("Days5", 1);
					if(ObscuredPrefs.GetInt("Days6", 0) == 0)
					{
						t = 6;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[5] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays5") == 0)
					{
						timeingDayGold[5].text = "Touch On Collect Button";
						collectButtonGold[5].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays5") == 1)
					{
						timeingDayGold[5].text = "YOU EARN 10 GOLD";
						collectButtonGold[5].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[6])
				{
					ObscuredPrefs.SetInt("Days6", 1);
					if(ObscuredPrefs.GetInt("Days7", 0) == 0)
					{
						t = 7;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[6] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays6") == 0)
					{
						timeingDayGold[6].text = "Touch On Collect Button";
						collectButtonGold[6].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays6") == 1)
					{
						timeingDayGold[6].text = "YOU EARN 10 GOLD";
						collectButtonGold[6].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[7])
				{
					ObscuredPrefs.SetInt("Days7", 1);
					if(ObscuredPrefs.GetInt("Days8", 0) == 0)
					{
						t = 8;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[7] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays7") == 0)
					{
						timeingDayGold[7].text = "Touch On Collect Button";
						collectButtonGold[7].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays7") == 1)
					{
						timeingDayGold[7].text = "YOU EARN 10 GOLD";
						collectButtonGold[7].interactable = false;
					}
   				}

   				if(iTime >= Days1[8])
				{
					ObscuredPrefs.SetInt("Days8", 1);
					if(ObscuredPrefs.GetInt("Days9", 0) == 0)
					{
						t = 9;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[8] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays8") == 0)
					{
						timeingDayGold[8].text = "Touch On Collect Button";
						collectButtonGold[8].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays8") == 1)
					{
						timeingDayGold[8].text = "YOU EARN 10 GOLD";
						collectButtonGold[8].interactable = false;
					}
					
   				}

   				// Gold day 9 counts toward Days[9], 864000 seconds after purchase, and moves the
   				// countdown label index to 10.
   				if(iTime >= Days1[9])
				{
					ObscuredPrefs.SetInt("Days9", 1);
					if(ObscuredPrefs.GetInt("Days10", 0) == 0)
					{
						t = 10;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[9] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays9") == 0)
					{
						timeingDayGold[9].text = "Touch On Collect Button";
						collectButtonGold[9].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays9") == 1)
					{
						timeingDayGold[9].text = "YOU EARN 10 GOLD";
						collectButtonGold[9].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[10])
				{
					ObscuredPrefs.SetInt("Days10", 1);
					if(ObscuredPrefs.GetInt("Days11", 0) == 0)
					{
						t = 11;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[10] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays10") == 0)
					{
						timeingDayGold[10].text = "Touch On Collect Button";
						collectButtonGold[10].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays10") == 1)
					{
						timeingDayGold[10].text = "YOU EARN 10 GOLD";
						collectButtonGold[10].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[11])
				{
					ObscuredPrefs.SetInt("Days11", 1);
					if(ObscuredPrefs.GetInt("Days12", 0) == 0)
					{
						t = 12;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[11] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays11") == 0)
					{
						timeingDayGold[11].text = "Touch On Collect Button";
						collectButtonGold[11].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays11") == 1)
					{
						timeingDayGold[11].text = "YOU EARN 10 GOLD";
						collectButtonGold[11].interactable = false;
					}
   				}
				
   				if(iTime >= Days1[12])
				{
					ObscuredPrefs.SetInt("Days12", 1);
					if(ObscuredPrefs.GetInt("Days13", 0) == 0)
					{
						t = 13;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[12] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays12") == 0)
					{
						timeingDayGold[12].text = "Touch On Collect Button";
						collectButtonGold[12].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays12") == 1)
					{
						timeingDayGold[12].text = "YOU EARN 10 GOLD";
						collectButtonGold[12].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[13])
				{
					ObscuredPrefs.SetInt("Days13", 1);
					if(ObscuredPrefs.GetInt("Days14", 0) == 0)
					{
						t = 14;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[13] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays13") == 0)
					{
						timeingDayGold[13].text = "Touch On Collect Button";
						collectButtonGold[13].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays13") == 1)
					{
						timeingDayGold[13].text = "YOU EARN 10 GOLD";
						collectButtonGold[13].interactable = false;
					}
   				}

   				if(iTime >= Days1[14])
				{
					ObscuredPrefs.SetInt("Days14", 1);
					if(ObscuredPrefs.GetInt("Days15", 0) == 0)
					{
						t = 15;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[14] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays14") == 0)
					{
						timeingDayGold[14].text = "Touch On Collect Button";
						collectButtonGold[14].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays14") == 1)
					{
						timeingDayGold[14].text = "YOU EARN 10 GOLD";
						collectButtonGold[14].interactable = false;
					}
   				}

   				if(iTime >= Days1[15])
				{
					ObscuredPrefs.SetInt("Days15", 1);
					if(ObscuredPrefs.GetInt("Days16", 0) == 0)
					{
						t = 16;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[15] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays15") == 0)
					{
						timeingDayGold[15].text = "Touch On Collect Button";
						collectButtonGold[15].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays15") == 1)
					{
						timeingDayGold[15].text = "YOU EARN 10 GOLD";
						collectButtonGold[15].interactable = false;
					}
					
   				}
				
   				if(iTime >= Days1[16])
				{
					ObscuredPrefs.SetInt("Days16", 1);
					if(ObscuredPrefs.GetInt("Days17", 0) == 0)
					{
						t = 17;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[16] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays16") == 0)
					{
						timeingDayGold[16].text = "Touch On Collect Button";
						collectButtonGold[16].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays16") == 1)
					{
						timeingDayGold[16].text = "YOU EARN 10 GOLD";
						collectButtonGold[16].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[17])
				{
					ObscuredPrefs.SetInt("Days17", 1);
					if(ObscuredPrefs.GetInt("Days18", 0) == 0)
					{
						t = 18;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[17] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays17") == 0)
					{
						timeingDayGold[17].text = "Touch On Collect Button";
						collectButtonGold[17].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays17") == 1)
					{
						timeingDayGold[17].text = "YOU EARN 10 GOLD";
						collectButtonGold[17].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[18])
				{
					ObscuredPrefs.SetInt("Days18", 1);
					if(ObscuredPrefs.GetInt("Days19", 0) == 0)
					{
						t = 19;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[18] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays18") == 0)
					{
						timeingDayGold[18].text = "Touch On Collect Button";
						collectButtonGold[18].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays18") == 1)
					{
						timeingDayGold[18].text = "YOU EARN 10 GOLD";
						collectButtonGold[18].interactable = false;
					}
   				}

   				// Gold day 19 counts toward Days[19], 1728000 seconds after purchase, and moves
   				// the countdown label index to 20.
   				if(iTime >= Days1[19])
				{
					ObscuredPrefs.SetInt("Days19", 1);
					if(ObscuredPrefs.GetInt("Days20", 0) == 0)
					{
						t = 20;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[19] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays19") == 0)
					{
						timeingDayGold[19].text = "Touch On Collect Button";
						collectButtonGold[19].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays19") == 1)
					{
						timeingDayGold[19].text = "YOU EARN 10 GOLD";
						collectButtonGold[19].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[20])
				{
					ObscuredPrefs.SetInt("Days20", 1);
					if(ObscuredPrefs.GetInt("Days21", 0) == 0)
					{
						t = 21;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[20] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays20") == 0)
					{
						timeingDayGold[20].text = "Touch On Collect Button";
						collectButtonGold[20].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays20") == 1)
					{
						timeingDayGold[20].text = "YOU EARN 10 GOLD";
						collectButtonGold[20].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[21])
				{
					ObscuredPrefs.SetInt("Days21", 1);
					if(ObscuredPrefs.GetInt("Days22", 0) == 0)
					{
						t = 22;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[21] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays21") == 0)
					{
						timeingDayGold[21].text = "Touch On Collect Button";
						collectButtonGold[21].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays21") == 1)
					{
						timeingDayGold[21].text = "YOU EARN 10 GOLD";
						collectButtonGold[21].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[22])
				{
					ObscuredPrefs.SetInt("Days22", 1);
					if(ObscuredPrefs.GetInt("Days23", 0) == 0)
					{
						t = 23;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[22] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays22") == 0)
					{
						timeingDayGold[22].text = "Touch On Collect Button";
						collectButtonGold[22].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays22") == 1)
					{
						timeingDayGold[22].text = "YOU EARN 10 GOLD";
						collectButtonGold[22].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[23])
				{
					ObscuredPrefs.SetInt("Days23", 1);
					if(ObscuredPrefs.GetInt("Days24", 0) == 0)
					{
						t = 24;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[23] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays23") == 0)
					{
						timeingDayGold[23].text = "Touch On Collect Button";
						collectButtonGold[23].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays23") == 1)
					{
						timeingDayGold[23].text = "YOU EARN 10 GOLD";
						collectButtonGold[23].interactable = false;
					}
   				}

   				if(iTime >= Days1[24])
				{
					ObscuredPrefs.SetInt("Days24", 1);
					if(ObscuredPrefs.GetInt("Days25", 0) == 0)
					{
						t = 25;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[24] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays24") == 0)
					{
						timeingDayGold[24].text = "Touch On Collect Button";
						collectButtonGold[24].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays24") == 1)
					{
						timeingDayGold[24].text = "YOU EARN 10 GOLD";
						collectButtonGold[24].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[25])
				{
					ObscuredPrefs.SetInt("Days25", 1);
					if(ObscuredPrefs.GetInt("Days26", 0) == 0)
					{
						t = 26;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[25] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays25") == 0)
					{
						timeingDayGold[25].text = "Touch On Collect Button";
						collectButtonGold[25].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays25") == 1)
					{
						timeingDayGold[25].text = "YOU EARN 10 GOLD";
						collectButtonGold[25].interactable = false;
					}
					
   				}

				if(iTime >= Days1[26])
				{
					ObscuredPrefs.SetInt("Days26", 1);
					if(ObscuredPrefs.GetInt("Days27", 0) == 0)
					{
						t = 27;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[26] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays26") == 0)
					{
						timeingDayGold[26].text = "Touch On Collect Button";
						collectButtonGold[26].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays26") == 1)
					{
						timeingDayGold[26].text = "YOU EARN 10 GOLD";
						collectButtonGold[26].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[27])
				{
					ObscuredPrefs.SetInt("Days27", 1);
					if(ObscuredPrefs.GetInt("Days28", 0) == 0)
					{
						t = 28;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[27] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays27") == 0)
					{
						timeingDayGold[27].text = "Touch On Collect Button";
						collectButtonGold[27].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays27") == 1)
					{
						timeingDayGold[27].text = "YOU EARN 10 GOLD";
						collectButtonGold[27].interactable = false;
					}
					
   				}

   				if(iTime >= Days1[28])
				{
					ObscuredPrefs.SetInt("Days28", 1);
					if(ObscuredPrefs.GetInt("Days29", 0) == 0)
					{
						t = 29;
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[28] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays28") == 0)
					{
						timeingDayGold[28].text = "Touch On Collect Button";
						collectButtonGold[28].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays28") == 1)
					{
						timeingDayGold[28].text = "YOU EARN 10 GOLD";
						collectButtonGold[28].interactable = false;
					}
					
   				}

   				// Gold last day: the same "Days29" and "Days30" keys as silver, with t left as set
   				// by an earlier block.
   				if(iTime >= Days1[29])
				{
					ObscuredPrefs.SetInt("Days29", 1);
					if(ObscuredPrefs.GetInt("Days30", 0) == 0)
					{
						x = i - ObscuredPrefs.GetInt("SilverTime", i);
						x = Days[29] - x;
						SetTimer(x);
					}
   					if(ObscuredPrefs.GetInt("EarnDays29") == 0)
					{
						timeingDayGold[29].text = "Touch On Collect Button";
						collectButtonGold[29].interactable = true;
					}
   					else if(ObscuredPrefs.GetInt("EarnDays29") == 1)
					{
						timeingDayGold[29].text = "YOU EARN 10 GOLD";
						collectButtonGold[29].interactable = false;
					}
   				}
			}
		}
		else
		{
			// Reached when the silver flag is not 0, so the gold purchase button stays visible but
			// cannot be pressed.
			BuyGoldSubButton.GetComponent<Button>().interactable = false;
		}

		Debug.Log("CheckGoldDays");
    }

	/// <summary>
	/// Entry point for the gold purchase button, with the same sequence as BuySilverSubscribe but
	/// leading to SaveTimeGold.
	/// </summary>
	public void BuyGoldSubscribe()
	{
		TimeManager.sharedInstance.StartCoroutine("getTime");
		StartCoroutine(SaveTimeGold());
        GoldDailyCollect.SetActive(true);
        BuyGoldSubButton.SetActive(false);
        Loading.SetActive(false);
        Loading.SetActive(true);
	}

    /// <summary>
    /// Writes the gold purchase record after the same two-second delay and then runs the first gold
    /// check.
    /// </summary>
    IEnumerator SaveTimeGold()
    {
		yield return new WaitForSeconds(2f);
        ObscuredPrefs.SetInt("_date", TimeManager.sharedInstance.getCurrentDateNow());
        // Shares the "SilverTime" key with the silver plan, so switching plans restarts the shared
        // day count from this moment.
        ObscuredPrefs.SetInt("SilverTime", TimeManager.sharedInstance.getCurrentTimeNowSeconds());
        // Written opposite to SaveTime so that CheckDaysGold passes its "BuySilverSub" guard.
        ObscuredPrefs.SetInt("BuyGoldSub" , 1);
		ObscuredPrefs.SetInt("BuySilverSub" , 0);
		Debug.Log("TimeSave" + TimeManager.sharedInstance.getCurrentDateNow());
		// Started after the flags are saved, so the first gold pass sees iTime near 0.
		StartCoroutine(CheckDaysGold());
    }

	/// <summary>
	/// Public wrapper that lets a UI event rerun the gold check.
	/// </summary>
	public void CheckGoldDays()
	{
		StartCoroutine(CheckDaysGold());
	}

	/// <summary>
	/// Collects a gold day at 30 gold. It matches "0" to "29" like CollectGoldDays, but updates the
	/// gold arrays.
	/// </summary>
	public void CollectGoldDaysGold(string number)
	{
		switch(number)
		{
			case "0" :	
			// Writes the same "EarnDays" key as the silver method, so the collected state carries
			// over between plans.
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[0].text = "YOU EARN 30 GOLD";
			collectButtonGold[0].interactable = false;
			// The reward is added on every call that matches a case, as in the silver method.
			GameDataManager.Instance.PlusGold(30);
			break;

			case "1" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[1].text = "YOU EARN 30 GOLD";
			collectButtonGold[1].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "2" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[2].text = "YOU EARN 30 GOLD";
			collectButtonGold[2].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "3" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[3].text = "YOU EARN 30 GOLD";
			collectButtonGold[3].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "4" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[4].text = "YOU EARN 30 GOLD";
			collectButtonGold[4].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "5" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[5].text = "YOU EARN 30 GOLD";
			collectButtonGold[5].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "6" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[6].text = "YOU EARN 30 GOLD";
			collectButtonGold[6].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "7" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[7].text = "YOU EARN 30 GOLD";
			collectButtonGold[7].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "8" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[8].text = "YOU EARN 30 GOLD";
			collectButtonGold[8].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "9" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[9].text = "YOU EARN 30 GOLD";
			collectButtonGold[9].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "10" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[10].text = "YOU EARN 30 GOLD";
			collectButtonGold[10].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "11" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[11].text = "YOU EARN 30 GOLD";
			collectButtonGold[11].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "12" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[12].text = "YOU EARN 30 GOLD";
			collectButtonGold[12].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "13" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[13].text = "YOU EARN 30 GOLD";
			collectButtonGold[13].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "14" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[14].text = "YOU EARN 30 GOLD";
			collectButtonGold[14].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "15" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[15].text = "YOU EARN 30 GOLD";
			collectButtonGold[15].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "16" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[16].text = "YOU EARN 30 GOLD";
			collectButtonGold[16].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "17" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[17].text = "YOU EARN 30 GOLD";
			collectButtonGold[17].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "18" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[18].text = "YOU EARN 30 GOLD";
			collectButtonGold[18].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "19" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[19].text = "YOU EARN 30 GOLD";
			collectButtonGold[19].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "20" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[20].text = "YOU EARN 30 GOLD";
			collectButtonGold[20].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "21" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[21].text = "YOU EARN 30 GOLD";
			collectButtonGold[21].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "22" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[22].text = "YOU EARN 30 GOLD";
			collectButtonGold[22].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "23" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[23].text = "YOU EARN 30 GOLD";
			collectButtonGold[23].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "24" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[24].text = "YOU EARN 30 GOLD";
			collectButtonGold[24].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "25" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[25].text = "YOU EARN 30 GOLD";
			collectButtonGold[25].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "26" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[26].text = "YOU EARN 30 GOLD";
			collectButtonGold[26].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "27" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[27].text = "YOU EARN 30 GOLD";
			collectButtonGold[27].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "28" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[28].text = "YOU EARN 30 GOLD";
			collectButtonGold[28].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

			case "29" :	
			ObscuredPrefs.SetInt("EarnDays" + number, 1);
			timeingDayGold[29].text = "YOU EARN 30 GOLD";
			collectButtonGold[29].interactable = false;
			GameDataManager.Instance.PlusGold(30);
			break;

		}
	}

    #region Events

    /// <summary>
    /// Arms the single shared countdown. A call while one is running is ignored, so the first
    /// arming wins until FinishAction clears the flag.
    /// </summary>
    public void SetTimer(float time)
    {
        if (UsingTimer)
        {
            return;
        }

        // TimeStamp is in Time.time seconds, which count from the start of this run and are not
        // saved. The next launch rebuilds the countdown from the saved start time. A zero or
        // negative time makes the countdown expire on the next Update.
        TimeStamp = Time.time + time;
        UsingTimer = true;
    }
    #endregion

    /// <summary>
    /// Called every frame from Update while UsingTimer is set. It either ends the countdown or
    /// writes the remaining time into the label at index t.
    /// </summary>
    public void SetUIText()
    {
        // Example: with TimeStamp 90000 and Time.time 3600, 86400 seconds remain.
        var timeLeft = TimeStamp - Time.time;

        // Expiry goes through FinishAction, which reruns the silver check. The return keeps the
        // label from showing a negative time.
        if (timeLeft <= 0f)
        {
            FinishAction();

            return;
        }

        float hours;
        float minutes;
        float seconds;
        float miniseconds;
        // The hundredths value is computed but not used in the text.
        GetTimeValues(timeLeft, out hours, out minutes, out seconds, out miniseconds);
        // 86400 seconds left gives 24:0:0. The parts are written without zero padding, so 3725
        // seconds shows as 1:2:5.
        if (hours > 0.0f)
        {
            // Writes into the silver label array timeingDay even during a gold countdown, at
            // whatever index t the last check left.
            timeingDay[t].text = string.Format("{0}:{1}:{2}", hours, minutes, seconds);
        }
        else if (minutes > 0.0f)
        {
            // Under an hour only minutes and seconds are shown, so 125 seconds shows as 2:5.
            timeingDay[t].text = string.Format("{0}:{1}", minutes, seconds);
        }
        else
        {
            // Under a minute the same format gives a leading 0, so 42 seconds shows as 0:42.
            timeingDay[t].text = string.Format("{0}:{1}", minutes, seconds);
        }
    }

        /// <summary>
        /// Splits a number of seconds into whole hours, minutes and seconds plus hundredths. Each
        /// (int) cast truncates toward zero and stores the result back into a float.
        /// </summary>
        public void GetTimeValues(float time, out float hours, out float minutes, out float seconds, out float miniseconds)
    {

        // Example for 3725.5: 3725.5 / 3600 truncates to 1 hour.
        hours = (int)(time / 3600);
        // The remainder is 125.5 seconds, and 125.5 / 60 truncates to 2 minutes.
        minutes = (int)((time - (hours * 3600)) / 60);
        // 125.5 minus 120 is 5.5, which truncates to 5 seconds.
        seconds = (int)(time - (hours * 3600) - (minutes * 60));
        // The leftover 0.5 seconds times 100 gives 50 hundredths.
        miniseconds = (int)((time - (hours * 3600) - (minutes * 60) - seconds) * 100);
    }

    /// <summary>
    /// Ends a countdown and starts a fresh silver check that can arm the next one.
    /// </summary>
    public void FinishAction()
    {
        // The coroutine runs only up to its two-second wait here, so clearing UsingTimer on the
        // next line still happens before that check reaches SetTimer.
        StartCoroutine(CheckDays());
        // Clearing the flag stops Update from calling SetUIText and lets the next SetTimer call
        // take effect.
        UsingTimer = false;
    }

    #region private fields
    private static Dictionary<string, int> yr = null;
    private static Dictionary<string, int> ys = null;

    #endregion private fields

    #region public fields
    /// <summary>
    /// Time.time value at which the current countdown ends; only SetTimer writes it.
    /// </summary>
    public float TimeStamp;
	/// <summary>
	/// True from SetTimer until FinishAction. Being public and serialized, a value saved in the
	/// scene as true would block SetTimer until FinishAction runs.
	/// </summary>
	public bool UsingTimer;
    #endregion public fields
}
