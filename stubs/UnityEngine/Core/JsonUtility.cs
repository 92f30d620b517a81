// Stand-in for UnityEngine.JsonUtility: hands on to Newtonsoft.Json with Unity's rules (fields only: public or [SerializeField]; no dictionaries; nulls written as empty values).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContract(),
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => obj == null ? "" : JsonConvert.SerializeObject(obj, s_Settings);

        /// <summary>
        /// Newtonsoft also reads a JSON array or a bare value at the top level here, where Unity's
        /// JsonUtility throws an ArgumentException because it only accepts an object.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, s_Settings);

        sealed class UnityContract : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var list = new List<MemberInfo>();
                // Fields whose type is a UnityEngine Object are left out in this stub, whereas
                // Unity's JsonUtility writes such references as instance ids.
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                                    && Cloner.Serializable(f.FieldType) && !typeof(Object).IsAssignableFrom(f.FieldType)));
                return list;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                p.ValueProvider = new Filled(p.ValueProvider, p.PropertyType);
                return p;
            }
        }

        sealed class Filled : IValueProvider
        {
            readonly IValueProvider m_Inner;
            readonly Type m_Type;
            public Filled(IValueProvider inner, Type type) { m_Inner = inner; m_Type = type; }
            public void SetValue(object target, object value) => m_Inner.SetValue(target, value);

            public object GetValue(object target) => m_Inner.GetValue(target) ?? (m_Type == typeof(string) ? ""
                : m_Type.IsArray ? Array.CreateInstance(m_Type.GetElementType(), 0) : Activator.CreateInstance(m_Type, true));
        }
    }
}
