// Stand-in for UnityEngine's ParticleSystem (particles module): no particles are made; whether it plays is kept.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
