// Stand-in for the FMOD-Syntax playback components the soapbox and monorail carry (FMODSyntax): nothing sounds; volumes, parameters, pause and playing state are kept.
using System;
using UnityEngine;

namespace FMODSyntax
{
    public class EventPlayback
    {
        public bool playing = true;
        public bool paused = true;

        public bool IsPlaying()
        {
            return playing;
        }

        public bool GetPaused(int index)
        {
            return paused;
        }

        public void setPaused(bool paused)
        {
            this.paused = paused;
        }
    }

    public class Fader
    {
        public float value;
        public float endValue;
        public float duration = 0.25f;

        public void Step(float deltaTime)
        {
            float step = deltaTime / duration;
            value = value < endValue ? Math.Min(value + step, endValue) : Math.Max(value - step, endValue);
        }
    }

    public abstract class PlaybackComponent : MonoBehaviour
    {
        public bool stopped;
        public bool destroyed;

        public void Stop()
        {
            stopped = true;
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }

    public class WindPlayback : PlaybackComponent
    {
        public float Volume;
        public Vector3 Position;
        public bool Paused;
        public float leftRight;
        public float frontRear;
    }

    public class TireScreechPlayback : PlaybackComponent
    {
        public float screechFader;
        public float Velocity_x;
        public float Velocity_y;
        public float Velocity_z;
        public EventPlayback TyreSqueal = new EventPlayback();
        public EventPlayback TyreDirtSqueal = new EventPlayback();
    }

    public class TireScreechDirtPlayback : PlaybackComponent
    {
        public float screechFader;
        public float Velocity_x;
        public float Velocity_y;
        public float Velocity_z;
        public EventPlayback TyreDirtSqueal = new EventPlayback();
    }

    public class BoosterStayPlayback : PlaybackComponent
    {
        public EventPlayback BoosterStay = new EventPlayback();
        public Fader pauseFader = new Fader();

        private void Update()
        {
            pauseFader.Step(Time.deltaTime);
        }
    }

    public class MonorailPlayback : PlaybackComponent
    {
    }
}
