/*
 * Fades between shop sub-panels. ChangePanel only sets the fadingOut and fadingIn flags and waits,
 * while Update changes alpha and scale each frame. cg and currentPage are parallel arrays read at
 * currentPageIndex, so each panel index passed in needs an entry in both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class ShopMenu : MonoBehaviour
{
    public List<GameObject> shopSubPanel = new List<GameObject>();
    public int currentPageIndex;
    public GameObject[] currentPage;

    /// <summary>
    /// Alpha change per second. At 8, a fade from 1 to 0 takes about 0.125 s.
    /// </summary>
    public float fadeRate = 8f;
    /// <summary>
    /// Scale added per second during fade-in. For example, a page at scale 0.5 reaches 1 after
    /// about 1 s.
    /// </summary>
    public float growRate = 0.5f;
    public bool fadingOut = false;
    public bool fadingIn = false;
    public CanvasGroup[] cg;
    void Start()
    {
		

    }

    void Update()
    {
        if (fadingOut)
        {
            
            cg[currentPageIndex].alpha -= fadeRate * Time.deltaTime;
            if (cg[currentPageIndex].alpha <= 0)
            {
                cg[currentPageIndex].gameObject.SetActive(false);
            }
        }
        if (fadingIn)
        {
            cg[currentPageIndex].alpha += fadeRate * Time.deltaTime;
            currentPage[currentPageIndex].transform.localScale += Vector3.one * growRate * Time.deltaTime;
            if (cg[currentPageIndex].alpha >= 1)
            {
                cg[currentPageIndex].blocksRaycasts = true;
            }
        }
    }

    public void newShopSubPanel(int   newPanel)
    {
        if (newPanel != currentPageIndex)
        {
            StartCoroutine("ChangePanel",newPanel);
        }
    }
    public IEnumerator ChangePanel(int newPanel)
    {
        cg[currentPageIndex].alpha = 1f;
        cg[currentPageIndex].blocksRaycasts = false;
        fadingIn = false;
        fadingOut = true;

        // Update lowers alpha to 0 and deactivates the page; this loop resumes once alpha is no
        // longer above 0.
        while (cg[currentPageIndex].alpha > 0)
        {
            yield return 0;
        }
        currentPage[currentPageIndex].SetActive(false);
        fadingIn = true;
        fadingOut = false;
        currentPageIndex = newPanel;
        currentPage[currentPageIndex].SetActive(true);
        cg[currentPageIndex].alpha = 0;
        cg[currentPageIndex].blocksRaycasts = true;
        // Waits for both the fade and the growth to finish, then snaps to exactly 1 to drop any
        // per-frame overshoot.
        while (cg[currentPageIndex].alpha < 1 || currentPage[currentPageIndex].transform.localScale.x < 1)
        {
            yield return 0;
        }
        cg[currentPageIndex].alpha = 1;
        currentPage[currentPageIndex].transform.localScale = Vector3.one;
        fadingIn = false;
    }

}
