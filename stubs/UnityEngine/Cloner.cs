// Stands in for Unity's Instantiate: a deep copy of a GameObject tree. Components get the values of
// their serialized fields (public or [SerializeField], not [NonSerialized], plus auto-property backing
// fields); references to objects inside the tree point at the copies; lists, arrays and [Serializable]
// classes are copied. The copy is woken (Awake/OnEnable) when it is active in the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, bool hasPose, Vector3 pos, Quaternion rot)
        {
            if ((object)original == null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if ((object)srcGo == null && (object)srcComp == null)
            {
                Object copy = (Object)CloneValue(original, original.GetType(), new Dictionary<object, object>(), true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root = (object)srcGo != null ? srcGo : srcComp.gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = CloneTree(root, map);
            clone.name = root.name + "(Clone)";
            CopyAllFields(map);

            Transform st = root.transform, ct = clone.transform;
            bool inScene = (object)parent == null || parent.gameObject.m_InScene;
            Scene.MarkInScene(clone, inScene);
            if ((object)parent != null)
            {
                ct.m_Parent = parent;
                parent.m_Children.Add(ct);
            }
            else if (inScene) Scene.AddRoot(clone);
            if (hasPose)
            {
                ct.position = pos;
                ct.rotation = rot;
            }
            else if ((object)parent == null || worldStays)
            {
                ct.position = st.position;
                ct.rotation = st.rotation;
            }
            if (inScene && clone.activeInHierarchy) Scene.Activate(clone);
            return (object)srcGo != null ? (Object)clone : (Object)map[srcComp];
        }

        // a copy outside the scene (for views built from other views)
        internal static GameObject CopyTemplate(GameObject src)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = CloneTree(src, map);
            CopyAllFields(map);
            return clone;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            go.isStatic = src.isStatic;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = Scene.CreateComponent(c.GetType(), go);
                map[c] = n;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                if (child.m_Destroyed) continue;
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        static void CopyAllFields(Dictionary<object, object> map)
        {
            foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
            {
                Component src = kv.Key as Component;
                if ((object)src == null || src is Transform) continue;
                Component dst = (Component)kv.Value;
                Behaviour b = src as Behaviour;
                if ((object)b != null) ((Behaviour)dst).m_Enabled = b.m_Enabled;
                CopyFields(src, dst, map);
            }
        }

        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] r;
            if (s_Fields.TryGetValue(type, out r)) return r;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Transform)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Auto-property backing fields are copied here even without [field:
                    // SerializeField], while Unity's serializer skips them unless they are marked
                    // so.
                    bool backing = f.IsDefined(typeof(CompilerGeneratedAttribute), false) && f.Name.EndsWith("k__BackingField");
                    if (f.IsPublic || backing || f.IsDefined(typeof(SerializeField), false)) list.Add(f);
                }
            }
            r = list.ToArray();
            s_Fields[type] = r;
            return r;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                object c = CloneValue(v, f.FieldType, map, false);
                if (c != null || v == null) f.SetValue(dst, c);
            }
        }

        // a field value for the copy; null when the value is not copied (the copy keeps its own)
        static object CloneValue(object v, Type declared, Dictionary<object, object> map, bool top)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            Object o = v as Object;
            if ((object)o != null && !top)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : v;
            }
            // Any struct's value is copied here, whether or not its type is [Serializable], while
            // Unity leaves a field of a custom struct type without [Serializable] at its default
            // in the copy.
            if (t.IsValueType) return CloneStruct(v, map);
            // The map makes every field that points at the same plain object share one copy, and
            // lets cycles close. Unity's serializer stores such objects by value, so shared
            // references become separate copies in the clone.
            if (map.ContainsKey(v)) return map[v];
            if (t.IsArray)
            {
                Array a = (Array)v;
                Type et = t.GetElementType();
                Array copy = Array.CreateInstance(et, a.Length);
                map[v] = copy;
                for (int i = 0; i < a.Length; i++) copy.SetValue(CloneElement(a.GetValue(i), et, map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                map[v] = list;
                Type et = t.GetGenericArguments()[0];
                foreach (object e in (IList)v) list.Add(CloneElement(e, et, map));
                return list;
            }
            if (top || t.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t))
            {
                object copy = CreateInstance(t);
                if (copy == null) return null;
                map[v] = copy;
                CopyPlainFields(v, copy, map, top);
                return copy;
            }
            return null;
        }

        static object CloneElement(object e, Type et, Dictionary<object, object> map)
        {
            object c = CloneValue(e, et, map, false);
            // An element that CloneValue does not copy, such as an object of a class that is not
            // [Serializable], stays the original reference in the copied list or array, while
            // Unity does not serialize such a list or array at all.
            return c ?? (e != null && !et.IsValueType ? e : c);
        }

        static object CloneStruct(object v, Dictionary<object, object> map)
        {
            Type t = v.GetType();
            if (t.Namespace == "UnityEngine" || t.IsPrimitive) return v;
            object copy = v; // boxed copy
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object fv = f.GetValue(v);
                if (fv == null || fv.GetType().IsValueType || fv is string) continue;
                object c = CloneValue(fv, f.FieldType, map, false);
                if (c != null) f.SetValue(copy, c);
            }
            return copy;
        }

        static object CreateInstance(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (Exception) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        // [Serializable] plain classes get their serialized fields (by Unity's rules, as components);
        // a copied engine object that is not a GameObject or component (all) gets every field
        static void CopyPlainFields(object src, object dst, Dictionary<object, object> map, bool all)
        {
            if (!all)
            {
                foreach (FieldInfo f in SerializedFields(src.GetType()))
                {
                    object v = f.GetValue(src);
                    object c = CloneValue(v, f.FieldType, map, false);
                    f.SetValue(dst, c != null || v == null ? c : v);
                }
                return;
            }
            // Unity's Instantiate of such an object copies only its serialized fields; here
            // private and non-serialized fields are copied as well.
            for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    object c = f.IsInitOnly ? null : CloneValue(v, f.FieldType, map, false);
                    f.SetValue(dst, c != null || v == null ? c : v);
                }
        }
    }
}
