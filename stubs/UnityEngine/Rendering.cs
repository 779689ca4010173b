// Stand-in of the Unity engine: Renderer family, Material, Texture family, Font, Mesh (state only, nothing drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_Materials = { new Material() };
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public bool useLightProbes { get; set; }
        public Material material { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { m_Materials = new[] { value }; } }
        public Material[] materials { get { return m_Materials; } set { m_Materials = value; } }
        public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value; } }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        internal Material() { }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public int renderQueue { get; set; } = 2000;
        public bool HasProperty(string propertyName) { return true; }
        public void SetColor(string n, Color c) { m_Props[n] = c; }
        public Color GetColor(string n) { return m_Props.TryGetValue(n, out object v) && v is Color c ? c : Color.white; }
        public void SetVector(string n, Vector4 v) { m_Props[n] = v; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private Color[] m_Pixels = new Color[0];
        internal Texture2D() { }
        public Texture2D(int width, int height)
        {
            base.width = width; base.height = height;
            m_Pixels = new Color[width * height];
        }
        private int Index(int x, int y) { return width == 0 || height == 0 ? -1 : Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1); }
        public Color GetPixel(int x, int y) { int i = Index(x, y); return i < 0 || i >= m_Pixels.Length ? Color.clear : m_Pixels[i]; }
        public void SetPixel(int x, int y, Color color) { int i = Index(x, y); if (i >= 0 && i < m_Pixels.Length) m_Pixels[i] = color; }
    }

    public sealed class Font : Object
    {
        public delegate void FontTextureRebuildCallback();
        public FontTextureRebuildCallback textureRebuildCallback { get; set; }
    }

    public sealed class Mesh : Object
    {
        public int subMeshCount { get; set; } = 1;
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes = true, bool useMatrices = true)
        {
            subMeshCount = mergeSubMeshes ? 1 : Math.Max(1, combine.Length);
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
    }
}
