/*
 * Steers an enemy fighter by writing roll, pitch and yaw inputs into the EnemyMotor on the same
 * object. Each frame, Update picks a base destination, refreshes the radar flag, classifies how
 * the target moves and computes steering angles toward the target, a base or a random patrol
 * point. While a collider stays in the trigger, OnTriggerStay picks targets, updates sight and
 * reacts to a player missile. A state machine runs one coroutine at a time, restarted by the
 * EnemyCurrentState setter; it turns those angles into motor inputs and switches state on sight
 * and on the angle to the target.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(EnemyMotor))]
public class EnemyAiController : MonoBehaviour {
	public enum AIStateFighterEnemy {
		Patrol,
		Attacking,
		Following,
		TurnPosition,
	};

	[SerializeField]
	private EnemyAiController.AIStateFighterEnemy enemyCurrentState;

	/// <summary>
	/// Only Static and Flying are assigned, by TargetBehaviorCal; Moving is the starting value, and
	/// AutoPilotAI steers Static and Moving the same way.
	/// </summary>
	public enum TargetBehaviorFighterEnemy {
		Static,
		Moving,
		Flying,
		Breaking,
	}

	public TargetBehaviorFighterEnemy targetCurrentState = TargetBehaviorFighterEnemy.Moving;

	private EnemyMotor flight;
	public float fieldOfView = 100f;
	public string[] TargetTag;
	public string[] baseDestinationTag;
	/// <summary>
	/// Once set, this stays set: FindTargets only picks a new target while it is null.
	/// </summary>
	public GameObject Target;
	/// <summary>
	/// Destination for GoToBaseANDEnemy; FindPatrolDestination fills it only while it is null, and
	/// CreatePatrolTarget may overwrite it with Target.
	/// </summary>
	public GameObject baselDist;
	/// <summary>
	/// Compared with a random integer from 0 to 99 on each attacking frame, so 60 fires on about 61
	/// of every 100 frames.
	/// </summary>
	public float AttackRate = 60f;
	public float attackAngel = 80f;
	public float powerEngine = 60f;
	public float maxSpeed = 130f;
	public float minSpeed = 10f;
	public float normalSpeed = 80f;
	public float timePilot = 5f;
	private Vector3 patrolDist;
	public Transform eyePoint;
	private bool canSeeTarget;
	public float distanceAttack = 400f;
	private bool radar;
	public float radarDistanceView = 1000f;
	private bool canSeeTargetRadar;
	/// <summary>
	/// Selects base-or-target routing instead of the random patrol point, both in
	/// CreatePatrolTarget and in AutoPilotAI.
	/// </summary>
	private bool attackTo;
	private Transform thisTransform;
	private SphereCollider thisCollider;
	public float radiusBattleArea;
	private float angleToTarget;
	private float altitude;
	[SerializeField]
	private float m_LateralWanderDistance = 5f;
	[SerializeField]
	private float m_LateralWanderSpeed = 0.11f;
	[HideInInspector]
	public int WeaponSelected;
	private float targetDis;
	private float patrolDis;
	private float m_RandomPerlin;
	private float tiltVelocityAir;
	/// <summary>
	/// Steering angles in radians, multiplied by 5; the state coroutines clamp them to -1..1 before
	/// passing them to the motor.
	/// </summary>
	private float targetAngleYaw;
	private float targetAnglePitch;
	private float heightTarget;
	/// <summary>
	/// Offset added to the steering point. TurnRandomPosition sets it, and the steering helpers
	/// reset it to zero once the fighter is far enough from its goal.
	/// </summary>
	private Vector3 directionTurn = Vector3.zero;
	/// <summary>
	/// Only ClearLineOfSight writes this, so TargetInRadar and AutoPilotAI read the distance from
	/// the last trigger check.
	/// </summary>
	private float distancToTarget;
	private float timeToPilot;
	private float timeToDecided;
	private bool antiMissile;
	private bool increceSpeed;
	private bool decreaceSpeed;
	public AIStateFighterEnemy EnemyCurrentState {
		get {
			return this.enemyCurrentState;
		}
		// Any assignment, including the same state again, stops every coroutine on this component
		// and starts the loop for the new state. The calling coroutine then exits with yield
		// break, so one state loop is left running.
		set {
			this.enemyCurrentState = value;
			this.StopAllCoroutines();
			switch (this.enemyCurrentState) {
				case EnemyAiController.AIStateFighterEnemy.Patrol:
				base.StartCoroutine(this.AIPatrol());
				break;
				case EnemyAiController.AIStateFighterEnemy.Following:
				base.StartCoroutine(this.AIFollowing());
				break;
				case EnemyAiController.AIStateFighterEnemy.Attacking:
				base.StartCoroutine(this.AIAttacking());
				break;
				case EnemyAiController.AIStateFighterEnemy.TurnPosition:
				base.StartCoroutine(this.AITurnPosition());
				break;
			}
		}
	}
	private GameObject playerMissile;
	private bool featureBehav;
	private Vector3 targetPositionTemp;
	private Vector3 enemyPositionTemp;

	private void Awake() {
		this.flight = base.GetComponent<EnemyMotor>();
		this.thisCollider = base.GetComponent<SphereCollider>();
	}

	/// <summary>
	/// CreatePatrolTarget must run before the Patrol loop starts, so that patrolDist already holds
	/// a point to steer toward.
	/// </summary>
	private void Start() {
		this.CreatePatrolTarget();
		this.timeToPilot = Time.time;
		this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Patrol;
		this.NormalSpeed();
	}

	/// <summary>
	/// Coroutines resume after Update. They therefore clamp the angles that AutoPilotAI left this
	/// frame, and AutoPilotAI in turn uses the target classification made just before it.
	/// </summary>
	private void Update() {
		this.FindPatrolDestination();
		this.canSeeTargetRadar = this.TargetInRadar();
		this.TargetBehaviorCal();
		this.AutoPilotAI();
	}

	public IEnumerator AIPatrol() {
		while (this.enemyCurrentState == EnemyAiController.AIStateFighterEnemy.Patrol) {
			// Large angles saturate. A point 45° to the side gives 0.785 × 5 ≈ 3.9, which is
			// clamped to full roll 1. Yaw then follows roll over about 0.2 s through SmoothDamp.
			this.flight.RollInput = Mathf.Clamp(this.targetAngleYaw, -1f, 1f);
			this.flight.PitchInput = Mathf.Clamp(this.targetAnglePitch, -1f, 1f);
			this.flight.YawInput = Mathf.SmoothDamp(this.flight.YawInput, this.flight.RollInput, ref this.tiltVelocityAir, 0.2f);
			// canSeeTarget changes only in OnTriggerStay, so with nothing inside the trigger the
			// fighter stays on patrol.
			if (this.canSeeTarget) {
				this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Following;
				yield break;
			}
			yield return null;
		}
	}

	public IEnumerator AIFollowing() {
		while (this.enemyCurrentState == EnemyAiController.AIStateFighterEnemy.Following) {
			if (this.canSeeTarget) {
				if (this.angleToTarget <= this.attackAngel) {
					// The weapon index is drawn once per attack, from 0 to WeaponLists.Length - 1,
					// and is kept until the next entry into Attacking.
					this.WeaponSelected = Random.Range(0, this.flight.WeaponControl.WeaponLists.Length);
					this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Attacking;
					yield break;
				} else {
					this.flight.RollInput = Mathf.Clamp(this.targetAngleYaw, -1f, 1f);
					this.flight.PitchInput = Mathf.Clamp(this.targetAnglePitch, -1f, 1f);
					this.flight.YawInput = Mathf.SmoothDamp(this.flight.YawInput, this.flight.RollInput, ref this.tiltVelocityAir, 0.2f);
				}
			} else if (!this.canSeeTarget) {
				this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Patrol;
				yield break;
			}
			yield return null;
		}
	}

	public IEnumerator AIAttacking() {
		while (this.enemyCurrentState == EnemyAiController.AIStateFighterEnemy.Attacking) {
			if (this.canSeeTarget) {
				// angleToTarget is the 0–180° angle stored by InFOV; leaving this cone hands
				// control back to Following.
				if (this.angleToTarget < this.attackAngel) {
					this.flight.RollInput = Mathf.Clamp(this.targetAngleYaw, -1f, 1f);
					this.flight.PitchInput = Mathf.Clamp(this.targetAnglePitch, -1f, 1f);
					this.flight.YawInput = Mathf.SmoothDamp(this.flight.YawInput, this.flight.RollInput, ref this.tiltVelocityAir, 0.2f);
					if (Random.Range(0, 100) <= this.AttackRate) {
						this.flight.WeaponControl.LaunchWeapon(this.WeaponSelected);
					}
					if (this.targetDis < 10) {
						this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.TurnPosition;
						yield break;
					}
				} else {
					this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Following;
					yield break;
				}
			} else if (!this.canSeeTarget) {
				this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Patrol;
				yield break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Makes a single pass: it sets a random offset, then switches straight away to Following or
	/// Patrol. The turn therefore comes only from directionTurn, until a steering helper resets it.
	/// </summary>
	public IEnumerator AITurnPosition() {
		while (this.enemyCurrentState == EnemyAiController.AIStateFighterEnemy.TurnPosition) {
			this.TurnRandomPosition();
			if (!this.canSeeTarget) {
				this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Patrol;
				yield break;
			} else {
				this.EnemyCurrentState = EnemyAiController.AIStateFighterEnemy.Following;
				yield break;
			}
		}
	}

	/// <summary>
	/// fieldOfView works as a half-angle: 100 accepts targets up to 100° away from the eye's
	/// forward axis in any direction.
	/// </summary>
	private bool InFOV() {
		if (this.Target != null) {
			Vector3 targetDir = this.Target.transform.position - this.eyePoint.position;
			// Angle from 0 to 180 degrees, kept in angleToTarget for the attackAngel checks in Following
			// and Attacking.
			angleToTarget = Vector3.Angle(this.eyePoint.forward, targetDir);
			if (angleToTarget <= this.fieldOfView) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Checks distance only, with no raycast. It reads Target without a null check, which relies on
	/// UpdateSight calling it only after InFOV has returned true.
	/// </summary>
	private bool ClearLineOfSight() {
		distancToTarget = Vector3.Distance(this.Target.transform.position, this.transform.position);
		if (distancToTarget <= this.distanceAttack) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// distancToTarget starts at 0, so this returns true until the first trigger check has measured
	/// a real distance.
	/// </summary>
	private bool TargetInRadar() {
		if (distancToTarget <= this.radarDistanceView) {
			return true;
		}
		return false;
	}

	private void UpdateSight() {
		// && short-circuits, so range is measured only for a target inside the field of view.
		this.canSeeTarget = (this.InFOV() && this.ClearLineOfSight());
	}

	/// <summary>
	/// Each candidate is taken only if no Target is held, it is nearer than the last pick, and a
	/// roll of 81–99 on 0..99 succeeds. That is about a 19% chance per candidate per call, so one
	/// scan may choose nothing.
	/// </summary>
	private void FindTargets() {
		for (int i = 0; i < TargetTag.Length; i++) {
			if (GameObject.FindGameObjectsWithTag(TargetTag[i]).Length > 0) {
				GameObject[] TargetList = GameObject.FindGameObjectsWithTag(TargetTag[i]);
				// Reset before each tag's scan, so the nearest-pick comparison starts fresh for
				// every tag.
				targetDis = int.MaxValue;
				for (int j = 0; j < TargetList.Length; j++) {
					if (TargetList[j]) {
						float dist = Vector3.Distance(TargetList[j].transform.position, this.transform.position);
						if (Target == null && targetDis > dist && Random.Range(0, 100) > 80) {
							targetDis = dist;
							Target = TargetList[j];
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Called from every Update. While baselDist is null it picks a base by the same 19% roll as
	/// FindTargets; once one is chosen, each scan leaves it unchanged.
	/// </summary>
	private void FindPatrolDestination() {
		for (int i = 0; i < baseDestinationTag.Length; i++) {
			if (GameObject.FindGameObjectsWithTag(baseDestinationTag[i]).Length > 0) {
				GameObject[] TargetList = GameObject.FindGameObjectsWithTag(baseDestinationTag[i]);
				float nearestDis = int.MaxValue;
				for (int j = 0; j < TargetList.Length; j++) {
					if (TargetList[j]) {
						float dist = Vector3.Distance(TargetList[j].transform.position, this.transform.position);
						if (baselDist == null && nearestDis > dist && Random.Range(0, 100) > 80) {
							nearestDis = dist;
							baselDist = TargetList[j];
						}
					}
				}
			}
		}
	}

	private void CreatePatrolTarget() {
		if (attackTo) {
			if (canSeeTargetRadar) {
				baselDist = Target;
			} else {
				FindPatrolDestination();
			}
		} else {
			// Example with radiusBattleArea 300: x and z fall in 700..1300, and y is 100..199 plus
			// 700, which gives 800..899.
			patrolDist = new Vector3(Random.Range(-radiusBattleArea, radiusBattleArea) + 1000, Random.Range(100, 200) + 700, Random.Range(-radiusBattleArea, radiusBattleArea) + 1000);
		}
	}

	/// <summary>
	/// Compares the target's position with the one stored last frame. Any change means Flying, and
	/// no change means Static. On the first sighting the comparison is with the origin.
	/// </summary>
	private void TargetBehaviorCal() {
		if (canSeeTarget) {
			Vector3 tempDirTarget = this.targetPositionTemp - Target.transform.position;
			heightTarget = Mathf.Abs(this.targetPositionTemp.y - Target.transform.position.y);
			this.targetPositionTemp = Target.transform.position;
			if (tempDirTarget == Vector3.zero) {
				targetCurrentState = TargetBehaviorFighterEnemy.Static;
			} else {
				targetCurrentState = TargetBehaviorFighterEnemy.Flying;
			}
		}
	}

	private void AutoPilotAI() {
		// The ray starts 10 units below the fighter so that it misses the fighter's own collider.
		// Adding those 10 back gives the height above the ground, and with no hit the world y is
		// used instead.
		Ray ray = new Ray(this.transform.position - (Vector3.up * 10), -Vector3.up);
		RaycastHit hit;
		altitude = Physics.Raycast(ray, out hit) ? hit.distance + 10 : this.transform.position.y;
		if (canSeeTarget) {
			if (targetCurrentState == TargetBehaviorFighterEnemy.Flying) {
				// Aims at the target plus any turn offset, plus the Perlin sideways wander.
				Vector3 vectorTarget = (this.Target.transform.position + directionTurn) + this.transform.right * ((Mathf.PerlinNoise(Time.time * this.m_LateralWanderSpeed, this.m_RandomPerlin) * 2f) - 1f) * this.m_LateralWanderDistance;
				Vector3 localTarget = this.transform.InverseTransformPoint(vectorTarget);
				// The angles are taken in local space: a point at local x 10, z 10 gives atan2 =
				// 0.785, times 5 ≈ 3.9. A point dead ahead gives 0.
				this.targetAngleYaw = (float)System.Math.Atan2(localTarget.x, localTarget.z) * 5;
				this.targetAnglePitch = (float)System.Math.Atan2(localTarget.y, localTarget.z) * 5;
				// Closer than 20 units, or below 10 units of altitude, a random offset is picked
				// to break away.
				if (distancToTarget < 20) {
					TurnRandomPosition();
				} else {
					this.directionTurn = Vector3.zero;
				}
				if (altitude < 10) {
					TurnRandomPosition();
				}
			}
			if (targetCurrentState == TargetBehaviorFighterEnemy.Static || targetCurrentState == TargetBehaviorFighterEnemy.Moving) {
				Vector3 vectorTarget = (this.Target.transform.position + directionTurn) + this.transform.right * ((Mathf.PerlinNoise(Time.time * this.m_LateralWanderSpeed, this.m_RandomPerlin) * 2f) - 1f) * this.m_LateralWanderDistance;
				Vector3 localTarget = this.transform.InverseTransformPoint(vectorTarget);
				this.targetAngleYaw = (float)System.Math.Atan2(localTarget.x, localTarget.z) * 5;
				// The extra 5 on local y aims a little above a target that is slow or not moving.
				this.targetAnglePitch = (float)System.Math.Atan2(localTarget.y + 5, localTarget.z) * 5;
				if (distancToTarget < 20) {
					TurnRandomPosition();
				}else {
					this.directionTurn = Vector3.zero;
				}
				if (altitude < 10) {
					TurnRandomPosition();
				}
			}
		} else {
			// Without sight, it steers toward a base or the target when attackTo is set, and
			// toward the random patrol point otherwise.
			if (attackTo) {
				GoToBaseANDEnemy();
			} else {
				GoToBattleCenter();
			}
		}
	}

	private void CheckBehavTarget(int evasion) {
		// Runs on the motor, so a state change, which stops this component's coroutines, does not
		// leave featureBehav set for good.
		this.flight.StartCoroutine(FeatureBehavior());
		// Evasion applies only once Time.time is past timeToDecided + timePilot. Case 0 launches
		// an anti-missile, 1 and 2 take one speed step, and 3 restores normal speed.
		if (Time.time > timeToDecided + timePilot) {
			switch (evasion) {
				case 0:
				flight.WeaponControl.LunchAntiMissile();
				break;
				case 1:
				this.IncreaseSpeed();
				break;
				case 2:
				this.DecreaseSpeed();
				break;
				case 3:
				this.NormalSpeed();
				break;
			}
		}
	}

	/// <summary>
	/// Unity calls this for each collider that stays in the trigger, so the target scan and the
	/// sight update may run several times per physics step.
	/// </summary>
	private void OnTriggerStay(Collider other) {
		this.FindTargets();
		this.UpdateSight();
		this.playerMissile = GameObject.FindGameObjectWithTag("PlayerMissile");
		if (playerMissile != null) {
			// The flag limits evasion to at most one random choice per timePilot seconds while a
			// "PlayerMissile"-tagged object exists.
			if (featureBehav == false) {
				featureBehav = true;
				this.CheckBehavTarget(Random.Range(0, 3));
			}
		}
	}

	private IEnumerator FeatureBehavior() {
		yield return new WaitForSeconds(this.timePilot);
		featureBehav = false;
	}

	/// <summary>
	/// One call is one step. With powerEngine 60 and a 0.02 s frame, the speed rises by 1.2; above
	/// maxSpeed it snaps back to maxSpeed.
	/// </summary>
	private void IncreaseSpeed() {
		if (this.flight.airFighterSpeed > this.maxSpeed) {
			this.flight.airFighterSpeed = this.maxSpeed;
		}else {
			this.flight.airFighterSpeed += this.powerEngine * Time.deltaTime;
		}
	}

	/// <summary>
	/// Lowers the speed by a fixed 40 units per second of frame time, or snaps it to minSpeed once
	/// it is below that.
	/// </summary>
	private void DecreaseSpeed() {
		if (this.flight.airFighterSpeed < this.minSpeed) {
			this.flight.airFighterSpeed = this.minSpeed;
		}else {
			this.flight.airFighterSpeed -= 40 * Time.deltaTime;
		}
	}

	private void NormalSpeed() {
		this.flight.airFighterSpeed = this.normalSpeed;
	}

	private void GoToBattleCenter() {
		Vector3 guidePoint = this.patrolDist + directionTurn + this.transform.right * ((Mathf.PerlinNoise(Time.time * this.m_LateralWanderSpeed, this.m_RandomPerlin) * 2f) - 1f) * this.m_LateralWanderDistance;
		Vector3 localPoint = this.transform.InverseTransformPoint(guidePoint);
		this.targetAngleYaw = (float)System.Math.Atan2(localPoint.x, localPoint.z) * 5;
		this.targetAnglePitch = (float)System.Math.Atan2(localPoint.y, localPoint.z) * 5;
		float guideDist = Vector3.Distance(guidePoint, this.transform.position);
		// Within 50 units of the guide point, a new random patrol point is drawn.
		if (guideDist < 50) {
			CreatePatrolTarget();
		}else {
			this.directionTurn = Vector3.zero;
		}
	}

	private void GoToBaseANDEnemy() {
		Vector3 guidePoint = this.baselDist.transform.position + directionTurn + this.transform.right * ((Mathf.PerlinNoise(Time.time * this.m_LateralWanderSpeed, this.m_RandomPerlin) * 2f) - 1f) * this.m_LateralWanderDistance;
		Vector3 localPoint = this.transform.InverseTransformPoint(guidePoint);
		this.targetAngleYaw = (float)System.Math.Atan2(localPoint.x, localPoint.z) * 5;
		this.targetAnglePitch = (float)System.Math.Atan2(localPoint.y, localPoint.z) * 5;
		float guideDist = Vector3.Distance(guidePoint, this.transform.position);
		// This uses a tighter 10-unit radius before CreatePatrolTarget picks the next destination.
		if (guideDist < 10) {
			CreatePatrolTarget();
		}else {
			this.directionTurn = Vector3.zero;
		}
	}

	private void TurnRandomPosition() {
		// Integer ranges: x and z come from -200..99, plus 100, giving -100..199. y comes from
		// 50..99, plus 100, giving 150..199, so the offset always points upward.
		this.directionTurn = new Vector3(Random.Range(-200, 100) + 100, Random.Range(50, 100) + 100, Random.Range(-200, 100) + 100);
	}
}
