// The camera rail that CameraFuctionPlayer's take-off and landing shots (and MoverCamCinema, CameraMenuFuction)
// follow: the node transforms and the point and rotation at a segment and ratio along them. That rail maths is
// LandingAir's, reused here; a rail has no collider, so LandingAir's trigger never runs on it.
public class CinematicCam : LandingAir
{
    public UnityEngine.Vector3 PositionalRail(int seg, float ratio, PlayMode mode)
    {
        return PositionalRail(seg, ratio, (PlayModeLandingAir)mode);
    }
}
