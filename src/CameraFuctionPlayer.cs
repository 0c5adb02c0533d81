/*
 * Drives the player camera rig each frame in one of three modes: a follow mode that offsets the
 * rig from flight input, a rail mode that moves it along a CinematicCam path for landing or
 * take-off, and an AC130 mode that aims a separate gun camera from touch-control axes. Update
 * picks the mode from the AC130, landing and TakeOff flags, which the public Active/DeActive
 * methods set. The boost, slow, missile and dogfight flags change only which local target position
 * the rig eases toward. Start must run before the other methods, because it caches the child
 * camera and the rest pose they rely on.
 */
using UnityEngine;
using ControlFreak2;

public class CameraFuctionPlayer : MonoBehaviour {

	public static CameraFuctionPlayer inst;

	Camera playerCam;
	public int zoom = 20;
	public int slow = 40;
	public int normal = 60;
	public int boost = 80;

	/// <summary>
	/// Scales roll and pitch input into a local offset, which maxAmount then clamps on both axes.
	/// </summary>
	public float amount;
	public float smoothAmount;
	public float maxAmount;

	public float speedZoomOut = 5f;
	public float speedZoomIn = 5f;

	bool Boost = false;
	bool Slow = false;
	public Transform boostPos;
	public Transform slowPos;
	public Transform dogFightPos;

	public float smoothBoostCam;



	public int zoomMissile = 30;
	public int digFighteZoom = 20;
	public float speedZoomOutMissile = 8f;
	public float speedZoomInMissile = 8f;

	bool dogFighte = false;
	bool missileShoot = false;
	bool dogFighter = false;


	/// <summary>
	/// Rest pose of the rig taken in Start; follow mode eases back toward it and reapplies the
	/// rotation each frame.
	/// </summary>
	Vector3 intialPosition;

	//TakeOff and Land

	public CinematicCam cinematicCamLanding;
	public CinematicCam cinematicCamTakOff;
	public PlayMode mode;
	public float speed;

	public bool landing = false;
	public bool TakeOff = false;
	public bool isReversed = false;
	public bool isLooping = false;
	public bool pingPong = false;

	int currentSegLanding = 0;
	int currentSegtakeOff = 0;
	/// <summary>
	/// Position within the current rail segment, from 0 at its first node to 1 at its next; shared
	/// by landing and take-off.
	/// </summary>
	float transition = 0f;

	public bool isCompleted = false;


	public Transform misslePos;
	public float smoothMissileCam;

	Vector3 finalPosition;


	//AC -130

	public bool AC130;

	public Camera machinGunCam;
	public Transform rightCamPosition;
	public Transform airViewPos;

	public float sensitivityX = 1F;
	public float sensitivityY = 1F;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;

	Quaternion intialRotation;
	float rotationX = 0;
	float rotationY = 0;

	float rotationXtemp = 0;
	float rotationYtemp = 0;

	Quaternion originalRotation;

	Vector2 controllerPositionTemp;
	Vector2 controllerPositionNext;

	public float delayMouse = 1f;

	void Start () {
		inst = this;
		playerCam = GetComponentInChildren<Camera>();
		intialPosition = transform.localPosition;

		intialRotation = transform.localRotation;
	}

	void Update () {

		if (!AC130) {
		
			// Landing is checked before TakeOff, so if both flags are true the landing path plays.
			if (!TakeOff && !landing) {
				// mode take off or landing off

				transform.localRotation = intialRotation;

				//Get input (rotation) from target quad controller
				float _RollAmount = PlayerMotor.inst.RollInput * amount;
				float _PitchAmount = PlayerMotor.inst.PitchInput * amount;


				//Clamp the rotation to a liminted value
				_RollAmount = Mathf.Clamp (_RollAmount, -maxAmount, maxAmount);
				_PitchAmount = Mathf.Clamp (_PitchAmount, -maxAmount, maxAmount);

				//Create the final position output
				finalPosition = new Vector3 (_RollAmount, _PitchAmount, 0f);

				// The missile target replaces the rest position; the boost, slow and dogfight
				// calls below then lerp again from the result, so the dogfight target wins when it
				// is active.
				if (missileShoot) {
					transform.localPosition = Vector3.Lerp (transform.localPosition, finalPosition + misslePos.localPosition,
						Time.deltaTime * smoothMissileCam);
				} else {
					//Apply final position to the attached object
					transform.localPosition = Vector3.Lerp (transform.localPosition, finalPosition + intialPosition,
						Time.deltaTime * smoothAmount);
				}



				//Boost Or Slow mode
				BoostSlowCam ();

				//Zoom In case of DogFighter
				DogFighterZoom ();

				isCompleted = false;
			}

			else if (landing) {
				if (cinematicCamLanding == null)
					return;

				// PlayLanding never clears landing, so after completion the camera keeps its last
				// rail pose for as long as landing stays true.
				if (!isCompleted) {
					PlayLanding (!isReversed);
				}
			} 
			else if (TakeOff) {
				if (cinematicCamTakOff == null)
					return;

				if (!isCompleted) {
					PlayTakeOff (!isReversed);
				}
			}

		}
			



		else{
			MobileController ();
			// Resetting at a full turn keeps accumulated yaw from growing before it is clamped.
			if (rotationX >= 360) {
				rotationX = 0;
				rotationXtemp = 0;
			}
			if (rotationX <= -360) {
				rotationX = 0;
				rotationXtemp = 0;
			}

			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			rotationY = ClampAngle(rotationY, minimumY, maximumY);

			Quaternion xQuaternion = Quaternion.AngleAxis(rotationX , Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

			// Only the gun-camera mount turns here; this transform is not rotated in this mode.
			rightCamPosition.localRotation = intialRotation *xQuaternion  * yQuaternion ;

			rotationXtemp = rotationX;
			rotationYtemp = rotationY;

			//Boost Or Slow mode
			BoostSlowCam ();

			//Zoom In case of DogFighter
			DogFighterZoom ();

			isCompleted = false;			
		}


	}

	public void AC130ShootingDegreRotate(){
		// Puts the camera at the mount, moved back along the mount's forward axis by a distance
		// equal to the frame time, then aims it at airViewPos.
		transform.position = rightCamPosition.position + rightCamPosition.forward*-1 * Time.deltaTime;
		transform.LookAt (airViewPos);

	}

	void MobileController(){
		// While the game is paused, input is ignored so the view does not drift. Horizontal uses
		// the raw axis and vertical the smoothed one.
		if (Time.timeScale > 0) {
			rotationX += CF2Input.GetAxisRaw ("HorizontalAC130") * sensitivityX;
			rotationY += CF2Input.GetAxis ("VerticalAC130") * sensitivityY;
		}
	}

	void BoostSlowCam(){

		// Boost and slow rely on Finish the Active methods to keep them exclusive; a dogfight
		// suppresses both.
		if (Boost && !dogFighter) {
			transform.localPosition = Vector3.Lerp (transform.localPosition, finalPosition + boostPos.localPosition,
				Time.deltaTime * smoothBoostCam);
		}

		else if(Slow && !dogFighter) {
			transform.localPosition = Vector3.Lerp (transform.localPosition, finalPosition + slowPos.localPosition,
				Time.deltaTime * smoothBoostCam);
		}	
	}

	void DogFighterZoom(){
		if (dogFighter) {
			
			transform.localPosition = Vector3.Lerp (transform.localPosition, finalPosition + dogFightPos.localPosition,
				Time.deltaTime * smoothMissileCam);
			
		}
	}

	void PlayLanding(bool forward = true)
	{
		float distanceToTravel = (cinematicCamLanding.nodes[currentSegLanding + 1].position - cinematicCamLanding.nodes[currentSegLanding].position).magnitude;

		// Dividing by the segment length makes speed a world-space rate. Example: length 10, speed
		// 5 and deltaTime 0.02 add 0.01, so the segment takes 100 frames.
		float distanceCovered = (Time.deltaTime * 1f / distanceToTravel) * speed;

		transition += forward ? distanceCovered : -distanceCovered;

		if (transition > 1.0f)
		{
			// Any overshoot past 1 is dropped rather than carried into the next segment.
			transition = 0f;
			currentSegLanding++;
			if (currentSegLanding == cinematicCamLanding.nodes.Length - 1)
			{
				if (isLooping)
				{
					if (pingPong)
					{
						// At the end of the path the last segment restarts at its far end with the
						// direction flipped, so the next frame plays it backward.
						transition = 1f;
						currentSegLanding = cinematicCamLanding.nodes.Length - 2;
						isReversed = !isReversed;
					}
					else
					{
						currentSegLanding = 0;
					}

				}
				else
				{
					// Returns without setting a pose, so the camera holds the pose from the
					// previous frame.
					isCompleted = true;
					return;
				}
			}
		}
		else if (transition < 0f)
		{
			StepBack(ref currentSegLanding);
		}
		transform.position = cinematicCamLanding.PositionalRail(currentSegLanding, transition, mode);
		transform.rotation = cinematicCamLanding.Orientation(currentSegLanding, transition);
	}

	// Played backward after a ping-pong bounce: the segment before, and at the first node a bounce
	// forward again.
	void StepBack(ref int segment)
	{
		transition = 1f;
		segment--;
		if (segment == -1)
		{
			transition = 0f;
			segment = 0;
			isReversed = !isReversed;
		}
	}

	void PlayTakeOff(bool forward = true)
	{
		float distanceToTravel = (cinematicCamTakOff.nodes[currentSegtakeOff + 1].position - cinematicCamTakOff.nodes[currentSegtakeOff].position).magnitude;

		float distanceCovered = (Time.deltaTime * 1f / distanceToTravel) * speed;

		transition += forward ? distanceCovered : -distanceCovered;

		if (transition > 1.0f)
		{
			transition = 0f;
			currentSegtakeOff++;
			if (currentSegtakeOff == cinematicCamTakOff.nodes.Length - 1)
			{
				if (isLooping)
				{
					if (pingPong)
					{
						transition = 1f;
						currentSegtakeOff = cinematicCamTakOff.nodes.Length - 2;
						isReversed = !isReversed;
					}
					else
					{
						currentSegtakeOff = 0;
					}

				}
				else
				{
					isCompleted = true;
					// Take-off clears both flags so the next frame returns to follow mode, and starts
					// the next take-off from the first node.
					currentSegtakeOff = 0;
					TakeOff = false;
					landing = false;

					return;
				}
			}
		}
		else if (transition < 0f)
		{
			StepBack(ref currentSegtakeOff);
		}
		transform.position = cinematicCamTakOff.PositionalRail(currentSegtakeOff, transition, mode);
		transform.rotation = cinematicCamTakOff.Orientation(currentSegtakeOff, transition);
	}



	//Boost cam

	public void ActiveBoost(){
		Boost = true;
		Slow = false;

	}

	public void DeActiveBoost(){
		Boost = false;

	}
	//Slow cam

	public void ActiveSlow(){
		Slow = true;
		Boost = false;
	}

	public void DeActiveSlow(){
		Slow = false;
	}


	//TakeOff

	public void ActiveTakeOff(){
		TakeOff = true;

	}

	//Landing

	public void ActiveLanding(){

		landing = true;

	}

	//Missile Shoot zoom
	public void ActiveMissileZoom(){
		missileShoot = true;

	}

	public void DeActiveMissileZoom(){
		missileShoot = false;

	}

	//DogFighter
	public void ActiveDogFightZoom(){
		dogFighter = true;

	}

	public void DeActiveDogFightZoom(){
		dogFighter = false;

	}



	/// <summary>
	/// Folds an angle by at most one turn, then clamps it. Example: -370 becomes -10, which is then
	/// kept within min and max.
	/// </summary>
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}

	public void ActiveGunAC130(){
		// Only one camera renders at a time; the flag switches Update into the gun-aiming branch.
		playerCam.enabled = false;
		machinGunCam.enabled = true;
		AC130 = true;
	}

	public void DeActiveGunAC130(){
		playerCam.enabled = true;
		machinGunCam.enabled = false;
		AC130 = false;
	}

}
