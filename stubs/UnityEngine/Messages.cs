// Stands in for Unity's engine internals: calling script methods by name, as Unity does for its
// messages, SendMessage, Invoke and StartCoroutine(string). Private and inherited methods count.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // all methods named so on the type and its bases (most derived first), with at most one parameter
        internal static MethodInfo[] Find(Type type, string name)
        {
            (Type, string) key = (type, name);
            MethodInfo[] r;
            if (s_Cache.TryGetValue(key, out r)) return r;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
            r = list.ToArray();
            s_Cache[key] = r;
            return r;
        }

        internal static bool Has(Type type, string name) { return Find(type, name).Length > 0; }

        static MethodInfo Pick(MethodInfo[] ms, bool withArg, object arg)
        {
            if (withArg)
                foreach (MethodInfo m in ms)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                }
            foreach (MethodInfo m in ms)
                if (m.GetParameters().Length == 0) return m;
            if (arg == null)
                foreach (MethodInfo m in ms)
                    if (m.GetParameters().Length == 1) return m;
            return null;
        }

        internal static object Invoke(object target, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                args = new object[] { arg };
            }
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // a lifecycle message (no argument); an IEnumerator result runs as a coroutine, as Unity does for Start
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo[] ms = Find(mb.GetType(), name);
            if (ms.Length == 0) return;
            MethodInfo m = Pick(ms, false, null);
            if (m == null || m.GetParameters().Length != 0) return;
            object r = Invoke(mb, m, null);
            IEnumerator e = r as IEnumerator;
            // Any lifecycle message that returns an IEnumerator runs as a coroutine here, Update
            // and LateUpdate included, while Unity refuses those two with a script error.
            if (e != null && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Coroutines.Start(mb, e, name);
        }

        internal static object CallRaw(MonoBehaviour mb, string name)
        {
            MethodInfo m = Pick(Find(mb.GetType(), name), false, null);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return Invoke(mb, m, null);
        }

        internal static object CallRaw(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Pick(Find(mb.GetType(), name), true, arg);
            if (m == null)
            {
                Debug.LogError("Trying to call method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return Invoke(mb, m, arg);
        }

        // SendMessage on one object: every MonoBehaviour that has the method; true if any received it
        internal static bool Send(GameObject go, string name, object arg)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed) continue;
                MethodInfo m = Pick(Find(mb.GetType(), name), true, arg);
                if (m == null) continue;
                any = true;
                object r = Invoke(mb, m, arg);
                IEnumerator e = r as IEnumerator;
                if (e != null && !mb.m_Destroyed && go.activeInHierarchy) Coroutines.Start(mb, e, name);
            }
            return any;
        }

        internal static void Reset() { s_Cache.Clear(); }
    }
}
