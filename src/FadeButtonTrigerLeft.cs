/*
 * Cross-fades two button groups as the main camera enters and leaves this object's trigger: the
 * trigger callbacks set a flag, and Update moves the alphas of the first right group and the left
 * group in opposite directions each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeButtonTrigerLeft : MonoBehaviour
{
    public CanvasGroup[] RightButton;
    public CanvasGroup LeftButton;

    public bool onTrrigerCam;
    public float fadeRate = 3;


    void Update()
    {

        if (onTrrigerCam)
        {
            // At fadeRate 3, a full swing from 0 to 1 takes about a third of a second.
            RightButton[0].alpha += fadeRate * Time.deltaTime;
            LeftButton.alpha -= fadeRate * Time.deltaTime;

        }
        if (!onTrrigerCam)
        {
            RightButton[0].alpha -= fadeRate * Time.deltaTime;
            LeftButton.alpha += fadeRate * Time.deltaTime;

        }
    }


    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "MainCamera")
        {
            onTrrigerCam = true;

        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "MainCamera")
        {
            onTrrigerCam = false;


        }

    }

    /// <summary>
    /// Over aTime seconds, raises the first right group from 0 toward its starting alpha and fades
    /// the left group from 1 to 0.
    /// </summary>
    public IEnumerator FadeRight(float aTime)
    {
        float alpha = RightButton[0].alpha;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            RightButton[0].alpha = Mathf.Lerp(0, alpha, t);

            LeftButton.alpha = Mathf.Lerp(1, 0, t);
            yield return null;
        }
        yield return null;
    }
}
