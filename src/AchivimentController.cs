/*
 * Start runs once per load: it copies seven saved destroy counters from PlayerPrefs into public
 * fields, then checks the obscured TotalScore against three thresholds. Each threshold goes with
 * one Medal flag, one AchivimentMedal entry and one gem reward. The first pass awards gems, sets
 * the flag and reports the achievement, while later passes only hide the medal's object again.
 * Update does nothing.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SocialPlatforms;
/// <summary>
/// Awards score medals once each, based on the saved total score. Its own counters and flags are
/// read from PlayerPrefs directly, not ObscuredPrefs.
/// </summary>
public class AchivimentController : MonoBehaviour
{

	public GameObject[] AchivimentHeliDestroy;
	public GameObject[] AchivimentArmmoredCarDestroy;//ماشین زرهی
	public GameObject[] AchivimentAirFighterDestroy;
	public GameObject[] AchivimentTankDestroy;//تانک
	public GameObject[] AchivimentBoatSharkDestroy;
	public GameObject[] AchivimentBoatGreenDestroy;
	public GameObject[] AchivimentShipMissileDestroy;
	/// <summary>
	/// Entries 0, 1 and 2 go with Medal2, Medal3 and Medal4, so the array needs three entries once
	/// TotalScore reaches 50000.
	/// </summary>
	public GameObject[] AchivimentMedal;

	//other var
	public int HeliDistroy;
	public int ArmmoredCarDestroy;
	public int AirFighterDestroy;
	public int TankDestroys;
	public int BoatSharkDestroy;
	public int BoatGreenDestroy;
	public int ShipMissileDestroy;


	void Start()
	{
		HeliDistroy = PlayerPrefs.GetInt("HeliAchviment");
		ArmmoredCarDestroy = PlayerPrefs.GetInt("ArmmoredAchviment");
		AirFighterDestroy = PlayerPrefs.GetInt("AirFighterAchviment");
		TankDestroys = PlayerPrefs.GetInt("TankAchviment");
		BoatSharkDestroy = PlayerPrefs.GetInt("BoatSharkAchviment");
		BoatGreenDestroy = PlayerPrefs.GetInt("BoatGreenAchviment");
		ShipMissileDestroy = PlayerPrefs.GetInt("ShipMissileAchviment");

		#region Medal
		// The thresholds are cumulative. A total of 35000 passes both 10000 and 30000, so it can
		// award Medal2 and Medal3 in the same Start.
		if (ObscuredPrefs.GetInt("TotalScore") >= 10000)
		{
			// A flag of 0, which is also what an unsaved key reads as, means not yet awarded. A
			// flag of 1 means awarded, so only the object is hidden. Any other value matches
			// neither branch.
			if (PlayerPrefs.GetInt("Medal2") == 0)
			{
				AchivimentMedal[0].SetActive(false);
				PlayerPrefs.SetInt("Medal2", 1);
				// This is a read, add and write on PlayerPrefs. A first load at 35000 adds 5 here
				// and 10 in the Medal3 block, 15 gems in all.
				PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + 5);
				// Progress 100.0 reports the achievement as complete. The callback ignores
				// success, and because Medal2 is already 1 the report is not sent again on later
				// loads.
				Social.ReportProgress("ACHIEVEMENT_ID_MEDAL2", 100.0, delegate (bool success)
				{
				});
			}
			else if (PlayerPrefs.GetInt("Medal2") == 1)
			{
				AchivimentMedal[0].SetActive(false);
			}
		}
		if (ObscuredPrefs.GetInt("TotalScore") >= 30000)
		{
			if (PlayerPrefs.GetInt("Medal3") == 0)
			{
				AchivimentMedal[1].SetActive(false);
				PlayerPrefs.SetInt("Medal3", 1);
				PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + 10);
				Social.ReportProgress("ACHIEVEMENT_ID_MEDAL3", 100.0, delegate (bool success)
				{
				});
			}
			else if (PlayerPrefs.GetInt("Medal3") == 1)
			{
				AchivimentMedal[1].SetActive(false);
			}
		}
		if (ObscuredPrefs.GetInt("TotalScore") >= 50000)
		{
			if (PlayerPrefs.GetInt("Medal4") == 0)
			{
				AchivimentMedal[2].SetActive(false);
				PlayerPrefs.SetInt("Medal4", 1);
				PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + 20);
				Social.ReportProgress("ACHIEVEMENT_ID_MEDAL4", 100.0, delegate (bool success)
				{
				});
			}
			else if (PlayerPrefs.GetInt("Medal4") == 1)
			{
				AchivimentMedal[2].SetActive(false);
			}
		}
		#endregion

	}

	void Update()
	{

	}


}
