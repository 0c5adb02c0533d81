/*
 * Samples a rail of node transforms for position, by straight interpolation or a Catmull-Rom
 * spline, and for rotation, and drives a landing button from trigger contact. Update records a
 * press of the Landing input in a flag. OnTriggerStay then looks up the Player-tagged object and
 * shows the button when that object is within 500 units, consuming the flag to call the landing
 * action once. With no player found, or one out of range, the button is hidden.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LandingAir : MonoBehaviour {

    public GameObject player;
    
    public Transform[] nodes;

    // A press is read on its frame and kept for the next physics step, which that frame may not have.
    bool landingPressed;

    /// <summary>
    /// Seg runs from 0 to nodes.Length - 2 and ratio from 0 to 1 within that segment; any mode
    /// other than Catmull falls to the linear path.
    /// </summary>
    public Vector3 PositionalRail(int seg, float ratio, PlayModeLandingAir mode) {
        switch (mode)
        {
            default:
            case PlayModeLandingAir.Linear:
                return LinearPosition(seg, ratio);
            case PlayModeLandingAir.Catmull:
                return CatmullPosition(seg, ratio);

        }
    }

    //线性方式(平滑)
    public Vector3 LinearPosition(int seg, float ratio) {
        var v1 = nodes[seg].position;
        var v2 = nodes[seg + 1].position;
        return Vector3.Lerp(v1, v2, ratio);
    }


    //catmull模式(样条）
    public Vector3 CatmullPosition(int seg, float ratio) {
        // Uniform Catmull-Rom from v2 to v3, with v1 and v4 as neighbours; at either end the
        // missing neighbour repeats the endpoint, and seg 0 still reads nodes[2], so at least
        // three nodes are needed. One axis with nodes 0, 1, 2, seg 0 and ratio 0.5: v1 = v2 = 0,
        // v3 = 1, v4 = 2 gives .5 * (0.5 + 2 * 0.25 - 0.125) = 0.4375.
        Vector3 v1, v2, v3, v4;
        if (seg == 0) {
            v1 = nodes[seg].position;
            v2 = v1;
            v3 = nodes[seg + 1].position;
            v4 = nodes[seg + 2].position;
        }
        else if (seg == nodes.Length - 2) {
            v1 = nodes[seg - 1].position;
            v2 = nodes[seg].position;
            v3 = nodes[seg + 1].position;
            v4 = v3;
        }
        else {
            v1 = nodes[seg - 1].position;
            v2 = nodes[seg].position;
            v3 = nodes[seg + 1].position;
            v4 = nodes[seg + 2].position;
        }

        float ratio2 = ratio * ratio;
        float ratio3 = ratio2 * ratio;

        float x = .5f * (2 * v2.x + (-v1.x + v3.x) * ratio + (2 * v1.x - 5 * v2.x + 4 * v3.x - v4.x) * ratio2 + (-v1.x + 3 * v2.x - 3 * v3.x + v4.x) * ratio3);

        float y = .5f * (2 * v2.y + (-v1.y + v3.y) * ratio + (2 * v1.y - 5 * v2.y + 4 * v3.y - v4.y) * ratio2 + (-v1.y + 3 * v2.y - 3 * v3.y + v4.y) * ratio3);

        float z = .5f * (2 * v2.z + (-v1.z + v3.z) * ratio + (2 * v1.z - 5 * v2.z + 4 * v3.z - v4.z) * ratio2 + (-v1.z + 3 * v2.z - 3 * v3.z + v4.z) * ratio3);

        return new Vector3(x, y, z);
    }

    //方向
    public Quaternion Orientation(int seg, float ratio) {
        var q1 = nodes[seg].rotation;
        var q2 = nodes[seg + 1].rotation;
        return Quaternion.Lerp(q1, q2, ratio);
    }

    void Update()
    {
        if (ControlFreak2.CF2Input.GetButtonDown("Landing"))
        {
            landingPressed = true;
        }
    }

    private bool InLandingRange()
    {
        // Inclusive, so exactly 500 units still counts as in range.
        float distance = Vector3.Distance(player.transform.position, transform.position);
        if (distance <= 500)
            return true;
        return false;
    }

    void OnTriggerStay(Collider other)
    {
        // Re-read on every physics step, so the public field is overwritten by whatever currently
        // carries the Player tag.
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null && InLandingRange())
        {
            ButtonFuction.inst.ActiveLandingButton();
            // The button stays shown while the player is within 500 units, and a press fires landing
            // once, on the next physics step.
            if (landingPressed)
            {
                landingPressed = false;
                ButtonFuction.inst.LandingAir();
            }
            Debug.Log("See Player Landing");
        }
        else
        {
            ButtonFuction.inst.DeActiveLandingButton();
        }
        Debug.Log("See Player Faaaaaar");
    }

}
