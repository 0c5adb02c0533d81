using UnityEngine;

// Presents an AI-controlled aeroplane with varying "personality",
// based on dynamic Perlin noise, for a simple approximation of
// human-controlled flight.

[RequireComponent(typeof(AeroplaneController))]
public class AIFighter : MonoBehaviour
{
    
    //lock ability properties
    public bool lockAbilitybool;
    public float speedLockAbility;
    public float lockAbilityTime;
    private Transform mTrans;
    private GameObject target;
    private float timetolockcount;
    private Vector3 torqueTemp;
    private GameObject EnmeyNear;

    [HideInInspector]
    public Vector3 AimPoint;
    [HideInInspector]
    public GameObject AimObject;

    public string[] TargetTag = new string[] { "Enemy"  };
    public float AimDirection = 0.8f;
    public float DistanceLock = 200f;
    public float minDistanceLock = 50f;

    [SerializeField] private float m_RollSensitivity = .2f;                     // How sensitively the AI uses the roll controls
    [SerializeField] private float m_PitchSensitivity = .5f;                    // How sensitively the AI uses the pitch controls
    [SerializeField] private float m_LateralWanderDistance = 5f;               // The amount of 'wander' the AI has.
    [SerializeField] private float m_LateralWanderSpeed = 0.11f;               // The speed at which the AI wanders.
    [SerializeField] private float m_MaxClimbAngle = 45f;                       // The maximum angle that the AI will attempt to make the plane climb at.
    [SerializeField] private float m_MaxRollAngle = 45f;                        // The maximum angle that the AI will attempt to roll at.
    [SerializeField] private float m_SpeedEffect = 0.01f;                       // This slightly increases the response of the inputs based on the plane's current airspeed (to mimic more critical control at high speed).
    [SerializeField] private float m_TakeoffHeight = 20f;                       // The AI will fly straight and level until reaching this height, then begin to manouvre	
    private GameObject m_Target;                                                // The 'target' that the AI is trying to fly to.
    private AeroplaneController m_AeroplaneController;                              // The aeroplane controller that is used to move the plane.
    private float m_RandomPerlin;                                               // Used for generating pseudo-random values to govern the plane's wandering
    private bool m_TakenOff;                                                    // Determines whether the plane is currently taking off.
    Vector3 positionTargetUp;

    // Use this for initialization
    private void Start()
    {
        m_AeroplaneController = GetComponent<AeroplaneController>();
        // Random row in the Perlin noise field, so each aircraft wanders along its own curve
        // instead of in step with the others.
        m_RandomPerlin = Random.Range(0f, 1f);
    }

    // Called every physics step
    private void FixedUpdate()
    {
        // this is all very simple AI - using the plane's properties to help it reach its goal,
        // and modifying its damping based on speed as well.


        m_Target = GameObject.FindGameObjectWithTag("Player");
        // No player yet, or the player is destroyed: nothing to fly to this step.
        if (m_Target == null)
        {
            return;
        }

        // an AI with little care or variation - just seeks to directly reach a goal some way from
        // it in its vicinity, while wandering a little way to either side while doing so.
       
        var localTarget = transform.InverseTransformPoint(m_Target.transform.position + (transform.right * (Mathf.PerlinNoise(Time.time*m_LateralWanderSpeed, m_RandomPerlin) * 2 - 1) * m_LateralWanderDistance));
        
        // The aim point is the player shifted sideways along this plane's right axis: PerlinNoise
        // returns roughly 0..1, mapped to -1..1, so the shift stays near m_LateralWanderDistance,
        // 5 units by default. Angles below are in radians from the forward axis.
        var targetAngleYaw = Mathf.Atan2(localTarget.x, localTarget.z);
        var targetAnglePitch = -Mathf.Atan2(localTarget.y, localTarget.z);

        // clamp the pitch to the max and min specified.
        targetAnglePitch = Mathf.Clamp(targetAnglePitch, -m_MaxClimbAngle * Mathf.Deg2Rad, m_MaxClimbAngle * Mathf.Deg2Rad);

        // calculate the difference between current pitch and desired pitch
        var changePitch = targetAnglePitch - m_AeroplaneController.PitchAngle;
        // Pitch input is proportional to the remaining error; e.g. 0.4 rad short at sensitivity
        // 0.5 gives 0.2.
        var pitch = changePitch * m_PitchSensitivity;

        // clamp the roll to the max specified
        var targerRoll = Mathf.Clamp(targetAngleYaw, -m_MaxRollAngle*Mathf.Deg2Rad, m_MaxRollAngle*Mathf.Deg2Rad);
        // Roll and yaw stay zero until takeoff height is passed, so only pitch is applied during
        // takeoff.
        float roll = 0f;
        float yaw = 0f;


        // Wait until AI is in the air before controlling the roll/yaw
        // otherwise they tend to target the ground too much.
        if (!m_TakenOff)
        {
            if (m_AeroplaneController.Altitude > m_TakeoffHeight)
            {
                // Never reset in this class, so dropping below the height later keeps roll and yaw
                // active.
                m_TakenOff = true;
            }
        }
        else
        {
            // increase roll input based on how much the plane is already rolled.
            // (this stops the plains from going into death spins / steep rolls)
            yaw = targetAngleYaw;
            // Worked: RollAngle 0.3 rad and target 0.785 rad (45 degrees) give -(0.3 - 0.785) *
            // 0.2 = 0.097, rolling further toward the target angle.
            roll = -(m_AeroplaneController.RollAngle - targerRoll) * m_RollSensitivity;
        }

        // increase the throttle/inputs slightly based on the speed of the plane,
        // to simulate increased response due to increased airflow
        // this is a cheat, but it helps the ai fly more realistically without
        // stalling and pull lots of Gs
        var speedFactor = 1 + (m_AeroplaneController.ForwardSpeed * m_SpeedEffect);

        // At ForwardSpeed 100 and m_SpeedEffect 0.01 the factor is 2, doubling all three inputs.
        roll *= speedFactor;
        pitch *= speedFactor;
        yaw *= speedFactor;

        m_AeroplaneController.Move(roll, pitch, yaw, 100f, false);

       

    }


    public void activeLock()
    {
        lockAbilitybool = true;
        
            

    }

    public void DeactiveLock()
    {
        lockAbilitybool = false;
    }

    void Unlock()
    {
        timetolockcount = Time.time;
        target = null;
        lockAbilitybool = false;
    }


}
