/*
 * Fills a weapon detail panel for a chosen index and keeps the weapon models at every spawn point
 * in step. MainWeaponFun reads one slot from parallel inspector arrays (image, name, detail, three
 * bar fractions) and the bullet count from GameDataManager, then toggles the buy button and the
 * equipped sign. SecondWeaponSelect records a number in secoWeaponNumber and passes it to each
 * SecondWeaponSpawn. Start does both for the stored active weapon, finding GameDataManager by
 * object name; changeAmmoText repeats that lookup if it runs first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class SecondWeaponSelection : MonoBehaviour
{

    public GameDataManagment.GameDataManager gameData;
    public SecondWeaponSpawn[] secondeWeaponSpawn;
    /// <summary>
    /// Last number passed to SecondWeaponSelect; it starts at 0, and MainWeaponFun respawns the
    /// models with it rather than with its own argument.
    /// </summary>
    int secoWeaponNumber;

    public Text mainWeaponText;
    public Image mainWeapon;
    public GameObject BuyMainWeaponButton;
    public GameObject EquiSign;

    public ObscuredInt[] mainWeaponPrice;
    public Sprite[] mainWeaponImage;
    public string[] mainWeaponName;
    /// <summary>
    /// TextArea makes each entry a 3 to 10 line box in the inspector; DetailWeapon shows the text
    /// exactly as entered.
    /// </summary>
    [TextArea(3, 10)]
    public string[] mainWeaponDetail;
    /// <summary>
    /// Used directly as Image fill fractions, so 0.75 fills three quarters of the bar; fillAmount
    /// clamps to 0..1, so a value like 75 shows a full bar. Like the other per-weapon arrays, it
    /// needs an entry for every index up to 15.
    /// </summary>
    public float[] mainWeaponPowerPrecent;
    public Image mainWeaponPower;
    public float[] mainWeaponReloadPrecent;
    public Image mainWeaponReload;
    public float[] mainWeaponMagazinePrecent;
    public Image mainWeaponMagazine;
    public Text mainWeaponNameText;
    public Text mainWeaponDetailText;


    void Start()
    {
        gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManagment.GameDataManager>();
        // Order matters here: MainWeaponFun spawns models with secoWeaponNumber, which is still 0.
        // With a stored active weapon of 3, the panel shows 3 while the models show 0 until the
        // next line spawns 3.
        MainWeaponFun((int)gameData.secoWeaponActive);
        SecondWeaponSelect((int)gameData.secoWeaponActive);

    }

    public void MainWeaponFun(int weaponNum)
    {
        // The previous name stops typing before the new one starts.
        StopAllCoroutines();
        // Cases 0 to 15 differ only in the index and, for 0, in the button state. Any other number
        // leaves the panel unchanged, although the typing of the previous name has already been
        // stopped above.
        switch (weaponNum)
        {
            case 0:
                // The models are respawned with the previously selected number, not weaponNum,
                // so the panel and the models can show different weapons until SecondWeaponSelect
                // is called with the new value.
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[0];
                StartCoroutine(TypeName(mainWeaponName[0]));
                DetailWeapon(mainWeaponDetail[0]);
                PRMActive(mainWeaponPowerPrecent[0], mainWeaponReloadPrecent[0], mainWeaponMagazinePrecent[0]);
                // Index 0 is the only case that hides the buy button and shows the equipped sign;
                // every other case shows the buy button and hides the sign.
                changeAmmoText(0);
                BuyMainWeaponButton.SetActive(false);
                EquiSign.SetActive(true);
                break;
            case 1:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[1];
                StartCoroutine(TypeName(mainWeaponName[1]));
                DetailWeapon(mainWeaponDetail[1]);
                PRMActive(mainWeaponPowerPrecent[1], mainWeaponReloadPrecent[1], mainWeaponMagazinePrecent[1]);
                changeAmmoText(1);
                ActiveBuyButton();
                break;
            case 2:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[2];
                StartCoroutine(TypeName(mainWeaponName[2]));
                DetailWeapon(mainWeaponDetail[2]);
                PRMActive(mainWeaponPowerPrecent[2], mainWeaponReloadPrecent[2], mainWeaponMagazinePrecent[2]);
                changeAmmoText(2);
                ActiveBuyButton();
                break;
            case 3:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[3];
                StartCoroutine(TypeName(mainWeaponName[3]));
                DetailWeapon(mainWeaponDetail[3]);
                PRMActive(mainWeaponPowerPrecent[3], mainWeaponReloadPrecent[3], mainWeaponMagazinePrecent[3]);
                changeAmmoText(3);
                ActiveBuyButton();
                break;
            case 4:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[4];
                StartCoroutine(TypeName(mainWeaponName[4]));
                DetailWeapon(mainWeaponDetail[4]);
                PRMActive(mainWeaponPowerPrecent[4], mainWeaponReloadPrecent[4], mainWeaponMagazinePrecent[4]);
                changeAmmoText(4);
                ActiveBuyButton();
                break;
            case 5:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[5];
                StartCoroutine(TypeName(mainWeaponName[5]));
                DetailWeapon(mainWeaponDetail[5]);
                PRMActive(mainWeaponPowerPrecent[5], mainWeaponReloadPrecent[5], mainWeaponMagazinePrecent[5]);
                changeAmmoText(5);
                ActiveBuyButton();
                break;
            case 6:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[6];
                StartCoroutine(TypeName(mainWeaponName[6]));
                DetailWeapon(mainWeaponDetail[6]);
                PRMActive(mainWeaponPowerPrecent[6], mainWeaponReloadPrecent[6], mainWeaponMagazinePrecent[6]);
                changeAmmoText(6);
                ActiveBuyButton();
                break;
            case 7:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[7];
                StartCoroutine(TypeName(mainWeaponName[7]));
                DetailWeapon(mainWeaponDetail[7]);
                PRMActive(mainWeaponPowerPrecent[7], mainWeaponReloadPrecent[7], mainWeaponMagazinePrecent[7]);
                changeAmmoText(7);
                ActiveBuyButton();
                break;
            case 8:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[8];
                StartCoroutine(TypeName(mainWeaponName[8]));
                DetailWeapon(mainWeaponDetail[8]);
                PRMActive(mainWeaponPowerPrecent[8], mainWeaponReloadPrecent[8], mainWeaponMagazinePrecent[8]);
                changeAmmoText(8);
                ActiveBuyButton();
                break;
            case 9:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[9];
                StartCoroutine(TypeName(mainWeaponName[9]));
                DetailWeapon(mainWeaponDetail[9]);
                PRMActive(mainWeaponPowerPrecent[9], mainWeaponReloadPrecent[9], mainWeaponMagazinePrecent[9]);
                changeAmmoText(9);
                ActiveBuyButton();
                break;
            case 10:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[10];
                StartCoroutine(TypeName(mainWeaponName[10]));
                DetailWeapon(mainWeaponDetail[10]);
                PRMActive(mainWeaponPowerPrecent[10], mainWeaponReloadPrecent[10], mainWeaponMagazinePrecent[10]);
                changeAmmoText(10);
                ActiveBuyButton();
                break;
            case 11:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[11];
                StartCoroutine(TypeName(mainWeaponName[11]));
                DetailWeapon(mainWeaponDetail[11]);
                PRMActive(mainWeaponPowerPrecent[11], mainWeaponReloadPrecent[11], mainWeaponMagazinePrecent[11]);
                changeAmmoText(11);
                ActiveBuyButton();
                break;
            case 12:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[12];
                StartCoroutine(TypeName(mainWeaponName[12]));
                DetailWeapon(mainWeaponDetail[12]);
                PRMActive(mainWeaponPowerPrecent[12], mainWeaponReloadPrecent[12], mainWeaponMagazinePrecent[12]);
                changeAmmoText(12);
                ActiveBuyButton();
                break;
            case 13:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[13];
                StartCoroutine(TypeName(mainWeaponName[13]));
                DetailWeapon(mainWeaponDetail[13]);
                PRMActive(mainWeaponPowerPrecent[13], mainWeaponReloadPrecent[13], mainWeaponMagazinePrecent[13]);
                changeAmmoText(13);
                ActiveBuyButton();
                break;
            case 14:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[14];
                StartCoroutine(TypeName(mainWeaponName[14]));
                DetailWeapon(mainWeaponDetail[14]);
                PRMActive(mainWeaponPowerPrecent[14], mainWeaponReloadPrecent[14], mainWeaponMagazinePrecent[14]);
                changeAmmoText(14);
                ActiveBuyButton();
                break;
            case 15:
                SecondWeaponSelect(secoWeaponNumber);
                mainWeapon.sprite = mainWeaponImage[15];
                StartCoroutine(TypeName(mainWeaponName[15]));
                DetailWeapon(mainWeaponDetail[15]);
                PRMActive(mainWeaponPowerPrecent[15], mainWeaponReloadPrecent[15], mainWeaponMagazinePrecent[15]);
                changeAmmoText(15);
                ActiveBuyButton();
                break;
        }
    }

    /// <summary>
    /// Reveals the name one character per frame, so a ten-letter name takes ten frames. MainWeaponFun
    /// stops an earlier one first, so fast switching never interleaves letters from two names.
    /// </summary>
    IEnumerator TypeName(string weaponName)
    {
        mainWeaponNameText.text = string.Empty;
        // An empty name leaves the text empty and ends the coroutine at once.
        foreach (char letter in weaponName.ToCharArray())
        {

            mainWeaponNameText.text += letter;

            yield return null;
        }
    }


    /// <summary>
    /// The parameter hides the array field of the same name, so the method shows the string passed
    /// in, not the array.
    /// </summary>
    void DetailWeapon(string mainWeaponDetail)
    {
        // Turning the object off and on again makes Unity run its components' disable and enable
        // callbacks, which restarts whatever they do on enable before the new text is set.
        mainWeaponDetailText.gameObject.SetActive(false);
        mainWeaponDetailText.text = string.Empty;
        mainWeaponDetailText.gameObject.SetActive(true);
        mainWeaponDetailText.text = mainWeaponDetail;
    }

    void PRMActive(float precentpower, float precentReload, float precentMagazine)
    {
        // Zeroing and then setting in the same frame renders only the final values, since nothing
        // yields between the two steps.
        mainWeaponPower.fillAmount = 0;
        mainWeaponReload.fillAmount = 0;
        mainWeaponMagazine.fillAmount = 0;

        mainWeaponPower.fillAmount = precentpower;
        mainWeaponReload.fillAmount = precentReload;
        mainWeaponMagazine.fillAmount = precentMagazine;
    }
    public void ActiveBuyButton()
    {
        // The off-then-on toggle re-runs the button object's enable callbacks even when it was
        // already visible.
        BuyMainWeaponButton.SetActive(false);
        BuyMainWeaponButton.SetActive(true);        
        EquiSign.SetActive(false);
    }
    public void BuymainWeapon(int numMachine)
    {
        
    }
    /// <summary>
    /// Records weaponNum for later MainWeaponFun calls and asks every spawn point to show it; with
    /// an empty secondeWeaponSpawn array, only the number is stored.
    /// </summary>
    public void SecondWeaponSelect(int weaponNum)
    {
        secoWeaponNumber = weaponNum;
        for (int a = 0; a < secondeWeaponSpawn.Length; a++)
        {
            secondeWeaponSpawn[a].SpawnMainWeapon(weaponNum);
        }
    }

    public void changeAmmoText(int weaponNum)
    {
        // The lazy lookup lets this run before Start has set gameData, for example when another
        // object calls it first.
        if (gameData == null)
        {
            gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManagment.GameDataManager>();
        }
        // The count comes from GameDataManager's mainWeapon list at the same index as the panel,
        // not from an inspector array in this class.
        mainWeaponText.text = gameData.mainWeapon[weaponNum].bulletAmount.ToString();
    }
}
