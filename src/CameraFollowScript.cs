/*
 * Each physics step, the camera follows the Player-tagged object. It eases toward behindPosition
 * in the player's local space, raised by vertical input. It then takes the angel pitch and
 * PlayerMotor.RollInput as its yaw.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{
	public Vector3 behindPosition = new Vector3 (0, 2, -4);	

    Transform player;
    Vector3 velocityCameraFollow = Vector3.zero;

    public float angel;


    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void FixedUpdate()
    {
        // The default (0,2,-4) places the camera 2 units up and 4 behind, reached with a 0.1 s
        // smooth time.
        transform.position = Vector3.SmoothDamp(
                                      transform.position,
                                      player.transform.TransformPoint(behindPosition) + Vector3.up * CrossPlatformInputManager.GetAxis("Vertical"),
                                      ref velocityCameraFollow, 0.1f);
        transform.rotation = Quaternion.Euler(new Vector3(angel, player.GetComponent<PlayerMotor>().RollInput, 0f));
    }
}
