// Stand-in for UnityEngine.Video's VideoPlayer (video module): shows nothing; keeps the playback time and whether it plays.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public double time;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}
