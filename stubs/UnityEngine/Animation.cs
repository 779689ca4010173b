// Stand-in of the Unity engine: legacy Animation (states kept by name, blank clips; time runs with Time.time).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimationPlayMode { Stop = 0, Queue = 1, Mix = 2 }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers, BasedOnClipBounds, BasedOnUserBounds }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal bool m_Playing;
        internal float m_Start;
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public bool enabled { get { return m_Playing; } set { if (value && !m_Playing) m_Start = Time.time; m_Playing = value; } }
        public float length { get { return clip.length; } }
        public float time { get { return m_Playing ? (Time.time - m_Start) * speed : 0f; } set { m_Start = Time.time - (speed == 0f ? 0f : value / speed); } }
        internal bool Running
        {
            get
            {
                WrapMode w = wrapMode == WrapMode.Default ? m_Owner.wrapMode : wrapMode;
                return m_Playing && (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || time < length);
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        private AnimationClip m_Clip;
        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null) GetState(value.name, value); } }
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public AnimationState this[string name] { get { return GetState(name, null); } }

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            Dictionary<string, AnimationState> old = m_States;
            m_States = new Dictionary<string, AnimationState>();
            foreach (AnimationState s in old.Values) GetState(s.name, s.clip).wrapMode = s.wrapMode;
        }

        private AnimationState GetState(string name, AnimationClip c)
        {
            if (!m_States.TryGetValue(name, out AnimationState s))
                m_States[name] = s = new AnimationState { m_Owner = this, name = name, clip = c ?? new AnimationClip { name = name } };
            return s;
        }

        public bool Play() { return m_Clip != null ? Play(m_Clip.name) : false; }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            foreach (AnimationState s in m_States.Values) s.m_Playing = false;
            this[animation].enabled = true;
            this[animation].time = 0f;
            return true;
        }
        public bool Play(string animation, AnimationPlayMode mode) { return Play(animation, PlayMode.StopSameLayer); }
        public void Stop() { foreach (AnimationState s in m_States.Values) s.m_Playing = false; }
        public void Stop(string name) { if (m_States.TryGetValue(name, out AnimationState s)) s.m_Playing = false; }
        public bool IsPlaying(string name) { return m_States.TryGetValue(name, out AnimationState s) && s.Running; }
        public bool isPlaying { get { foreach (AnimationState s in m_States.Values) if (s.Running) return true; return false; } }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
    }
}
