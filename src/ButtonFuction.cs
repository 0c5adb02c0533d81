/*
 * Turns Control Freak 2 button input into player motor actions, weapon fire and anti-missile
 * purchases. Start looks up every UI object it needs by scene name. Update polls the named buttons
 * each frame. Presses set flags and releases clear them, and each set flag fires its WeaponLists
 * slot again every frame. Boost and slow disable each other's button while active. Anti-missile
 * use spends coins from GameDataManager. The PlayerMotor.inst and CameraFuctionPlayer.inst
 * singletons must exist before any button is used.
 */
using ControlFreak2;
using UnityEngine;
using GameDataManagment;
using UnityEngine.UI;


public class ButtonFuction : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to run Start claims this; later instances leave it unchanged.
    /// </summary>
    public static ButtonFuction inst;
    public GameDataManager gameData;

    [HideInInspector]
    public TouchButton SlowButtom, BoostButtom, TakeOffButtom, LandingButtom , AntiMissileButton;
    [HideInInspector]
    public GameObject JoySticky, TrackPadAC130;
    [HideInInspector]
    public TouchButtonSpriteAnimator MainWeaponSprite;

    public SolvoVik.WeaponController PlayerWeapon;

    /// <summary>
    /// Serves as the coin price charged by ActiveAntiMissile and as the count that must stay above
    /// zero for a press to act; each release lowers it by one.
    /// </summary>
    public int ammoAntimissile;

    public GameObject mainweaponMultyTex, mainweaponSingleTex;



    bool enabledBoost, enabledSlow;

    /// <summary>
    /// Set on press and cleared on release; Update fires the matching weapon every frame while a
    /// flag is true, so holding a button keeps firing.
    /// </summary>
    bool shootMachinGun,shootMissileGun,shootSecMissileGun,antiMissile,shootFeatureGun;

    public Text AntiMissileCount;

    public  bool MultiPlayer;

    // Use this for initialization
    void Start()
    {
        if (inst == null)
        {
            inst = this;
        }

        // GameObject.Find returns null for a missing or renamed object, so each GetComponent call
        // here throws if its name changes in the scene.
        gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();

        SlowButtom = GameObject.Find("Slow").GetComponent<TouchButton>();
        BoostButtom = GameObject.Find("Boost").GetComponent<TouchButton>();
        TakeOffButtom = GameObject.Find("TakeOff").GetComponent<TouchButton>();
        LandingButtom = GameObject.Find("Landing").GetComponent<TouchButton>();
        MainWeaponSprite = GameObject.Find("MainWeapon-Sprite").GetComponent<TouchButtonSpriteAnimator>();
        AntiMissileButton = GameObject.Find("AntiMissile").GetComponent<TouchButton>();

        AntiMissileCount = GameObject.Find("AntimissileWeaponCoin").GetComponent<Text>();


        JoySticky = GameObject.Find("MainJoyStick-Region");
        TrackPadAC130 = GameObject.Find("AC130GunJoyStick");

        mainweaponMultyTex = GameObject.Find("MainWeapon-Sprite_Multy");
        mainweaponSingleTex = GameObject.Find("MainWeapon-Sprite_Single");
        // With the single-shot sprite hidden, the multi-shot sprite shows auto fire as the
        // starting mode.
        mainweaponSingleTex.SetActive(false);

        // These stay disabled until ActiveTakeOffButton or ActiveLandingButton turns them on.
        TakeOffButtom.enabled = false;
        LandingButtom.enabled = false;     

        // The trackpad is the one lookup allowed to be absent; every other object found above is
        // used without a null check.
        if (TrackPadAC130 != null)
        {
            TrackPadAC130.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CF2Input.GetButtonDown("Boost"))
        {
            activeBoost();
        }

        if (CF2Input.GetButtonUp("Boost"))
        {
            DeActiveBoost();
        }

        if (CF2Input.GetButtonDown("Slow"))
        {
            activeSlow();
        }

        if (CF2Input.GetButtonUp("Slow"))
        {
            DeActiveSlow();
        }

        // Because of else-if, when a press and a release land in the same frame only the press is
        // handled and the flag stays set.
        if (CF2Input.GetButtonDown("MachinGunFire"))
        {
            ActiveShoot();
        }
        else if (CF2Input.GetButtonUp("MachinGunFire"))
        {
            DeActiveShoot();
        }

        if (CF2Input.GetButtonDown("MainWeaponFire"))
        {
            ActiveShootMissile();
        }
        else if (CF2Input.GetButtonUp("MainWeaponFire"))
        {
            DeActiveShootMissile();
        }

        if (CF2Input.GetButtonDown("SecondWeaponFire"))
        {
            ActiveShootSecondMissile();
        }
        else if (CF2Input.GetButtonUp("SecondWeaponFire"))
        {
            DeActiveShootSecondMissile();
        }

        if (CF2Input.GetButtonDown("FeatureWeapon"))
        {
            ActiveShootFetureMissile();
        }
        else if (CF2Input.GetButtonUp("FeatureWeapon"))
        {
            DeActiveShootFeatureMissile();
        }

        // A press is ignored when ammoAntimissile is zero or less, but the release still reaches
        // DeActiveAntiMissile.
        if (CF2Input.GetButtonDown("AntiMissileFire"))
        {
            if (ammoAntimissile >0)
            {
                ActiveAntiMissile();
            }
        }
        else if (CF2Input.GetButtonUp("AntiMissileFire"))
        {
            DeActiveAntiMissile();
        }

        if (CF2Input.GetButtonDown("RightFeature"))
        {
            PlayerMotor.inst.UpFeature();
        }

        if (CF2Input.GetButtonDown("SwichGunPilot"))
        {
            ActiveGunAC130();
        }

        if (CF2Input.GetButtonUp("SwichGunPilot"))
        {
            DeActiveGunAC130();
        }



        // Holding this button selects single shot, and releasing it returns to auto fire.
        if (CF2Input.GetButtonDown("SwichToSA"))
        {
            ActiveSingleShoot();
        }

        if (CF2Input.GetButtonUp("SwichToSA"))
        {
            ActiveAutoShoot();
        }

        if (shootMachinGun)
        {
            // Slots are fixed: 0 uses Shoot, and 1 to 3 use missileShoot, so WeaponLists needs at
            // least four entries.
            PlayerWeapon.WeaponLists[0].Shoot();

            if (MultiPlayer)
            {
            }
        }

        if (shootMissileGun)
        {
            PlayerWeapon.WeaponLists[1].missileShoot();
            if (MultiPlayer)
            {
            }
        }

        if (shootSecMissileGun)
        {
            PlayerWeapon.WeaponLists[2].missileShoot();
            if (MultiPlayer)
            {
            }
        }

        if (shootFeatureGun)
        {
            PlayerWeapon.WeaponLists[3].missileShoot();
            if (MultiPlayer)
            {
            }
        }

        if (antiMissile)
        {
            PlayerWeapon.AntiMissile[0].ShootAntiMissile();
            if (MultiPlayer)
            {
            }
        }

        // For example, Coin 10 with ammoAntimissile 10 switches the toggle off, while Coin 11
        // switches it on.
        if (gameData.Coin <= ammoAntimissile)
        {
            AntiMissileButton.toggle = false;
        }
        else
        {
            AntiMissileButton.toggle = true;
        }
    }

    public void activeBoost()
    {
        // The guard makes repeated presses no-ops, so the motor receives one ActiveBoost per hold.
        if (enabledBoost == false)
        {
            PlayerMotor.inst.ActiveBoost();
            enabledBoost = true;
            // Switching off the slow button's toggle keeps slow from being engaged during boost;
            // DeActiveBoost switches it back on.
            SlowButtom.toggle = false;
            if (MultiPlayer)
            {
            }
       
        }

    }

    public void DeActiveBoost()
    {
        if (enabledBoost)
        {
            PlayerMotor.inst.DeActiveBoost();
            enabledBoost = false;
            SlowButtom.toggle = true;
            // Clears any touches still held on the boost button so it doesn't stay pressed after
            // boost ends.
            BoostButtom.ReleaseAllTouches();
            if (MultiPlayer)
            {
            }
        }

    }

    public void activeSlow()
    {
        if (enabledSlow == false)
        {
            PlayerMotor.inst.ActiveSlow();
            enabledSlow = true;
            BoostButtom.toggle = false;
            if (MultiPlayer)
            {
                
            }

        }
    }

    public void DeActiveSlow()
    {
        if (enabledSlow)
        {
            PlayerMotor.inst.DeActiveSlow();
            enabledSlow = false;
            BoostButtom.toggle = true;
            if (MultiPlayer)
            {
            }
        }
    }

    public void ActiveShoot()
    {
        shootMachinGun = true;
    }
    public void DeActiveShoot()
    {
        shootMachinGun = false;
    }

    public void ActiveShootMissile()
    {
         shootMissileGun = true;
    }

    public void DeActiveShootMissile()
    {
         shootMissileGun = false;
    }

    public void ActiveShootSecondMissile()
    {
        shootSecMissileGun = true;
    }

    public void DeActiveShootSecondMissile()
    {
        shootSecMissileGun = false;
    }

    public void ActiveShootFetureMissile()
    {
        shootFeatureGun = true;
    }

    public void DeActiveShootFeatureMissile()
    {
        shootFeatureGun = false;
    }


    public void ActiveAntiMissile()
    {
     // Example: Coin 5 and ammoAntimissile 3 pass the check, leaving Coin 2 and showing "- 3
     // COIN"; Coin 2 with a cost of 3 only shows the not-enough message.
     if (gameData.Coin >= ammoAntimissile)
     {
            PlayerMotor.inst.DestroyEnemyMissile();
            antiMissile = true;
         // Disabling and re-enabling the text object fires OnEnable on its components again on
         // every use.
         AntiMissileCount.gameObject.SetActive(false);
         AntiMissileCount.gameObject.SetActive(true);
         AntiMissileCount.text = Fa.faConvert("- " + ammoAntimissile + " COIN");
         gameData.Coin -= ammoAntimissile;
        }
        else
        {
                AntiMissileCount.gameObject.SetActive(false);
                AntiMissileCount.gameObject.SetActive(true);
                AntiMissileCount.text = Fa.faConvert("Not Enoght Coin");
        }
    }

    public void DeActiveAntiMissile()
    {
            // This runs on every release, including releases whose press was refused or couldn't
            // be paid for.
            PlayerMotor.inst.NoDestroyEnemyMissile();
            antiMissile = false;
        // Lowering this by one also lowers the next coin price and changes the threshold Update
        // compares Coin against.
        ammoAntimissile--;
    }

    public void LandingAir()
    {
        CameraFuctionPlayer.inst.ActiveLanding();
        PlayerMotor.inst.ActiveLanding();
        // Disabling the button after one use blocks a second landing until ActiveLandingButton
        // re-enables it.
        LandingButtom.enabled = false;

    }

    public void TakeOffAir()
    {
        CameraFuctionPlayer.inst.ActiveTakeOff();
        PlayerMotor.inst.ActiveTakeOff();
        TakeOffButtom.enabled = false;
    }

    public void ActiveTakeOffButton()
    {
           TakeOffButtom.enabled = true;
    }

    public void DeActiveTakeOffButton()
    {
         TakeOffButtom.enabled = false;
    }

    public void ActiveLandingButton()
    {
            LandingButtom.enabled = true;
    }

    public void DeActiveLandingButton()
    {
            LandingButtom.enabled = false;
    }

    public void ActiveGunAC130()
    {
  
           PlayerMotor.inst.AC130Gun();
          // The main joystick and the gun trackpad swap visibility, so only one of them shows at a
          // time.
          JoySticky.gameObject.SetActive(false);
           // The trackpad may be missing from the scene, as Start allows.
           if (TrackPadAC130 != null)
           {
               TrackPadAC130.gameObject.SetActive(true);
           }
    }

    public void DeActiveGunAC130()
    {
  
           PlayerMotor.inst.DeAC130Gun();
           JoySticky.gameObject.SetActive(true);
           if (TrackPadAC130 != null)
           {
               TrackPadAC130.gameObject.SetActive(false);
           }

    }

    public void ActiveAutoShoot()
    {
        // The two sprite objects are always set opposite to each other, so exactly one fire-mode
        // icon is visible.
        PlayerMotor.inst.ActiveAutoShootMain();
        mainweaponMultyTex.SetActive(true);
        mainweaponSingleTex.SetActive(false);
    }


    public void ActiveSingleShoot()
    {
        PlayerMotor.inst.ActiveSingleShootMain();
        mainweaponSingleTex.SetActive(true);
        mainweaponMultyTex.SetActive(false);
    }


}
