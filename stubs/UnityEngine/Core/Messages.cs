// Part of the stand-in for the Unity engine: script messages (Awake, Update, SendMessage ...) found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Messages
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        // The most derived method of that name and argument count, private ones of base classes included.
        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            lock (cache)
            {
                if (cache.TryGetValue(key, out MethodInfo found)) return found;
                for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Declared))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == args) { found = m; break; }
                    if (found != null) break;
                }
                cache[key] = found;
                return found;
            }
        }

        internal static bool Send(Object target, string name) { return Call(target, Find(target.GetType(), name, 0), null); }
        internal static bool Send(Object target, string name, object arg) { return Call(target, Find(target.GetType(), name, 1), new[] { arg }); }

        internal static bool SendWithArgument(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = Find(target.GetType(), name, 1);
            if (m != null && (arg == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
                return Call(target, m, new[] { arg });
            m = Find(target.GetType(), name, 0);
            return Call(target, m, null);
        }

        static bool Call(Object target, MethodInfo m, object[] args)
        {
            if (m == null) return false;
            try
            {
                object r = m.Invoke(target, args);
                if (r is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target); }
            catch (Exception e) { Debug.LogException(e, target); }
            return true;
        }
    }
}
