using System;
using System.Reflection;

namespace ReflectionExtension
{
    /// <summary>
    /// Calls methods that are not public, and a small array helper of the editor.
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
    }
}
