/*
 * Moves this object along the nodes of AirViewCam, one segment at a time, while airView is set and
 * isCompleted is false. Update calls AirView each frame. AirView moves transition between 0 and 1
 * across the segment that starts at node currentAirview, then places and rotates the object using
 * the rail's position and orientation. At either end of the path, the run loops, reverses for
 * ping-pong or sets isCompleted.
 */
using UnityEngine;

public class CameraMenuFuction : MonoBehaviour
{
	public Camera menuCam;

	public CinematicCam AirViewCam;

	public float speedAirView;

	public bool isReversed;

	public bool isLooping;

	public bool pingPong;

	private int currentAirview;

	private int currentSegtakeOff;

	private float transition;

	public bool isCompleted;

	public PlayMode mode;

	public bool airView;

	public bool cabinView;

	public bool weaponView;

	public bool completeView;

	private void Start()
	{
	}

	private void Update()
	{
		if (airView && !(AirViewCam == null) && !isCompleted)
		{
			AirView(!isReversed);
		}
	}

	public void AirView(bool forward)
	{
		float segmentLength = (AirViewCam.nodes[currentAirview + 1].position - AirViewCam.nodes[currentAirview].position).magnitude;
		// Dividing by the segment length keeps the travel speed even across segments. For example,
		// a 10-unit segment at speedAirView 5 gains 0.5 per second and takes 2 seconds.
		float step = Time.deltaTime * 1f / segmentLength * speedAirView;
		transition += ((!forward) ? (0f - step) : step);
		if (transition > 1f)
		{
			transition = 0f;
			currentAirview++;
			if (currentAirview == AirViewCam.nodes.Length - 1 && isLooping)
			{
				if (pingPong)
				{
					transition = 1f;
					// Ping-pong restarts at transition 1 on the last segment, so the reversed run
					// heads back along that same segment.
					currentAirview = AirViewCam.nodes.Length - 2;
					isReversed = !isReversed;
				}
				else
				{
					currentAirview = 0;
				}
			}
			else if (currentAirview == AirViewCam.nodes.Length - 1)
			{
				// Without looping the run stops at the final node.
				isCompleted = true;
				return;
			}
		}
		// Played backwards, the run steps back a segment below 0; at node 0 it loops, flips or stops
		// as at the final node.
		else if (transition < 0f)
		{
			transition = 1f;
			currentAirview--;
			if (currentAirview == -1 && isLooping)
			{
				if (pingPong)
				{
					transition = 0f;
					currentAirview = 0;
					isReversed = !isReversed;
				}
				else
				{
					currentAirview = AirViewCam.nodes.Length - 2;
				}
			}
			else if (currentAirview == -1)
			{
				isCompleted = true;
				return;
			}
		}
		base.transform.position = AirViewCam.PositionalRail(currentAirview, transition, mode);
		base.transform.rotation = AirViewCam.Orientation(currentAirview, transition);
	}
}
