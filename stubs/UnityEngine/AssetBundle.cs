// Stand-in of the Unity engine: AssetBundle and WWW (a bundle holds blank placeholders named after its path;
// the placeholder of a model (character, monster, pet, npc) carries its legacy Animation).
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private Object m_MainAsset;
        internal bool m_Model;
        internal AssetBundle(string name) { this.name = name; }
        public Object mainAsset
        {
            get
            {
                if (m_MainAsset == null && (m_MainAsset = Resources.Placeholder(typeof(GameObject), name)) is GameObject go && m_Model) go.AddComponent<Animation>();
                return m_MainAsset;
            }
        }
        public Object Load(string name) { return Resources.Placeholder(typeof(GameObject), name); }
        public Object Load(string name, Type type) { return Resources.Placeholder(type, name); }
        public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
    }

    // Downloads are done at once in the stand-in.
    public sealed class WWW : IDisposable
    {
        private AssetBundle m_Bundle;
        public WWW(string url) { this.url = url; }
        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public string error { get { return null; } }
        public AssetBundle assetBundle
        {
            get { return m_Bundle ?? (m_Bundle = new AssetBundle(Path.GetFileNameWithoutExtension(url.Split('?')[0])) { m_Model = System.Text.RegularExpressions.Regex.IsMatch(url.Replace('\\', '/'), "/(character|monster|pet|npc)/") }); }
        }
        public void Dispose() { }
    }
}
