// Stands in for Unity's engine API (UnityEngine.Resources): assets by path under EngineLoop.ResourcesRoot.
// Views load from <path>.prefab.json as cached templates (inactive GameObjects outside the scene; see
// PrefabLoader); texts as TextAsset from <path>.txt|.json|.csv|.bytes|.xml; textures are blank
// placeholders (there is no art). Paths are matched case-insensitively, as in Unity.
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
            if (t == typeof(Texture) || t == typeof(Texture2D)) return Placeholder(path);
            return null;
        }

        /// <summary>
        /// Frees nothing and keeps the cache, unlike Unity, which unloads assets no longer
        /// referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        // ---- internals ----
        internal static GameObject LoadPrefab(string path)
        {
            string key = "prefab:" + path.ToLowerInvariant();
            Object cached;
            if (s_Cache.TryGetValue(key, out cached)) return (GameObject)cached;
            string file = ResolveFile(path, ".prefab.json");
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
                string file = ResolveFile(path, ext);
                if (file == null) continue;
                TextAsset t = new TextAsset(File.ReadAllBytes(file));
                t.name = Path.GetFileName(path);
                s_Cache[key] = t;
                return t;
            }
            return null;
        }

        static Object Placeholder(string path)
        {
            string key = "texture:" + path.ToLowerInvariant();
            Object cached;
            if (s_Cache.TryGetValue(key, out cached)) return cached;
            // Any path gets a texture, even with no file behind it; Unity returns null for a
            // missing asset.
            Object o = new Texture2D(2, 2);
            o.name = Path.GetFileName(path);
            s_Cache[key] = o;
            return o;
        }

        // the file for a Resources path, matching each part case-insensitively
        static string ResolveFile(string path, string extension)
        {
            string root = EngineLoop.ResourcesRoot;
            string exact = Path.Combine(root, path + extension);
            if (File.Exists(exact)) return exact;
            if (!Directory.Exists(root)) return null;
            string cur = root;
            string[] parts = (path + extension).Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                bool last = i == parts.Length - 1;
                string found = null;
                IEnumerable<string> entries = last ? Directory.GetFiles(cur) : Directory.GetDirectories(cur);
                foreach (string e in entries)
                    if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { found = e; break; }
                if (found == null) return null;
                cur = found;
            }
            return cur;
        }
    }
}
