// Stand-in for FMOD's Unity integration (FMODUnity): RuntimeManager makes event instances that play nothing and keeps the buses by path;
// StudioListener is a plain component.
using System;
using System.Collections.Generic;
using FMOD;
using FMOD.Studio;
using UnityEngine;

namespace FMODUnity
{
    public static class RuntimeManager
    {
        static readonly Dictionary<string, Bus.State> buses = new Dictionary<string, Bus.State>();

        public static Bus GetBus(string path)
        {
            // Any path makes a bus here; FMOD's GetBus throws for an unknown path.
            if (!buses.TryGetValue(path, out Bus.State state))
                buses[path] = state = new Bus.State();
            return new Bus(state);
        }

        public static EventInstance CreateInstance(string path)
        {
            return new EventInstance(path);
        }

        /// <summary>
        /// Plays nothing, unlike FMOD, which plays the event once.
        /// </summary>
        public static void PlayOneShot(string path, float volume)
        {
        }
    }

    public static class RuntimeUtils
    {
        public static ATTRIBUTES_3D To3DAttributes(Transform transform)
        {
            return new ATTRIBUTES_3D
            {
                position = transform.position,
                forward = transform.forward,
                up = transform.up
            };
        }
    }

    public static class Utils
    {
        public static int GetEnumeratorLength<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T)).Length;
        }
    }

    public class StudioListener : MonoBehaviour
    {
    }
}
