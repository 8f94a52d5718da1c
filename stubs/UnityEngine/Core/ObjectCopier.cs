// Part of the stand-in for the Unity engine: Instantiate's copy of a hierarchy and of its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    // Serialized fields, as the engine has them: public or [SerializeField], not static/readonly/[NonSerialized],
    // of a serializable type (primitive, string, enum, engine object, [Serializable] class/struct, engine struct,
    // array or List<> of these). Engine objects inside the copied hierarchy are re-pointed to their copies.
    static class ObjectCopier
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(Transform), typeof(RectTransform) };

        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && !engineBases.Contains(t) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Declared))
                        if (!f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType))
                            list.Add(f);
                return fieldCache[type] = list.ToArray();
            }
        }

        internal static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType()) && !t.GetElementType().IsArray;
            // Nested collections such as List<List<int>> or an array of List<> pass this check and
            // get copied, unlike Unity, whose serializer does not handle a collection placed
            // directly inside another.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract && !typeof(UnityEventBase).IsAssignableFrom(t) || t.IsGenericTypeDefinition) return false;
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace != null && t.Namespace.StartsWith("System"));
        }

        internal static Object Copy(Object original, Transform parent, bool worldPositionStays, bool deferActivate = false)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object clone = (Object)AssetFactory.New(original.GetType());
                CopyFields(original, clone, new Dictionary<Object, Object>(), 0);
                if (original is Texture2D tex) ((Texture2D)clone).LoadImage(tex.encoded);
                clone.name = original.name + "(Clone)";
                return clone;
            }
            foreach (var r in source.GetComponentsInChildren<ISerializationCallbackReceiver>(true)) r.OnBeforeSerialize();
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            EngineLoop.loading++;
            try
            {
                copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, 0);
                foreach (var r in copy.GetComponentsInChildren<ISerializationCallbackReceiver>(true)) r.OnAfterDeserialize();
                if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            }
            finally { EngineLoop.loading--; }
            if (!deferActivate) Activate(copy);
            return original is Component ? map[original] : copy;
        }

        internal static void Activate(Object copy)
        {
            GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
            if (go != null) EngineLoop.ActivateTree(go);
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.SetActiveSilently(src.activeSelf);
            go.layer = src.layer; go.tag = src.tag;
            if (src.transform is RectTransform) go.AttachComponent(new RectTransform());
            go.transform.CopyFrom(src.transform);
            map[src] = go; map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = ComponentFactory.Create(c.GetType());
                go.AttachComponent(cc);
                EngineLoop.ComponentAdded(cc);
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
        }

        static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                var o = v as Object;
                if (!o) return null;
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return v;
            // Past depth 7, the copy shares the original nested value by reference, whereas Unity
            // copies nested serializable classes up to its serialization depth limit of 10.
            if (depth > 7) return v;
            // A UnityEvent field gets a new, empty event of the same runtime type, so listeners
            // set up on the original are not carried over; Unity's Instantiate copies an event's
            // persistent listeners.
            if (typeof(UnityEventBase).IsAssignableFrom(type)) return v == null ? null : Activator.CreateInstance(v.GetType(), true);
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                var a = (Array)v ?? Array.CreateInstance(et, 0);
                Array r = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), et, map, depth + 1), i);
                return r;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                var r = (IList)Activator.CreateInstance(type);
                if (v != null) foreach (object item in (IList)v) r.Add(CopyValue(item, et, map, depth + 1));
                return r;
            }
            if (type.IsValueType && type.Namespace == "UnityEngine") return v;
            object copy = AssetFactory.New(v?.GetType() ?? type);
            if (v != null) CopyFields(v, copy, map, depth + 1);
            if (copy is ISerializationCallbackReceiver r2) r2.OnAfterDeserialize();
            return copy;
        }
    }
}
