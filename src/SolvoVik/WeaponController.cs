/*
 * Sets up an aircraft's weapons and, for enemy aircraft, its stats for the current wave. Awake
 * gathers the WeaponLauncher and AntiMissileLauncher components under this transform and hands
 * them TargetTag; for enemies it then maps the wave count from GameDataManager onto one of eight
 * tiers and copies that tier's entries from the per-level tables. Start sets tags and crosshair on
 * each launcher, Update keeps each weapon marked active, and the launch and switch methods act on
 * the launcher chosen by CurrentWeapon or CurrentAntiWeapon. ApplyDamage spends the tier's life
 * and calls FlightOnDead once it runs out.
 */
using UnityEngine;

namespace SolvoVik {
	public class WeaponController : MonoBehaviour {

        /// <summary>
        /// Set by the first instance to wake; later instances leave it pointing at that first one.
        /// </summary>
        public static WeaponController inst;
		public WeaponLauncher[] WeaponLists;
		public AntiMissileLauncher[] AntiMissile;
		public int  CurrentWeapon;
		public int  CurrentAntiWeapon;
        public bool ShowCrosshair;
        /// <summary>
        /// Handed to each launcher in Awake and again in Start, so this value replaces the tags set
        /// on the launchers themselves.
        /// </summary>
        public string[] TargetTag = new string[2] { "Enemy","EnemyGround"};
        /// <summary>
        /// These three UI arrays are indexed by CurrentWeapon and touched only when player is true;
        /// each then needs at least as many entries as WeaponLists.
        /// </summary>
        public GameObject[] bulletUiGun;
        public GameObject[] uiGun;
        public GameObject[] crossHiar;
        public bool player;

        // Enemy===================
        public bool enemyAir;
        /// <summary>
        /// Per-level tables read in Awake at indexes 0 to 7 for levels 1 to 8, so with enemyAir set
        /// each must hold at least eight entries.
        /// </summary>
        public int[] scoreList;
        public int[] lifeList;
        public int[] xpList;
        public int[] coinList;
        public float[] speedAir;
        public float[] speedRotationList;
        public int[] attackRateList;
        public float[] distanceAttackList;
        public int[] aiAttackList;

        /// <summary>
        /// Set from GameDataManager and the chosen tier in Awake; when no tier branch runs, the
        /// stat fields below keep their inspector values.
        /// </summary>
        [HideInInspector]
        public int waveCurrent;
        [HideInInspector]
        public int levelEnemy;
        public int attackRate;
        public int scoreEnemy;
        public int lifeEnemy;
        public int xpEnemy;
        public int coinEnemy;
        public float speedAirFighter;
        public float speedRotationAir;
        public float distanceAttack;
        public int aiAttack;
        //=========================
     

        // Use this for initialization
        void Awake () {

            if (inst==null) {
                inst=this;
            }

			
			// Children found here replace the inspector-assigned list; if none are found that
			// array stays as it is. The search also covers this object itself, and each entry gets
			// TargetTag before any Start runs.
			if (transform.GetComponentsInChildren(typeof(WeaponLauncher)).Length>0) {
				WeaponLists=new WeaponLauncher[transform.GetComponentsInChildren(typeof(WeaponLauncher)).Length];
				Component [] components= transform.GetComponentsInChildren(typeof(WeaponLauncher));
				
				for (int i=0;i<components.Length;i++) {
					WeaponLists[i]=components[i].GetComponent<WeaponLauncher>();
					WeaponLists[i].TargetTag=TargetTag;
				}
			}
			
			
			
			if (transform.GetComponentsInChildren(typeof(AntiMissileLauncher)).Length>0) {
				AntiMissile=new AntiMissileLauncher[transform.GetComponentsInChildren(typeof(AntiMissileLauncher)).Length];
				Component [] components= transform.GetComponentsInChildren(typeof(AntiMissileLauncher));
				
				for (int i=0;i<components.Length;i++) {
					AntiMissile[i]=components[i].GetComponent<AntiMissileLauncher>();
					AntiMissile[i].TargetTag=TargetTag;
				}
			}

            if (enemyAir)
            {
                // Example: a value of 20 fails the first two ranges and falls in 19 to 24, giving
                // levelEnemy 3 and index 2 of every table. Values 10 to 18 give level 2 and 65 or
                // more give level 8; a negative value matches no branch and leaves the stats
                // unchanged.
                waveCurrent = GameDataManagment.GameDataManager.Instance.waveMax;
                Debug.Log("WaveCurrent  >>>>>>>>>>>> "+waveCurrent);

                // The single & evaluates both comparisons but gives the same result as && here.
                if (waveCurrent>=0 & waveCurrent<10)
                {
                    levelEnemy = 1;
                    scoreEnemy = scoreList[0];
                    lifeEnemy = lifeList[0];
                    xpEnemy = xpList[0];
                    coinEnemy = coinList[0];
                    speedAirFighter = speedAir[0];
                    speedRotationAir = speedRotationList[0];

                    attackRate = attackRateList[0];
                    distanceAttack = distanceAttackList[0];

                    aiAttack = aiAttackList[0];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 1");
                }
                else if (waveCurrent>=10 && waveCurrent<19)
                {
                    levelEnemy = 2;
                    scoreEnemy = scoreList[1];
                    lifeEnemy = lifeList[1];
                    xpEnemy = xpList[1];
                    coinEnemy = coinList[1];
                    speedAirFighter = speedAir[1];
                    speedRotationAir = speedRotationList[1];

                    attackRate = attackRateList[1];
                    distanceAttack = distanceAttackList[1];

                    aiAttack = aiAttackList[1];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 2");
                }
                else if (waveCurrent >= 19 & waveCurrent < 25)
                {
                    levelEnemy = 3;
                    scoreEnemy = scoreList[2];
                    lifeEnemy = lifeList[2];
                    xpEnemy = xpList[2];
                    coinEnemy = coinList[2];
                    speedAirFighter = speedAir[2];
                    speedRotationAir = speedRotationList[2];

                    attackRate = attackRateList[2];
                    distanceAttack = distanceAttackList[2];

                    aiAttack = aiAttackList[2];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 3");
                }
                else if (waveCurrent >= 25 & waveCurrent < 35)
                {
                    levelEnemy = 4;
                    scoreEnemy = scoreList[3];
                    lifeEnemy = lifeList[3];
                    xpEnemy = xpList[3];
                    coinEnemy = coinList[3];
                    speedAirFighter = speedAir[3];
                    speedRotationAir = speedRotationList[3];

                    attackRate = attackRateList[3];
                    distanceAttack = distanceAttackList[3];

                    aiAttack = aiAttackList[3];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 4");
                }
                else if (waveCurrent >= 35 & waveCurrent < 42)
                {
                    levelEnemy = 5;
                    scoreEnemy = scoreList[4];
                    lifeEnemy = lifeList[4];
                    xpEnemy = xpList[4];
                    coinEnemy = coinList[4];
                    speedAirFighter = speedAir[4];
                    speedRotationAir = speedRotationList[4];

                    attackRate = attackRateList[4];
                    distanceAttack = distanceAttackList[4];

                    aiAttack = aiAttackList[4];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 5");
                }
                else if (waveCurrent >= 42 & waveCurrent < 50)
                {
                    levelEnemy = 6;
                    scoreEnemy = scoreList[5];
                    lifeEnemy = lifeList[5];
                    xpEnemy = xpList[5];
                    coinEnemy = coinList[5];
                    speedAirFighter = speedAir[5];
                    speedRotationAir = speedRotationList[5];

                    attackRate = attackRateList[5];
                    distanceAttack = distanceAttackList[5];

                    aiAttack = aiAttackList[5];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 6");
                }
                else if (waveCurrent >= 50 & waveCurrent < 65)
                {
                    levelEnemy = 7;
                    scoreEnemy = scoreList[6];
                    lifeEnemy = lifeList[6];
                    xpEnemy = xpList[6];
                    coinEnemy = coinList[6];
                    speedAirFighter = speedAir[6];
                    speedRotationAir = speedRotationList[6];

                    attackRate = attackRateList[6];
                    distanceAttack = distanceAttackList[6];

                    aiAttack = aiAttackList[6];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 7");
                }
                else if (waveCurrent >= 65)
                {
                    levelEnemy = 8;
                    scoreEnemy = scoreList[7];
                    lifeEnemy = lifeList[7];
                    xpEnemy = xpList[7];
                    coinEnemy = coinList[7];
                    speedAirFighter = speedAir[7];
                    speedRotationAir = speedRotationList[7];

                    attackRate = attackRateList[7];
                    distanceAttack = distanceAttackList[7];

                    aiAttack = aiAttackList[7];
                    Debug.Log("Enemy --------------------------------------- >>>>>>>>>>>> 8");
                }
            }

        }

        public WeaponLauncher GetCurrentWeapon() {
			
			// Returns null instead of indexing past the end or returning an empty slot.
			if (CurrentWeapon<WeaponLists.Length && WeaponLists[CurrentWeapon]!=null) {
				return WeaponLists[CurrentWeapon];
			}
			return null;
		}
		
		public AntiMissileLauncher GetCurrentAntiWeapon() {
			if (CurrentAntiWeapon<AntiMissile.Length && AntiMissile[CurrentAntiWeapon]!=null) {
				return AntiMissile[CurrentAntiWeapon];
			}
			return null;
		}
		
		// Use this for initialization
		void Start () {
			
			// Both loops need non-null arrays; besides repeating TargetTag they push
			// ShowCrosshair, which Awake does not set.
			for (int i=0;i<WeaponLists.Length;i++) {
				if (WeaponLists[i]!=null) {
					WeaponLists[i].TargetTag=TargetTag;
					WeaponLists[i].ShowCrosshair=ShowCrosshair;
				}
			}
			
			for (int i=0;i<AntiMissile.Length;i++) {
				if (AntiMissile[i]!=null) {
					AntiMissile[i].TargetTag=TargetTag;
					AntiMissile[i].ShowCrosshair=ShowCrosshair;
				}
			}

            if (enemyAir)
            {
                // Only enemy aircraft lose their Animator; other objects keep theirs.
                Destroy(gameObject.GetComponent<Animator>());
            }
        }
		
		// Update is called once per frame
		void Update () {

			// Runs every frame, so a launcher that clears OnActive gets it back on the next
			// Update.
			for (int i=0;i<WeaponLists.Length;i++) {
				if (WeaponLists[i]!=null) {
					WeaponLists[i].OnActive=true;
				}
			}
		}

        public void LaunchWeapon(int index)
        {
			// The index is stored before the range check, so an index past the end still becomes
			// CurrentWeapon and later no-argument launches do nothing until it changes.
			CurrentWeapon=index;
			if (CurrentWeapon<WeaponLists.Length && WeaponLists[index]!= null) {
				WeaponLists[index].Shoot();

            }
        }
		
		public void LaunchAntiWeapon(int index) {
			// As in LaunchWeapon, CurrentAntiWeapon keeps the index even when it fails the check.
			CurrentAntiWeapon=index;
			if (CurrentAntiWeapon<AntiMissile.Length && AntiMissile[index]!=null) {
				AntiMissile[index].ShootAntiMissile();
			}
		}

        public void SwitchWeapon()
        {

			// The outgoing weapon's UI is hidden before the index moves and the new one's shown
			// after, so only the selected weapon's UI stays on.
			if (player) {
				bulletUiGun[CurrentWeapon].SetActive(false);
				uiGun[CurrentWeapon].SetActive(false);
				crossHiar[CurrentWeapon].SetActive(false);
			}
			
			CurrentWeapon++;
			
			// Wraps round: with three weapons, index 2 becomes 3 and resets to 0.
			if (CurrentWeapon>=WeaponLists.Length) {	
				CurrentWeapon=0;
			}
			
			if (player) {
				bulletUiGun[CurrentWeapon].SetActive(true);
				uiGun[CurrentWeapon].SetActive(true);
				crossHiar[CurrentWeapon].SetActive(true);
			}
		}

        public void LaunchWeapon()
        {
            // Fires whichever weapon SwitchWeapon or LaunchWeapon(index) last selected.
            if (CurrentWeapon < WeaponLists.Length && WeaponLists[CurrentWeapon] != null)
            {
				WeaponLists[CurrentWeapon].Shoot();
                Debug.Log("Shootinging22222222");
            }
        }
		
		public void LunchAntiMissile() {
			// Fires whichever launcher LaunchAntiWeapon last selected.
			if (CurrentAntiWeapon<AntiMissile.Length && AntiMissile[CurrentAntiWeapon]!=null) {
				AntiMissile[CurrentAntiWeapon].ShootAntiMissile();
			}
		}

		/// <summary>
		/// A projectile's hit: the life set for this wave runs down, and at none the object dies once.
		/// </summary>
		public void ApplyDamage(int damage) {
			// Example: life 5 and damage 8 leave -3 and trigger OnDead; the next hit stops at this
			// guard. Without a FlightOnDead component life still drops but nothing else happens.
			if (lifeEnemy <= 0) { return; }
			lifeEnemy -= damage;
			if (lifeEnemy <= 0 && GetComponent<AirStrikeKit.FlightOnDead>() != null) {
				GetComponent<AirStrikeKit.FlightOnDead>().OnDead();
			}
		}



    }
}
