/*
 * Holds inspector links to an ammo price text, ammo count texts and sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmmoBuyInGame : MonoBehaviour
{
    public Text priceAmmo;  
    public Text[] AmmoNumber;
    public Slider[] sliderAmmo;
    // Use this for initialization
    void Start ()
    {
    }
}
