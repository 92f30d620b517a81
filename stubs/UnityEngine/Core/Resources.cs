// Stand-in for UnityEngine.Resources: no asset files; art loads give a blank placeholder of the asked type named after the path, prefabs give null.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        // src loads only materials without naming a type.
        public static Object Load(string path) => Load(path, typeof(Material));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
            ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderBy(c => c.GetParameters().Length).First();
            var obj = (Object)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
            obj.name = path.Substring(path.LastIndexOf('/') + 1);
            return obj;
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindAll(typeof(T), true).Cast<T>().ToArray();
    }
}
