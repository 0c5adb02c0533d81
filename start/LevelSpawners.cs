// The mission's spawners: a WaveSpawnerLoop per level band (survival, its waves saved as WaveComplete1..8: bands 1-4
// in Level1, 5-8 in Level2), the first-launch WaveSpawner, and the story missions (StoryModeManager's MissionItem[],
// one to three WaveSpawnerStory stages each). Wave slots name the enemy prefabs; waypoints name the tank routes.
using System.Collections.Generic;
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>
        /// These names are shared by the spawners' wayPointNameEG and by the WaypointCircuit
        /// objects that TankRoute creates, so both use this one array.
        /// </summary>
        private static readonly string[] TankRoutes = { "WayPointEG1", "WayPointEG2" };

        // A wave of the spawners' twelve slots (eight air, four ground), filled in order, rate seconds apart.
        private static T Wave<T>(string name, float rate, GameObject[] air, GameObject[] ground) where T : new()
        {
            // Reflection by field name lets one helper fill both WaveSpawnerLoop.Wave and
            // WaveSpawnerStory.Wave. If a named field is missing, GetField returns null and
            // SetValue throws.
            var wave = new T();
            System.Type fields = typeof(T);
            string[] airSlots = { "enemy", "enemy2", "enemy3", "enemy4", "enemy5", "enemy6", "enemy7", "enemy8" };
            string[] airRates = { "rate", "rate2", "rate3", "rate4", "rate5", "rate6", "rate7", "rate8" };
            fields.GetField("name").SetValue(wave, name);
            // Air slots are filled from enemy upward, each with the same rate; more than eight
            // jets would run past airSlots.
            for (int i = 0; i < air.Length; i++)
            {
                fields.GetField(airSlots[i]).SetValue(wave, air[i]);
                fields.GetField(airRates[i]).SetValue(wave, rate);
            }
            for (int i = 0; i < ground.Length; i++)
            {
                // Ground unit i goes to enemyGround(i+1) with rate(i+9). The first tank fills
                // enemyGround1 and rate9, and the fourth fills enemyGround4 and rate12. Slots that
                // are not reached keep their defaults.
                fields.GetField("enemyGround" + (i + 1)).SetValue(wave, ground[i]);
                fields.GetField("rate" + (i + 9)).SetValue(wave, rate);
            }
            return wave;
        }

        /// <summary>
        /// Positions are set in world space, and every point is turned 180 degrees about the
        /// vertical axis, so it faces negative z.
        /// </summary>
        private static Transform[] Points(string name, Transform parent, params Vector3[] at)
        {
            var points = new Transform[at.Length];
            for (int i = 0; i < at.Length; i++)
            {
                points[i] = Obj(name + i, parent).transform;
                points[i].position = at[i];
                points[i].rotation = Quaternion.Euler(0f, 180f, 0f);
            }
            return points;
        }

        // ---- survival: one spawner per level band, started by GameController ----

        private static WaveSpawnerLoop BandSpawner(int currentLevel, Transform parent, LevelKit k, WaveHud hud)
        {
            GameObject go = Obj("WaveSpawnerLoop", parent, typeof(WaveSpawnerLoop));
            // The object starts inactive, so its Unity callbacks do not run until something
            // activates it.
            go.SetActive(false);
            var s = go.GetComponent<WaveSpawnerLoop>();
            // For example, in Level2 band 0 gets 4 × 1 + 0 + 1 = 5.
            s.currentLevel = currentLevel;
            // The height repeats every four levels: levels 1 and 5 get 250, levels 2 and 6 get
            // 300, and so on up to 400 for levels 4 and 8.
            float height = 250f + 50f * ((currentLevel - 1) % 4);
            s.spawnPoint = Points("AirSpawn", go.transform, new Vector3(900f, height, 1400f), new Vector3(1000f, height, 1500f), new Vector3(1100f, height, 1400f));
            s.spawnPointGround = Points("GroundSpawn", go.transform, new Vector3(800f, 0f, 1200f), new Vector3(1200f, 0f, 1200f));
            s.wayPointNameEG = TankRoutes;
            // A fresh array of the five jet prefabs.
            s.Objectman = k.Jets;
            s.spawnRandomCount = 5;
            // These three HUD references are shared with the other spawners built from the same
            // WaveHud.
            s.waveCounter = hud.Counter;
            s.vaweMassege = hud.Message;
            s.m_Animator = hud.Animator;
            var none = new GameObject[0];
            // Every band gets the same six waves. "Elite" lists Mig31 twice, so it fills both
            // enemy2 and enemy3.
            s.waves = new[]
            {
                Wave<WaveSpawnerLoop.Wave>("Scouts", 1f, new[] { k.F16 }, none),
                Wave<WaveSpawnerLoop.Wave>("Patrol", 1f, new[] { k.F16 }, none),
                Wave<WaveSpawnerLoop.Wave>("Armour", 1.5f, new[] { k.F16, k.F18 }, new[] { k.Tank }),
                Wave<WaveSpawnerLoop.Wave>("Launchers", 1.5f, new[] { k.F18, k.J37 }, new[] { k.TankLauncher, k.Pac }),
                Wave<WaveSpawnerLoop.Wave>("Strike", 2f, new[] { k.J37, k.Mig29 }, new[] { k.Tank, k.TankStill }),
                Wave<WaveSpawnerLoop.Wave>("Elite", 2f, new[] { k.Mig29, k.Mig31, k.Mig31 }, new[] { k.TankLauncher, k.TankLauncherStill }),
            };
            Unset(s, "waves");
            return s;
        }

        // ---- the first launch: two waves, then the mission's end ----

        private static GameObject FirstLaunchSpawner(Transform parent, LevelKit k, WaveHud hud)
        {
            // Returns the object, not the component, and leaves it inactive like the band
            // spawners.
            GameObject go = Obj("WaveSpawnerFirstLunch", parent, typeof(WaveSpawner));
            go.SetActive(false);
            var s = go.GetComponent<WaveSpawner>();
            s.spawnPoint = Points("AirSpawn", go.transform, new Vector3(950f, 200f, 1400f), new Vector3(1050f, 200f, 1400f));
            s.waveCounter = hud.Counter;
            s.vaweMassege = hud.Message;
            s.m_Animator = hud.Animator;
            // The first-launch Wave type is filled directly rather than through reflection; the
            // second wave holds two F16s, at rates 1 and 2.
            s.waves = new[]
            {
                new WaveSpawner.Wave { name = "First", enemy = k.F16, rate = 1f },
                new WaveSpawner.Wave { name = "Second", enemy = k.F16, rate = 1f, enemy2 = k.F16, rate2 = 2f },
            };
            Unset(s, "waves");
            return go;
        }

        // ---- story: ten missions as ModeSelection offers them (3 and 7 are flown in Level2) ----

        private static readonly string[] MissionNames = { "Border Patrol", "Convoy Escort", "Air Superiority", "Night Raid", "Harbor Defense", "Desert Storm", "Mountain Pass", "Carrier Strike", "Final Front", "Last Stand" };

        private static void StoryMissions(StoryModeManager story, LevelKit k)
        {
            // One MissionItem per name, ten in all.
            story.missionItem = new MissionItem[MissionNames.Length];
            for (int i = 0; i < MissionNames.Length; i++)
            {
                GameObject mission = Obj("Mission" + i, story.transform);
                Transform start = Obj("PlayerStart", mission.transform).transform;
                // Every mission starts the player at the same spot.
                start.position = new Vector3(1000f, 200f, 200f);
                // Missions 0-2 get one stage, missions 3-6 get two, and missions 7-9 get three.
                int stages = i < 3 ? 1 : i < 7 ? 2 : 3;
                var spawners = new WaveSpawnerStory[stages];
                var places = new GameObject[stages];
                for (int s = 0; s < stages; s++)
                {
                    spawners[s] = StoryStage(mission.transform, s, i, k);
                    places[s] = Obj("MissionPlace" + s, mission.transform);
                    // Each mission place sits at the same z as its stage's air spawns: 900, 1200
                    // or 1500.
                    places[s].transform.position = new Vector3(1000f, 0f, 900f + 300f * s);
                }
                // The displayed mission number is one-based.
                string number = (i + 1).ToString();
                // Each message field has a parallel En array; the third middle message is empty
                // for every mission.
                story.missionItem[i] = new MissionItem
                {
                    missionName = MissionNames[i],
                    missionOBJ = mission,
                    waveSpawner = spawners,
                    goMissionPlace = places,
                    playerRespawnLocation = start,
                    firstMassageMission = new[] { "ماموریت " + number, "فرمانده، جنگنده های دشمن در راهند" },
                    firstMassageMissionEn = new[] { "Mission " + number + ": " + MissionNames[i], "Commander, enemy jets ahead." },
                    middle1MassageMission = new[] { "موج بعدی در راه است" },
                    middle1MassageMissionEn = new[] { "Area clear. More enemies inbound." },
                    middle2MassageMission = new[] { "آخرین موج در راه است" },
                    middle2MassageMissionEn = new[] { "Last wave inbound." },
                    middle3MassageMission = new string[0],
                    middle3MassageMissionEn = new string[0],
                    endMassageMission = new[] { "ماموریت انجام شد" },
                    endMassageMissionEn = new[] { "Mission complete. Good work, commander." },
                };
            }
            Unset(story, "missionItem");
        }

        private static WaveSpawnerStory StoryStage(Transform mission, int stage, int missionIndex, LevelKit k)
        {
            GameObject go = Obj("StoryStage" + stage, mission, typeof(WaveSpawnerStory));
            go.SetActive(false);
            var s = go.GetComponent<WaveSpawnerStory>();
            // Each stage lies 300 units further along z than the one before.
            float z = 900f + 300f * stage;
            s.spawnPoint = Points("AirSpawn", go.transform, new Vector3(950f, 250f, z), new Vector3(1050f, 250f, z));
            // The single ground spawn lies 200 units beyond the air spawns.
            s.spawnPointGround = Points("GroundSpawn", go.transform, new Vector3(1000f, 0f, z + 200f));
            s.wayPointNameEG = TankRoutes;
            s.Objectman = k.Jets;
            s.timeBetweenWaves = 3f;
            GameObject[] jets = k.Jets;
            // Jets rotate by mission and stage. Mission 3, stage 1 picks index 4, the Mig31;
            // mission 9, stage 2 picks 11 % 5 = 1, the F18.
            GameObject jet = jets[(missionIndex + stage) % jets.Length];
            var none = new GameObject[0];
            var waves = new List<WaveSpawnerStory.Wave> { Wave<WaveSpawnerStory.Wave>("Contact", 1f, new[] { jet }, none) };
            // Missions from index 5 onward add a second wave with a stationary tank.
            if (missionIndex >= 5)
            {
                waves.Add(Wave<WaveSpawnerStory.Wave>("Ground", 1f, new[] { jet }, new[] { k.TankStill }));
            }
            s.waves = waves.ToArray();
            Unset(s, "waves");
            return s;
        }

        // ---- tank routes, named as the spawners' wayPointNameEG ----

        private static void TankRoute(string name, Vector3 centre, float size)
        {
            // The WaypointCircuit's object is named after the route.
            var circuit = Add<UnityStandardAssets.Utility.WaypointCircuit>(name);
            circuit.isLooping = true;
            // Corners of a unit square, later scaled by size and offset by centre.
            Vector3[] corners = { new Vector3(-1f, 0f, -1f), new Vector3(1f, 0f, -1f), new Vector3(1f, 0f, 1f), new Vector3(-1f, 0f, 1f) };
            circuit.Waypoints = new Transform[corners.Length];
            for (int i = 0; i < corners.Length; i++)
            {
                circuit.Waypoints[i] = Obj("Waypoint" + i, circuit.transform).transform;
                // With centre (800, 0, 1300) and size 150, the corners land at (650, 0, 1150),
                // (950, 0, 1150), (950, 0, 1450) and (650, 0, 1450).
                circuit.Waypoints[i].position = centre + corners[i] * size;
            }
        }
    }
}
