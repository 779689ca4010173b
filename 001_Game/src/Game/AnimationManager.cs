using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    // Plays a character's animation clips by name or kind; a clip of lower priority does not cut one of higher priority.
    public class AnimationManager
    {
        public enum AnimationType
        {
            Idle,
            Run,
            Dead,
            Born,
            CreateShow
        }

        public enum AnimationPriority
        {
            Lowest,
            High,
            Highest
        }

        private Animation m_Animation;
        private AttackAnimationParam[] m_AttackParams;
        private string m_Current;
        private AnimationPriority m_CurrentPriority = AnimationPriority.Lowest;

        public void SetAnimation(Character character)
        {
            m_Animation = character != null && character.Object != null ? character.Object.animation : null;
            m_AttackParams = character != null && character.Object != null ? character.Object.GetComponents<AttackAnimationParam>() : null;
            m_Current = null;
            m_CurrentPriority = AnimationPriority.Lowest;
        }

        public string GetAnimation(AnimationType type)
        {
            return type.ToString().ToLower();
        }

        public bool PlayAnimation(AnimationType type, AnimationPriority priority = AnimationPriority.Lowest, WrapMode wrap = WrapMode.Default, bool force = false, float speed = 1f, float normalizedTime = 0f)
        {
            return PlayAnimation(GetAnimation(type), priority, wrap, force, speed, normalizedTime);
        }

        public bool PlayAnimation(string name, AnimationPriority priority = AnimationPriority.Lowest, WrapMode wrap = WrapMode.Default, bool force = false, float speed = 1f, float normalizedTime = 0f)
        {
            AnimationState state = Begin(name, priority, wrap, force, speed);
            if (state == null)
                return false;
            state.time = normalizedTime * state.length;
            return true;
        }

        public bool PlayAnimationWithoutBlend(string name, AnimationPriority priority, WrapMode wrap, bool force, float speed = 1f, float time = 0f, float normalizedTime = 0f)
        {
            AnimationState state = Begin(name, priority, wrap, force, speed);
            if (state == null)
                return false;
            state.time = normalizedTime > 0f ? normalizedTime * state.length : time;
            return true;
        }

        private AnimationState Begin(string name, AnimationPriority priority, WrapMode wrap, bool force, float speed)
        {
            if (m_Animation == null || string.IsNullOrEmpty(name))
                return null;
            if (!force && m_Current != null && m_Current != name && priority < m_CurrentPriority && m_Animation.IsPlaying(m_Current))
                return null;
            m_Animation.Play(name);
            AnimationState state = m_Animation[name];
            state.wrapMode = wrap;
            state.speed = speed;
            m_Current = name;
            m_CurrentPriority = priority;
            return state;
        }

        public void StopAnimation()
        {
            if (m_Animation != null)
                m_Animation.Stop();
            m_Current = null;
            m_CurrentPriority = AnimationPriority.Lowest;
        }

        public void StopAnimation(AnimationType type)
        {
            StopAnimation(GetAnimation(type));
        }

        public void StopAnimation(string name)
        {
            if (m_Animation == null || string.IsNullOrEmpty(name))
                return;
            m_Animation.Stop(name);
            if (m_Current == name)
            {
                m_Current = null;
                m_CurrentPriority = AnimationPriority.Lowest;
            }
        }

        public bool IsPlaying(string name)
        {
            return m_Animation != null && !string.IsNullOrEmpty(name) && m_Animation.IsPlaying(name);
        }

        public float GetAnimationTime(string name)
        {
            if (m_Animation == null || string.IsNullOrEmpty(name))
                return 0f;
            return m_Animation[name].length;
        }

        public void SetAnimationSpeed(string name, float speed)
        {
            if (m_Animation != null && !string.IsNullOrEmpty(name))
                m_Animation[name].speed = speed;
        }

        private AttackAnimationParam GetAttackParam(string action)
        {
            if (m_AttackParams != null)
                foreach (AttackAnimationParam p in m_AttackParams)
                    if (p != null && p.actionName == action)
                        return p;
            return null;
        }

        public float GetHitPoint(string action)
        {
            AttackAnimationParam p = GetAttackParam(action);
            return p != null ? p.hitPoint : 0f;
        }

        public float GetStartAttackPoint(string action)
        {
            AttackAnimationParam p = GetAttackParam(action);
            return p != null ? p.startAttack : 0f;
        }

        public float GetEndAttackPoint(string action)
        {
            AttackAnimationParam p = GetAttackParam(action);
            return p != null ? p.endAttack : 0f;
        }

        public void Update()
        {
            if (m_Current == null || m_Animation == null || m_Animation.IsPlaying(m_Current))
                return;
            m_Current = null;
            m_CurrentPriority = AnimationPriority.Lowest;
        }

        public void Reset()
        {
            StopAnimation();
            m_Animation = null;
            m_AttackParams = null;
        }

        public void Release()
        {
            Reset();
        }
    }
}
