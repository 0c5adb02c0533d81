// The mission's prefabs, kept out of the scene and cloned by Instantiate: the player's planes (one per aircraft of
// the catalogue), the enemy jets, the tanks and the projectiles they fire. Their parts are set by hand (a prefab's
// fields point inside the prefab, never at the scene); they are built once and kept while the engine lives.
using System;
using AirStrikeKit;
using SolvoVik;
using UnityEngine;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>The prefabs of a mission.</summary>
        private sealed class LevelKit
        {
            /// <summary>
            /// Holds one player prefab per PlaneNames entry, 13 in all, at the same index.
            /// </summary>
            public GameObject[] Planes;
            public GameObject F16, F18, J37, Mig29, Mig31;
            public GameObject Tank, TankLauncher, Pac, TankLauncherStill, TankStill;
            /// <summary>
            /// Builds a fresh array on each read, in strength order 0 to 4 as passed to EnemyJet.
            /// Each spawner gets its own array, so changing it leaves the kit's fields untouched.
            /// </summary>
            public GameObject[] Jets => new[] { F16, F18, J37, Mig29, Mig31 };
        }

        /// <summary>
        /// Static cache of the built prefabs, so they survive scene loads.
        /// </summary>
        private static LevelKit kit;

        // The aircraft in the catalogue's order (GameDataManager.airActive indexes airPlayer).
        private static readonly string[] PlaneNames = { "F4", "HARRIAR", "MIG29", "F4", "A7", "J37", "MIG31", "T50PAK", "FA18", "F22", "F35", "A117", "MQ1" };

        /// <summary>
        /// Returns the cache unless it is missing or its first plane fails Unity's null check,
        /// which a destroyed object also fails. In that case every prefab is built again from
        /// scratch.
        /// </summary>
        private static LevelKit Kit()
        {
            if (kit != null && kit.Planes[0] != null)
            {
                return kit;
            }
            // The arguments are damage, speed, turn speed, hit radius and life time. Only the
            // missiles and the shell turn (player missile 120, enemy missile 60, shell 30); the
            // bullets and the flare fly with 0. Only the player's missile gets the "PlayerMissile"
            // tag.
            GameObject bullet = Projectile("PlayerBullet", "Untagged", 10, 600f, 0f, 6f, 2f);
            GameObject missile = Projectile("PlayerMissile", "PlayerMissile", 100, 300f, 120f, 8f, 8f);
            GameObject flare = Projectile("Flare", "Untagged", 1, 100f, 0f, 3f, 2f);
            GameObject enemyBullet = Projectile("EnemyBullet", "Untagged", 5, 400f, 0f, 5f, 3f);
            GameObject enemyMissile = Projectile("EnemyMissile", "Untagged", 20, 250f, 60f, 6f, 6f);
            GameObject shell = Projectile("TankShell", "Untagged", 10, 350f, 30f, 6f, 4f);

            // One slot per name, 13 here.
            kit = new LevelKit { Planes = new GameObject[PlaneNames.Length] };
            for (int i = 0; i < PlaneNames.Length; i++)
            {
                // Passing i gives each plane its own speed and salvo. The two "F4" entries (0 and
                // 3) therefore give two prefabs with the same name, with max speeds of 110 and
                // 125.
                kit.Planes[i] = PlayerPlane(PlaneNames[i] + " (Player)", i, bullet, missile, flare);
            }
            // The second argument is the strength that raises this type's stats, from F16 at 0 to
            // Mig31 at 4.
            kit.F16 = EnemyJet("F16 (Enemy)", 0, enemyBullet, enemyMissile, flare);
            kit.F18 = EnemyJet("F18 (Enemy)", 1, enemyBullet, enemyMissile, flare);
            kit.J37 = EnemyJet("J37 (Enemy)", 2, enemyBullet, enemyMissile, flare);
            kit.Mig29 = EnemyJet("Mig29 (Enemy)", 3, enemyBullet, enemyMissile, flare);
            kit.Mig31 = EnemyJet("Mig31 (Enemy)", 4, enemyBullet, enemyMissile, flare);
            // The arguments after the name are walkable, the projectile fired, life and score.
            // Tank and TankStill differ only in walkable, and so do TankLauncher and
            // TankLauncherStill.
            kit.Tank = Tank("TankEnemy", true, shell, 60, 150);
            kit.TankLauncher = Tank("TankMissileLuncher", true, enemyMissile, 70, 200);
            kit.Pac = Tank("MissileLuncherPAC", false, enemyMissile, 80, 100);
            kit.TankLauncherStill = Tank("TankMissileLuncherNoWalkable", false, enemyMissile, 70, 200);
            kit.TankStill = Tank("TankEnemyNoWalkable", false, shell, 60, 150);
            return kit;
        }

        // A part of a prefab: a child object with components that are set by hand, not by the editor's wiring.
        private static GameObject Part(string name, Transform parent, Vector3 localPosition, params Type[] components)
        {
            var go = new GameObject(name);
            // With worldPositionStays false, the localPosition set next is relative to parent.
            go.transform.SetParent(parent, false);
            go.transform.localPosition = localPosition;
            foreach (Type t in components)
            {
                // The components keep their default field values until the caller sets them.
                go.AddComponent(t);
            }
            return go;
        }

        private static GameObject Projectile(string name, string tag, int damage, float speed, float turn, float hitRadius, float life)
        {
            GameObject go = EngineLoop.CreatePrefab(name);
            go.tag = tag;
            var d = go.AddComponent<DamageBase>();
            d.Damage = damage;
            d.Speed = speed;
            d.TurnSpeed = turn;
            d.HitRadius = hitRadius;
            d.LifeTime = life;
            return go;
        }

        private static WeaponLauncher Launcher(string name, Transform parent, Vector3 at, GameObject shot, int perShot, float rate, int ammo, float reload, bool seeker, float range, float aim)
        {
            // The launcher lives on its own child part at the given position, relative to parent.
            var l = Part(name, parent, at, typeof(WeaponLauncher)).GetComponent<WeaponLauncher>();
            l.Missile = shot;
            // Shots leave from the launcher's own position; a caller may replace this list, as the
            // main weapon does.
            l.MissileOuter = new[] { l.transform };
            l.NumBullet = perShot;
            l.FireRate = rate;
            // The magazine starts full.
            l.Ammo = l.AmmoMax = ammo;
            l.ReloadTime = reload;
            l.Seeker = seeker;
            l.MaxAimRange = range;
            l.AimDirection = aim;
            return l;
        }

        private static AntiMissileLauncher Flares(Transform parent, GameObject flare, int ammo)
        {
            // The flare launcher sits one unit below and four units behind the parent's origin.
            var a = Part("AntiMissileLauncher", parent, new Vector3(0f, -1f, -4f), typeof(AntiMissileLauncher)).GetComponent<AntiMissileLauncher>();
            a.Missile = flare;
            a.MissileOuter = new[] { a.transform };
            // Empty arrays rather than null for the shell outlets and gun sounds.
            a.ShellOuter = new Transform[0];
            a.SoundGun = new AudioClip[0];
            // parent.root is the top of the prefab: the plane's root object for the player, and
            // the jet object itself for enemies.
            a.rootObj = parent.root;
            a.ammoText = Part("AmmoText", a.transform, Vector3.zero, typeof(UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text>();
            // The GameDataManager instance is read once, when the prefab is built, not each time
            // it is cloned.
            a.gameData = GameDataManagment.GameDataManager.Instance;
            // Ammo, AmmoMax and AmmoKeper all start at the given count.
            a.Ammo = a.AmmoMax = a.AmmoKeper = ammo;
            a.FireRate = 0.1f;
            return a;
        }

        private static WeaponController Weapons(GameObject go, string[] targets, WeaponLauncher[] launchers, AntiMissileLauncher[] antiMissiles)
        {
            // The player's "Player" part already has a WeaponController from its Part call, and
            // this reuses it. Jets and tanks are passed objects that were built without one.
            var w = go.GetComponent<WeaponController>() ?? go.AddComponent<WeaponController>();
            w.TargetTag = targets;
            w.WeaponLists = launchers;
            w.AntiMissile = antiMissiles;
            // Empty arrays for the UI gun, bullet and crosshair lists.
            w.bulletUiGun = new GameObject[0];
            w.uiGun = new GameObject[0];
            w.crossHiar = new GameObject[0];
            return w;
        }

        // ---- the player's plane ----
        // The root holds the HUD script (it finds the HUD by name) and the in-level tutorial timer; the child "Player"
        // (found by that name and tag) flies, with its camera rig, the take-off and landing rails and the weapons.

        private static GameObject PlayerPlane(string name, int index, GameObject bullet, GameObject missile, GameObject flare)
        {
            GameObject root = EngineLoop.CreatePrefab(name);
            GameObject player = Part("Player", root.transform, Vector3.zero, typeof(AeroplaneController), typeof(PlayerMotor), typeof(LockAbility), typeof(WeaponController), typeof(SphereCollider));
            player.tag = "Player";
            player.GetComponent<SphereCollider>().radius = 6f;
            // Planes later in the catalogue are faster: index 0 gives 110 and index 12 gives 170.
            player.GetComponent<AeroplaneController>().maxSpeed = 110f + 5f * index;
            Transform p = player.transform;

            // Camera rig: follow offsets, the AC-130 gun view and the take-off and landing rails.
            var rig = Part("CameraRig", p, new Vector3(0f, 5f, -20f), typeof(CameraFuctionPlayer)).GetComponent<CameraFuctionPlayer>();
            // The main camera is a child of the rig, so it moves with the rig.
            GameObject mainCamera = Part("Main Camera", rig.transform, Vector3.zero, typeof(Camera), typeof(LockOn), typeof(ShakeCamera));
            mainCamera.GetComponent<ShakeCamera>().positionShakeSpeed = 0.5f;
            rig.amount = 2f;
            rig.maxAmount = 3f;
            rig.smoothAmount = 2f;
            rig.smoothBoostCam = 2f;
            rig.smoothMissileCam = 3f;
            rig.speed = 20f;
            // These view positions are children of the plane, not of the rig, so they stay fixed
            // relative to the aircraft.
            rig.boostPos = Part("BoostPos", p, new Vector3(0f, 6f, -30f)).transform;
            rig.slowPos = Part("SlowPos", p, new Vector3(0f, 4f, -14f)).transform;
            rig.dogFightPos = Part("DogFightPos", p, new Vector3(0f, 3f, -12f)).transform;
            rig.misslePos = Part("MisslePos", p, new Vector3(0f, 4f, -16f)).transform;
            rig.airViewPos = Part("AirViewPos", p, new Vector3(0f, -20f, 60f)).transform;
            rig.rightCamPosition = Part("AC130CamPos", p, new Vector3(40f, 10f, 0f)).transform;
            // The gun camera starts disabled, so only the main camera renders at first.
            rig.machinGunCam = Part("AC130 Camera", rig.rightCamPosition, Vector3.zero, typeof(Camera)).GetComponent<Camera>();
            rig.machinGunCam.enabled = false;
            rig.cinematicCamTakOff = Rail("TakeOffRail", p, new Vector3(-25f, 3f, 30f), new Vector3(-15f, 6f, 0f), new Vector3(0f, 6f, -25f));
            rig.cinematicCamLanding = Rail("LandingRail", p, new Vector3(30f, 20f, 60f), new Vector3(20f, 8f, 10f), new Vector3(0f, 5f, -20f));

            // Lock-on works through the main camera, narrowing toward a field of view of 40.
            var lockAbility = player.GetComponent<LockAbility>();
            lockAbility.maincameraPlayer = mainCamera.GetComponent<Camera>();
            lockAbility.lockAbilityTime = 3f;
            lockAbility.speedLockAbility = 2f;
            lockAbility.TargetFOV = 40f;
            lockAbility.SpeedFov = 2f;

            // Weapons in the order the HUD fires them: machine gun, main, second and feature weapon.
            int salvo = 1 + index / 4;
            // The arguments after the position are projectile, shots per fire, fire rate, ammo,
            // reload time, seeker flag, aim range and aim direction.
            var launchers = new[]
            {
                Launcher("MachineGun", p, new Vector3(0f, 0f, 8f), bullet, 1, 0.1f, 200, 2f, false, 2000f, 0.8f),
                Launcher("MainWeapon", p, new Vector3(-4f, -1f, 2f), missile, salvo, 0.5f, 8, 3f, true, 2000f, 0.8f),
                Launcher("SecondWeapon", p, new Vector3(4f, -1f, 2f), missile, 1, 1f, 4, 4f, true, 2000f, 0.8f),
                Launcher("FeatureWeapon", p, new Vector3(0f, -2f, 0f), missile, 2, 1f, 2, 5f, true, 2000f, 0.7f),
            };
            // The main weapon gets a second outlet mirrored to the right at (4, -1, 2), the same
            // spot as SecondWeapon. This replaces the single outlet that Launcher set.
            launchers[1].MissileOuter = new[] { launchers[1].transform, Part("MainWeaponRight", p, new Vector3(4f, -1f, 2f)).transform };
            // The targets are the tags given to enemy jets and ground units; the single flare
            // launcher holds 10.
            WeaponController weapons = Weapons(player, new[] { "Enemy", "EnemyGround" }, launchers, new[] { Flares(p, flare, 10) });
            weapons.player = true;

            // ButtonFuction and TutorialButton sit on the root, not on the flying part; the
            // tutorial script is handed the child's PlayerMotor.
            var hud = root.AddComponent<ButtonFuction>();
            hud.PlayerWeapon = weapons;
            hud.ammoAntimissile = 5;
            var tutorial = root.AddComponent<TutorialButton>();
            tutorial.PlayerMotorFun = player.GetComponent<PlayerMotor>();
            return root;
        }

        // A camera rail of three nodes, each looking at the plane.
        private static CinematicCam Rail(string name, Transform plane, params Vector3[] nodes)
        {
            // The rail sits at the plane's origin, and its nodes are its children.
            var rail = Part(name, plane, Vector3.zero, typeof(CinematicCam)).GetComponent<CinematicCam>();
            rail.nodes = new Transform[nodes.Length];
            for (int i = 0; i < nodes.Length; i++)
            {
                Transform node = Part(name + "Node" + i, rail.transform, nodes[i]).transform;
                // Negating the node's offset turns it back toward the plane's origin. For example,
                // the node at (0, 6, -25) looks along (0, -6, 25), forward and down onto the
                // plane.
                node.localRotation = Quaternion.LookRotation(-nodes[i]);
                rail.nodes[i] = node;
            }
            return rail;
        }

        // ---- enemy jets: the eight-level stat lists rise with the level and with the type's strength ----

        private static GameObject EnemyJet(string name, int strength, GameObject bullet, GameObject missile, GameObject flare)
        {
            GameObject go = EngineLoop.CreatePrefab(name);
            go.tag = "Enemy";
            go.AddComponent<CharacterController>().radius = 6f;
            // A trigger sphere of radius 500, separate from the CharacterController's body radius
            // of 6.
            var sight = go.AddComponent<SphereCollider>();
            sight.isTrigger = true;
            sight.radius = 500f;
            var launchers = new[]
            {
                Launcher("Cannon", go.transform, new Vector3(0f, 0f, 8f), bullet, 1, 0.3f, 30, 3f, false, 500f, 0.9f),
                Launcher("Rockets", go.transform, new Vector3(0f, -1f, 2f), missile, 1, 2f, 2, 6f, true, 800f, 0.8f),
            };
            WeaponController w = Weapons(go, new[] { "Player" }, launchers, new[] { Flares(go.transform, flare, 5) });
            w.enemyAir = true;
            // Score grows with both strength and level. Strength 0 gives 100 at level 0; strength
            // 4 gives 200 × 8 = 1600 at level 7.
            w.scoreList = Levels(l => (100 + 25 * strength) * (l + 1));
            // For example, strength 2 at level 3 gives 30 + 20 + 60 = 110 life.
            w.lifeList = Levels(l => 30 + 10 * strength + 20 * l);
            w.xpList = Levels(l => 5 + 2 * strength + 3 * l);
            w.coinList = Levels(l => 10 + 5 * strength + 5 * l);
            // The integer list is converted to float, so speedAir runs from 80 to 115.
            w.speedAir = Array.ConvertAll(Levels(l => 80 + 5 * l), v => (float)v);
            // Divided by 10 after conversion, so the values run from 1.0 at level 0 to 1.7 at
            // level 7.
            w.speedRotationList = Array.ConvertAll(Levels(l => 10 + l), v => v / 10f);
            w.attackRateList = Levels(l => 40 + 5 * l);
            // Attack distance rises from 400 to 750.
            w.distanceAttackList = Array.ConvertAll(Levels(l => 400 + 50 * l), v => (float)v);
            // Runs from 1 to 8.
            w.aiAttackList = Levels(l => l + 1);

            var motor = go.AddComponent<EnemyMotor>();
            motor.WeaponControl = w;
            motor.jetEngine = Part("JetFire", go.transform, new Vector3(0f, 0f, -6f), typeof(JetFire)).GetComponent<JetFire>();
            var ai = go.AddComponent<EnemyAiController>();
            ai.TargetTag = new[] { "Player" };
            ai.baseDestinationTag = new string[0];
            ai.eyePoint = Part("EyePoint", go.transform, new Vector3(0f, 1f, 6f)).transform;
            ai.AttackRate = 30f;
            ai.attackAngel = 60f;
            // Strength 4 gives 100.
            ai.normalSpeed = 80f + 5f * strength;
            ai.minSpeed = 40f;
            ai.radiusBattleArea = 500f;
            // EnemyDead gets the same WeaponController that holds the jet's stats.
            go.AddComponent<EnemyDead>().weaponController = w;
            return go;
        }

        /// <summary>
        /// Fills eight entries by calling value with levels 0 to 7.
        /// </summary>
        private static int[] Levels(Func<int, int> value)
        {
            var list = new int[8];
            for (int l = 0; l < list.Length; l++)
            {
                list[l] = value(l);
            }
            return list;
        }

        // ---- tanks and missile launchers on the ground ----

        private static GameObject Tank(string name, bool walkable, GameObject shot, int life, int score)
        {
            GameObject go = EngineLoop.CreatePrefab(name);
            go.tag = "EnemyGround";
            Transform body = Part("Body", go.transform, Vector3.zero).transform;
            // The turret is a child of the body, so it turns with the body and can also turn on
            // its own; the gun is a child of the turret.
            Transform turret = Part("Turret", body, new Vector3(0f, 2f, 0f)).transform;
            WeaponLauncher gun = Launcher("Gun", turret, new Vector3(0f, 1f, 4f), shot, 1, 2f, 4, 5f, true, 600f, 0.2f);
            // Tanks get an empty anti-missile array.
            WeaponController w = Weapons(go, new[] { "Player" }, new[] { gun }, new AntiMissileLauncher[0]);
            // Ground units take fixed values instead of per-level lists, with xp 8 and coin 15 for
            // every kind.
            w.lifeEnemy = life;
            w.scoreEnemy = score;
            w.xpEnemy = 8;
            w.coinEnemy = 15;
            var tank = go.AddComponent<TankAI>();
            tank.walkable = walkable;
            tank.bodyRotate = body;
            tank.gunRotate = turret;
            tank.weapon = w;
            tank.TargetTag = new[] { "Player" };
            tank.smokeTank_particle = Part("Smoke", go.transform, new Vector3(0f, 1f, -3f), typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            go.AddComponent<EnemyDead>().weaponController = w;
            return go;
        }
    }
}
