// Stands in for Unity's engine internals: the scene (root objects), the lifecycle calls
// (Awake/OnEnable/OnDisable/OnDestroy) on activation and destruction, and lookups by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();

        internal static void Reset()
        {
            s_Roots.Clear();
            s_TypeCache.Clear();
        }

        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

        internal static void MarkInScene(GameObject go, bool inScene)
        {
            go.m_InScene = inScene;
            foreach (Transform c in go.transform.m_Children) MarkInScene(c.gameObject, inScene);
        }

        // every live object in the scene, depth first, active or not
        internal static List<GameObject> AllObjects()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray()) Collect(root, r, false);
            return r;
        }
        internal static List<GameObject> AllActiveObjects()
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray()) Collect(root, r, true);
            return r;
        }
        static void Collect(GameObject go, List<GameObject> r, bool activeOnly)
        {
            if (go.m_Destroyed || (activeOnly && !go.m_ActiveSelf)) return;
            r.Add(go);
            foreach (Transform c in go.transform.m_Children) Collect(c.gameObject, r, activeOnly);
        }

        internal static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in s_Roots)
                {
                    if (root.m_Destroyed || root.name != first) continue;
                    Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                    if ((object)t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in AllActiveObjects())
                if (go.name == name) return go;
            return null;
        }

        // ---- components ----
        internal static Component CreateComponent(Type type, GameObject go)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            return c;
        }

        internal static void WakeComponent(Component c)
        {
            if (!c.m_Awakened)
            {
                c.m_Awakened = true;
                c.EngineAwake();
            }
            if (!c.m_Destroyed && c.EngineEnabled && !c.m_Live && c.gameObject.activeInHierarchy)
            {
                c.m_Live = true;
                c.EngineEnable();
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            GameObject go = b.gameObject;
            if ((object)go == null || !go.m_InScene || b.m_Destroyed || !go.activeInHierarchy) return;
            if (b.m_Enabled)
            {
                if (!b.m_Awakened) { WakeComponent(b); return; }
                if (!b.m_Live) { b.m_Live = true; b.EngineEnable(); }
            }
            else if (b.m_Live)
            {
                b.m_Live = false;
                b.EngineDisable();
            }
        }

        // go has just become active in the hierarchy: wake it and its active children, parents first
        internal static void Activate(GameObject go)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed) continue;
                if (!go.activeInHierarchy) return;
                WakeComponent(c);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) Activate(child.gameObject);
        }

        // go has just become inactive in the hierarchy
        internal static void Deactivate(GameObject go)
        {
            if (go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Live)
                {
                    c.m_Live = false;
                    c.EngineDisable();
                }
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null) Coroutines.StopAll(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) Deactivate(child.gameObject);
        }

        // ---- destruction ----
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                DestroyTree(go);
                Transform p = go.transform.m_Parent;
                if ((object)p != null) p.m_Children.Remove(go.transform);
                else RemoveRoot(go);
                return;
            }
            Component c = obj as Component;
            if ((object)c != null)
            {
                // Destroying the Transform here destroys its whole GameObject. Unity instead
                // refuses to destroy a Transform component, logs an error and leaves the object in
                // place.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            go.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c.m_Live)
            {
                c.m_Live = false;
                c.EngineDisable();
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                Coroutines.StopAll(mb);
                Invoker.Cancel(mb, null);
            }
            if (c.m_Awakened) c.EngineDestroy();
            c.m_Destroyed = true;
        }

        internal static Type FindType(string name)
        {
            Type t;
            if (s_TypeCache.TryGetValue(name, out t)) return t;
            t = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(name, false);
                if (t != null) break;
            }
            if (t == null)
            {
                try { t = Assembly.Load("Assembly-CSharp").GetType(name, false); } catch (Exception) { }
            }
            if (t == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type x in types)
                        if (x != null && x.Name == name && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
                    if (t != null) break;
                }
            }
            s_TypeCache[name] = t;
            return t;
        }

        internal static T[] Cast<T>(Component[] a)
        {
            T[] r = new T[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i];
            return r;
        }
    }
}
