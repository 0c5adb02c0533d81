/*
 * Runs a level's enemy waves in two phases. In the scripted phase, Update counts waveCountdown
 * down and starts SpawnWave for waves[nextWave]. It then polls EnemyIsAlive while WAITING and
 * calls WaveCompleted, which advances nextWave, updates the counter text and plays the wave banner
 * through the animator. Once nextWave passes the last index, finisheWave routes Update to
 * spawnWaveFinished, which drops random Objectman prefabs at random intervals until enemyCount
 * tagged objects exist, then waits for the field to clear; each clearing rolls a new count and
 * interval. The starting index is read from ObscuredPrefs per currentLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;

public class WaveSpawnerLoop : MonoBehaviour
{
    /// <summary>
    /// SPAWNING while a coroutine or a random drop is placing enemies, WAITING while spawned
    /// enemies are still alive, COUNTING while waveCountdown runs down to the next wave.
    /// </summary>
    public enum SpawnState { SPAWNING, WAITING, COUNTING }

    /// <summary>
    /// One scripted wave: eight air slots spawned at spawnPoint and four ground slots spawned at
    /// spawnPointGround, each paired with the delay in seconds waited before that slot spawns; a
    /// null prefab skips both the slot and its delay.
    /// </summary>
    [System.Serializable]
    public class Wave
    {
        public string name;
        public GameObject enemy;
        public float rate;

        public GameObject enemy2;
        public float rate2;

        public GameObject enemy3;
        public float rate3;

        public GameObject enemy4;
        public float rate4;

        public GameObject enemy5;
        public float rate5;

        public GameObject enemy6;
        public float rate6;

        public GameObject enemy7;
        public float rate7;

        public GameObject enemy8;
        public float rate8;

        /// <summary>
        /// Ground slots use rate9 to rate12 as their delays and need a TankAI component on the
        /// prefab.
        /// </summary>
        public GameObject enemyGround1;
        public float rate9;

        public GameObject enemyGround2;
        public float rate10;

        public GameObject enemyGround3;
        public float rate11;

        public GameObject enemyGround4;
        public float rate12;
    }

    public Wave[] waves;
    /// <summary>
    /// Zero-based index into waves; in the endless phase it keeps growing past waves.Length and
    /// doubles as the displayed wave number.
    /// </summary>
    private int nextWave;
    /// <summary>
    /// One-based form of nextWave, so index 0 reads as 1.
    /// </summary>
    public int NextWave { get { return nextWave + 1; } }
    public int currentLevel;

    public static WaveSpawnerLoop inst;
    public float timeBetweenWaves = 5f;
    public float waveCountdown;
    public float WaveCountdown { get { return waveCountdown; } }
    public GameObject startLevelmassage;

    /// <summary>
    /// Seconds left until EnemyIsAlive next searches the scene; reset to 1 after each search, so
    /// searches happen about once a second.
    /// </summary>
    public float searchCountdown = 1f;

    public SpawnState state = SpawnState.COUNTING;
    public bool Enabled = true;
    public SpawnState State { get { return state; } }
    public Transform[] spawnPoint;
    public Transform[] spawnPointGround;
    public Text waveCounter;
    public string[] wayPointNameEG;
    public bool finishedEnabled;
    /// <summary>
    /// Seconds between random drops in the endless phase; rerolled between 1 and 10 whenever that
    /// phase starts or restarts.
    /// </summary>
    public float timeSpawn = 3f;
    /// <summary>
    /// Number of objects tagged Tag that ends a round of random drops; rerolled from 1 to
    /// spawnRandomCount minus 1, since the integer Random.Range excludes its upper bound.
    /// </summary>
    public int enemyCount = 10;
    /// <summary>
    /// Half-width of the square around a spawn point where enemies land; the integer range gives
    /// offsets from -radius to radius-1, e.g. -10 to 9 for 10.
    /// </summary>
    public int radius = 10;
    public string Tag = "Enemy";
    public GameObject[] Objectman;
    public int spawnRandomCount;
    private float lastSpawnTime;
    /// <summary>
    /// Objectman index picked in advance for the next random drop.
    /// </summary>
    private int indexSpawn;
    public bool finisheWave;
    public Animator m_Animator;
    public Text vaweMassege;
    public bool firstLunch;

    void Awake()
    {
        // With no saved value the index starts at 1, the second entry of waves.
        nextWave = ObscuredPrefs.GetInt("WaveComplete" + currentLevel, 1);

        // True when the saved index is past the last wave: the scripted waves have all been played,
        // so the random endless spawning takes over.
        if (nextWave > waves.Length - 1)
        {
            finisheWave = true;
            finishedEnabled = true;
            enemyCount = UnityEngine.Random.Range(1, spawnRandomCount);
            timeSpawn = UnityEngine.Random.Range(1f, 10f);

            waveCounter.text = nextWave.ToString();
            GameDataManager.Instance.getWaveNumber(nextWave, currentLevel);
            Debug.Log("11111Looping...");
        }
    }

    void Start()
    {
        // Only the first instance becomes inst; any later one still runs but is not reachable
        // through it.
        if (inst == null)
        {
            inst = this;
        }
        waveCounter.text = nextWave.ToString();
        StartCoroutine(startLevelMassage());
        waveCountdown = timeBetweenWaves;
        // Preselects the first random prefab; the endless phase needs Objectman to hold at least
        // one entry.
        indexSpawn = UnityEngine.Random.Range(0, Objectman.Length);

        // Random drops are timed from this moment, so the first drop comes at least timeSpawn
        // seconds after Start.
        lastSpawnTime = Time.time;

        GameDataManager.Instance.getWaveNumber(nextWave, currentLevel);
    }

    void Update()
    {
        // While enemies remain, the early return freezes the countdown; once none are found,
        // WaveCompleted resets the state to COUNTING and the same frame falls through.
        if (state == SpawnState.WAITING)
        {
            if (!EnemyIsAlive())
            {
                WaveCompleted();
            }
            else
            {
                return;
            }
        }

        if (!finisheWave)
        {
            if (waveCountdown <= 0)
            {
                // The countdown stays at or below zero during spawning, so this check is what
                // keeps a second coroutine from starting; WaveCompleted refills the countdown.
                if (state != SpawnState.SPAWNING)
                {
                    StartCoroutine(SpawnWave(waves[nextWave]));
                }
            }
            else
            {
                waveCountdown -= Time.deltaTime;
            }
        }
        else
        {
            // In the endless phase this runs every frame, whatever the state, and returns at once
            // while finishedEnabled is off.
            spawnWaveFinished();
        }
    }
    /// <summary>
    /// Example with five waves: at index 3 the test 4 &gt; 4 fails and index 4 plays next; at index
    /// 4 the test 5 &gt; 4 holds, so the endless phase starts at 5. Each later clearing lands here
    /// again, raising the number and rerolling the count and interval.
    /// </summary>
    void WaveCompleted()
    {
        state = SpawnState.COUNTING;
        waveCountdown = timeBetweenWaves;

        if (nextWave + 1 > waves.Length - 1)
        {
            finisheWave = true;
            finishedEnabled = true;
            enemyCount = UnityEngine.Random.Range(1, spawnRandomCount);
            timeSpawn = UnityEngine.Random.Range(1f, 10f);
            nextWave++;
            waveCounter.text = nextWave.ToString();
            // Shows the banner with the new number through the animator.
            StartCoroutine(ScoreToNextWave());

            GameDataManager.Instance.getWaveNumber(nextWave, currentLevel);
            Debug.Log("ALL WAVES COMPLETE! Looping...");
        }
        else
        {
            finisheWave = false;
            nextWave++;
            waveCounter.text = nextWave.ToString();
            StartCoroutine(ScoreToNextWave());
            GameDataManager.Instance.getWaveNumber(nextWave, currentLevel);
        }
    }

    /// <summary>
    /// Returns true between searches, so a cleared field is noticed up to about a second late; a
    /// search looks for any object tagged Enemy or EnemyGround, regardless of the Tag field.
    /// </summary>
    bool EnemyIsAlive()
    {
        searchCountdown -= Time.deltaTime;
        if (searchCountdown <= 0f)
        {
            searchCountdown = 1f;
            if (GameObject.FindGameObjectWithTag("Enemy") == null && GameObject.FindGameObjectWithTag("EnemyGround") == null)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs the slots one after another, waiting each slot's delay before spawning it, so a wave
    /// lasts the sum of the delays of its non-null slots; e.g. rate 2 and rate2 3 with only those
    /// slots set spawn at 2 s and 5 s. The state turns WAITING only after the last slot.
    /// </summary>
    IEnumerator SpawnWave(Wave _wave)
    {
        state = SpawnState.SPAWNING;

        if (_wave.enemy != null)
        {
            yield return new WaitForSeconds(_wave.rate);
            SpawnEnemy(_wave.enemy, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy2 != null)
        {
            yield return new WaitForSeconds(_wave.rate2);
            SpawnEnemy(_wave.enemy2, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy3 != null)
        {
            yield return new WaitForSeconds(_wave.rate3);
            SpawnEnemy(_wave.enemy3, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy4 != null)
        {
            yield return new WaitForSeconds(_wave.rate4);
            SpawnEnemy(_wave.enemy4, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy5 != null)
        {
            yield return new WaitForSeconds(_wave.rate5);
            SpawnEnemy(_wave.enemy5, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy6 != null)
        {
            yield return new WaitForSeconds(_wave.rate6);
            SpawnEnemy(_wave.enemy6, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy7 != null)
        {
            yield return new WaitForSeconds(_wave.rate7);
            SpawnEnemy(_wave.enemy7, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemy8 != null)
        {
            yield return new WaitForSeconds(_wave.rate8);
            SpawnEnemy(_wave.enemy8, spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)]);
        }
        if (_wave.enemyGround1 != null)
        {
            yield return new WaitForSeconds(_wave.rate9);
            int index = UnityEngine.Random.Range(0, wayPointNameEG.Length);
            // The waypoint name is written on the prefab before it is cloned, so the new tank
            // starts with the chosen name; wayPointNameEG must not be empty.
            _wave.enemyGround1.GetComponent<TankAI>().waypointNameLevel = wayPointNameEG[index];
            SpawnEnemy(_wave.enemyGround1, spawnPointGround[UnityEngine.Random.Range(0, spawnPointGround.Length)]);
        }
        if (_wave.enemyGround2 != null)
        {
            yield return new WaitForSeconds(_wave.rate10);
            int index = UnityEngine.Random.Range(0, wayPointNameEG.Length);
            _wave.enemyGround2.GetComponent<TankAI>().waypointNameLevel = wayPointNameEG[index];
            SpawnEnemy(_wave.enemyGround2, spawnPointGround[UnityEngine.Random.Range(0, spawnPointGround.Length)]);
        }
        if (_wave.enemyGround3 != null)
        {
            yield return new WaitForSeconds(_wave.rate11);
            int index = UnityEngine.Random.Range(0, wayPointNameEG.Length);
            _wave.enemyGround3.GetComponent<TankAI>().waypointNameLevel = wayPointNameEG[index];
            SpawnEnemy(_wave.enemyGround3, spawnPointGround[UnityEngine.Random.Range(0, spawnPointGround.Length)]);
        }
        if (_wave.enemyGround4 != null)
        {
            yield return new WaitForSeconds(_wave.rate12);
            int index = UnityEngine.Random.Range(0, wayPointNameEG.Length);
            _wave.enemyGround4.GetComponent<TankAI>().waypointNameLevel = wayPointNameEG[index];
            SpawnEnemy(_wave.enemyGround4, spawnPointGround[UnityEngine.Random.Range(0, spawnPointGround.Length)]);
        }

        state = SpawnState.WAITING;

        yield break;
    }

    void SpawnEnemy(GameObject _enemy, Transform _sp)
    {
        // Keeps the spawn point's rotation and offsets only x and z, so height comes from the
        // spawn point.
        GameObject spawnEnemy = Instantiate(_enemy, (_sp.position + new Vector3(UnityEngine.Random.Range(-radius, radius), 0, UnityEngine.Random.Range(-radius, radius))), _sp.rotation);
        // Activates the clone in case the prefab is stored inactive.
        spawnEnemy.SetActive(true);
    }
    #region Functions Spawn
    /// <summary>
    /// Shows the opening text, then fires WaveToScore after 2 seconds to switch the banner.
    /// </summary>
    IEnumerator startLevelMassage()
    {
        vaweMassege.text = "ﯼﺩﺎﻣﺁ ﺵﻮﺧ ﺩﺮﺒﻧ ﻪﺑ ﻩﺪﻧﺎﻣﺮﻓ";
        yield return new WaitForSeconds(2);
        m_Animator.SetTrigger("WaveToScore");
    }
    /// <summary>
    /// Fires ScoreToWave to show the banner with the new wave number, then WaveToScore after 2
    /// seconds.
    /// </summary>
    IEnumerator ScoreToNextWave()
    {
        m_Animator.SetTrigger("ScoreToWave");
        vaweMassege.text = nextWave + " ﺝﻮﻣ ﻉﻭﺮﺷ";
        yield return new WaitForSeconds(2);
        m_Animator.SetTrigger("WaveToScore");

    }

    /// <summary>
    /// One endless round: every timeSpawn seconds a prefab from Objectman lands near a random air
    /// spawn point and is tagged with Tag; when the frame's count reaches enemyCount, the round
    /// stops and the state turns WAITING, so Update waits for the field to clear.
    /// </summary>
    void spawnWaveFinished()
    {
        if (!finishedEnabled)
            return;
        // Counted before this frame's drop, so a new object is first counted on the next frame;
        // with enemyCount 3 and no losses, the round ends the frame after the third drop.
        GameObject[] allObjectMainTarget = GameObject.FindGameObjectsWithTag(Tag);

        //Spawn the MainTarget if the timer has exceeded the randomly calculated time
        if (Time.time > lastSpawnTime + timeSpawn)
        {
            state = SpawnState.SPAWNING;

            //find another Spawn position
            lastSpawnTime = Time.time;
            Transform spawnPos = spawnPoint[UnityEngine.Random.Range(0, spawnPoint.Length)];

            GameObject mainTargetTemp = Instantiate(Objectman[indexSpawn], spawnPos.position + new Vector3(UnityEngine.Random.Range(-radius, radius), 0, UnityEngine.Random.Range(-radius, radius)), Quaternion.identity);

            //tag the new object the same as this object, that way the new object
            //will automatically be handled by the script
            mainTargetTemp.tag = Tag;
            indexSpawn = UnityEngine.Random.Range(0, Objectman.Length);
        }
        if (allObjectMainTarget.Length >= enemyCount)
        {
            state = SpawnState.WAITING;
            finishedEnabled = false;
            Debug.Log("FinishedEnabled");
        }
        #endregion
    }
}
