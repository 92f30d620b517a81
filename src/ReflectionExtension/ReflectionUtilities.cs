using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace ReflectionExtension
{
    /// <summary>
    /// Calls methods that are not public, and small array and text helpers of the editor.
    /// </summary>
    public static class ReflectionUtilities
    {
        public static object InvokePrivateMethod(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method.Invoke(target, args);
        }

        /// <summary>
        /// A new array with the items of first, then those of second.
        /// </summary>
        public static T[] AddToArray<T>(T[] first, T[] second)
        {
            T[] result = new T[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }

        /// <summary>
        /// Reads angles written as "(x, y, z)", as Vector3.ToString writes them.
        /// </summary>
        public static Vector3 ParseEulerAngles(string text)
        {
            string[] parts = text.Trim('(', ')').Split(',');
            return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
        }
    }
}
