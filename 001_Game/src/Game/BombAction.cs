using UnityEngine;

namespace Game
{
    // One call of a bomb action (DataBombaction): at its call time it plays the bomb effect at its position,
    // and stays active while that effect lives.
    public class BombAction
    {
        private Character m_Caster;
        private bool m_FaceRight = true;
        private Vector3 m_Pos;
        private float m_CallTime;
        private bool m_Called;
        private int m_EffectId = EffectManager.PlayEffectFailed;

        public DataBombaction BombData { get; private set; }
        public bool IsActive { get; private set; }
        public int Index { get; private set; }
        public bool Replay { get; private set; }

        public void Init(int actionId, Vector3 pos, int index, float callTime, bool replay)
        {
            Reset();
            BombData = DataBombactionManager.Instance.GetDataByActionID(actionId);
            m_Pos = pos;
            Index = index;
            m_CallTime = callTime;
            Replay = replay;
            IsActive = BombData != null;
        }

        public void SetCaster(Character caster)
        {
            SetCaster(caster, caster != null && caster.m_bfaceRight);
        }

        public void SetCaster(Character caster, bool faceRight)
        {
            m_Caster = caster;
            m_FaceRight = faceRight;
        }

        public void Update()
        {
            if (!IsActive)
                return;
            if (!m_Called)
            {
                if (Time.time < m_CallTime)
                    return;
                m_Called = true;
                if (BombData.EffectID != 0)
                    m_EffectId = EffectManager.Instance.PlayBombEffect(BombData.EffectID, m_FaceRight, m_Pos, 0f, 0f);
            }
            if (m_EffectId == EffectManager.PlayEffectFailed || !EffectManager.Instance.IsEffectAlive(m_EffectId) || (m_Caster != null && m_Caster.IsDead()))
                Reset();
        }

        public void Interrupt()
        {
            Reset();
        }

        public void Reset()
        {
            if (m_EffectId != EffectManager.PlayEffectFailed && EffectManager.Instance.IsEffectAlive(m_EffectId))
                EffectManager.Instance.StopEffect(m_EffectId);
            m_EffectId = EffectManager.PlayEffectFailed;
            m_Called = false;
            IsActive = false;
        }

        public void Release()
        {
            Reset();
            m_Caster = null;
            BombData = null;
        }
    }
}
