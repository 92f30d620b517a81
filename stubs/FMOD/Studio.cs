// Stand-in for FMOD Studio's event instances and buses (FMOD.Studio): nothing sounds; an instance keeps its path, 3D attributes and
// playing state, a bus its volume and mute.
using FMOD;

namespace FMOD.Studio
{
    public enum STOP_MODE
    {
        ALLOWFADEOUT,
        IMMEDIATE
    }

    public struct EventInstance
    {
        internal sealed class State
        {
            public string path;
            public ATTRIBUTES_3D attributes;
            public bool playing;
            public bool released;
        }

        /// <summary>
        /// A default instance has no state, so calls on it throw here; FMOD returns an
        /// invalid-handle error instead.
        /// </summary>
        internal State state;

        internal EventInstance(string path)
        {
            state = new State { path = path };
        }

        public RESULT set3DAttributes(ATTRIBUTES_3D attributes)
        {
            state.attributes = attributes;
            return RESULT.OK;
        }

        public RESULT start()
        {
            state.playing = true;
            return RESULT.OK;
        }

        public RESULT release()
        {
            state.released = true;
            return RESULT.OK;
        }
    }

    public struct Bus
    {
        internal sealed class State
        {
            public float volume = 1f;
            public bool mute;
        }

        internal State state;

        internal Bus(State state)
        {
            this.state = state;
        }

        public RESULT setVolume(float volume)
        {
            state.volume = volume;
            return RESULT.OK;
        }

        public RESULT setMute(bool mute)
        {
            state.mute = mute;
            return RESULT.OK;
        }
    }
}
