using UnityEngine;

namespace Game
{
    // One visual part of an Effect: after its start delay it loads its model and keeps it where its type says
    // (at the caster, following it, flying to the target, at the camera, or on the UI) until its life ends.
    class EffectInstance
    {
        public Effect FatherEffect;
        public float m_fLife;
        public float m_fFadeOutTime;

        EffectInstanceData m_Data;
        GameObject m_Object;
        float m_StartTime;
        float m_Scale = 1.0f;
        bool m_Visible = true;
        bool m_Started;
        Vector3 m_From;

        public bool Dead { get; private set; }

        public bool Load(EffectInstanceData data)
        {
            if (data == null)
            {
                return false;
            }
            m_Data = data;
            m_fLife = data.Life;
            m_fFadeOutTime = data.FadeOutTime;
            m_StartTime = Time.time;
            return true;
        }

        public void Update()
        {
            if (Dead || m_Data == null)
            {
                return;
            }
            float elapsed = Time.time - m_StartTime - m_Data.StartDelay;
            if (elapsed < 0)
            {
                return;
            }
            if (!m_Started)
            {
                m_Started = true;
                m_From = BindPos(FatherEffect.Caster, m_Data.CasterBindType, FatherEffect.SrcPos);
                ResourceManager.Instance.AddTaskEffect(m_Data.Path, OnLoaded);
            }
            if (m_fLife > 0 && elapsed > m_fLife + m_fFadeOutTime)
            {
                OnDead();
                return;
            }
            Place(elapsed);
        }

        void OnLoaded(Object obj)
        {
            if (Dead || obj == null)
            {
                return;
            }
            m_Object = Object.Instantiate(obj) as GameObject;
            if (m_Object != null)
            {
                m_Object.SetActive(m_Visible);
                SetScale(m_Scale);
                Place(Time.time - m_StartTime - m_Data.StartDelay);
            }
        }

        void Place(float elapsed)
        {
            Effect father = FatherEffect;
            Vector3 target = father.Target != null ? BindPos(father.Target, m_Data.TargetBindType, father.TargetPos) : father.TargetPos;
            Vector3 pos = m_From;
            switch (m_Data.Type)
            {
                case EffectInstanceType.Follow:
                    pos = father.Flyweapon != null ? father.Flyweapon.Position : BindPos(father.Caster, m_Data.CasterBindType, father.SrcPos);
                    break;
                case EffectInstanceType.Trace:
                case EffectInstanceType.TracePos:
                case EffectInstanceType.UITrace:
                    if (m_Data.Type == EffectInstanceType.UITrace)
                    {
                        GameObject ui = string.IsNullOrEmpty(m_Data.TargetUIPath) ? null : GameObject.Find(m_Data.TargetUIPath);
                        target = ui != null ? ui.transform.position : father.TargetPos;
                    }
                    float duration = m_Data.TraceTime > 0 ? m_Data.TraceTime : (m_Data.TraceSpeed > 0 ? Vector3.Distance(m_From, target) / m_Data.TraceSpeed : 0);
                    float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1.0f;
                    pos = Vector3.Lerp(m_From, target, t);
                    if (m_Data.InstanceTraceType == TraceType.Bezier)
                    {
                        pos.y += 4.0f * m_Data.MaxYConv * t * (1.0f - t);
                    }
                    if (t >= 1.0f)
                    {
                        if (m_Data.Type == EffectInstanceType.UITrace)
                        {
                            EffectManager.Instance.UITraceEffEnd(father);
                        }
                        OnDead();
                    }
                    break;
                case EffectInstanceType.SpaceLink:
                    pos = (m_From + target) * 0.5f;
                    break;
                case EffectInstanceType.BindToCamera:
                    pos = Camera.main != null ? Camera.main.transform.position : pos;
                    break;
                case EffectInstanceType.UIStand:
                    pos = father.TargetPos;
                    break;
            }
            if (father.TargetTransform != null)
            {
                pos = father.TargetTransform.position;
            }
            else if (father.IsBomb)
            {
                pos = father.TargetPos;
            }
            if (m_Object != null && father.CanFollow)
            {
                m_Object.transform.position = pos;
                if (m_Data.FollowDirection && father.Caster != null && father.Caster.Object != null)
                {
                    m_Object.transform.rotation = father.Caster.Object.transform.rotation;
                }
            }
        }

        static Vector3 BindPos(Character chr, EffectInstanceBindType bind, Vector3 fallback)
        {
            if (chr == null || bind == EffectInstanceBindType.EffectSrcPos)
            {
                return chr == null || fallback != Vector3.zero ? fallback : chr.Pos;
            }
            switch (bind)
            {
                case EffectInstanceBindType.Head:
                    return chr.Pos + Vector3.up * chr.Height;
                case EffectInstanceBindType.Foot:
                    return chr.Pos;
                default:
                    return chr.Pos + Vector3.up * (chr.Height * 0.5f);
            }
        }

        public void OnDead()
        {
            Dead = true;
            Destroy();
        }

        public void Destroy()
        {
            if (m_Object != null)
            {
                Object.Destroy(m_Object);
                m_Object = null;
            }
        }

        public void SetScale(float scale)
        {
            m_Scale = scale;
            if (m_Object != null)
            {
                float s = scale * (m_Data.Scale > 0 ? m_Data.Scale : 1.0f) * FatherEffect.ScaleModify;
                m_Object.transform.localScale = new Vector3(s, s, s);
            }
        }

        public void SetVisible(bool visible)
        {
            m_Visible = visible;
            if (m_Object != null)
            {
                m_Object.SetActive(visible);
            }
        }
    }
}
