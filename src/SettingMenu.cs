/*
 * Keeps the settings screen's toggles and the stored ObscuredPrefs values in step. Start reads
 * each setting, sets the matching ToggleController and, for invert, accelerometer, sound and
 * music, writes back a clean 0 or 1. The public On/Off methods then change the live audio or
 * quality state and store the new value under the same key. Key strings must match exactly between
 * Start and these methods, spelling included.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class SettingMenu : MonoBehaviour {

    [SerializeField]
    public ToggleController Quality;
    public AudioSource menuMusic;
    public ToggleController soundHandler;
    public ToggleController musicHandler;
    public ToggleController accelatorHandler;
    public ToggleController invertHandler;
    public ToggleController onlineHandler;
    void Start()
    {
        // Lets the menu music keep playing while OffSound pauses the AudioListener; this music is
        // silenced only through mute in OnMusic and OffMusic.
        menuMusic.ignoreListenerPause = true;
        // The online toggle follows SignToGoogle's current sign-in state, not any stored
        // preference.
        if (SignToGoogle.SharedInstance.userSignedIn)
        {
            onlineHandler.isOn = true;
        }
        else
        {
            onlineHandler.isOn = false;
        }
        // A missing key reads as 0, so a first launch shows invert off. Any value other than 1
        // counts as off and is rewritten as 0, so a stored 5 becomes 0.
        if (ObscuredPrefs.GetInt("InvertControll") == 1)
        {
            invertHandler.isOn = true;
            ObscuredPrefs.SetInt("InvertControll", 1);

        }
        else
        {
            invertHandler.isOn = false;
            ObscuredPrefs.SetInt("InvertControll", 0);
        }
        if (ObscuredPrefs.GetInt("Accelometer") == 1)
        {
            accelatorHandler.isOn = true;
            ObscuredPrefs.SetInt("Accelometer", 1);

        }
        else
        {
            accelatorHandler.isOn = false;
            ObscuredPrefs.SetInt("Accelometer", 0);
        }
        // Only level 2 turns the quality toggle on; levels 0 and 1 both show it off. Start does
        // not call SetQualityLevel, so this value only drives the toggle.
        if (ObscuredPrefs.GetInt("QualityGrapics") == 2)
        {
            Quality.isOn = true;
        }
        else
        {
            Quality.isOn = false;
        }
        // Only the toggle and the pref are set here; AudioListener.pause is changed only in
        // OnSound and OffSound.
        if (ObscuredPrefs.GetInt("SoundSetting") == 1)
        {
            soundHandler.isOn = true;
            ObscuredPrefs.SetInt("SoundSetting", 1);
            Debug.Log("OOOOnSOnd///////" + ObscuredPrefs.GetInt("SoundSetting"));

        }
        else
        {
            soundHandler.isOn = false;
            ObscuredPrefs.SetInt("SoundSetting", 0);
            Debug.Log("ooooofffSOnd///////" + ObscuredPrefs.GetInt("SoundSetting"));

        }


        // Unlike sound, the music state takes effect at once by muting or unmuting menuMusic.
        if (ObscuredPrefs.GetInt("MusicSetting") == 1)
        {
            menuMusic.mute = false;
            musicHandler.isOn = true;
            ObscuredPrefs.SetInt("MusicSetting", 1);

        }
        else
        {
            menuMusic.mute = true;
            musicHandler.isOn = false;

            ObscuredPrefs.SetInt("MusicSetting", 0);

        }
    }
    /// <summary>
    /// Each quality method sets Unity's quality level by its index in the project's quality list
    /// and stores that same index, which Start compares against 2.
    /// </summary>
    public void LowQuality()
    {
        QualitySettings.SetQualityLevel(0);  ///when by code
        ObscuredPrefs.SetInt("QualityGrapics", 0);

    }
    public void MediumQuality()
    {
        QualitySettings.SetQualityLevel(1);    ///when by code
        ObscuredPrefs.SetInt("QualityGrapics", 1);
    }
    public void HighQuality()
    {
        QualitySettings.SetQualityLevel(2);    ///when by code
        ObscuredPrefs.SetInt("QualityGrapics", 2);
    }
    //  Sound on & off 
    public void OnSound()
    {
        // Unpausing the listener restores every audio source; while it is paused, only sources
        // with ignoreListenerPause, such as menuMusic, still play.
        AudioListener.pause = false;
        ObscuredPrefs.SetInt("SoundSetting", 1);
        Debug.Log("OnSound //////" + ObscuredPrefs.GetInt("SoundSetting"));
    }
    public void OffSound()

    {
        AudioListener.pause = true;
        ObscuredPrefs.SetInt("SoundSetting", 0);

        Debug.Log("OffSound //////" + ObscuredPrefs.GetInt("SoundSetting"));
    }

   // On & off Music
    public void OnMusic()
    {
        menuMusic.mute = false;
        ObscuredPrefs.SetInt("MusicSetting", 1);
    }
    public void OffMusic()
    {
        menuMusic.mute = true;
        ObscuredPrefs.SetInt("MusicSetting", 0);
    }


    // On & Off Invert Controll
    public void OnInvert()
    {
        ObscuredPrefs.SetInt("InvertControll", 1);
        Debug.Log("ON Invert");
    }

    public void OffInvert()
    {
        ObscuredPrefs.SetInt("InvertControll", 0);
        Debug.Log("OFF Invert");
    }

// On & Off Accelator Controll

    public void OnAccelator()
    {
        ObscuredPrefs.SetInt("Accelometer", 1);
        Debug.Log("OFF Accelometer");
    }


    public void OffAccelator()
    {
        ObscuredPrefs.SetInt("Accelometer", 0);
        Debug.Log("ON Accelometer");
    }



    /// <summary>
    /// Hands off to LoadingManagerProgress's popup; nothing is stored or toggled here.
    /// </summary>
    public void OnlineStatus()

    {
        LoadingManagerProgress.instance.PopUpWithButtonFun();
    }

    public void OflineStatus()

    {
        // Stores 2 under ActiveSignInGoogle; the online toggle itself is left as it is.
        ObscuredPrefs.SetInt("ActiveSignInGoogle", 2);

    }

    /// <summary>
    /// Forces the online toggle on and then calls its Switching method; OffOnlineButton does the
    /// same with off.
    /// </summary>
    public void OnOnlineButton()
    {
        onlineHandler.isOn = true;

        onlineHandler.Switching();
    }


    public void OffOnlineButton()
    {

        onlineHandler.isOn = false;
        onlineHandler.Switching();
    }

}
