/*
 * Animates eleven numeric UI Text labels so each one counts up or down to a new value instead of
 * jumping. Each label has its own channel of fields: a tag, a start value, a target and a current
 * value. A SetNumber or AddToNumber call records the start and the new target. Every frame, Update
 * runs EachTextNumber, which moves each active channel's current value toward its target and
 * writes it, rounded, into that channel's Text. A channel animates only when the tag passed in
 * equals its own index, from 1 for machine gun ammo to 11 for end-game XP.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;



public class SlidingText : MonoBehaviour
{
    public Text goldText;
    public Text coinText;
    public Text energyText;
    public Text machinGunAmmoText;
    public Text mainWeaponAmmoText;
    public Text secondWeaponAmmoText;
    public Text feature1Text;
    public Text featur2Text;
    public Text coinEndGame;
    public Text scoreEndGame;
    public Text xpEndGame;

    /// <summary>
    /// Speed factor: each channel covers its whole start-to-target gap in about 1/animatinTime
    /// seconds. The default of 1.5 therefore takes roughly 0.67 seconds, whatever the size of the
    /// change.
    /// </summary>
    public float animatinTime = 1.5f;


    /// <summary>
    /// Channel 1 feeds machinGunAmmoText. eachNumber1 must hold 1 for EachTextNumber to animate it.
    /// </summary>
    int eachNumber1 = 0;
    float transition1 = 0;
    /// <summary>
    /// Target value; it is hidden in the Inspector but still public, so other scripts can read or
    /// set it.
    /// </summary>
    [HideInInspector]
    public float desiredNumber1 = 0;
    /// <summary>
    /// The value at the moment the latest call began; it fixes the per-frame step size for the
    /// whole animation.
    /// </summary>
    float initialNumber1 = 0;
    [HideInInspector]
    public float currentNumber1 = 0;

    /// <summary>
    /// Channels 2 to 11 repeat this layout, and each eachNumber must equal its own index, such as 2
    /// here for mainWeaponAmmoText.
    /// </summary>
    int eachNumber2 = 0;
    float transition2 = 0;
    [HideInInspector]
    public float desiredNumber2 = 0;
    float initialNumber2 = 0;
    [HideInInspector]
    public float currentNumber2 = 0;

    int eachNumber3 = 0;
    float transition3 = 0;
    [HideInInspector]
    public float desiredNumber3 = 0;
    float initialNumber3 = 0;
    [HideInInspector]
    public float currentNumber3 = 0;


    int eachNumber4 = 0;
    float transition4 = 0;
    [HideInInspector]
    public float desiredNumber4 = 0;
    float initialNumber4 = 0;
    [HideInInspector]
    public float currentNumber4 = 0;


    int eachNumber5 = 0;
    float transition5 = 0;
    [HideInInspector]
    public float desiredNumber5 = 0;
    float initialNumber5 = 0;
    [HideInInspector]
    public float currentNumber5 = 0;


    int eachNumber6 = 0;
    float transition6 = 0;
    [HideInInspector]
    public float desiredNumber6 = 0;
    float initialNumber6 = 0;
    [HideInInspector]
    public float currentNumber6 = 0;



    int eachNumber7 = 0;
    float transition7 = 0;
    [HideInInspector]
    public float desiredNumber7 = 0;
    float initialNumber7 = 0;
    [HideInInspector]
    public float currentNumber7 = 0;

    int eachNumber8 = 0;
    float transition8 = 0;
    [HideInInspector]
    public float desiredNumber8 = 0;
    float initialNumber8 = 0;
    [HideInInspector]
    public float currentNumber8 = 0;


    int eachNumber9 = 0;
    float transition9 = 0;
    [HideInInspector]
    public float desiredNumber9 = 0;
    float initialNumber9 = 0;
    [HideInInspector]
    public float currentNumber9 = 0;

    int eachNumber10 = 0;
    float transition10 = 0;
    [HideInInspector]
    public float desiredNumber10 = 0;
    float initialNumber10 = 0;
    [HideInInspector]
    public float currentNumber10 = 0;


    int eachNumber11 = 0;
    float transition11 = 0;
    [HideInInspector]
    public float desiredNumber11 = 0;
    float initialNumber11 = 0;
    [HideInInspector]
    public float currentNumber11 = 0;

    /// <summary>
    /// Sets channel 1's target outright instead of adding to it. Because the start is taken from
    /// currentNumber1, a call made mid-animation continues from the value on screen, not from the
    /// old start.
    /// </summary>
    public void SetNumber(float value, int eachNum)

    {
        eachNumber1 = eachNum;
        initialNumber1 = currentNumber1;
        desiredNumber1 = value;
    }



    /// <summary>
    /// Adds to channel 1's target, so two quick calls of 10 raise it by 20 in total. Each call
    /// restarts from the shown value, with a step based on the new remaining gap.
    /// </summary>
    public void AddToNumberMachinGun(float value, int eachNum)
    {
        eachNumber1 = eachNum;
        initialNumber1 = currentNumber1;
        desiredNumber1 += value;
    }

    /// <summary>
    /// Same pattern for channel 2; pass eachNum 2 or the label will not move.
    /// </summary>
    public void AddToNumberMainWeapon(float value, int eachNum)
    {
        eachNumber2 = eachNum;
        initialNumber2 = currentNumber2;
        desiredNumber2 += value;
    }
    /// <summary>
    /// Channels 3 to 11 follow the same pattern, and the eachNum that makes each one animate is its
    /// index: 3 here, then 4 and 5 for the features, 6 gold, 7 coin, 8 energy, 9 end-game coin, 10
    /// end-game score and 11 end-game XP.
    /// </summary>
    public void AddToNumberSecondWeapon(float value, int eachNum)
    {
        eachNumber3 = eachNum;
        initialNumber3 = currentNumber3;
        desiredNumber3 += value;
    }
    public void AddToNumberFeature1(float value, int eachNum)
    {
        eachNumber4 = eachNum;
        initialNumber4 = currentNumber4;
        desiredNumber4 += value;
    }
    public void AddToNumberFeature2(float value, int eachNum)
    {
        eachNumber5 = eachNum;
        initialNumber5 = currentNumber5;
        desiredNumber5 += value;
    }
    /// <summary>
    /// Gold uses channel 6, so callers pass 6; a value of 50 added while gold shows 100 counts from
    /// 100 to 150.
    /// </summary>
    public void AddToNumberGold(float value, int eachNum)
    {
        eachNumber6 = eachNum;
        initialNumber6 = currentNumber6;
        desiredNumber6 += value;
    }
    public void AddToNumberCoin(float value, int eachNum)
    {
        eachNumber7 = eachNum;
        initialNumber7 = currentNumber7;
        desiredNumber7 += value;
    }
    public void AddToNumberEnergy(float value, int eachNum)
    {
        eachNumber8 = eachNum;
        initialNumber8 = currentNumber8;
        desiredNumber8 += value;
    }

    /// <summary>
    /// End-game channels keep their targets across calls, so awards that are added build on earlier
    /// ones.
    /// </summary>
    public void AddToNumberCoinEndGame(float value, int eachNum)
    {
        eachNumber9 = eachNum;
        initialNumber9 = currentNumber9;
        desiredNumber9 += value;
    }
    public void AddToNumberScoreEndGame(float value, int eachNum)
    {
        eachNumber10 = eachNum;
        initialNumber10 = currentNumber10;
        desiredNumber10 += value;
    }

    public void AddToNumberXpEndGame(float value, int eachNum)
    {
        eachNumber11 = eachNum;
        initialNumber11 = currentNumber11;
        desiredNumber11 += value;
    }
    /// <summary>
    /// Driving every channel from Update is what makes the labels count. Time.deltaTime is scaled,
    /// so a timeScale of 0 or a disabled component freezes all labels at their current values.
    /// </summary>
    void Update()
    {
        EachTextNumber();


    }

    /// <summary>
    /// Handles each channel in turn with the same steps; the channels are independent, so several
    /// labels can count at once.
    /// </summary>
    public void EachTextNumber()
    {
        // A tag of 0, its starting value, or any number other than 1 leaves this channel idle,
        // even if its target has changed.
        if (eachNumber1 == 1)
        {
            // Nothing is written once current equals target, so the text keeps its last value and
            // the frame costs no UI update.
            if (currentNumber1 != desiredNumber1)
            {
                // The direction comes from comparing the start with the target, not the current
                // value with the target.
                if (initialNumber1 < desiredNumber1)
                {
                    // The step is animatinTime * deltaTime * (target - start), a fixed amount per
                    // second. For example, start 0, target 300, animatinTime 1.5 and 0.02 s frames
                    // give 9 per frame, so 33 frames reach 297 and the 34th would pass 300 and is
                    // clamped.
                    currentNumber1 = currentNumber1 + (animatinTime * Time.deltaTime * (desiredNumber1 - initialNumber1));
                    // Clamping stops overshoot and makes current exactly equal to target, so the
                    // inequality test above ends the animation.
                    if (currentNumber1 >= desiredNumber1)
                    {
                        currentNumber1 = desiredNumber1;
                    }
                    // Format "0" rounds to a whole number with no decimals, so 12.6 shows as 13.
                    machinGunAmmoText.text = currentNumber1.ToString("0");

                }
                else
                {
                    // Counting down uses the positive gap start - target and subtracts the step.
                    // For example, start 100, target 40 and animatinTime 1.5 move down 90 per
                    // second and clamp at 40.
                    currentNumber1 = currentNumber1 - (animatinTime * Time.deltaTime * (initialNumber1 - desiredNumber1));
                    if (currentNumber1 <= desiredNumber1)
                    {
                        currentNumber1 = desiredNumber1;
                    }
                    machinGunAmmoText.text = currentNumber1.ToString("0");
                }
            }
        }

        // Channel 2 drives mainWeaponAmmoText, needs tag 2 and uses the same logic as channel 1.
        if (eachNumber2 == 2)
        {
            if (currentNumber2 != desiredNumber2)
            {
                if (initialNumber2 < desiredNumber2)
                {
                    currentNumber2 = currentNumber2 + (animatinTime * Time.deltaTime * (desiredNumber2 - initialNumber2));
                    if (currentNumber2 >= desiredNumber2)
                    {
                        currentNumber2 = desiredNumber2;
                    }
                    mainWeaponAmmoText.text = currentNumber2.ToString("0");

                }
                else
                {
                    currentNumber2 = currentNumber2 - (animatinTime * Time.deltaTime * (initialNumber2 - desiredNumber2));
                    if (currentNumber2 <= desiredNumber2)
                    {
                        currentNumber2 = desiredNumber2;
                    }
                    mainWeaponAmmoText.text = currentNumber2.ToString("0");
                }
            }
        }
        // Channel 3 drives secondWeaponAmmoText and needs tag 3.
        if (eachNumber3 == 3)
        {
            if (currentNumber3 != desiredNumber3)
            {
                if (initialNumber3 < desiredNumber3)
                {
                    currentNumber3 = currentNumber3 + (animatinTime * Time.deltaTime * (desiredNumber3 - initialNumber3));
                    if (currentNumber3 >= desiredNumber3)
                    {
                        currentNumber3 = desiredNumber3;
                    }
                    secondWeaponAmmoText.text = currentNumber3.ToString("0");

                }
                else
                {
                    currentNumber3 = currentNumber3 - (animatinTime * Time.deltaTime * (initialNumber3 - desiredNumber3));
                    if (currentNumber3 <= desiredNumber3)
                    {
                        currentNumber3 = desiredNumber3;
                    }
                    secondWeaponAmmoText.text = currentNumber3.ToString("0");                }
            }
        }

        // Channel 4 drives feature1Text and needs tag 4.
        if (eachNumber4 == 4)
        {
            if (currentNumber4 != desiredNumber4)
            {
                if (initialNumber4 < desiredNumber4)
                {
                    currentNumber4 = currentNumber4 + (animatinTime * Time.deltaTime * (desiredNumber4 - initialNumber4));
                    if (currentNumber4 >= desiredNumber4)
                    {
                        currentNumber4 = desiredNumber4;
                    }
                    feature1Text.text = currentNumber4.ToString("0");
                }
                else
                {
                    currentNumber4 = currentNumber4 - (animatinTime * Time.deltaTime * (initialNumber4 - desiredNumber4));
                    if (currentNumber4 <= desiredNumber4)
                    {
                        currentNumber4 = desiredNumber4;
                    }
                    feature1Text.text = currentNumber4.ToString("0");
                }
            }
        }

        // Channel 5 drives featur2Text and needs tag 5.
        if (eachNumber5 == 5)
        {
            if (currentNumber5 != desiredNumber5)
            {
                if (initialNumber5 < desiredNumber5)
                {
                    currentNumber5 = currentNumber5 + (animatinTime * Time.deltaTime * (desiredNumber5 - initialNumber5));
                    if (currentNumber5 >= desiredNumber5)
                    {
                        currentNumber5 = desiredNumber5;
                    }
                    featur2Text.text = currentNumber5.ToString("0");
                }
                else
                {
                    currentNumber5 = currentNumber5 - (animatinTime * Time.deltaTime * (initialNumber5 - desiredNumber5));
                    if (currentNumber5 <= desiredNumber5)
                    {
                        currentNumber5 = desiredNumber5;
                    }
                    featur2Text.text = currentNumber5.ToString("0");
                }
            }
        }
        // Channel 6 drives goldText and needs tag 6.
        if (eachNumber6 == 6)
        {
            if (currentNumber6 != desiredNumber6)
            {
                if (initialNumber6 < desiredNumber6)
                {
                    currentNumber6 = currentNumber6 + (animatinTime * Time.deltaTime * (desiredNumber6 - initialNumber6));
                    if (currentNumber6 >= desiredNumber6)
                    {
                        currentNumber6 = desiredNumber6;
                    }
                    goldText.text = currentNumber6.ToString("0");
                }
                else
                {
                    currentNumber6 = currentNumber6 - (animatinTime * Time.deltaTime * (initialNumber6 - desiredNumber6));
                    if (currentNumber6 <= desiredNumber6)
                    {
                        currentNumber6 = desiredNumber6;
                    }
                    goldText.text = currentNumber6.ToString("0");
                }
            }
        }
        // Channel 7 drives coinText and needs tag 7.
        if (eachNumber7 == 7)
        {
            if (currentNumber7 != desiredNumber7)
            {
                if (initialNumber7 < desiredNumber7)
                {
                    currentNumber7 = currentNumber7 + (animatinTime * Time.deltaTime * (desiredNumber7 - initialNumber7));
                    if (currentNumber7 >= desiredNumber7)
                    {
                        currentNumber7 = desiredNumber7;
                    }
                    coinText.text = currentNumber7.ToString("0");
                }
                else
                {
                    currentNumber7 = currentNumber7 - (animatinTime * Time.deltaTime * (initialNumber7 - desiredNumber7));
                    if (currentNumber7 <= desiredNumber7)
                    {
                        currentNumber7 = desiredNumber7;
                    }
                    coinText.text = currentNumber7.ToString("0");
                }
            }
        }

        // Channel 8 drives energyText and needs tag 8; a drop from 20 to 5 counts down at 22.5 per
        // second with the default speed.
        if (eachNumber8 == 8)
        {
            if (currentNumber8 != desiredNumber8)
            {
                if (initialNumber8 < desiredNumber8)
                {
                    currentNumber8 = currentNumber8 + (animatinTime * Time.deltaTime * (desiredNumber8 - initialNumber8));
                    if (currentNumber8 >= desiredNumber8)
                    {
                        currentNumber8 = desiredNumber8;
                    }
                    energyText.text = currentNumber8.ToString("0");
                }
                else
                {
                    currentNumber8 = currentNumber8 - (animatinTime * Time.deltaTime * (initialNumber8 - desiredNumber8));
                    if (currentNumber8 <= desiredNumber8)
                    {
                        currentNumber8 = desiredNumber8;
                    }
                    energyText.text = currentNumber8.ToString("0");
                }
            }
        }

        // Channel 9 drives coinEndGame and needs tag 9.
        if (eachNumber9 == 9)
        {
            if (currentNumber9 != desiredNumber9)
            {
                if (initialNumber9 < desiredNumber9)
                {
                    currentNumber9 = currentNumber9 + (animatinTime * Time.deltaTime * (desiredNumber9 - initialNumber9));
                    if (currentNumber9 >= desiredNumber9)
                    {
                        currentNumber9 = desiredNumber9;
                    }
                    coinEndGame.text = currentNumber9.ToString("0");
                }
                else
                {
                    currentNumber9 = currentNumber9 - (animatinTime * Time.deltaTime * (initialNumber9 - desiredNumber9));
                    if (currentNumber9 <= desiredNumber9)
                    {
                        currentNumber9 = desiredNumber9;
                    }
                    coinEndGame.text = currentNumber9.ToString("0");
                }
            }
        }
        // Channel 10 drives scoreEndGame and needs tag 10.
        if (eachNumber10 == 10)
        {
            if (currentNumber10 != desiredNumber10)
            {
                if (initialNumber10 < desiredNumber10)
                {
                    currentNumber10 = currentNumber10 + (animatinTime * Time.deltaTime * (desiredNumber10 - initialNumber10));
                    if (currentNumber10 >= desiredNumber10)
                    {
                        currentNumber10 = desiredNumber10;
                    }
                    scoreEndGame.text = currentNumber10.ToString("0");
                }
                else
                {
                    currentNumber10 = currentNumber10 - (animatinTime * Time.deltaTime * (initialNumber10 - desiredNumber10));
                    if (currentNumber10 <= desiredNumber10)
                    {
                        currentNumber10 = desiredNumber10;
                    }
                    scoreEndGame.text = currentNumber10.ToString("0");
                }
            }
        }


        // Channel 11 drives xpEndGame and needs tag 11; it is the last channel handled each frame.
        if (eachNumber11 == 11)
        {
            if (currentNumber11 != desiredNumber11)
            {
                if (initialNumber11 < desiredNumber11)
                {
                    currentNumber11 = currentNumber11 + (animatinTime * Time.deltaTime * (desiredNumber11 - initialNumber11));
                    if (currentNumber11 >= desiredNumber11)
                    {
                        currentNumber11 = desiredNumber11;
                    }
                    xpEndGame.text = currentNumber11.ToString("0");
                }
                else
                {
                    currentNumber11 = currentNumber11 - (animatinTime * Time.deltaTime * (initialNumber11 - desiredNumber11));
                    if (currentNumber11 <= desiredNumber11)
                    {
                        currentNumber11 = desiredNumber11;
                    }
                    xpEndGame.text = currentNumber11.ToString("0");
                }
            }
        }

    }


}
