/*
 * A homing missile takes its target once at start from the LockOn component on "Main Camera", then
 * steers toward it. Every physics step queues one steering call to run fuseDelay seconds later, so
 * homing starts fuseDelay seconds after launch and then runs about once per step. Hitting an
 * object tagged "target" sets off the explosion, stops the smoke, removes the visible model and
 * destroys the missile three seconds later.
 */
using UnityEngine;

public class StingerMissile : MonoBehaviour
{
    public float fuseDelay;
    public float missileForce;
    public float turn;
    public ParticleSystem smokePrefab;
    public ParticleSystem explosionPrefab;
    public Transform missileMod;
    public AudioClip explosionSound;
    GameObject targetEnemy;
    LockOn lockScript;

    
    // Start is called before the first frame update
    void Start()
    {
        lockScript = GameObject.Find("Main Camera").GetComponent<LockOn>();
        targetEnemy = lockScript.enemyTarget;
    }

    private void FixedUpdate()
    {
        StingerDelay();
    }

    void StingerPower()
    {
        // Slerp by turn * deltaTime turns only part of the way on each call, which gives the
        // missile a limited turn rate.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetEnemy.transform.position - transform.position), turn * Time.deltaTime);
        transform.position += transform.forward * missileForce * Time.deltaTime;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "target")
        {            
            explosionPrefab.Play();
            smokePrefab.emissionRate = 0f;
            Destroy(missileMod.gameObject);
            GetComponent<AudioSource>().PlayOneShot(explosionSound);
            // The delay lets the explosion effect and sound finish before the object goes.
            Invoke("DestroyMissile", 3f);            
        }
    }

    void DestroyMissile()
    {
        Destroy(gameObject);
    }

    void StingerDelay()
    {
        Invoke("StingerPower", fuseDelay);        
    }
}
