/*
 * Flies an aircraft through a CharacterController, moving it each frame along its forward axis at
 * airFighterSpeed and bending the heading by YawInput and PitchInput, which EnemyAiController
 * writes. The weapon controller it exposes is the one on the same object. Start also records the
 * motor in a static field, which holds whichever instance started last.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(SolvoVik.WeaponController))]
public class EnemyMotor : MonoBehaviour {
	public static EnemyMotor inst;
	private CharacterController controller;
	public SolvoVik.WeaponController WeaponControl;
	public JetFire jetEngine;
	public float RollInput;
	public float PitchInput;
	public float YawInput;
	public float ThrottleInput;
	public float airFighterSpeed = 10;
	public float rotSpeedx = 8;
	public float rotSpeedy = 6;
	public float rotSpeedz = 1.5f;
	private bool Boost;
	private bool Slow;
	private float tiltVelocityAir;
	[HideInInspector]
	public Vector3 PositionTarget = Vector3.zero;

	private void Start() {
		inst = this;
		controller = GetComponent<CharacterController>();
		WeaponControl = base.gameObject.GetComponent<SolvoVik.WeaponController>();
	}

	private void Update() {
		movePlane();
	}

	public void movePlane() {
		Vector3 targetPosition = transform.forward * airFighterSpeed;
		// rotSpeedy cancels out, leaving YawInput × dt × speed / rotSpeedz. With input 1, speed
		// 80, dt 0.02 and rotSpeedz 1.5, that adds ≈1.07 sideways to a forward vector of 80, about
		// 0.77° of turn per frame.
		Vector3 yaw = this.YawInput * transform.right * this.rotSpeedy * Time.deltaTime * (airFighterSpeed / (this.rotSpeedy * this.rotSpeedz));
		Vector3 pitch = this.PitchInput * transform.up * this.rotSpeedx * Time.deltaTime * (airFighterSpeed / (this.rotSpeedx * this.rotSpeedz));
		Vector3 rot = yaw + pitch;
		float targetPitch = Quaternion.LookRotation(targetPosition + rot).eulerAngles.x;
		targetPosition += rot;
		transform.rotation = Quaternion.LookRotation(targetPosition);
		controller.Move(targetPosition * Time.deltaTime);
	}
}
