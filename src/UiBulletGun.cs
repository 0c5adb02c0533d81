using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the ammo icons, refilling them one at a time while reloading.
/// </summary>
public class UiBulletGun : MonoBehaviour
{
    public GameObject[] bulletPic;
    int nextIcon;
    float iconDelay;
    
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
        nextIcon = 0;
        time = time - 1;
        // One second is taken off first. For example time 3 and maxAmmo 10 give 2 / 10 * 0.8 =
        // 0.16 seconds per icon.
        iconDelay = time / maxAmmo*0.8f;
        StartCoroutine(reloading(iconDelay));
    }
    IEnumerator reloading(float time)
    {
        while (nextIcon < bulletPic.Length)
        {
            bulletPic[nextIcon].SetActive(true);
            nextIcon += 1;
            yield return new WaitForSeconds(time);
        }
    }

    public void getBullet(int ammo)
    {
        // Setting nextIcon to the full length ends any running refill loop at its next step.
        nextIcon = bulletPic.Length;
        bulletPic[ammo].SetActive(false);
    }


}
