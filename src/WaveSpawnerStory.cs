/*
 * Plays a fixed list of waves for one story mission, gated by startSpawner, which other code sets.
 * While the flag is on, Update counts waveCountdown down, runs SpawnWave for waves[nextWave], then
 * polls EnemyIsAlive in the WAITING state and calls WaveCompleted, which steps to the next entry
 * starting from index 0. After the last entry is cleared, it turns startSpawner off and reports to
 * StoryModeManager through CheckMission with missionNumber. Separately, destroyAllOfThem removes
 * every Enemy-tagged object each frame while set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using GameDataManagment;

public class WaveSpawnerStory : MonoBehaviour
{
    /// <summary>
    /// SPAWNING while SpawnWave is placing enemies, WAITING while they are alive, COUNTING while
    /// waveCountdown runs down to the next wave.
    /// </summary>
    public enum SpawnState { SPAWNING, WAITING, COUNTING }

    /// <summary>
    /// One scripted wave: eight air slots spawned at spawnPoint and four ground slots at
    /// spawnPointGround, each with the delay in seconds waited before it spawns; a null prefab
    /// skips both the slot and its delay.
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
    /// Zero-based index into waves, starting at 0 since it is never loaded or set before play.
    /// </summary>
    private int nextWave;
    public int NextWave { get { return nextWave + 1; } }

    public static WaveSpawnerStory inst;
    /// <summary>
    /// Receives the completion report and the closing messages; it must be assigned, and its
    /// missionItem list must have an entry at missionNumber.
    /// </summary>
    public StoryModeManager storyMNG;
    public float timeBetweenWaves = 5f;
    public float waveCountdown;
    public float WaveCountdown { get { return waveCountdown; } }
    public GameObject startLevelmassage;

    /// <summary>
    /// Seconds left until EnemyIsAlive next searches the scene; reset to 1 after each search.
    /// </summary>
    public float searchCountdown = 1f;

    public SpawnState state = SpawnState.COUNTING;
    public bool Enabled = true;
    public SpawnState State { get { return state; } }
    public Transform[] spawnPoint;
    public Transform[] spawnPointGround;
    public string[] wayPointNameEG;
    public bool finishedEnabled;
    public float timeSpawn = 3f;
    public int enemyCount = 10;
    /// <summary>
    /// Half-width of the square around a spawn point where enemies land; integer offsets run from
    /// -radius to radius-1.
    /// </summary>
    public int radius = 10;
    public string Tag = "Enemy";
    public GameObject[] Objectman;
    public int spawnRandomCount;
    private float lastSpawnTime;
    private int indexSpawn;
    public bool finisheWave;
    public bool firstLunch;
    /// <summary>
    /// Master switch for Update's wave logic; while false, the countdown, spawning and alive check
    /// all pause.
    /// </summary>
    public bool startSpawner;
    /// <summary>
    /// Index into storyMNG.missionItem for the mission these waves belong to.
    /// </summary>
    public int missionNumber;
    /// <summary>
    /// While true, every object tagged Enemy is destroyed each frame, including ones just spawned;
    /// objects tagged EnemyGround are left alone.
    /// </summary>
    public bool destroyAllOfThem;

    void Awake()
    {
    }

    void Start()
    {
        if (inst == null)
        {
            inst = this;
        }
        // The countdown runs only while startSpawner is set, so the first wave starts
        // timeBetweenWaves seconds after the flag turns on.
        waveCountdown = timeBetweenWaves;
        indexSpawn = UnityEngine.Random.Range(0, Objectman.Length);

        lastSpawnTime = Time.time;
    }

    void Update()
    {
        if (startSpawner)
        {
            // While enemies remain, the early return also skips the destroyAllOfThem check for
            // this frame; once none are found, WaveCompleted resets the state and the frame falls
            // through.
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
            if (waveCountdown <= 0)
            {
                // The countdown stays at or below zero during spawning, so this check keeps a
                // second coroutine from starting; WaveCompleted refills the countdown.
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
        if (destroyAllOfThem)
        {
            GameObject[] allObjectEnemy = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = 0; i < allObjectEnemy.Length; i++)
            {
                Destroy(allObjectEnemy[i]);
            }
        }
    }
    /// <summary>
    /// Example with three waves: at index 0 the test 1 &gt; 2 fails and index 1 plays next, then
    /// index 2; at index 2 the test 3 &gt; 2 holds and the mission finishes.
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
            // Turning the flag off stops Update before it would index waves past the final entry.
            startSpawner = false;
            // The two closing messages are queued only when this mission's countMission is 0; they
            // run as coroutines on storyMNG with 2 and 3 as their second argument.
            if(storyMNG.missionItem[missionNumber].countMission == 0)
            {
                storyMNG.StartCoroutine(storyMNG.TextMassageOne("کارت عالی بود فرمانده", 2));
                storyMNG.StartCoroutine(storyMNG.TextMassageTwo("به پایگاه بر گرد", 3));
            }
            // Reported on every final clearing, whatever countMission was.
            storyMNG.CheckMission(missionNumber);
            Debug.Log("ALL WAVES COMPLETE! Looping...");
        }
        else
        {
            finisheWave = false;
            nextWave++;
        }
    }

    /// <summary>
    /// Returns true between searches, so a cleared field is noticed up to about a second late; a
    /// search looks for any object tagged Enemy or EnemyGround.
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
    /// Spawns the slots in order, waiting each slot's delay first, so a wave lasts the sum of the
    /// delays of its non-null slots; the state turns WAITING only after the last one.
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
            // The waypoint name is written on the prefab before cloning, so the new tank starts
            // with it; wayPointNameEG must not be empty.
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
        // Keeps the spawn point's rotation and offsets only x and z; the clone is activated in
        // case the prefab is stored inactive.
        GameObject spawnEnemy = Instantiate(_enemy, (_sp.position + new Vector3(UnityEngine.Random.Range(-radius, radius), 0, UnityEngine.Random.Range(-radius, radius))), _sp.rotation);
        spawnEnemy.SetActive(true);
    }
    void spawnWaveFinished()
    {
        if (!finishedEnabled)
            return;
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
    }
}
