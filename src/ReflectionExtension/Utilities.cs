using UnityEngine;

namespace ReflectionExtension
{
    /// <summary>
    /// Number and vector helpers of the editor's sliders and grid.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Maps value linearly from the first range onto the second.
        /// </summary>
        public static float Map(float value, float fromMin, float fromMax, float toMin, float toMax)
        {
            return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
        }

        /// <summary>
        /// Rounds x and z to the nearest multiple and keeps y.
        /// </summary>
        public static Vector3 RoundToMultipleXZ(Vector3 v, float multiple)
        {
            return new Vector3(Mathf.Round(v.x / multiple) * multiple, v.y, Mathf.Round(v.z / multiple) * multiple);
        }
    }
}
