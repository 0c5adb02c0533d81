/*
 * Runs a ground tank that looks up targets by tag in the AirStrike AI pool every LateUpdate and
 * keeps the last one found within distanceToAttack. A stationary tank only aims and fires. A
 * walkable tank follows a waypoint circuit with a random sideways offset, slows to a stop while it
 * holds a target, and attacks. When a non-looping circuit runs out, the tank goes idle and only
 * attacks.
 */
using AirStrikeKit;
using UnityEngine;
using UnityStandardAssets.Utility;

public class TankAI : MonoBehaviour {
	public enum AIStateTank {
		Idle,
		Patrol,
		Attacking,
	}

	public UnityStandardAssets.Utility.WaypointCircuit circuit;
	public string waypointNameLevel;
	public bool walkable;
	public Transform bodyRotate;
	public Transform gunRotate;
	public TankAI.AIStateTank tankState;
	private int currentWP;
	private float pathOffset;
	private bool enemyshooting;
	public int indexWeapon;
	public float speedMax = 10;
	public float speed = 10;
	private float accuracy = 1.0f;
	private float rotSpeed = 0.4f;
	public int fireRate = 3;
	public float force = 100.0f;
	public string[] TargetTag = new string[1] { "Enemy" };
	public GameObject target;
	public SolvoVik.WeaponController weapon;
	private float timeAIattack;
	public float RandomDelay = 10f;
	private float delay;
	public float distanceToAttack = 500f;
	private float refVelocity;
	public ParticleSystem smokeTank_particle;

	private void Start() {
		if (walkable) {
			// The circuit is found by GameObject name, and each walkable tank gets its own top
			// speed of 10–25 and a path offset of ±500.
			circuit = GameObject.Find(waypointNameLevel).GetComponent<UnityStandardAssets.Utility.WaypointCircuit>();
			this.speedMax = Random.Range(10f, 25f);
			this.pathOffset = Random.Range(-500f, 500f);
			this.speed = speedMax;
			smokeTank_particle.Play();
		}
	}

	private void LateUpdate() {
		for (int j = 0; j < TargetTag.Length; j++) {
			// With no AI pool the scan stops and this frame skips all movement and attack.
			if (AirStrike.AIPool == null) {
				Debug.LogError("Need AIManager placed in this scene, please go to AirStrike/Prefabs/Game/AIManager and placing AIManager prefab to the scene");
				return;
			}
			TargetCollector collector = AirStrike.AIPool.FindTargetTag(TargetTag[j]);
			if (collector != null) {
				if (collector.Targets.Length > 0) {
					for (int i = 0; i < collector.Targets.Length; i++) {
						if (collector.Targets[i] != null) {
							float dist = Vector3.Distance(collector.Targets[i].transform.position, this.transform.position);
							// A later target within range replaces an earlier one, and
							// timeAIattack is restamped each frame a target is in range. The
							// current target is dropped once it is out of range.
							if (this.distanceToAttack > dist) {
								target = collector.Targets[i];
								this.timeAIattack = Time.time;
							}else if (target == collector.Targets[i]) {
								target = null;
							}
						}
					}
				}
			}
		}
		if (!walkable) {
			Attacking();
		} else {
			// This guard runs before PatrolTank so that a finished non-looping circuit is never
			// indexed past its last waypoint.
			if (!circuit.isLooping && this.currentWP >= circuit.Waypoints.Length) {
				Attacking();
				this.IdleTank();
				return;
			}
			this.PatrolTank();
			if (this.target == null) {
				// The speed ramps at 10 units per second without a target and falls at the same
				// rate with one, clamped to 0.
				if (this.speed < this.speedMax) {
					this.speed += 10 * Time.deltaTime;
					this.smokeTank_particle.Play();
				}
			}else {
				if (this.speed > 0) {
					this.speed -= 10 * Time.deltaTime;
					this.smokeTank_particle.Stop();
					if (this.speed < 0) {
						this.speed = 0;
					}
				}
				Attacking();
			}
		}
	}

	private void Attacking() {
		this.tankState = AIStateTank.Attacking;
		if (Time.time < this.delay) {
			return;
		}
		if (this.target) {
			// The aim point is flattened to the gun's height, so the gun turns only horizontally.
			Vector3 top = new Vector3(this.target.transform.position.x, this.gunRotate.transform.position.y, this.target.transform.position.z);
			this.gunRotate.transform.LookAt(top);
			Vector3 targetDir = (this.target.transform.position - this.transform.position).normalized;
			float dotRot = Vector3.Dot(targetDir, this.transform.forward);
			// A dot product above 0.01 means the target is within about 89.4° of the hull's
			// forward axis, roughly the front half-space.
			if (dotRot > 0.01f) {
				if (this.weapon) {
					this.weapon.LaunchWeapon(this.indexWeapon);
				}
			}
			// The target is released 3 s after the scan last found it in range.
			if (Time.time > this.timeAIattack + 3) {
				this.target = null;
			}
		}
	}

	private void IdleTank() {
		this.tankState = AIStateTank.Idle;
	}

	private void PatrolTank() {
		this.tankState = AIStateTank.Patrol;
		// The offset is added to both x and z: with pathOffset 200, the tank heads 200 units along
		// each axis from the waypoint. Keeping its own y makes it turn without pitching.
		Vector3 TargetPos = new Vector3((this.circuit.Waypoints[this.currentWP]).transform.position.x + this.pathOffset, base.transform.position.y, (this.circuit.Waypoints[this.currentWP]).transform.position.z + this.pathOffset);
		Vector3 direction = TargetPos - base.transform.position;
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime * this.rotSpeed);
		this.bodyRotate.localRotation = Quaternion.Slerp(this.bodyRotate.localRotation, Quaternion.LookRotation(direction), Time.deltaTime * this.rotSpeed);
		// The waypoint counts as reached within 1 unit. On a looping circuit the index wraps to 0;
		// otherwise it stays past the end for the guard in LateUpdate.
		if (direction.magnitude < this.accuracy) {
			this.currentWP++;
			if (this.currentWP >= circuit.Waypoints.Length) {
				if (circuit.isLooping) {
					this.currentWP = 0;
				}
			}
		}
		base.transform.Translate(0f, 0f, this.speed * Time.deltaTime);
	}
}
