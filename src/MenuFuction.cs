/*
 * Runs the menu screen: it switches pages with a fade-and-grow animation, fades the top bar, opens
 * the exit panel on Escape, and quits or wipes saved data on request. newShopSubPanel starts the
 * ChangeMenuPanel coroutine. That coroutine only sets the fadingOut and fadingIn flags and waits,
 * while Update changes alpha and scale each frame. The coroutine moves on once those values reach
 * their limits. currentPageIndex is the state both sides read, and it points at the new page only
 * after the old one has fully faded out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class MenuFuction : MonoBehaviour
{
    public static MenuFuction instance;


    public List<GameObject> menuPanel = new List<GameObject>();

    public bool WeaponEquiIsOpen = false;
    int index = 0;

    public int currentPageIndex = 0;

    public GameObject[] currentPage;
    public CanvasGroup[] cg;
    bool fadingOut = false;
    bool fadingIn = false;
    /// <summary>
    /// Alpha change per second for the pages and the top bar; at 8, a full fade from 1 to 0 takes
    /// about 1/8 second.
    /// </summary>
    public float fadeRate = 8.0f;
    public float growRate = 0.5f;
    public CanvasGroup p_UpBarPanel;
    public Sprite[] logo;
    public Image fb_logo;
    public GameObject exitePanel;
    public Button[] exitebutton;
    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (ObscuredPrefs.GetString("locale") == "Farsi")
        {
            fb_logo.sprite = logo[0];
        }
        else
        {
            fb_logo.sprite = logo[1];
        }

    }

    // Update is called once per frame
    void Update()
    {

        // GetKeyDown is true only on the frame the key goes down, so the advert and the save run
        // once a press, however long the key is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (ObscuredPrefs.GetString("locale") == "Farsi")
            {
                exitePanel.SetActive(true);
                GameDataManagment.GameDataManager.Instance.GoogleSaveFun();
            }
            else
            {
                TaplighFunction.Instance.ShowInterstitalAD();
                exitePanel.SetActive(true);
                GameDataManagment.GameDataManager.Instance.GoogleSaveFun();
            }
        }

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
            // Scale grows on every axis each frame of fade-in and has no cap here; ChangeMenuPanel
            // sets it back to one when it finishes.
            currentPage[currentPageIndex].transform.localScale += Vector3.one * growRate * Time.deltaTime;
            if (cg[currentPageIndex].alpha >= 1)
            {
                cg[currentPageIndex].blocksRaycasts = true;
            }

        }

        if (currentPageIndex == 0)
        {
            if (p_UpBarPanel.alpha < 1)
            {
                p_UpBarPanel.alpha += fadeRate * Time.deltaTime;
            }
        }
        else if (p_UpBarPanel.alpha > 0)
        {
            p_UpBarPanel.alpha -= fadeRate * Time.deltaTime;
        }
    }

    public void newShopSubPanel(int newPanel)
    {
        if (newPanel != currentPageIndex)
        {
            // A change still fading is dropped; this one fades out whatever page is current.
            StopCoroutine("ChangeMenuPanel");
            StartCoroutine("ChangeMenuPanel", newPanel);
        }

        // Runs even when page 0 is already current, so choosing page 0 again still resets the
        // fighter selection and the camera view.
        if (newPanel == 0)
        {
            AirFighterSelection.instance.ActMenuAirFighter();
            CameraMenuFunction.Instance.MainMenuView();
        }

    }


    public IEnumerator ChangeMenuPanel(int newPanel)
    {
        // Forcing alpha to 1 makes an interrupted fade-in restart its fade-out from opaque, and
        // turning raycasts off stops the page from taking clicks while it fades.
        cg[currentPageIndex].alpha = 1;
        cg[currentPageIndex].blocksRaycasts = false;
        fadingIn = false;
        fadingOut = true;

        while (cg[currentPageIndex].alpha > 0)
            yield return 0;

        fadingIn = true;
        fadingOut = false;
        currentPageIndex = newPanel;
        cg[currentPageIndex].gameObject.SetActive(true);
        cg[currentPageIndex].alpha = 0;
        // Both limits must be reached: at fadeRate 8 the alpha needs about 1/8 second, but a page
        // whose scale starts at 0.5 needs a full second at growRate 0.5, and fadingIn stays set
        // all that time.
        while (cg[currentPageIndex].alpha < 1 || currentPage[currentPageIndex].transform.localScale.x < 1.0f)
            yield return 0;
        cg[currentPageIndex].alpha = 1;
        currentPage[currentPageIndex].transform.localScale = Vector3.one;
        fadingIn = false;
    }



    public void DeletSaveData()
    {
        ObscuredPrefs.DeleteAll();
        PlayerPrefs.DeleteAll();
        Debug.Log("DeleteSaveData");
    }

    public void QuitThisGame()
    {
        exitebutton[0].interactable = false;
        exitebutton[1].interactable = false;
        // Invoke looks the method up by name, so renaming QuitThisGameFun stops the delayed quit
        // without a compile error.
        Invoke("QuitThisGameFun", 4f);
    }
    public void QuitThisGameFun()
    {
        Application.Quit();
    }
    public void DeActiveExitPanel()
    {
        exitePanel.SetActive(false);
    }

}
