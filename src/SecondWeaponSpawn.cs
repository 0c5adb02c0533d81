/*
 * Shows one left-and-right model pair at a spawn point, chosen by number, when GameDataManager's
 * secondWeaponBouth flag is set. indexSecond remembers which pair is showing so the next call can
 * hide it.
 */
using UnityEngine;

public class SecondWeaponSpawn : MonoBehaviour
{

    public GameObject[] secondWeaponpakLeft;
    public GameObject[] secondWeaponpakRight;
    public int indexSecond;

    // Use this for initialization
    void Start()
    {

    }

    public void SpawnMainWeapon(int mainWeaponNum)
    {
        if (GameDataManagment.GameDataManager.Instance.secondWeaponBouth)
        {
            // Only the left entry is null-checked, so the right array needs an object at every
            // index the left one has. For example, with indexSecond 2 and input 5, pair 2 is
            // hidden, pair 5 is shown and 5 is stored.
            if (secondWeaponpakLeft[indexSecond] != null)
            {
                secondWeaponpakLeft[indexSecond].SetActive(false);
                secondWeaponpakRight[indexSecond].SetActive(false);
                indexSecond = mainWeaponNum;
                secondWeaponpakLeft[indexSecond].SetActive(true);
                secondWeaponpakRight[indexSecond].SetActive(true);
            }
        }
        else
        {
            if (secondWeaponpakLeft[indexSecond] != null)
            {
                indexSecond = 0;
                secondWeaponpakLeft[indexSecond].SetActive(false);
                secondWeaponpakRight[indexSecond].SetActive(false);
            }
        }


    }
}
