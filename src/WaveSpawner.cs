/*
 * Runs enemy waves as a state machine. In COUNTING, waveCountdown counts down. SpawnWave then
 * spawns up to five enemy prefabs in sequence. In WAITING, it polls about once a second for
 * objects tagged Enemy. When none remain, WaveCompleted either moves to the next wave or, after
 * the last one, calls GameOverPlay on the scene's GameController. Animator triggers and the
 * message text announce the start and each new wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaveSpawner : MonoBehaviour
{
    public enum SpawnState { SPAWNING, WAITING, COUNTING, COMPLETE};


    /// <summary>
    /// Each slot with a null enemy is skipped. Its rate is the delay before that single spawn, not
    /// a repeat rate.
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


    }

    public Wave[] waves;

    /// <summary>
    /// Zero-based index into waves. NextWave exposes it one-based for display.
    /// </summary>
    private int nextWave;

    public static WaveSpawner inst;

    public float timeBetweenWaves = 5f;
    public float waveCountdown;

    public float searchCountdown = 1f;

    public Transform[] spawnPoint;

    public SpawnState state = SpawnState.COUNTING;

    /// <summary>
    /// The integer Random.Range excludes its maximum, so with radius 10 each offset is a whole
    /// number from −10 to 9.
    /// </summary>
    public int radius = 10; 

    public Text waveCounter;
    public Animator m_Animator;
    public Text vaweMassege;

    public int NextWave
    {
        get { return nextWave + 1; }
    }

    public float WaveCountdown
    {
        get { return waveCountdown; }
    }

    public SpawnState State
    {
        get { return state; }
    }


    private void Start()
    {

        inst = this;

            StartCoroutine(startLevelMassage());
        waveCountdown = timeBetweenWaves;
        
        
    }

    private void Update()
    {
        // While WAITING, Update returns early, so the countdown is not touched until the wave is
        // cleared.
        if (state == SpawnState.WAITING)
        {
            //Check if enemy are alive
            if (!EnemyIsAlive())
            {
                //Begin a new wave
                WaveCompleted();
                return;


            }
            else{
                return;
            }
        }

        if(waveCountdown <= 0)
        {
            // waveCountdown stays at or below 0 throughout spawning. This guard stops a second
            // SpawnWave from starting each frame.
            if(state != SpawnState.SPAWNING)
            {
                //Start spawning wave
                    StartCoroutine(SpawnWave(waves[nextWave]));
            }
        }
        else{
            waveCountdown -= Time.deltaTime;
        }

    }

    void WaveCompleted()
    {
        

        state = SpawnState.COUNTING;
        waveCountdown = timeBetweenWaves;

        // With 3 waves, finishing index 2 gives 3 > 2, so the game ends. The huge countdown keeps
        // Update from spawning that wave again.
        if(nextWave + 1 > waves.Length -1)
        {

            GameController gameController = (GameController)FindObjectOfType(typeof(GameController));
            gameController.GameOverPlay();
            waveCountdown = 100000;
        }

        else
        { 
        nextWave++;
        // Shows the zero-based index after incrementing. After the first wave it shows 1, while
        // the announcement uses NextWave, which is 2.
        waveCounter.text = (nextWave).ToString();
        StartCoroutine(ScoreToNextWave());
        }


    }

    /// <summary>
    /// Reports alive until the 1 s timer expires, then searches once. This limits tag searches but
    /// detects a cleared wave up to about a second late.
    /// </summary>
    bool EnemyIsAlive()
    {
        searchCountdown -= Time.deltaTime;
        if(searchCountdown <= 0f)
        {
            searchCountdown = 1f;
            if(GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                return false;
            }
        }
        
            return true;
        
    }
    /// <summary>
    /// The delays add up in order. For example, rates 1, 2 and 0.5 spawn at 1, 3 and 3.5 s.
    /// </summary>
    IEnumerator SpawnWave(Wave _wave)
    {
        state = SpawnState.SPAWNING;


     


        ////////////1
        if (_wave.enemy != null)

        {
            
            yield return new WaitForSeconds(_wave.rate);
            SpawnEnemy(_wave.enemy);
        }
        ////////////2
        if (_wave.enemy2 != null)
        {
            yield return new WaitForSeconds(_wave.rate2);
            SpawnEnemy(_wave.enemy2);
        }
        ////////////3
        if (_wave.enemy3 != null)
        {
           
            yield return new WaitForSeconds(_wave.rate3);
            SpawnEnemy(_wave.enemy3);
        }
        ////////////4
        if (_wave.enemy4 != null)
        {

            yield return new WaitForSeconds(_wave.rate4);
            SpawnEnemy(_wave.enemy4);
        }
        ////////////5
        if (_wave.enemy5 != null)
        {
            
            yield return new WaitForSeconds(_wave.rate5);
            SpawnEnemy(_wave.enemy5);
        }
        // WAITING is set only after the last slot, so the alive check cannot end the wave between
        // spawns.
        state = SpawnState.WAITING;

        yield break;
   }

    void SpawnEnemy(GameObject _enemy)
    {
        // spawnPoint must be non-empty. The enemy appears at a random point, shifted on X and Z.
        Transform _sp = spawnPoint[Random.Range(0, spawnPoint.Length)];
        GameObject spawnEnemy = Instantiate(_enemy, _sp.position+new Vector3((float)Random.Range(-radius,radius),0,(float)Random.Range(-radius,radius)), _sp.rotation);

        // Activates the copy, so prefabs stored inactive still appear.
        spawnEnemy.SetActive(true);
    }



    /// <summary>
    /// Sets the opening message through Fa.faConvert, then after 2 s fires the WaveToScore trigger.
    /// </summary>
    IEnumerator startLevelMassage()
    {
            vaweMassege.text = Fa.faConvert("فرمانده به نبرد خوش آمادی");

        yield return new WaitForSeconds(2f);
        m_Animator.SetTrigger("WaveToScore");
    }

    /// <summary>
    /// Switches the animator to the wave message, shows it with the one-based wave number, and
    /// switches back after 2 s.
    /// </summary>
    IEnumerator ScoreToNextWave()
    {
        m_Animator.SetTrigger("ScoreToWave");
        vaweMassege.text = Fa.faConvert("شروع موج "+NextWave);
        yield return new WaitForSeconds(2f);
        m_Animator.SetTrigger("WaveToScore");
    }
}
