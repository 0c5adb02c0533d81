// The game's own mission sound player: EnemyDead asks it for the "wave finished" sound, which it plays
// once on the AudioSource of its object.
using UnityEngine;

public class GameSoundManager : MonoBehaviour
{
    public AudioClip finishedWavesClip;

    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void FinishedWavesSound()
    {
        if (audioSource != null && finishedWavesClip != null)
        {
            audioSource.PlayOneShot(finishedWavesClip);
        }
    }
}
