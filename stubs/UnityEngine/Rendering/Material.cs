// Stand-in for UnityEngine's Material: draws nothing; keeps its shader, colour, texture, named properties and keywords.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;
        internal Renderer owner;
        Dictionary<string, object> props = new Dictionary<string, object>();
        HashSet<string> keywords = new HashSet<string>();

        internal Material() : this(Shader.Find("Standard")) { }

        /// <summary>
        /// These constructors are internal here, while Unity's Material(Shader) and
        /// Material(Material) are public.
        /// </summary>
        internal Material(Shader shader)
        {
            this.shader = shader;
        }

        internal Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            props = new Dictionary<string, object>(source.props);
            keywords = new HashSet<string>(source.keywords);
        }

        public Color color
        {
            get => props.TryGetValue("_Color", out object v) ? (Color)v : Color.white;
            set => SetColor("_Color", value);
        }

        public Texture mainTexture
        {
            get => props.TryGetValue("_MainTex", out object v) ? (Texture)v : null;
            set => props["_MainTex"] = value;
        }

        public void SetColor(string name, Color value) { props[name] = value; }

        public void SetFloat(string name, float value) { props[name] = value; }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
    }
}
