using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the ammo icons, refilling them one at a time while reloading.
/// </summary>
public class UiBulletGun : MonoBehaviour
{
    public GameObject[] bulletPic;
    int z;
    float timez;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void reload(float time, int maxAmmo)
    {
        z = 0;
        time = time - 1;
        // One second is taken off first. For example time 3 and maxAmmo 10 give 2 / 10 * 0.8 =
        // 0.16 seconds per icon.
        timez = time / maxAmmo*0.8f;
        StartCoroutine(reloading(timez));
    }
    IEnumerator reloading(float time)
    {
        while (z < bulletPic.Length)
        {
            bulletPic[z].SetActive(true);
            z += 1;
            yield return new WaitForSeconds(time);
        }
    }

    public void getBullet(int ammo)
    {
        // Setting z to the full length ends any running refill loop at its next step.
        z = bulletPic.Length;
        bulletPic[ammo].SetActive(false);
    }


}
