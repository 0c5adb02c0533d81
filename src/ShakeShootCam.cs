/*
 * Gives the transform a short random shake in local position and rotation, then snaps it back to
 * the pose saved at Start. shakeShoot sets the strength and restarts the timer, and Update applies
 * a new random offset each frame until shakeDur has passed.
 */
using UnityEngine;

public class ShakeShootCam : MonoBehaviour 
{
	/// <summary>
	/// Set in Start, so the last instance to start is the one that other code reaches through this
	/// field.
	/// </summary>
	public static ShakeShootCam inst;
	
	[SerializeField] bool ShakeShoot;
	float shakeTimer;
	
	Vector3  position;
	Quaternion orginalRot;
	
	Vector3 OrgPosition;
	Quaternion OrgRot;

	float smoothShake;

	public float shakeDur = 0.5f;
	[SerializeField] float shakeOffsetPos = 3;
	[SerializeField] float shakeOffsetRot = 3;
	
	[SerializeField] float shakeFreq = 0.1f;
	[SerializeField] float shakeFreqRot = 0.1f;

	void Start()
	{
		inst = this;
		
		OrgPosition = transform.localPosition;
		OrgRot = transform.localRotation;
	}

	void Update () 
	{

		ShakeCameShoot ();
	}

	public void shakeShoot(float rate)
	{
		// Strength scales with rate: a rate of 10 with a shakeFreq of 0.1 gives a position offset
		// of up to 1 unit.
		shakeOffsetPos = rate * shakeFreq;
		shakeOffsetRot = rate * shakeFreqRot;

		position = transform.localPosition;
		orginalRot = transform.localRotation;
		
		ShakeShoot = true;
		shakeTimer = 0;
	}

	public void ShakeCameShoot()
	{
		

		if(!ShakeShoot) return;

		transform.localPosition = position + Random.insideUnitSphere * shakeOffsetPos;
		transform.localRotation = new Quaternion(orginalRot.x + Random.Range(-shakeOffsetRot,shakeOffsetRot)*0.2f,orginalRot.y + Random.Range(-shakeOffsetRot,shakeOffsetRot)*0.2f,orginalRot.z + Random.Range(-shakeOffsetRot,shakeOffsetRot)*0.2f,orginalRot.w + Random.Range(-shakeOffsetRot,shakeOffsetRot)*0.2f);
		
		shakeTimer += Time.deltaTime;
		
		if(shakeTimer > shakeDur)
		{
			// Because shakeDur is overwritten here, every shake after the first lasts only 0.1
			// seconds.
			shakeDur = 0.1f;
			
			transform.localPosition = Vector3.Lerp(transform.localPosition,OrgPosition,10*Time.deltaTime);
			transform.localRotation = Quaternion.Lerp(transform.localRotation,OrgRot,10*Time.deltaTime);
			
			transform.localPosition = OrgPosition;
			transform.localRotation = OrgRot;
			
			ShakeShoot = false;
		}
	}
}
