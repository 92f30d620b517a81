// Stand-in for UnityEngine's Shader and ComputeShader: named handles that run nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        internal Shader() : this("Standard") { }

        Shader(string name) { this.name = name; }

        /// <summary>
        /// Unknown names get a new shader; Unity's Find returns null.
        /// </summary>
        internal static Shader Find(string name)
        {
            if (!found.TryGetValue(name, out Shader s) || s == null) found[name] = s = new Shader(name);
            return s;
        }
    }

    public class ComputeShader : Object
    {
        internal ComputeShader() { }
    }
}
