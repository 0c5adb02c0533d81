/*
 * Drives a timed target lock for an aircraft. Each physics step casts a ray forward to set
 * AimPoint, and while lockAbilitybool is on, scans objects carrying the m_Target tags for ones
 * ahead and within DistanceLock, then narrows the camera and steers through AeroplaneController
 * toward them with Perlin wander and clamped pitch and roll. activeLock turns the lock on and
 * UnlockLockAbility ends it after lockAbilityTime; a target leaving range or the cone ends it
 * early through Unlock. Both record timetolockcount, which blocks new targets until
 * lockAbilityTime has passed. OnGUI draws a reticle easing toward AimPoint.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PlayerMotor))]
public class LockAbility : MonoBehaviour
{
    /// <summary>
    /// Tags searched for lock targets; every tag is scanned each physics step while the lock is on.
    /// </summary>
    public string[] m_Target = new string[] { "Enemy" };
    /// <summary>
    /// Minimum dot product between the forward axis and the direction to a target; 0.8 admits
    /// targets within about 37 degrees of straight ahead.
    /// </summary>
    public float AimDirection = 0.8f;
    public float DistanceLock = 200f;
    public float minDistanceLock = 50f;
    public float speedCam = 0.125f;
    public float speedLockAbility;
    /// <summary>
    /// Used as the raycast length and as the fallback aim distance when nothing is hit.
    /// </summary>
    public int MaxAimRange = 10000;
    public static LockAbility inst;
    public bool lockAbilitybool;
    private GameObject EnmeyNear;
    public float lockAbilityTime;
    Transform mTrans;
    public Transform playerTransform;
    public Transform Weapon;
    public Vector3 zoomShoting;
    public Transform MainCamera;

    public Camera maincameraPlayer;
    public float TargetFOV;
    public float SpeedFov;
    public float swaySen;
    GameObject target;
    /// <summary>
    /// Time.time of the last unlock; new targets are refused until lockAbilityTime has passed since
    /// it.
    /// </summary>
    float timetolockcount;
    Vector3 torqueTemp;
    [HideInInspector]
    public Vector3 AimPoint;
    [HideInInspector]
    public GameObject AimObject; 
	[HideInInspector]
    public bool zoomGun;
    [HideInInspector]
    public bool zoomGunStep;
	public bool zoomFovBoostCam;


    [SerializeField]
    private float m_RollSensitivity = 0.2f;               // How sensitive the roll is to rolling the vehicle
    [SerializeField]
    private float m_PitchSensitivity = 0.5f;              // How sensitive the pitch is to changing the vehicles pitch
    [SerializeField]
    private float m_LateralWanderDistance = 5f;           // How much the vehicle will follow the target laterally (left and right)
    [SerializeField]
    private float m_LateralWanderSpeed = 0.11f;           // The speed of lateral wandering
    [SerializeField]
    private float m_MaxClimbAngle = 45f;                  // The max angle the vehicle will attempt to climb at
    [SerializeField]
    private float m_MaxRollAngle = 45f;                   // The max angle the vehicle wil attempt to use when strafing
    [SerializeField]
    private float m_SpeedEffect = 0.01f;                  // The effect the forward speed of the vehicle has on the steering
    [SerializeField]
    private float m_TakeoffHeight = 20f;                  // How high the vehicle must get from the ground before it will take off
    AeroplaneController m_AeroplaneController;
    float m_RandomPerlin;                                 // Used for adding random roll
    bool m_TakenOff;              
	public Texture2D LockAbilityTex;
    public bool ShowLockAbility = false;
    Vector2 pivotPointTex;
    public float sizeLockTex = 2f;
    Vector2 scaleLockTex = new Vector2(2f, 2f);
	private Vector3 positionTargetUp;
    private Vector3 LockAbilityGuiPos;

    // Use this for initialization
    void Start()
    {
        // Is null when the object has no AeroplaneController, and the steering code then throws.
        m_AeroplaneController = GetComponent<AeroplaneController>();
        m_RandomPerlin = Random.Range(0f, 1f);

        // Assigned on every Start, so the last instance to start is the one other scripts reach.
        inst = this;
    }

    /// <summary>
    /// Updates AimPoint and AimObject each step; on a miss AimPoint lies MaxAimRange units ahead,
    /// 10000 with the default.
    /// </summary>
    void rayAiming()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, MaxAimRange))
        {
            AimPoint = hit.point;
            AimObject = hit.collider.gameObject;
        }
        else
        {
            AimPoint = transform.position + transform.forward * MaxAimRange;
            AimObject = null;
        }
    }

    void FixedUpdate()
    {
        // Needs an object named "Player" with an AeroplaneController; the search runs every
        // physics step.
        zoomFovBoostCam = GameObject.Find("Player").GetComponent<AeroplaneController>().zoomFovBoost;

        rayAiming();

        if (lockAbilitybool == true)
        {
            for (int k = 0; k < m_Target.Length; k++)
            {
                if (GameObject.FindGameObjectsWithTag(m_Target[k]).Length > 0)
                {
                    GameObject[] enemy = GameObject.FindGameObjectsWithTag(m_Target[k]);
                    // Running nearest distance, reset for each tag, so candidates are compared
                    // only with earlier ones of the same tag.
                    float distanceToEnemy = int.MaxValue;

                    for (int i = 0; i < enemy.Length; i++)
                    {
                        // Skips destroyed objects in the array.
                        if (enemy[i])
                        {
                            Vector3 direction = (enemy[i].transform.position - transform.position).normalized;
                            float dot = Vector3.Dot(direction, transform.forward);
                            float distance = Vector3.Distance(enemy[i].transform.position, transform.position);


                            // A candidate must be inside the cone, within DistanceLock, nearer
                            // than earlier candidates of this tag, and past the cooldown. Example:
                            // lockAbilityTime 3 and an unlock at Time.time 10 mean no target is
                            // taken before 13. Each candidate that passes becomes target and runs
                            // the steering below, so one step can steer more than once.
                            if ((dot >= AimDirection) && DistanceLock > distance && distanceToEnemy > distance && timetolockcount + lockAbilityTime < Time.time)
                            {
                                distanceToEnemy = distance;
                                target = enemy[i];

                                if (zoomGun == true)
                                {
                                    if (target)
                                    {
                                        float distanceTarget = Vector3.Distance(transform.position, target.transform.position);


                                        Vector3 directionTarget = (target.transform.position - transform.position).normalized;
                                        float dotTarget = Vector3.Dot(direction, transform.forward);

                                        // Turns the plane toward the target at speedLockAbility
                                        // per second of frame time; zoomGun is set by
                                        // zoomMachingun.
                                        if (distanceTarget < DistanceLock || dot >= AimDirection)
                                        {
                                            Quaternion rotationZoom = Quaternion.LookRotation(target.transform.position - transform.position);
                                            transform.rotation = Quaternion.Lerp(transform.rotation, rotationZoom, Time.deltaTime * speedLockAbility);
                                        }
                                        else
                                        {
                                            zoomGun = false;
                                            lockAbilitybool = false;
                                        }
                                    }
                                }

                                Debug.Log("22222in ejraa mishee azizam ...");
                                // Eases the view toward TargetFOV while a target is held.
                                maincameraPlayer.fieldOfView = Mathf.Lerp(maincameraPlayer.fieldOfView, TargetFOV, SpeedFov * Time.deltaTime);
                                zoomGunStep = true;

                                // PerlinNoise gives about 0 to 1, remapped to -1 to 1 and scaled
                                // by m_LateralWanderDistance, so with 5 the aim point drifts up to
                                // 5 units sideways; m_RandomPerlin keeps instances from drifting
                                // in step.
                                Vector3 aimingAt = target.transform.position + transform.right *
                                    (Mathf.PerlinNoise(Time.time * m_LateralWanderSpeed, m_RandomPerlin) * 2 - 1) * m_LateralWanderDistance;
                                Vector3 localAimingAt = transform.InverseTransformPoint(aimingAt);

                                // Clamp the roll and pitch angles so that the plane doesn't do anything too jerky:
                                float targetRollAngle = Mathf.Atan2(localAimingAt.x, localAimingAt.z);
                                // Atan2 yields radians, so the degree limits are converted; 45
                                // degrees clamps to about 0.785 either way.
                                float targetPitchAngle = -Mathf.Atan2(localAimingAt.y, localAimingAt.z);

                                targetPitchAngle = Mathf.Clamp(targetPitchAngle, -m_MaxClimbAngle * Mathf.Deg2Rad, m_MaxClimbAngle * Mathf.Deg2Rad);
                                float pitchError = targetPitchAngle - m_AeroplaneController.PitchAngle;
                                float pitch = pitchError * m_PitchSensitivity;

                                // Clamp the roll
                                float clampedRollAngle = Mathf.Clamp(targetRollAngle, -m_MaxRollAngle * Mathf.Deg2Rad, m_MaxRollAngle * Mathf.Deg2Rad);
                                // Before takeoff only pitch steers; yaw and roll stay 0.
                                float yaw = 0;
                                float roll = 0;

                                // If we are not taken off, we need to make sure that we do so to avoid ground collisions
                                if (!m_TakenOff)
                                {
                                    // Once Altitude exceeds m_TakeoffHeight the flag stays set for
                                    // this component's life.
                                    if (m_AeroplaneController.Altitude > m_TakeoffHeight)
                                    {
                                        m_TakenOff = true;
                                    }
                                }
                                else
                                {
                                    yaw = targetRollAngle;  // Use the roll to yaw if the vehicle is in the air. This makes the vehicle more fun and dynamic to fly.
                                    roll = -(m_AeroplaneController.RollAngle - clampedRollAngle) * m_RollSensitivity;  // Apply the roll
                                }

                                // Work out the speed factor and apply any extra pitch and roll based on speed. The faster the vehicle is going, 
                                // the more it will pitch and roll based on the input values
                                float speedFactor = 1 + (m_AeroplaneController.ForwardSpeed * m_SpeedEffect);
                                // Example: ForwardSpeed 100 with m_SpeedEffect 0.01 gives
                                // speedFactor 2, doubling all three inputs.
                                roll *= speedFactor;
                                pitch *= speedFactor;
                                yaw *= speedFactor;
                                m_AeroplaneController.Move(roll, pitch, yaw, 0.3f, true);
                            }
                        }
                    }

                }

            }// end if
        }
        // With no lock active the view eases toward 80 during boost and 60 otherwise, at a lerp
        // rate of one per second.
        if (zoomFovBoostCam)
	{
            if (!lockAbilitybool)
            {
                maincameraPlayer.fieldOfView = Mathf.Lerp(maincameraPlayer.fieldOfView, 80, 1 * Time.deltaTime);
            }
	}
	else if (!zoomFovBoostCam)
	{
            if (!lockAbilitybool)
            {
                maincameraPlayer.fieldOfView = Mathf.Lerp(maincameraPlayer.fieldOfView, 60, 1 * Time.deltaTime);
            }
	}

        // Runs after the scan: a held target that leaves range or the cone is dropped, the view
        // eases toward 60, and the cooldown starts from now.
        if (target)
        {
            float distance = Vector3.Distance(transform.position, target.transform.position);

            Vector3 direction = (target.transform.position - transform.position).normalized;
            float dot = Vector3.Dot(direction, transform.forward);

            if ((distance > DistanceLock || dot <= AimDirection))
            {
                maincameraPlayer.fieldOfView = Mathf.Lerp(maincameraPlayer.fieldOfView, 60, SpeedFov * Time.deltaTime);
                Unlock();
                zoomGunStep = false;
                Debug.Log("33333in ejraa mishee azizam ...");
            }
        }

    }
    void OnGUI()
    {
        // OnGUI can run several times per frame; the reticle is drawn only while the lock is on.
        if (lockAbilitybool == true)
        {
            DrawLockAbility();
            GUIUtility.ScaleAroundPivot(scaleLockTex, pivotPointTex);
            scaleLockTex += new Vector2(1, 1);
        }

    }
    void DrawLockAbility()
    {
        Vector3 positionTarget = maincameraPlayer.WorldToScreenPoint(AimPoint);

        // Moves a fifth of the remaining gap each call, so a 100-pixel gap closes by 20, then 16,
        // easing the reticle toward AimPoint.
        LockAbilityGuiPos += (positionTarget - LockAbilityGuiPos) / 5f;
        pivotPointTex = new Vector2(Screen.width / 2, Screen.height / 2);

        if (LockAbilityTex)
            GUI.DrawTexture(new Rect(LockAbilityGuiPos.x, Screen.height - LockAbilityGuiPos.y, 100f, 100f), LockAbilityTex);
    }

    public void activeLock()
    {
        lockAbilitybool = true;
        // A new activation restarts the unlock time.
        StopCoroutine("UnlockLockAbility");
        StartCoroutine("UnlockLockAbility");
    }

    public void DeactiveLock()
    {
        lockAbilitybool = false;
    }
    /// <summary>
    /// Starts the cooldown from the current time and clears the lock; the caller in FixedUpdate
    /// clears zoomGunStep.
    /// </summary>
    void Unlock()
    {
        timetolockcount = Time.time;
        target = null;
        lockAbilitybool = false;
        zoomGun = false;
    }
    /// <summary>
    /// Ends any lock lockAbilityTime seconds after activation, recording the same cooldown start as
    /// Unlock and also clearing zoomGunStep.
    /// </summary>
    IEnumerator UnlockLockAbility()
    {

        yield return new WaitForSeconds(lockAbilityTime);
        timetolockcount = Time.time;
        target = null;
        lockAbilitybool = false;
        zoomGun = false;
        zoomGunStep = false;
    }
    /// <summary>
    /// zoomGun enables the rotation toward the target during the scan.
    /// </summary>
    public void zoomMachingun()
    {
        zoomGun = true;
    }
    public void DezoomMachingun()
    {
        zoomGun = false;
    }

}
