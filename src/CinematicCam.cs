// The game's own camera rail: the node transforms a cinematic camera travels along (CameraFuctionPlayer's
// take-off and landing shots, MoverCamCinema, CameraMenuFuction). The followers step a segment index and
// a ratio 0..1 along it; PositionalRail gives the point there, on the straight line between the
// segment's two nodes or on the Catmull-Rom curve through them and their neighbours, and Orientation
// the rotation between the two nodes' rotations. The maths works on any node array, so the take-off and
// landing zones (TakeOffAir, LandingAir) can use it for their own nodes.
using UnityEngine;

public class CinematicCam : MonoBehaviour
{
    public Transform[] nodes;

    /// <summary>
    /// seg runs from 0 to nodes.Length - 2; ratio 0 is nodes[seg], 1 is nodes[seg + 1].
    /// </summary>
    public Vector3 PositionalRail(int seg, float ratio, PlayMode mode)
    {
        return RailPosition(nodes, seg, ratio, mode == PlayMode.Catmull);
    }

    public Quaternion Orientation(int seg, float ratio)
    {
        return RailOrientation(nodes, seg, ratio);
    }

    internal static Vector3 RailPosition(Transform[] rail, int seg, float ratio, bool catmull)
    {
        Vector3 p1 = rail[seg].position;
        Vector3 p2 = rail[seg + 1].position;
        if (!catmull)
        {
            return Vector3.Lerp(p1, p2, ratio);
        }

        // The curve needs the node before and the node after the segment; at either end of the rail
        // the segment's own end node stands in for the missing one.
        Vector3 p0 = seg > 0 ? rail[seg - 1].position : p1;
        Vector3 p3 = seg + 2 < rail.Length ? rail[seg + 2].position : p2;

        float t = ratio;
        float t2 = t * t;
        float t3 = t2 * t;

        // Catmull-Rom: passes through p1 at t = 0 and p2 at t = 1, with tangents (p2 - p0) / 2 and
        // (p3 - p1) / 2 there, so consecutive segments join smoothly.
        return 0.5f * (2f * p1
            + (p2 - p0) * t
            + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2
            + (3f * p1 - p0 - 3f * p2 + p3) * t3);
    }

    internal static Quaternion RailOrientation(Transform[] rail, int seg, float ratio)
    {
        return Quaternion.Lerp(rail[seg].rotation, rail[seg + 1].rotation, ratio);
    }
}
