// Stand-in of the Unity engine: AudioSource (state only, no sound) and AudioClip.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;
        private float m_Start;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get { return m_Playing ? Time.time - m_Start : 0f; } set { m_Start = Time.time - value; } }
        public bool isPlaying { get { return m_Playing && clip != null && (loop || time < clip.length); } }
        public void Play() { m_Playing = true; m_Start = Time.time; }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
