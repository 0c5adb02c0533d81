/*
 * Fires missiles from a rotating set of launch points when ShootAntiMissile is called, and handles
 * reloading in Update. A shot spends one round, then spawns an optional muzzle flash, NumBullet
 * missiles tagged with Owner and TargetTag and pushed by force, an optional ejected shell and a
 * random gun sound. Update runs only while OnActive: it fades the spin each shot gives the torque
 * objects and runs the reload cycle. A reload starts when the clip is empty and reserve remains,
 * and after ReloadTime it refills the clip from the reserve, updates ammoText and saves gameData.
 */
using UnityEngine;
using GameDataManagment;
using UnityEngine.UI;

namespace SolvoVik {
	[RequireComponent (typeof(AudioSource))]
	public class AntiMissileLauncher : WeaponBase{
		
		
		/// <summary>
		/// Set in Awake, so with several launchers it refers to whichever awoke last.
		/// </summary>
		public static AntiMissileLauncher inst;
		
		
		
		public GameDataManager gameData;
		public bool OnActive = false;
		public Texture2D Icon;
		public float FireRate = 0.1f;
		public float Spread = 1;
		public float ForceShoot = 8000;
		public int NumBullet = 1;
		public int Ammo = 10;
		/// <summary>
		/// Acts as the reserve: each reload subtracts the loaded rounds unless InfinityAmmo is set.
		/// </summary>
		public int AmmoMax = 10; // max ammo in spped
		/// <summary>
		/// Rounds loaded per reload; cut down to the reserve when the reserve is smaller, and it
		/// keeps that lower value afterwards.
		/// </summary>
		public int AmmoKeper = 10; // max amm
		public float ReloadTime = 1; //time to reaod each clip
		public Transform []  MissileOuter;
		public GameObject Missile;
		public bool antiMissile = true;
		
		
		
		public Transform rootObj;
		public bool ShowHUD = true;
		public Text ammoText;
		
		
		//Infinity Ammo
		public bool InfinityAmmo = false;
		public bool ShowCrosshair = true;
		public Texture2D CrosshairTexture;
		public Texture2D TargetLockOnTexture;
		public Texture2D TargetLockedTexture;
		
		public int MaxAimRange = 10000;
		public float DistanceLock = 200;  // distance to crosshair that can locked on target
		public float TimeToLock = 2; //  delay after locked
		public float AimDirection = 0.8f; // REQUITE  forward direvtion 0-1( 0 is any direction 1 is forward)
		
		public bool Seeker = false; // aim contain seeker
		
		// Shell System
		public GameObject Shell;
		public Transform []  ShellOuter;
		public float ShellLifeTime = 4;
		public int ShellOutForce = 300;
		
		//Muzzle
		public GameObject Muzzle;
		public float MuzzleLifeTime = 2;
		
		public float shake = 0.5f;  // Camera shake
		
		//Audio
		public AudioClip[]  SoundGun;
		public AudioClip SoundReloading;
		public AudioClip SoundReloaded;
		
		public float gunCrosshairPositionOffset = 20;
		
		
		[HideInInspector]
		public bool Reloading = false;
		[HideInInspector]
		public float ReloadingProcess = 0; // process 0-1
		
		
		[HideInInspector]
		public Vector3 AimPoint = Vector3.zero;
		[HideInInspector]
		public GameObject AimObject;
		
		
		/// <summary>
		/// Shots are refused until Time.time passes this value.
		/// </summary>
		float nextFireTime = 0;
		Vector3 torqueTemp = Vector3.zero;
		Vector3 torque1Temp = Vector3.zero;
		/// <summary>
		/// Index of the next MissileOuter to fire from, wrapping back to 0 after the last one.
		/// </summary>
		int currentOuter = 0;
		float reloadTimeTemp = 0;
		AudioSource audioSource;
		
		
		void Awake() {
			inst = this;
		}
		
		
		
		// Use this for initialization
		void Start () {
			
			
			// Without an assigned Owner, the root object owns the missiles and lends them its
			// velocity.
			if(!Owner ) {
				Owner = transform.root.gameObject;
			}
			if(!audioSource) {
				audioSource = GetComponent<AudioSource>();
				
				if(!audioSource ) {
					gameObject.AddComponent <AudioSource>();
				}
			}
		}
		
		// Update is called once per frame
		void Update () {
			
			if(OnActive) {
				
				// Lerping toward zero by deltaTime shrinks the spin a little each frame, so the
				// kick from a shot fades out.
				if(TorqueObject) {
					TorqueObject.transform.Rotate(torqueTemp * Time.deltaTime);
					torqueTemp = Vector3.Lerp(torqueTemp ,Vector3.zero, Time.deltaTime);
				}
				if(Torque1Object) {
					Torque1Object.transform.Rotate(torque1Temp * Time.deltaTime);
					torque1Temp = Vector3.Lerp(torque1Temp ,Vector3.zero, Time.deltaTime);
				}
				
					if(Reloading) {
						
						// With a reserve of 25 and a clip of 10, reloads load 10 (reserve 15),
						// then 10 (reserve 5), then the clip is clamped to 5 and the reserve
						// reaches 0.
						if(AmmoMax <= AmmoKeper) {
							AmmoKeper = AmmoMax;
						}

						if(Time.time > reloadTimeTemp + ReloadTime) {
							Reloading = false;
							
							
							if(SoundReloaded &&  audioSource) {
								audioSource.PlayOneShot(SoundReloaded);
							}
							
							Ammo = AmmoKeper;
							ammoText.text = Ammo.ToString();
							
							// The reserve is only drawn down and saved when ammo is finite.
							if(InfinityAmmo == false) {
								AmmoMax = AmmoMax - AmmoKeper;
								
								//Save Data
								gameData.Save();
							}
						}
					}else  if(Ammo <= 0 && AmmoMax > 0 ) {
						Reloading = true;
						reloadTimeTemp = Time.time;
						
						if(SoundReloading &&  audioSource) {
							audioSource.PlayOneShot(SoundReloading);
						}
					}
			}
		}
		
		
		public void ShootAntiMissile() {
			
			// Forcing one round lets the Ammo check below pass whatever the clip held.
			if(InfinityAmmo) {
				Ammo = 1;
			}
			
			// With FireRate 0.1, a shot at t=5 leaves nextFireTime at 5.1, so the next shot needs
			// Time.time above 5.1.
			if(Ammo > 0 && Time.time > nextFireTime) {
				// Restarts the cooldown from this shot and sets the spin kicks that Update then
				// decays.
				nextFireTime = Time.time;
				
				torqueTemp = TorqueSpeedAxis;
				torque1Temp = Torque1SpeedAxis;
				
				Ammo =Ammo - 1;
				
				Vector3 pos = transform.position;
				
				Quaternion rot = transform.rotation;
				
				// Without outers, missiles leave from the launcher's own position and rotation.
				if(MissileOuter.Length > 0) {
					rot = MissileOuter[currentOuter].transform.rotation;
					pos = MissileOuter[currentOuter].transform.position;
				}
				
				if(MissileOuter.Length > 0) {
					currentOuter ++;
					if(currentOuter >= MissileOuter.Length) {
						currentOuter = 0;
					}
				}
				
				
				
				
				
				if(Muzzle) {
					
					GameObject machineEff =  Instantiate(Muzzle, pos, transform.rotation);
					machineEff.transform.Rotate(Vector3.forward, Random.Range(0, 360));
					
					Destroy(machineEff , MuzzleLifeTime);
					
					if(MissileOuter.Length > 0) {
						machineEff.transform.parent = MissileOuter[currentOuter].transform;
					}
				}
				
				for(int i = 0; i < NumBullet; i ++) {
					
					if(Missile) {
						
						// Each axis gets a random offset in [-Spread, Spread] divided by 100, so
						// Spread 1 shifts the direction by at most 0.01 per axis.
						Vector3 shootDir = new Vector3(Random.Range(-Spread, Spread),Random.Range(-Spread, Spread),Random.Range(-Spread, Spread)) / 100.0f;
						
						Vector3 fwd =  transform.forward + shootDir;
						
						GameObject missileInst =  Instantiate(Missile, pos , rot);
						
						
						missileInst.transform.parent = rootObj.transform;
						
						
						DamageBase damBase  = missileInst.GetComponent <DamageBase>();
						
						if(damBase) {
							damBase.Owner = Owner;
							damBase.TargetTag = TargetTag;
						}
						
						missileInst.transform.forward = fwd;
						
						// The missile starts with the owner's velocity so the force is added on
						// top of the owner's motion.
						if(RigidbodyProjectile && missileInst.GetComponent<Rigidbody>()) {
							
							if(Owner != null && Owner.GetComponent<Rigidbody>()) {
								missileInst.GetComponent<Rigidbody>().velocity= Owner.GetComponent<Rigidbody>().velocity;  
							}
							
							missileInst.GetComponent<Rigidbody>().AddForce((fwd) * ForceShoot);
						}
					}
				}
				
				
				//Shell
				if(Shell) {
					
					Transform trans = transform;
					if(ShellOuter.Length > 0){
						// currentOuter was already advanced; the modulo keeps it in range, so with
						// four missile outers and two shell outers, index 3 uses shell outer 1.
						trans = ShellOuter[currentOuter % ShellOuter.Length];
					}
					
					GameObject machineEff = Instantiate(Shell, trans.position , Random.rotation);
					Destroy(machineEff.gameObject , ShellLifeTime);
					
					if(machineEff.GetComponent<Rigidbody>()) {
						machineEff.GetComponent<Rigidbody>().AddForce(trans.forward * ShellOutForce);
					}
					
					
				}
				
				
				if(SoundGun.Length > 0  &&  audioSource) {
					
					audioSource.PlayOneShot(SoundGun[(Random.Range(0, SoundGun.Length))], 1);
				}
				
				nextFireTime =nextFireTime +  FireRate;
			}
		}
		
	}
}
