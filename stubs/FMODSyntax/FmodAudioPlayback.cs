// Stand-in for RoyTheunissen's FMOD-Syntax FmodAudioPlayback: nothing sounds; keeps its event paths, parameters and playing state.
using System.Collections.Generic;

namespace RoyTheunissen.FMODSyntax
{
    public class FmodAudioPlayback
    {
        public readonly string[] eventPaths;
        public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public bool playing;

        public FmodAudioPlayback(string eventPath)
        {
            eventPaths = new[] { eventPath };
        }

        public FmodAudioPlayback(string eventPath, string secondEventPath)
        {
            eventPaths = new[] { eventPath, secondEventPath };
        }

        public void FMODUnityStylePlay()
        {
            playing = true;
        }

        public void FMODUnityStyleStop()
        {
            playing = false;
        }

        public void SetParameter(string name, float value, int max)
        {
            parameters[name] = value;
        }
    }
}
