// "Level1" and "Level2": a mission. The base's runway holds a player spawn per level band (GameController's
// levelTransform) with the band's survival spawner, the first-launch spawn, the take-off zone around the spawns and
// the landing zone ahead of them; the battle area lies beyond (EnemyAiController patrols around (1000, 850, 1000)).
// The HUD, spawners and prefabs are built in the Level*.cs files; the editor's wiring runs last.
using System.Collections.Generic;
using AirStrikeKit;
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>Where the player spawns for each level band, on the runway, nose toward the battle area.</summary>
        public static Vector3 BandSpawn(int band) => new Vector3(940f + 40f * band, 0f, 0f);

        private static void BuildLevel(int level)
        {
            LevelKit k = Kit();
            var sizes = new Dictionary<string, int>();
            Transform canvas = Obj("Canvas", null).transform;

            var gc = Add<GameController>("GameController");
            gc.MusicSource = Add<AudioSource>("Music", gc.transform);
            gc.airPlayer = k.Planes;
            var story = Add<StoryModeManager>("StoryModeManager");
            var hints = Add<PanelManager>("InLevelTutorial", canvas);
            WaveHud hud = LevelHud(canvas, gc, story, hints);

            // Level bands: a spawn on the runway and the band's spawner (waves saved under WaveComplete1..8).
            gc.levelTransform = new GameController.Level[4];
            for (int band = 0; band < gc.levelTransform.Length; band++)
            {
                Transform slot = Obj("LevelBand" + (band + 1), null).transform;
                Transform spawn = Obj("PlayerSpawn", slot).transform;
                spawn.position = BandSpawn(band);
                gc.levelTransform[band] = new GameController.Level
                {
                    name = "Band" + (band + 1),
                    playerMissionTransform = spawn,
                    waveSpawnerOBJ = BandSpawner(4 * (level - 1) + band + 1, slot, k, hud),
                };
            }
            Transform firstLaunch = Obj("FirstLaunch", null).transform;
            gc.FirstLunchlevelTransform = Obj("FirstLaunchSpawn", firstLaunch).transform;
            gc.FirstLunchlevelTransform.position = new Vector3(1000f, 0f, -40f);
            gc.firstLunchAirFighter = k.Planes[0];
            gc.WaveSpawnerFirstLunch = FirstLaunchSpawner(firstLaunch, k, hud);
            StoryMissions(story, k);
            foreach (string route in TankRoutes)
            {
                TankRoute(route, new Vector3(route == TankRoutes[0] ? 800f : 1200f, 0f, 1300f), 150f);
            }

            // Take-off around the spawns; the landing zone lies ahead of them, out of reach of the spawned jets' sight
            // (LandingAir shows its button while the player is within 500 units).
            var takeOff = Add<TakeOffAir>("TakeOffZone");
            takeOff.startMission = true;
            takeOff.transform.position = new Vector3(1000f, 0f, 0f);
            var takeOffArea = Add<BoxCollider>(takeOff.gameObject);
            takeOffArea.isTrigger = true;
            takeOffArea.size = new Vector3(300f, 30f, 120f);
            var landing = Add<LandingAir>("LandingZone");
            landing.transform.position = new Vector3(1000f, 0f, 450f);
            var landingArea = Add<SphereCollider>(landing.gameObject);
            landingArea.isTrigger = true;
            landingArea.radius = 400f;
            Unset(landing, "player");
            sizes["nodes"] = 3;

            // Lighting: day or night lightmaps, the sun, water (Level2) and rain.
            var lights = Add<SetLightmapsManually>("LightmapManager");
            lights.level1 = level == 1;
            lights.directionLight = Add<Light>("Directional Light", lights.transform);
            lights.directionLight.flare = new Flare { name = "SunFlare" };
            lights.rainFX = Add<EllipsoidParticleEmitter>("Rain", lights.transform);
            Unset(lights, "gameData");
            sizes["m_lightMapSize"] = 10;
            sizes["rendererOBJ"] = 3;
            sizes["WaterChangeMat"] = 2;
            sizes["level2Mat"] = 2;
            sizes["storyModeModel"] = 2;

            Add<TimeSlowManager>("TimeSlowManager");
            Add<AIFinderPool>("AIFinderPool");
            var sound = Add<GameSoundManager>("GameSoundManager");
            Add<AudioSource>(sound.gameObject);
            WireAll(sizes);
            foreach (GameObject model in lights.storyModeModel)
            {
                model.SetActive(false);
            }
        }
    }
}
