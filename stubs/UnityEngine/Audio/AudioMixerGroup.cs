// Stand-in for UnityEngine.Audio's AudioMixerGroup (audio module): a named output that nothing mixes.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
