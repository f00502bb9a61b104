// Stands in for Unity's engine API (UnityEngine.Resources): assets by path under EngineLoop.ResourcesRoot.
// Views load from <path>.prefab.json as cached templates (inactive GameObjects outside the scene; see
// PrefabLoader); texts as TextAsset from <path>.txt|.json|.csv|.bytes|.xml; art types (textures,
// materials, audio, meshes, shaders) are blank placeholders. Paths are matched case-insensitively, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".txt", ".json", ".csv", ".bytes", ".xml" };

        internal static void ClearCache() { s_Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            Type t = systemTypeInstance ?? typeof(Object);

            if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t.IsInterface)
            {
                GameObject template = LoadPrefab(path);
                if ((object)template != null)
                {
                    if (t == typeof(Object) || t == typeof(GameObject)) return template;
                    return template.GetComponent(t);
                }
                if (t != typeof(Object)) return null;
            }
            if (t == typeof(Object) || t == typeof(TextAsset))
            {
                TextAsset text = LoadText(path);
                if ((object)text != null || t == typeof(TextAsset)) return text;
            }
            if (t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(Material) || t == typeof(AudioClip) ||
                t == typeof(Mesh) || t == typeof(Shader) || t == typeof(AnimationClip))
                return Placeholder(path, t);
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> r = new List<Object>();
            string dir = ResolveFile(path.Replace('\\', '/').Trim('/'), "", true);
            if (dir == null || !Directory.Exists(dir)) return r.ToArray();
            HashSet<string> seen = new HashSet<string>();
            foreach (string f in Directory.GetFiles(dir))
            {
                string n = Path.GetFileName(f);
                if (n.EndsWith(".prefab.json")) n = n.Substring(0, n.Length - ".prefab.json".Length);
                else n = Path.GetFileNameWithoutExtension(n);
                if (!seen.Add(n)) continue;
                Object o = Load(path.Trim('/') + "/" + n, systemTypeInstance);
                if ((object)o != null) r.Add(o);
            }
            return r.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
        public static void UnloadAsset(Object assetToUnload) { }

        // ---- internals ----
        internal static GameObject LoadPrefab(string path)
        {
            string key = "prefab:" + path.ToLowerInvariant();
            Object cached;
            if (s_Cache.TryGetValue(key, out cached)) return (GameObject)cached;
            string file = ResolveFile(path, ".prefab.json", false);
            if (file == null) return null;
            GameObject go = PrefabLoader.Load(file, path, template => s_Cache[key] = template);
            s_Cache[key] = go;
            return go;
        }

        static TextAsset LoadText(string path)
        {
            string key = "text:" + path.ToLowerInvariant();
            Object cached;
            if (s_Cache.TryGetValue(key, out cached)) return (TextAsset)cached;
            foreach (string ext in s_TextExtensions)
            {
                string file = ResolveFile(path, ext, false);
                if (file == null) continue;
                TextAsset t = new TextAsset(File.ReadAllBytes(file));
                t.name = Path.GetFileName(path);
                s_Cache[key] = t;
                return t;
            }
            return null;
        }

        static Object Placeholder(string path, Type t)
        {
            string key = t.Name + ":" + path.ToLowerInvariant();
            Object cached;
            if (s_Cache.TryGetValue(key, out cached)) return cached;
            Object o;
            if (t == typeof(Texture) || t == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (t == typeof(Material)) o = new Material((Shader)null);
            else o = (Object)Activator.CreateInstance(t, true);
            o.name = Path.GetFileName(path);
            s_Cache[key] = o;
            return o;
        }

        // the file (or folder) for a Resources path, matching each part case-insensitively
        static string ResolveFile(string path, string extension, bool directory)
        {
            string root = EngineLoop.ResourcesRoot;
            string exact = Path.Combine(root, path + extension);
            if (directory ? Directory.Exists(exact) : File.Exists(exact)) return exact;
            if (!Directory.Exists(root)) return null;
            string cur = root;
            string[] parts = (path + extension).Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                bool last = i == parts.Length - 1;
                string found = null;
                IEnumerable<string> entries = last && !directory ? Directory.GetFiles(cur) : Directory.GetDirectories(cur);
                foreach (string e in entries)
                    if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { found = e; break; }
                if (found == null) return null;
                cur = found;
            }
            return cur;
        }
    }
}
