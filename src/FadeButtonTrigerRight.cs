/*
 * When the main camera enters this object's trigger, a one-second coroutine fades the first right
 * button group out and the left group in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeButtonTrigerRight : MonoBehaviour
{

    public CanvasGroup[] RightButton;
    public CanvasGroup LeftButton;
    void Update()
    {



    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "MainCamera")
        {

            // Runs once as the camera comes inside, so one fade runs to its end.
            StartCoroutine(FadeLeft(1));
            Debug.Log("222222");
        }

    }
    public IEnumerator FadeLeft(float aTime)
    {
        float alpha = LeftButton.alpha;
        // Adding frame time divided by aTime to t makes the loop span about aTime seconds, and the
        // left group rises toward the alpha it had at the start.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {

            RightButton[0].alpha = Mathf.Lerp(1, 0, t);

            LeftButton.alpha = Mathf.Lerp(0, alpha, t);
            yield return null;
        }
        yield return null;
    }
}
