// Stand-in for UnityEngine's AudioSource and AudioClip (audio module): nothing sounds; a played clip counts as playing for its length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        bool playing;
        float started;

        public bool isPlaying => playing && clip != null && Time.realtimeSinceStartup - started < clip.length;

        public void Play()
        {
            playing = true;
            started = Time.realtimeSinceStartup;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
