/*
 * Moves this object along the node rail of a CinematicCam once TakeOff is set, keeping a segment
 * index and a 0-to-1 position within it. Each frame Play advances that position. At a segment end
 * it wraps, bounces by flipping isReversed, or sets isCompleted, after which Update stops calling
 * it.
 */
using UnityEngine;

public class MoverCamCinema: MonoBehaviour {
    public CinematicCam cinemaCam;

    public PlayMode mode;
    public float speed;

    public bool TakeOff = false;

    public bool isReversed;
    public bool isLooping;
    public bool pingPong;

    int currentSeg;
    float transition;
    public bool isCompleted;


    void Start()
    {
    }

	// Update is called once per frame
	void Update () {
        if (TakeOff)
        {
            if (!cinemaCam) return;
            if (!isCompleted) Play(!isReversed); //play or continue to play the rail only if it is not completed.
        }
    }

    void Play(bool forward = true) {
        float segmentLength = (cinemaCam.nodes[currentSeg + 1].position - cinemaCam.nodes[currentSeg].position).magnitude;
        // Dividing by segment length keeps speed in world units per second: a 10-unit segment,
        // speed 5 and deltaTime 0.02 give a step of 0.01.
        float step = Time.deltaTime * 1 / segmentLength * speed;   
        transition += forward ? step : -step;

        if (transition > 1) {
            // Overshoot past 1 is dropped, so the next segment starts exactly at its beginning.
            transition = 0;
            currentSeg++;
            // Passing the last node ends the pass; on completion the method returns before moving,
            // leaving the object at its last placed pose.
            if (currentSeg == cinemaCam.nodes.Length - 1) {
                if (isLooping) {
                    if (pingPong) {
                        transition = 1;
                        currentSeg = cinemaCam.nodes.Length - 2;
                        isReversed = !isReversed; //invert the direction
                    }
                    else currentSeg = 0;
                }
                else { isCompleted = true; return; } //stop play on rail.

            }
        }
        else if (transition < 0) {
            transition = 1;
            currentSeg--;
            if (currentSeg == -1) {
                if (isLooping) {
                    if (pingPong) {
                        transition = 0;
                        currentSeg = 0;
                        isReversed = !isReversed; //invert the direction
                    }
                    else currentSeg = cinemaCam.nodes.Length - 2;
                }
                else { isCompleted = true; return; }

            }
        }

        transform.position = cinemaCam.PositionalRail(currentSeg, transition, mode);
        transform.rotation = cinemaCam.Orientation(currentSeg, transition);
    }

}
