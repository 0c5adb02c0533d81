// The game's own flight model of a plane, driven by its pilot (PlayerMotor from the touch controls,
// LockAbility's aim assist, AIFighter). Move turns the plane by roll, pitch and yaw rates, adds the
// heading change of a banked turn, and brings the forward speed toward a target set by the throttle
// (lowered by the air brakes); the plane then moves along its nose, through its Rigidbody's velocity
// when it has one, else through its transform. Angles are in radians: PitchAngle is positive nose
// down, RollAngle positive banked right, as positive pitch and roll inputs turn the plane.
using UnityEngine;

public class AeroplaneController : MonoBehaviour
{
    public float maxSpeed = 120f;            // speed at full throttle
    public float acceleration = 0.5f;        // share of the gap to the target speed closed per second
    public float airBrakeEffect = 0.7f;      // target speed factor while the air brakes are out
    public float rollRate = 90f;             // degrees per second at full roll input
    public float pitchRate = 60f;            // degrees per second at full pitch input
    public float yawRate = 30f;              // degrees per second at full yaw input
    public float bankedTurnRate = 45f;       // degrees of heading per second at a 90 degree bank

    // Set while the pilot boosts; LockAbility widens the camera's view with it.
    [HideInInspector]
    public bool zoomFovBoost;

    private Rigidbody body;

    public float ForwardSpeed { get; set; }

    public float Altitude
    {
        get { return transform.position.y; }
    }

    public float PitchAngle
    {
        get { return -Mathf.Asin(Mathf.Clamp(transform.forward.y, -1f, 1f)); }
    }

    public float RollAngle
    {
        get { return Mathf.Atan2(-transform.right.y, transform.up.y); }
    }

    void Awake()
    {
        body = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Inputs run from -1 to 1 (throttle 0 to 1) and act over this step's Time.deltaTime, so the
    /// pilot calls it once a (fixed) step.
    /// </summary>
    public void Move(float roll, float pitch, float yaw, float throttle, bool airBrakes)
    {
        float dt = Time.deltaTime;
        roll = Mathf.Clamp(roll, -1f, 1f);
        pitch = Mathf.Clamp(pitch, -1f, 1f);
        yaw = Mathf.Clamp(yaw, -1f, 1f);
        throttle = Mathf.Clamp01(throttle);

        float targetSpeed = maxSpeed * throttle * (airBrakes ? airBrakeEffect : 1f);
        ForwardSpeed = Mathf.Lerp(ForwardSpeed, targetSpeed, acceleration * dt);

        // Positive pitch turns about the right axis (nose down), positive yaw about the up axis
        // (nose right), positive roll against the forward axis (right wing down).
        transform.Rotate(pitch * pitchRate * dt, yaw * yawRate * dt, -roll * rollRate * dt);

        // A banked plane turns toward the lowered wing.
        transform.Rotate(0f, Mathf.Sin(RollAngle) * bankedTurnRate * dt, 0f, Space.World);

        if (body != null)
        {
            body.velocity = transform.forward * ForwardSpeed;
        }
        else
        {
            transform.position = transform.position + transform.forward * (ForwardSpeed * dt);
        }
    }
}
