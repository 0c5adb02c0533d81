/*
 * Applies the saved sfx and music preferences at Start, and provides button handlers that store a
 * new value, apply it, and swap the on/off icons. sfx pauses the global AudioListener, while music
 * only mutes this one source.
 */
using UnityEngine;

public class SettingGame : MonoBehaviour
{
    public AudioSource music;
    public GameObject voiceOn;
    public GameObject voiceOff;
    public GameObject musicOn;
    public GameObject musicOff;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the music source playing when the listener is paused by the sfx setting or by
        // GameManagement.pause. Only mute silences it.
        music.ignoreListenerPause = true;



        // A missing key reads as 0, so a first launch starts with effects paused and the off icon
        // shown. Values other than 0 or 1 change nothing.
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            AudioListener.pause = false;
            voiceOn.SetActive(true);
            voiceOff.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("sfx") ==  0)
        {
            AudioListener.pause = true;
            voiceOn.SetActive(false);
            voiceOff.SetActive(true);
        }


        if (PlayerPrefs.GetInt("music") == 1)
        {
            music.mute = false;
            musicOn.SetActive(true);
            musicOff.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            music.mute = true;
            musicOn.SetActive(false);
            musicOff.SetActive(true);
        }
    }

    /// <summary>
    /// Stores 0, which Start and GameManagement read as paused, and shows the off icon.
    /// </summary>
    public void OnSound()
    {
        PlayerPrefs.SetInt("sfx", 0);
        AudioListener.pause = true;
        voiceOn.SetActive(false);
        voiceOff.SetActive(true);
    }

    public void OffSound()
    {
        PlayerPrefs.SetInt("sfx", 1);
        AudioListener.pause = false;
        voiceOn.SetActive(true);
        voiceOff.SetActive(false);
    }

    /// <summary>
    /// Stores 0, which Start reads as muted.
    /// </summary>
    public void OnMusic()
    {
        PlayerPrefs.SetInt("music", 0);
        music.mute = true;
        musicOn.SetActive(false);
        musicOff.SetActive(true);
    }

    public void OffMusic()
    {
        PlayerPrefs.SetInt("music", 1);
        music.mute = false;
        musicOn.SetActive(true);
        musicOff.SetActive(false);
    }
}
