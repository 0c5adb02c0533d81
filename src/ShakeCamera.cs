/*
 * Jitters the object's local position each frame around where it sat at Start, scaling the
 * SmoothRandom offset per axis by positionShakeRange.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour
{

    private Vector3 position;

    public float positionShakeSpeed = 0.1f;
    public Vector3 positionShakeRange = new Vector3(0.1f, 0.1f, 0.1f);

    void Start ()
    {
        position = transform.localPosition;
    }

    void Update ()
    {
        // A zero or negative speed stops the shaking and leaves the last offset in place.
        if (positionShakeSpeed > 0)
        {
            transform.localPosition = position + Vector3.Scale(SmoothRandom.GetVector3(positionShakeSpeed), positionShakeRange);
        }
    }
}
