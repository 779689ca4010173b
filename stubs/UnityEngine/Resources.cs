// Stand-in of the Unity engine: Resources (files under the resources folder; other assets as blank placeholders) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        internal static string s_Folder = "Resources";
        private static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = (path.ToLowerInvariant(), systemTypeInstance);
            if (s_Cache.TryGetValue(key, out Object cached) && cached) return cached;
            Object o;
            string file = FindFile(path);
            if (file != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
            else if (systemTypeInstance == typeof(TextAsset))
                return null;
            else
                o = Placeholder(systemTypeInstance, Path.GetFileName(path));
            s_Cache[key] = o;
            return o;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        private static string FindFile(string path)
        {
            string dir = s_Folder;
            string[] parts = path.Replace('\\', '/').Split('/');
            for (int i = 0; i < parts.Length && dir != null; i++)
            {
                if (!Directory.Exists(dir)) return null;
                string found = null;
                foreach (string e in Directory.EnumerateFileSystemEntries(dir))
                {
                    string n = i == parts.Length - 1 && File.Exists(e) ? Path.GetFileNameWithoutExtension(e) : Path.GetFileName(e);
                    if (string.Equals(n, parts[i], StringComparison.OrdinalIgnoreCase) && (i < parts.Length - 1 ? Directory.Exists(e) : File.Exists(e))) { found = e; break; }
                }
                dir = found;
            }
            return dir;
        }

        // A blank asset of the asked type named after its path (a prefab is a GameObject outside the scene).
        internal static Object Placeholder(Type type, string name)
        {
            if (type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, false);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, false);
                return typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
            }
            if (type.IsAbstract) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }
}
