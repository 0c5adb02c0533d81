/*
 * Spins the object about its Y axis from a random starting angle at speed degrees per second.
 * Boost and slow ramp speed by 500 per second toward 2500 or 500, and normal resets it to 1000
 * with no ramp.
 */
using UnityEngine;

public class Rotateobject : MonoBehaviour
{
    public float speed;

    bool increaseSpeed;
    bool decreaceSpeed;
    // Start is called before the first frame update
    void Start()
    {
        ActiveDroneNormal();
        transform.Rotate(new Vector3(0, Random.Range(0f,360f),0));
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation uses the current speed, before this frame's ramp step.
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));

        if (increaseSpeed == true)
        {
            IncreasSpeed();
        }
        else if (decreaceSpeed == true)
        {
            DecreaceSpeed();
        }
    }

    void IncreasSpeed()
    {
        // The cap can be overshot by one step. For example, 2490 plus a 20 step gives 2510, after
        // which growth stops.
        if (speed < 2500)
        {
            speed += 500 * Time.deltaTime;
        }
    }

    void DecreaceSpeed()
    {
        if (speed > 500)
        {
            speed -= 500 * Time.deltaTime;
        }
    }


    public void ActiveDroneBoost()
    {
        increaseSpeed = true;
        decreaceSpeed = false;
    }

    public void ActiveDroneSlow()
    {
        increaseSpeed = false;
        decreaceSpeed = true;
    }

    public void ActiveDroneNormal()
    {
        increaseSpeed = false;
        decreaceSpeed = false;
        speed = 1000;
    }
}
