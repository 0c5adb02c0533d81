/*
 * Sets a static Instance in Awake and looks up the scene's GameDataManager so its buy methods can
 * read purchase flags such as secondWeaponBouth.
 */
using UnityEngine;
using UnityEngine.UI;

using GameDataManagment;


public class BuyManager : MonoBehaviour
{
    public GameDataManager gameData;

    /// <summary>
    /// Assigned in Awake, so the last BuyManager to wake replaces any earlier one.
    /// </summary>
    public static BuyManager Instance { get; set; }

    /*----------------------------------2cond WEAPON---------------------------*/
    public int secondWeaponPrice;
    public GameObject secondWeaponLock;
    /*----------------------------------------------------------------------------
     * Pay with GOLD
     ----------------------------------------------------------------------------*/
    public Slider changeSliderCoin;
    void Awake()
    {
        Instance = this;
        // This needs a scene object named exactly "GameDataManager" that carries a GameDataManager
        // component when Awake runs.
        gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();
    }
    /*---------------------2Cond Weapon--------------------*/
    public void BuySecondWeapon()
    {
        
    }
    /*---------------------2Feature--------------------*/
    public void BuySecondFeature()
    {
        if (gameData.secondWeaponBouth)
        {
        }
    }
}
