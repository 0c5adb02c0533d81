/*
 * Shows one weapon's set of models at a time from parallel per-index arrays, hiding the previously
 * shown index before showing the new one. The last shown index is kept in indexMain, which starts
 * at 0.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;

public class MainWeaponSpawn : MonoBehaviour 
{
	public GameObject[] mainWeaponpakLeft;
	public GameObject[] mainWeaponpakRight;
	public GameObject[] mainWeaponLeft;
	public GameObject[] mainWeaponRight;
	public GameObject[] mainWeaponpakMidile;
	private int indexMain;
	private int indexSecond;
	// Use this for initialization
	void Start () 
	{

	}

    /// <summary>
    /// Left and right pack entries must exist for every index. Weapon and middle entries may be
    /// null and are then skipped. For example, switching from 2 to 5 hides index 2's objects, then
    /// shows index 5's.
    /// </summary>
    public void SpawnMainWeapon(int mainWeaponNum) 
	{
		mainWeaponpakLeft[indexMain].SetActive(false);
		mainWeaponpakRight[indexMain].SetActive(false);
		if(mainWeaponLeft[indexMain] != null)
		{
			mainWeaponLeft[indexMain].SetActive(false);
			mainWeaponRight[indexMain].SetActive(false);
		}
		if(mainWeaponpakMidile[indexMain] != null)
		{
			mainWeaponpakMidile[indexMain].SetActive(false);
		}
			
		indexMain = mainWeaponNum;
		mainWeaponpakLeft[indexMain].SetActive(true);
		mainWeaponpakRight[indexMain].SetActive(true);
		if(mainWeaponLeft[indexMain] != null)
		{
			mainWeaponLeft[indexMain].SetActive(true);
			mainWeaponRight[indexMain].SetActive(true);
		}
		if(mainWeaponpakMidile[indexMain] != null)
		{
			mainWeaponpakMidile[indexMain].SetActive(true);
		}

	}

}
