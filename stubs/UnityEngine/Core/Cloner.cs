// Instantiate for the engine stand-in (part of UnityEngine.Object): copies a GameObject hierarchy or an asset, with Unity's serialized-field rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 pos, Quaternion rot)? place)
        {
            if (original is GameObject || original is Component)
            {
                GameObject src = original as GameObject ?? ((Component)original).m_GameObject;
                var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
                GameObject root = CloneTree(src, map, true);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, 0);
                root.m_Name = src.m_Name + "(Clone)";
                Transform t = root.m_Transform;
                t.m_LocalPosition = src.m_Transform.position;
                t.m_LocalRotation = src.m_Transform.rotation;
                if (parent != null) t.SetParent(parent, worldStays);
                if (parent != null && !worldStays)
                {
                    t.m_LocalPosition = src.m_Transform.m_LocalPosition;
                    t.m_LocalRotation = src.m_Transform.m_LocalRotation;
                }
                if (place != null) t.SetPositionAndRotation(place.Value.pos, place.Value.rot);
                root.SetActive(src.m_ActiveSelf);
                return map[original];
            }
            if (original is ScriptableObject so)
            {
                var clone = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, clone, new Dictionary<Object, Object>(), 0);
                clone.m_Name = so.m_Name + "(Clone)";
                ScriptableObject.Awaken(clone);
                return clone;
            }
            var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            copy.m_InstanceID = Object.NextId();
            copy.m_Name = original.m_Name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, bool root)
        {
            Transform st = src.m_Transform;
            var go = new GameObject(src.m_Name, !root && src.m_ActiveSelf, st is RectTransform) { tag = src.tag, layer = src.layer };
            Transform t = go.m_Transform;
            map[src] = go;
            map[st] = t;
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform sr && t is RectTransform r)
            {
                r.anchorMin = sr.anchorMin;
                r.anchorMax = sr.anchorMax;
                r.sizeDelta = sr.sizeDelta;
            }
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = go.AddRaw(c.GetType());
                if (c is Behaviour b) ((Behaviour)copy).m_EnabledFlag = b.m_EnabledFlag;
                map[c] = copy;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject cc = CloneTree(child.m_GameObject, map, false);
                cc.m_Transform.m_Parent = t;
                t.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)
                 && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool all = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(all || f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    if (TryCopy(f.GetValue(src), f.FieldType, map, depth, out object v)) f.SetValue(dst, v);
                }
            }
        }

        internal static bool Serializable(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType && !(type.Namespace ?? "").StartsWith("System") || typeof(Object).IsAssignableFrom(type) ||
            type.IsArray && type.GetArrayRank() == 1 && Serializable(type.GetElementType()) ||
            type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && Serializable(type.GetGenericArguments()[0]) ||
            type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type)
                && !(type.Namespace ?? "").StartsWith("System");

        // As Unity's serializer does for a new component or asset: serialized strings, arrays, lists and serializable
        // classes of the game's types start empty rather than null.
        internal static void InitSerialized(object obj, int depth)
        {
            for (Type t = obj.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || ft.IsValueType
                        || typeof(Object).IsAssignableFrom(ft) || !Serializable(ft) || f.GetValue(obj) != null) continue;
                    if (ft == typeof(string)) f.SetValue(obj, "");
                    else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (depth < 7 && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
                    {
                        object value = Activator.CreateInstance(ft, true);
                        f.SetValue(obj, value);
                        InitSerialized(value, depth + 1);
                    }
                }
        }

        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            if (!Serializable(type) || depth > 7) return false;
            if (value == null || type.IsValueType || value is string) return true;
            if (value is Object o)
            {
                if (map.TryGetValue(o, out Object clone)) result = clone;
                return true;
            }
            if (value is IList list)
            {
                Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList copy = type.IsArray ? Array.CreateInstance(elem, list.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < list.Count; i++)
                {
                    TryCopy(list[i], elem, map, depth + 1, out object item);
                    if (type.IsArray) copy[i] = item; else copy.Add(item);
                }
                result = copy;
                return true;
            }
            Type rt = value.GetType();
            object obj = rt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(rt, true) : RuntimeHelpers.GetUninitializedObject(rt);
            CopyFields(value, obj, map, depth + 1);
            (value as Events.IPersistentCalls)?.CopyPersistentCalls(obj, map);
            result = obj;
            return true;
        }
    }
}
