// The game's overlay that stays over every scene: a short message pop-up, the pop-up with a button
// (the settings' "go online" question), and the loading panel shown while an ad or a leaderboard
// is being fetched. The scene wires the panels and the message text.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManagerProgress : MonoBehaviour
{
    public static LoadingManagerProgress instance;

    public GameObject popUpMassagePanel;
    public Text popUpMassageText;
    // Seconds a message stays up (real time, so it also goes away while the game is paused).
    public float popUpMassageSeconds = 3f;

    // Its button is wired in the scene (to the sign-in from the settings, and to closing it).
    public GameObject popUpWithButtonPanel;

    public GameObject loadingPanel;

    private Coroutine hideMassage;

    private void Awake()
    {
        // One overlay for the whole session: the first one stays across scene loads.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Shows the message (already in display form) for a few seconds; a new message replaces the
    /// one showing and starts the time again.
    /// </summary>
    public void PopUpMassageFun(string massage)
    {
        Debug.Log("Message: " + massage);
        popUpMassageText.text = massage;
        popUpMassagePanel.SetActive(true);
        if (hideMassage != null)
        {
            StopCoroutine(hideMassage);
        }
        hideMassage = StartCoroutine(HideMassageLater());
    }

    private IEnumerator HideMassageLater()
    {
        yield return new WaitForSecondsRealtime(popUpMassageSeconds);
        popUpMassagePanel.SetActive(false);
        hideMassage = null;
    }

    public void PopUpWithButtonFun()
    {
        popUpWithButtonPanel.SetActive(true);
    }

    public void ActiveMidileLoading()
    {
        loadingPanel.SetActive(true);
    }

    public void DeactiveLoading()
    {
        loadingPanel.SetActive(false);
    }
}
