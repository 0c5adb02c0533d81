// The game's own pilot of the player's plane. It reads the touch controls (ControlFreak2 stick
// "Horizontal"/"Vertical" and the fire buttons) and flies the plane through its AeroplaneController:
// parked on the runway until ActiveTakeOff, then a scripted take-off roll and climb, stick flying
// (boost, slow, the AC-130 gun orbit), and after ActiveLanding a scripted glide, touchdown and stop,
// which ends the mission (GameController.GameFinished). It is the one caller of CameraFuctionPlayer's
// boost, slow, missile and dogfight zoom and AC-130 camera, of LockAbility's gun lock, and it destroys
// enemy missiles near the plane while the anti-missile is on. ButtonFuction, GameController and the
// cameras call the members below.
using UnityEngine;
using ControlFreak2;
using CodeStage.AntiCheat.ObscuredTypes;
using SolvoVik;

[RequireComponent(typeof(AeroplaneController))]
public class PlayerMotor : MonoBehaviour
{
    public static PlayerMotor inst;

    // The stick this frame after the invert setting, -1..1: roll positive banks right, pitch
    // positive puts the nose down. Zero while the plane is not under stick control.
    [HideInInspector]
    public float RollInput;
    [HideInInspector]
    public float PitchInput;

    // Read from the saved setting "InvertControll"; GameController's invert toggle changes it.
    public bool invertController;

    // True while the plane waits on the runway for its first take-off.
    [HideInInspector]
    public bool firstLunchF4Air;

    public float cruiseThrottle = 0.6f;
    public float boostThrottle = 1f;
    public float slowThrottle = 0.35f;
    public float maxBank = 60f;             // degrees of bank at full stick; the bank turns the plane
    public float maxPitch = 60f;            // degrees of climb or dive at full stick
    public float groundLevel = 0f;          // height of the ground under the mission area
    public float minHeight = 5f;            // lowest height above the ground in flight; lower at spawn means parked
    public float takeOffSpeed = 50f;        // speed at which the take-off roll lifts the nose
    public float climbAngle = 15f;          // degrees of climb after take-off
    public float takeOffHeight = 40f;       // height above the ground where the take-off hands over to the stick
    public float glideAngle = 20f;          // degrees of descent on landing
    public float flareHeight = 5f;          // height above the runway where the descent flattens
    public float orbitBank = 30f;           // degrees of right bank while the AC-130 gun is manned
    public float antiMissileRange = 300f;   // enemy missiles closer than this go while the anti-missile is on

    private enum FlightState { Parked, TakingOff, Flying, Landing, Landed }

    private FlightState state = FlightState.Flying;
    private AeroplaneController aeroplane;
    private LockAbility lockAbility;
    private WeaponController weapons;
    private float runwayHeight;
    private bool boost;
    private bool slow;
    private bool ac130;
    private bool destroyEnemyMissile;
    private bool featureShown;
    private int mainWeaponBullets = 1;
    private bool mainFireHeld;
    private bool secondFireHeld;
    private bool featureFireHeld;
    private bool missileZoom;
    private bool dogFight;
    private bool finished;

    void Awake()
    {
        inst = this;
        aeroplane = GetComponent<AeroplaneController>();
        if (aeroplane == null)
        {
            aeroplane = gameObject.AddComponent<AeroplaneController>();
        }
        invertController = ObscuredPrefs.GetInt("InvertControll") == 1;
    }

    void Start()
    {
        lockAbility = GetComponent<LockAbility>();
        weapons = GetComponentInChildren<WeaponController>();
        WeaponLauncher mainWeapon = MainWeapon();
        if (mainWeapon != null)
        {
            mainWeaponBullets = mainWeapon.NumBullet;
        }

        // A plane placed on the ground waits for take-off; one placed in the air flies at once.
        if (transform.position.y <= groundLevel + minHeight)
        {
            state = FlightState.Parked;
            firstLunchF4Air = true;
            runwayHeight = transform.position.y;
            aeroplane.ForwardSpeed = 0f;
        }
        else
        {
            state = FlightState.Flying;
            runwayHeight = groundLevel;
            aeroplane.ForwardSpeed = aeroplane.maxSpeed * cruiseThrottle;
        }
    }

    void OnDestroy()
    {
        if (inst == this)
        {
            inst = null;
        }
    }

    void Update()
    {
        if (state == FlightState.Flying && !ac130)
        {
            RollInput = CF2Input.GetAxis("Horizontal");
            float vertical = CF2Input.GetAxis("Vertical");
            PitchInput = invertController ? -vertical : vertical;
        }
        else
        {
            RollInput = 0f;
            PitchInput = 0f;
        }

        // Firing the gun locks the aim assist on the enemy ahead and lets it turn the plane.
        if (lockAbility != null)
        {
            if (CF2Input.GetButtonDown("MachinGunFire"))
            {
                lockAbility.activeLock();
                lockAbility.zoomMachingun();
            }
            if (CF2Input.GetButtonUp("MachinGunFire"))
            {
                lockAbility.DezoomMachingun();
            }
        }

        // The camera closes in while a missile button is held, and for a dogfight while the aim
        // assist holds a target.
        mainFireHeld = Held("MainWeaponFire", mainFireHeld);
        secondFireHeld = Held("SecondWeaponFire", secondFireHeld);
        featureFireHeld = Held("FeatureWeapon", featureFireHeld);
        bool zoom = mainFireHeld || secondFireHeld || featureFireHeld;
        if (zoom != missileZoom && Cam != null)
        {
            if (zoom)
            {
                Cam.ActiveMissileZoom();
            }
            else
            {
                Cam.DeActiveMissileZoom();
            }
        }
        missileZoom = zoom;

        bool fight = lockAbility != null && lockAbility.lockAbilitybool && lockAbility.zoomGunStep;
        if (fight != dogFight && Cam != null)
        {
            if (fight)
            {
                Cam.ActiveDogFightZoom();
            }
            else
            {
                Cam.DeActiveDogFightZoom();
            }
        }
        dogFight = fight;
    }

    void FixedUpdate()
    {
        switch (state)
        {
            case FlightState.Parked:
            case FlightState.Landed:
                aeroplane.Move(0f, 0f, 0f, 0f, true);
                break;
            case FlightState.TakingOff:
                TakeOffStep();
                break;
            case FlightState.Flying:
                FlyStep();
                break;
            case FlightState.Landing:
                LandingStep();
                break;
        }

        if (destroyEnemyMissile)
        {
            DestroyMissilesNear();
        }
    }

    private void TakeOffStep()
    {
        // Level on the runway until the speed is reached, then climb away.
        float pitch = aeroplane.ForwardSpeed < takeOffSpeed ? PitchTo(0f) : PitchTo(-climbAngle);
        aeroplane.Move(BankTo(0f), pitch, 0f, 1f, false);
        if (transform.position.y >= groundLevel + takeOffHeight)
        {
            state = FlightState.Flying;
            firstLunchF4Air = false;
        }
    }

    private void FlyStep()
    {
        // While the aim assist has a target it steers the plane itself this step.
        if (lockAbility != null && lockAbility.lockAbilitybool && lockAbility.zoomGunStep)
        {
            return;
        }

        float roll;
        float pitch;
        if (ac130)
        {
            // The gunner has the controls: the plane circles to the right, level.
            roll = BankTo(orbitBank);
            pitch = PitchTo(0f);
        }
        else
        {
            // The stick sets the bank and the climb or dive; let go, the plane levels out.
            roll = BankTo(RollInput * maxBank);
            pitch = PitchTo(PitchInput * maxPitch);
        }

        if (transform.position.y < groundLevel + minHeight)
        {
            Vector3 position = transform.position;
            position.y = groundLevel + minHeight;
            transform.position = position;
            if (aeroplane.PitchAngle > 0f || pitch > 0f)
            {
                pitch = PitchTo(-climbAngle);
            }
        }

        float throttle = boost ? boostThrottle : (slow ? slowThrottle : cruiseThrottle);
        aeroplane.Move(roll, pitch, 0f, throttle, slow);
    }

    private void LandingStep()
    {
        float height = transform.position.y - runwayHeight;
        if (height > flareHeight)
        {
            aeroplane.Move(BankTo(0f), PitchTo(glideAngle), 0f, slowThrottle, true);
        }
        else if (height > 0f)
        {
            aeroplane.Move(BankTo(0f), PitchTo(glideAngle * 0.3f), 0f, slowThrottle, true);
        }
        else
        {
            // On the runway: roll out to a stop, which ends the mission.
            Vector3 position = transform.position;
            position.y = runwayHeight;
            transform.position = position;
            aeroplane.Move(BankTo(0f), PitchTo(0f), 0f, 0f, true);
            if (aeroplane.ForwardSpeed < 1f)
            {
                state = FlightState.Landed;
                FinishMission();
            }
        }
    }

    // Pitch input that brings the nose to angle degrees (positive below the horizon).
    private float PitchTo(float angle)
    {
        return Mathf.Clamp((angle * Mathf.Deg2Rad - aeroplane.PitchAngle) * 2f, -1f, 1f);
    }

    // Roll input that brings the bank to angle degrees (positive right wing down).
    private float BankTo(float angle)
    {
        return Mathf.Clamp((angle * Mathf.Deg2Rad - aeroplane.RollAngle) * 2f, -1f, 1f);
    }

    private void FinishMission()
    {
        if (finished)
        {
            return;
        }
        finished = true;
        GameController gameController = (GameController)FindObjectOfType(typeof(GameController));
        // A story mission may already have ended with its last wave.
        if (gameController != null && !(gameController.gameOverPanel != null && gameController.gameOverPanel.activeSelf))
        {
            gameController.GameFinished();
        }
    }

    // A missile is a projectile whose targets include this plane's tag and that another object fired.
    private void DestroyMissilesNear()
    {
        DamageBase[] projectiles = FindObjectsOfType<DamageBase>();
        for (int i = 0; i < projectiles.Length; i++)
        {
            DamageBase projectile = projectiles[i];
            if (projectile.Owner == gameObject || projectile.TargetTag == null)
            {
                continue;
            }
            if (System.Array.IndexOf(projectile.TargetTag, gameObject.tag) < 0)
            {
                continue;
            }
            if (Vector3.Distance(projectile.transform.position, transform.position) <= antiMissileRange)
            {
                Destroy(projectile.gameObject);
            }
        }
    }

    private bool Held(string button, bool held)
    {
        if (CF2Input.GetButtonDown(button))
        {
            return true;
        }
        if (CF2Input.GetButtonUp(button))
        {
            return false;
        }
        return held;
    }

    private CameraFuctionPlayer Cam
    {
        get { return CameraFuctionPlayer.inst; }
    }

    private WeaponLauncher MainWeapon()
    {
        if (weapons != null && weapons.WeaponLists != null && weapons.WeaponLists.Length > 1)
        {
            return weapons.WeaponLists[1];
        }
        return null;
    }

    // The feature of the plane (nozzles, open weapon bay) shows or hides, as in the hangar.
    public void UpFeature()
    {
        featureShown = !featureShown;
        Animator animator = GetComponentInChildren<Animator>();
        if (animator != null)
        {
            animator.SetInteger("FeatureAir", featureShown ? -1 : 1);
            animator.SetInteger("MissileFeature", featureShown ? -1 : 1);
        }
    }

    public void ActiveBoost()
    {
        boost = true;
        slow = false;
        aeroplane.zoomFovBoost = true;
        if (Cam != null)
        {
            Cam.ActiveBoost();
        }
    }

    public void DeActiveBoost()
    {
        boost = false;
        aeroplane.zoomFovBoost = false;
        if (Cam != null)
        {
            Cam.DeActiveBoost();
        }
    }

    public void ActiveSlow()
    {
        slow = true;
        boost = false;
        aeroplane.zoomFovBoost = false;
        if (Cam != null)
        {
            Cam.ActiveSlow();
        }
    }

    public void DeActiveSlow()
    {
        slow = false;
        if (Cam != null)
        {
            Cam.DeActiveSlow();
        }
    }

    public void DestroyEnemyMissile()
    {
        destroyEnemyMissile = true;
    }

    public void NoDestroyEnemyMissile()
    {
        destroyEnemyMissile = false;
    }

    public void ActiveLanding()
    {
        if (state == FlightState.Flying)
        {
            state = FlightState.Landing;
            boost = false;
            slow = false;
            aeroplane.zoomFovBoost = false;
        }
    }

    public void ActiveTakeOff()
    {
        if (state == FlightState.Parked)
        {
            state = FlightState.TakingOff;
        }
    }

    public void AC130Gun()
    {
        ac130 = true;
        if (Cam != null)
        {
            Cam.ActiveGunAC130();
        }
    }

    public void DeAC130Gun()
    {
        ac130 = false;
        if (Cam != null)
        {
            Cam.DeActiveGunAC130();
        }
    }

    // The main weapon fires its full salvo per shot.
    public void ActiveAutoShootMain()
    {
        WeaponLauncher mainWeapon = MainWeapon();
        if (mainWeapon != null)
        {
            mainWeapon.NumBullet = mainWeaponBullets;
        }
    }

    // The main weapon fires one missile per shot.
    public void ActiveSingleShootMain()
    {
        WeaponLauncher mainWeapon = MainWeapon();
        if (mainWeapon != null)
        {
            mainWeapon.NumBullet = 1;
        }
    }
}
