// Stand-in for UnityEngine's Animator and Animation (animation module): nothing animates; parameters set on an Animator are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
        }

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Animation : Behaviour
    {
        public bool Play() => false;
    }
}
