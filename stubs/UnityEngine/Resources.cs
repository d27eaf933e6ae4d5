// Stand-in for UnityEngine.Resources (engine API used by the game's scripts): loads from the Resources
// folder next to the program. TextAsset: the file <path>.* (text and bytes). GameObject: a prefab built from
// the view file <path>.json (see ViewBuilder), or a blank object when there is none. Art and sound
// (Sprite, Texture, AudioClip, Material, Shader, Font): blank placeholders named after the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static string s_Root;
        private static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

        /// <summary>The Resources folder (default: "Resources" beside the program). Not Unity API; settable for tests.</summary>
        public static string rootFolder
        {
            get { return s_Root ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set { s_Root = value; ClearCache(); }
        }

        /// <summary>Forgets the prefabs built so far, so view files are read again. Not Unity API.</summary>
        public static void ClearCache()
        {
            lock (s_Prefabs) { s_Prefabs.Clear(); s_Placeholders.Clear(); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            Type t = systemTypeInstance ?? typeof(Object);

            if (t == typeof(TextAsset)) return LoadText(path);
            // When no view file exists, this gives a blank GameObject named after the path,
            // whereas Unity returns null for a path with no asset.
            if (t == typeof(GameObject)) return LoadPrefab(path);
            if (typeof(Component).IsAssignableFrom(t))
            {
                GameObject prefab = LoadPrefab(path);
                return prefab != null ? prefab.GetComponent(t) : null;
            }
            // These types give a cached placeholder even when no file exists at the path, whereas
            // Unity returns null for a missing asset.
            if (t == typeof(Sprite) || t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(AudioClip)
                || t == typeof(Material) || t == typeof(Shader) || t == typeof(Font))
                return Placeholder(path, t);
            if (t == typeof(Object))
            {
                if (FindFile(path + ".json") != null) return LoadPrefab(path);
                return LoadText(path);
            }
            return null;
        }

        private static Object Placeholder(string path, Type t)
        {
            if (t == typeof(Shader)) return Shader.Find(path);
            lock (s_Prefabs)
            {
                string key = t.FullName + ":" + path;
                if (s_Placeholders.TryGetValue(key, out Object found)) return found;
                Object o;
                if (t == typeof(Material)) o = new Material(Shader.Find("UI/Default"));
                else if (t == typeof(Sprite)) o = new Sprite { texture = new Texture2D { name = path } };
                else o = (Object)Activator.CreateInstance(t, true);
                o.name = path;
                s_Placeholders[key] = o;
                return o;
            }
        }

        private static TextAsset LoadText(string path)
        {
            // Unlike Unity, which finds nothing when the path includes the file extension, an
            // exact file name with its extension is accepted here before the search by name
            // without extension below.
            string file = FindFile(path);
            if (file == null)
            {
                string dir = Path.GetDirectoryName(Path.Combine(rootFolder, path));
                string stem = Path.GetFileName(path);
                if (Directory.Exists(dir))
                {
                    var candidates = new List<string>();
                    foreach (string f in Directory.GetFiles(dir))
                    {
                        if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                        if (string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.Ordinal)) candidates.Add(f);
                    }
                    if (candidates.Count == 0)
                        foreach (string f in Directory.GetFiles(dir))
                            if (!f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)
                                && string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase)) candidates.Add(f);
                    candidates.Sort(StringComparer.Ordinal);
                    if (candidates.Count > 0) file = candidates[0];
                }
            }
            if (file == null) return null;
            return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
        }

        private static string FindFile(string relative)
        {
            string full = Path.Combine(rootFolder, relative);
            return File.Exists(full) ? full : null;
        }

        private static GameObject LoadPrefab(string path)
        {
            lock (s_Prefabs)
            {
                if (s_Prefabs.TryGetValue(path, out GameObject cached) && !Object.IsNull(cached)) return cached;
                string name = Path.GetFileName(path);
                string view = FindFile(path + ".json");
                GameObject prefab = view != null
                    ? ViewBuilder.Build(File.ReadAllText(view), name, path)
                    : new GameObject(name, true);
                s_Prefabs[path] = prefab;
                return prefab;
            }
        }
    }
}
