/*
 * Runs one visual effect built from an EffectData. Load creates an EffectInstance for each
 * instance description. Update, called each frame, ticks those instances, decides when the whole
 * effect is Dead, and fires up to two camera shakes once their start delays pass. Caster and
 * target are kept both as IDs and as Character references, and the references are looked up
 * through CharacterManager whenever an ID is set. Load must run before SetParam, Destroy, SetScale
 * or SetVisibel, because the instance list is created there. Update does nothing until a Load with
 * non-null data has run.
 */
using System.Collections.Generic;

namespace Game
{ 
    class Effect
    {
        /// <summary>
        /// Only instances whose own Load succeeded are kept here. Update and the scale, visibility
        /// and life setters act on this list.
        /// </summary>
        private List<EffectInstance> m_EffectInstances;
        private EffectData m_Data;
        private UnityEngine.GameObject m_Object;

        //运行时候设置效果缩放倍数
        public float ScaleModify
        {
            get;
            set;
        }
        //是否已经加载了
        private bool m_Loaded;                          
        //开始播放的时刻
        private float m_StartTime;
        /// <summary>
        /// Set once the matching camera shake has started, so Update fires each shake at most once.
        /// </summary>
        private bool m_Shaked;
        private bool m_Shaked2;
        private UnityEngine.Transform m_targetTransform;
        public EffectData Data
        {
            get
            {
                return m_Data;
            }
        }
        public Character Caster;
        public Character Target;
        private uint m_CasterId;
        /// <summary>
        /// 释放者ID，会同时修改成员变量Caster
        /// </summary>
        public uint CasterId
        {
            get
            {
                return m_CasterId;
            }
            // Setting the ID also refreshes Caster from CharacterManager, so the two stay in step
            // as long as callers set the ID rather than the public field.
            set
            {
                m_CasterId = value;
                Caster = CharacterManager.Instance.FindCharacter(value);
            }
        }
        //提供目标ID或者坐标，提供目标坐标必须把目标ID设为0
        private uint m_TargetId;
        public uint TargetId
        {
            get
            {
                return m_TargetId;
            }
            set
            {
                m_TargetId = value;
                Target = CharacterManager.Instance.FindCharacter(value);
            }
        }

        public object ExtInfo;

        public bool IsBomb;

        public UnityEngine.Vector3 TargetPos
        {
            get;
            set;
        }

        public UnityEngine.Vector3 SrcPos
        {
            get;
            set;
        }

        //全部实例都已经播放完毕，如果含有相机震动效果，则已经震动完毕
        public bool Dead
        {
            get;
            set;
        }

        public bool IsRole
        {
            get
            {
                // The zero check keeps an effect with no caster from counting as the player's own
                // when PlayerRole's Id is also 0.
                return CasterId != 0 && CasterId == PlayerRole.Instance.Id;
            }
        }

        //设置实时追踪对象
        public UnityEngine.Transform TargetTransform {
            get
            {
                return m_targetTransform;
            }
            set
            {
                m_targetTransform = value;
            }
        }

        //对象所绑定的飞行武器
        public FlyingWeapon Flyweapon {
            get;
            set;
        }

        public Skill FlySkill {
            get;
            set;
        }

        public UnityEngine.Vector3 FlyDir {
            get;
            set;
        }
        
        public float StartFlyTime {
            get;
            set;
        }

        public bool CanFollow = true;

        public bool FaceRight = true;

        public Effect()
        {
            ScaleModify = 1.0f;
        }

        /// <summary>
        /// Clears any earlier instances before checking data, so a null argument leaves the effect
        /// with no instances and returns false. Instances whose Load fails are dropped without
        /// failing the effect.
        /// </summary>
        public bool Load(EffectData data)
        {
            if (m_EffectInstances == null)
            {
                m_EffectInstances = new List<EffectInstance>();
            }
            else
            {
                m_EffectInstances.Clear();
            }
            if (data == null)
            {
                return false;
            }

            m_Data = data;


            foreach (EffectInstanceData instanceData in m_Data.InstanceDatas)
            {
                EffectInstance instance = new EffectInstance();
                instance.FatherEffect = this;
                if (instance.Load(instanceData)) 
                {
                    m_EffectInstances.Add(instance);
                }
            }

            m_Loaded = true;
            // Life and camera-shake timing in Update are all measured from this moment, in Unity
            // scaled time.
            m_StartTime = UnityEngine.Time.time;
            return true;
        }

        public void SetParam(float life, float fadeOutTime) 
        {
            //将寿命为0或不小于life的特效寿命置为life
            for (int i = 0; i < m_EffectInstances.Count; i++) 
            {
                // Caps each instance's life at the given value and gives endless (zero-life)
                // instances that life. For example, with life 2: a life of 0 becomes 2, a life of
                // 3 becomes 2, and 1.5 stays 1.5. The fade-out time is set only on the instances
                // that changed.
                if (m_EffectInstances[i].m_fLife == 0.0f || !(m_EffectInstances[i].m_fLife < life)) 
                {
                    m_EffectInstances[i].m_fLife     = life;

                    m_EffectInstances[i].m_fFadeOutTime = fadeOutTime;
                }
            }
        }


        /// <summary>
        /// Destroys each instance but keeps it in the list, and drops ExtInfo.
        /// </summary>
        public void Destroy()
        {
            if (m_Object != null)
            {
                UnityEngine.Object.Destroy(m_Object);
                m_Object = null;
            }
            foreach (EffectInstance instance in m_EffectInstances)
            {
                instance.Destroy();
            }
            ExtInfo = null;
        }

        public void Update()
        {
            if (!m_Loaded)
            {
                return;
            }
            if (m_Data == null)
            {
                Dead = true;
                return;
            }

            // A non-zero Life is a hard limit. Once the elapsed time passes it, the effect is Dead
            // and every instance is told OnDead, whatever its own state.
            if (m_Data.Life != 0 && UnityEngine.Time.time - m_StartTime > m_Data.Life)
            {
                Dead = true;
                m_EffectInstances.ForEach(x => x.OnDead());
            }
            else
            {
                // Otherwise the effect is Dead only when every instance is dead and no
                // camera-shake window is still open. An empty instance list counts as all dead.
                Dead = true;
                foreach (EffectInstance instance in m_EffectInstances)
                {
                    if (!instance.Dead)
                    {
                        Dead = false;
                        break;
                    }
                }
                // A shake keeps the effect alive until StartDelay plus Life has passed. For
                // example, StartDelay 0.5 and Life 1 keep the effect alive for 1.5 seconds after
                // Load, even if the instances finished earlier.
                if (m_Data.CameraShake != null && (UnityEngine.Time.time - m_StartTime < m_Data.CameraShake.Life + m_Data.CameraShake.StartDelay))
                {
                    Dead = false;
                }

                if (m_Data.CameraShake2 != null && (UnityEngine.Time.time - m_StartTime < m_Data.CameraShake2.Life + m_Data.CameraShake2.StartDelay))
                {
                    Dead = false;
                }
            }

            if (Dead)
            {
                return;
            }

            foreach (EffectInstance instance in m_EffectInstances)
            {
                instance.Update();
            }

            if (!m_Shaked && m_Data.CameraShake != null && UnityEngine.Time.time - m_StartTime > m_Data.CameraShake.StartDelay)
            {
                // The shake is centred on the caster's position, or on TargetPos when Caster is
                // null.
                CameraShakeManager.Instance.StartNewShake(m_Data.CameraShake, ((Caster != null) ? Caster.Pos : TargetPos));
                m_Shaked = true;
            }

            if (!m_Shaked2 && m_Data.CameraShake2 != null && UnityEngine.Time.time - m_StartTime > m_Data.CameraShake2.StartDelay)
            {
                CameraShakeManager.Instance.StartNewShake(m_Data.CameraShake2, ((Caster != null) ? Caster.Pos : TargetPos));
                m_Shaked2 = true;
            }
        }

        public void SetScale(float scale)
        {
            // Zero or negative scales are ignored, and the current scale is left unchanged.
            if (scale <= 0)
            {
                return;
            }

            foreach (EffectInstance instance in m_EffectInstances)
            {
                instance.SetScale(scale);
            }
        }

        public void SetVisibel(bool visible)
        {
            foreach (EffectInstance instance in m_EffectInstances)
            {
                instance.SetVisible(visible);
            }
        }
    }
}
