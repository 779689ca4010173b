// Stand-in of the Unity engine: Light (settings only) and ParticleSystem (play state only).
namespace UnityEngine
{
    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public int cullingMask { get; set; } = -1;
        public LightShadows shadows { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        private bool m_Playing;
        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }
        public bool loop { get; set; }
        public float duration { get; set; }
        public bool playOnAwake { get; set; } = true;
        public void Play() { Play(true); }
        public void Play(bool withChildren) { m_Playing = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_Playing = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = false; }
        public void Clear() { }
    }
}
