// Stands in for Unity's prefab assets: builds a template (an inactive-in-scene GameObject tree outside
// the scene) from a view file <path>.prefab.json:
//   { "name": "X", "active": true, "tag": "T", "layer": 5 | "UI", "position": [x,y,z], "rotation": [ex,ey,ez] | [x,y,z,w],
//     "scale": [x,y,z], "prefab": "Other/View" (start from a copy of another view),
//     "components": [ { "type": "TypeName", "enabled": true, "<field or property>": value, ... } ],
//     "children": [ ...same form... ] }
// A value is a JSON value (enums by name, vectors/colours/rects as arrays, "#RRGGBBAA" colours too); for
// a Unity object type a string is a path from the view's root ("" = the root) that resolves to the
// GameObject, its Transform or the component of the field's type there; "@Path" is another Resources
// asset; arrays and lists take JSON arrays; other classes take JSON objects. [SerializeField] private
// fields are set too. Animation: "clips": { "Run": 0.8, "Die": { "length": 1.2, "wrapMode": "Once",
// "events": [ { "time": 0.5, "functionName": "OnDie" } ] } }, "clip": "Run" (default clip).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        class Pending
        {
            public Component component;
            public JsonElement data;
        }

        static string s_File;

        internal static GameObject Load(string file, string assetPath, Action<GameObject> register)
        {
            string previous = s_File;
            s_File = assetPath;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
                {
                    List<Pending> pending = new List<Pending>();
                    GameObject root = Build(doc.RootElement, null, pending, Path.GetFileName(assetPath));
                    register(root);
                    foreach (Pending p in pending) Apply(p);
                    return root;
                }
            }
            finally { s_File = previous; }
        }

        static GameObject Build(JsonElement node, Transform parent, List<Pending> pending, string defaultName)
        {
            GameObject go;
            JsonElement v;
            if (node.TryGetProperty("prefab", out v))
            {
                GameObject src = Resources.LoadPrefab(v.GetString().TrimStart('@'));
                if ((object)src == null) { Error("no view " + v.GetString()); go = new GameObject(defaultName, false); }
                else go = Cloner.CopyTemplate(src);
            }
            else go = new GameObject(defaultName, false);

            if (node.TryGetProperty("name", out v)) go.name = v.GetString();
            if (node.TryGetProperty("active", out v)) go.m_ActiveSelf = v.GetBoolean();
            if (node.TryGetProperty("tag", out v)) go.tag = v.GetString();
            if (node.TryGetProperty("layer", out v)) go.layer = v.ValueKind == JsonValueKind.Number ? v.GetInt32() : LayerMask.NameToLayer(v.GetString());
            if ((object)parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            if (node.TryGetProperty("position", out v)) go.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null);
            if (node.TryGetProperty("rotation", out v)) go.transform.localRotation = (Quaternion)Convert(v, typeof(Quaternion), null);
            if (node.TryGetProperty("scale", out v)) go.transform.localScale = (Vector3)Convert(v, typeof(Vector3), null);

            if (node.TryGetProperty("components", out v))
                foreach (JsonElement c in v.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type t = Scene.FindType(typeName);
                    if (t == null || !typeof(Component).IsAssignableFrom(t)) { Error("unknown component type " + typeName); continue; }
                    Component comp = t == typeof(Transform) ? go.transform : Scene.CreateComponent(t, go);
                    pending.Add(new Pending { component = comp, data = c });
                }
            if (node.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray()) Build(c, go.transform, pending, "GameObject");
            return go;
        }

        static void Apply(Pending p)
        {
            Component c = p.component;
            GameObject root = c.transform.root.gameObject;
            Animation anim = c as Animation;
            JsonElement v;
            if ((object)anim != null && p.data.TryGetProperty("clips", out v)) LoadClips(anim, v);
            foreach (JsonProperty prop in p.data.EnumerateObject())
            {
                string n = prop.Name;
                if (n == "type" || (n == "clips" && (object)anim != null)) continue;
                if (n == "enabled")
                {
                    Behaviour b = c as Behaviour;
                    if ((object)b != null) b.m_Enabled = prop.Value.GetBoolean();
                    else SetMember(c, n, prop.Value, root);
                    continue;
                }
                if (n == "clip" && (object)anim != null && prop.Value.ValueKind == JsonValueKind.String)
                {
                    anim.clip = anim.GetClip(prop.Value.GetString());
                    continue;
                }
                SetMember(c, n, prop.Value, root);
            }
        }

        static void LoadClips(Animation anim, JsonElement clips)
        {
            foreach (JsonProperty p in clips.EnumerateObject())
            {
                AnimationClip clip = new AnimationClip();
                clip.name = p.Name;
                if (p.Value.ValueKind == JsonValueKind.Number) clip.length = p.Value.GetSingle();
                else
                {
                    JsonElement v;
                    if (p.Value.TryGetProperty("length", out v)) clip.length = v.GetSingle();
                    if (p.Value.TryGetProperty("wrapMode", out v)) clip.wrapMode = (WrapMode)Convert(v, typeof(WrapMode), null);
                    if (p.Value.TryGetProperty("events", out v))
                        foreach (JsonElement e in v.EnumerateArray())
                        {
                            AnimationEvent evt = new AnimationEvent();
                            foreach (JsonProperty ep in e.EnumerateObject())
                            {
                                FieldInfo f = typeof(AnimationEvent).GetField(ep.Name);
                                if (f != null) f.SetValue(evt, Convert(ep.Value, f.FieldType, null));
                            }
                            clip.AddEvent(evt);
                        }
                }
                anim.AddClip(clip, p.Name);
            }
        }

        static void SetMember(object target, string name, JsonElement value, GameObject root)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null && !f.IsLiteral)
                {
                    f.SetValue(target, Convert(value, f.FieldType, root));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, root));
                    return;
                }
            }
            Error(target.GetType().Name + " has no field " + name);
        }

        static float F(JsonElement a, int i) { return i < a.GetArrayLength() ? a[i].GetSingle() : 0f; }

        internal static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.Number ? v.GetDouble() != 0 : v.GetBoolean();
            if (t.IsEnum)
            {
                if (v.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, v.GetInt64());
                return Enum.Parse(t, v.GetString().Replace('|', ','), true);
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                double d = v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), CultureInfo.InvariantCulture) : v.GetDouble();
                return System.Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Vector2)) return new Vector2(F(v, 0), F(v, 1));
            if (t == typeof(Vector3)) return new Vector3(F(v, 0), F(v, 1), F(v, 2));
            if (t == typeof(Vector4)) return new Vector4(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (t == typeof(Vector2Int)) return new Vector2Int((int)F(v, 0), (int)F(v, 1));
            if (t == typeof(Rect)) return new Rect(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (t == typeof(Quaternion))
                return v.GetArrayLength() == 4 ? new Quaternion(F(v, 0), F(v, 1), F(v, 2), F(v, 3)) : Quaternion.Euler(F(v, 0), F(v, 1), F(v, 2));
            if (t == typeof(Color) || t == typeof(Color32))
            {
                Color c;
                if (v.ValueKind == JsonValueKind.String) c = ParseHex(v.GetString());
                else if (t == typeof(Color32)) c = new Color32((byte)F(v, 0), (byte)F(v, 1), (byte)F(v, 2), v.GetArrayLength() > 3 ? (byte)F(v, 3) : (byte)255);
                else c = new Color(F(v, 0), F(v, 1), F(v, 2), v.GetArrayLength() > 3 ? F(v, 3) : 1f);
                return t == typeof(Color32) ? (object)(Color32)c : c;
            }
            if (t == typeof(LayerMask)) return (LayerMask)v.GetInt32();
            if (t == typeof(AnimationCurve))
            {
                AnimationCurve curve = new AnimationCurve();
                foreach (JsonElement k in v.EnumerateArray())
                    curve.AddKey(new Keyframe(F(k, 0), F(k, 1), F(k, 2), F(k, 3)));
                return curve;
            }
            if (typeof(Object).IsAssignableFrom(t)) return Reference(v.GetString(), t, root);
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                Array a = Array.CreateInstance(et, v.GetArrayLength());
                int i = 0;
                foreach (JsonElement e in v.EnumerateArray()) a.SetValue(Convert(e, et, root), i++);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, et, root));
                return list;
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                object o = Activator.CreateInstance(t, true);
                foreach (JsonProperty p in v.EnumerateObject()) SetMember(o, p.Name, p.Value, root);
                return o;
            }
            Error("cannot read a " + t.Name + " from " + v.GetRawText());
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        static Color ParseHex(string s)
        {
            s = s.TrimStart('#');
            uint x = uint.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (s.Length <= 6) x = (x << 8) | 0xFF;
            return new Color32((byte)(x >> 24), (byte)(x >> 16), (byte)(x >> 8), (byte)x);
        }

        static Object Reference(string path, Type t, GameObject root)
        {
            if (path == null) return null;
            if (path.StartsWith("@")) return Resources.Load(path.Substring(1), t);
            Transform found = path.Length == 0 ? root.transform : root.transform.Find(path);
            if ((object)found == null) { Error("no object at path '" + path + "'"); return null; }
            GameObject go = found.gameObject;
            if (t == typeof(GameObject) || t == typeof(Object)) return go;
            if (t == typeof(Transform)) return found;
            Component c = go.GetComponent(t);
            if ((object)c == null) Error("no " + t.Name + " at path '" + path + "'");
            return c;
        }

        static void Error(string message) { Debug.LogError("view " + s_File + ": " + message); }
    }
}
