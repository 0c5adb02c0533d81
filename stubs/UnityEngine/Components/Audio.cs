// Stand-in of the engine's audio: sources and the listener keep the settings the scripts make;
// no sound is played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool ignoreListenerPause;

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }
}
