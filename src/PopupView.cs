// The game's pop-up windows that stay over every scene: the failed Google sign-in notice (the
// native "try again?" dialog, answered through AndroidConnectingGoogle's callback), a titled
// message, and the one-time "rate the game" request. Titles and messages come in reading order
// (Farsi included) and are put in display form here. The scene wires the panels, the texts and
// the panels' buttons.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class PopupView : MonoBehaviour
{
    public static PopupView instance;

    public GameObject messagePanel;
    public Text messageTitleText;
    public Text messageText;

    public GameObject ratePanel;

    private void Awake()
    {
        // One set of pop-ups for the whole session: the first one stays across scene loads.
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

    public void GoogleLoginPopUp()
    {
        Debug.Log("Pop-up: Google sign-in failed");
        new NativeConnectingGoogle("Google Play", "Problem signing in with the Google Play account. Try again?", "Try again", "No").initGoogleLogin();
    }

    public void OnMessagePopUp(string title, string massage)
    {
        Debug.Log("Pop-up: " + title + " - " + massage);
        messageTitleText.text = Fa.faConvert(title);
        messageText.text = Fa.faConvert(massage);
        messagePanel.SetActive(true);
    }

    /// <summary>
    /// Asks once: "RatePopUp" = 1 marks the request as made, and the hangar (CameraMenuRotation)
    /// asks again only while it is 0.
    /// </summary>
    public void OnRatePopUp()
    {
        Debug.Log("Pop-up: rate the game");
        ratePanel.SetActive(true);
        ObscuredPrefs.SetInt("RatePopUp", 1);
    }
}
