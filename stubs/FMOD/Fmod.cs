// Stand-in for FMOD's core API types (FMOD namespace): the result codes and 3D attributes that the studio calls pass.
using UnityEngine;

namespace FMOD
{
    public enum RESULT
    {
        OK
    }

    public struct ATTRIBUTES_3D
    {
        public Vector3 position;
        public Vector3 velocity;
        public Vector3 forward;
        public Vector3 up;
    }
}
