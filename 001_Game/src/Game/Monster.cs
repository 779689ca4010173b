/*
 * Represents a monster in the scene. RefreshProperty loads its DataMonster row by CsvId and copies
 * stats, scale, speed, colour and head-info flags. It then starts one state machine: BossFSM when
 * the row's type equals MonsterType[1], MonsterFSM otherwise. OnObjectLoaded adds collider and
 * audio components and queues loads for born, dead, attack and hit sounds, whose task ids Release
 * and Reset cancel. Update drives the state machine, plays the born action once, expires the
 * current buff and hides boss speech after a timeout. NotifyHpChanged compares the HP percentage
 * with the row's TriggerHP thresholds and can show speech, arm a skill and apply a buff through
 * the CurrentBuff setter.
 */
using System;
using System.Linq;
using Game.Msg;
using Game.UI;
using Game.UI.Tutorial;
using Game.Data;
using Game.Common;
using System.Security.Cryptography;
using System.Security;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 怪物类
    /// </summary>
    internal sealed class Monster : Character
    {
        /// <summary>
        /// Cached row, set only by RefreshProperty and null until then. The getters and play
        /// methods below check it for null, while OnObjectLoaded reads it directly.
        /// </summary>
        private DataMonster m_Data = null;              //怪物数据
        /// <summary>
        /// Each task field holds the id returned by ResourceManager.AddTask, with 0 meaning no
        /// pending load. Release and Reset pass it back to RemoveTask with the same handler and
        /// then zero it.
        /// </summary>
        private uint m_BornSoundLoadTask = 0;           //怪物出生音效
        private uint m_DeadSoundLoadTask = 0;           //怪物死亡音效
        private uint m_BeAttackedSoundLoadTask = 0;     //怪物被攻击音效
        private uint m_AttackSoundLoadTask = 0;         //怪物攻击音效
        private AudioClip m_BornClip = null;
        private AudioClip m_DeadClip = null;
        private AudioClip m_AttackClip = null;
        private AudioClip m_BeAttackedClip = null;
        private AudioSource m_MonsterAudioSource = null;
        /// <summary>
        /// Starts as BaseDefine.InvalidID; only the MasterId setter changes it.
        /// </summary>
        private uint m_unMasterId = BaseDefine.InvalidID;

        public bool IsBoss = false;                     //是否是boss
        public bool IsLevelMonster = false;             //是否是关卡怪物

        public MonsterFSM m_MonsterFSM = null;          //怪物状态机
        public BossFSM m_BossFSM = null;                //boss状态机
        public float BossTalkShowTime = 0f;             //boss冒泡时间
        public bool CanTriggerHP = false;               //能否触发怪物血量改变

        private DataBuff m_CurrentBuff = null;
        private float m_BuffStartTime = 0f;             // buff开始时间
        /// <summary>
        /// Index into the row's trigger arrays of the last band NotifyHpChanged acted on. The value
        /// -1 means none yet, so the first matching band always fires.
        /// </summary>
        private int TriggerHpIndex = -1;                // 血量触发实际血量GameConfig.Instance.TriggerHP[index]
        /// <summary>
        /// Id returned by EffectManager.PlayEffect for the buff visual, or -1 when no effect is
        /// running. The CurrentBuff setter and NotifyCharacterDead stop the effect by this id.
        /// </summary>
        private int m_BuffEffectID = -1;
        /// <summary>
        /// Set by NotifyHpChanged from the row's triggered skill columns and cleared when the buff
        /// is removed through CurrentBuff.
        /// </summary>
        public Skill m_TriggeredSkill = null;           // buff对象给怪物添加的技能

        public DataMonster Data
        {
            get { return m_Data; }
        }

        public uint MasterId
        {
            get { return m_unMasterId; }
            set
            {
                // Only a match with the local player's id recolours the HP bar green; assigning
                // any other id leaves HpColor as it was.
                m_unMasterId = value;
                if (value == PlayerRole.Instance.Id)
                {
                    HpColor = Color.green;
                }
            }
        }

        public Monster()
        {
            m_colorTitle = Color.white;
            m_colorName = Color.red;

            DropPackCSVId = 0;
        }

        public bool CanBeAttacked()
        {
            // Looks the row up again by CsvId rather than using m_Data, so this works before
            // RefreshProperty. A missing row gives false.
            DataMonster data = DataMonsterManager.Instance.GetDataByMonsterID(CsvId);
            if (null == data)
            {
                return false;
            }

            // Types at indexes 0, 1 and 2 of MonsterType can be attacked; index 1 is the type
            // RefreshProperty treats as boss.
            if (data.MonsterType == ClientConstant.MonsterType[0]
                || data.MonsterType == ClientConstant.MonsterType[2]
                || data.MonsterType == ClientConstant.MonsterType[1])
            {
                return true;
            }

            return false;
        }

        public bool CanAttack()
        {
            DataMonster data = DataMonsterManager.Instance.GetDataByMonsterID(CsvId);
            if (null == data)
            {
                return false;
            }
            // Unlike CanBeAttacked, MonsterType[2] is left out here, so that type can be hit but
            // cannot attack.
            if (data.MonsterType == ClientConstant.MonsterType[0]
                || data.MonsterType == ClientConstant.MonsterType[1])
            {
                return true;
            }

            return false;
        }

        public override void Release()
        {
            // Each pending sound task is handed back to RemoveTask with the handler it was added
            // with, then zeroed so a repeated call skips it.
            if (0 != m_BornSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_BornSoundLoadTask, LoadedBornSoundHandler);
                m_BornSoundLoadTask = 0;
            }
            m_BornClip = null;

            if (0 != m_DeadSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_DeadSoundLoadTask, LoadedDeadSoundHandler);
                m_DeadSoundLoadTask = 0;
            }
            m_DeadClip = null;

            if (0 != m_AttackSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_AttackSoundLoadTask, LoadedAttackSoundHandler);
                m_AttackSoundLoadTask = 0;
            }
            m_AttackClip = null;

            if (0 != m_BeAttackedSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_BeAttackedSoundLoadTask, LoadedBeAttackedSoundHandler);
                m_BeAttackedSoundLoadTask = 0;
            }
            m_BeAttackedClip = null;

            if (m_MonsterFSM != null)
            {
                m_MonsterFSM.Reset();
            }

            if (m_BossFSM != null)
            {
                m_BossFSM.Reset();
            }

            // Both machines are reset and dropped; RefreshProperty creates a fresh one.
            m_MonsterFSM = null;
            m_BossFSM = null;

            // base.Release runs before the audio source is unregistered from AudioManager, while
            // Reset unregisters it before calling its base.
            base.Release();

            if (null != m_MonsterAudioSource)
            {
                AudioManager.Instance.RemoveResource(m_MonsterAudioSource);
            }
            m_MonsterAudioSource = null;

            NeedHide = false;
            IsLevelMonster = false;
            // Assigning null goes through the CurrentBuff setter. That stops the buff effect and
            // clears the triggered skill, and with a cached row it also restores scale and speed,
            // plus skin colour for a living monster. When no buff is set, the setter returns at
            // once.
            CurrentBuff = null;
            // Resetting the trigger index lets every HP band fire again after reuse.
            TriggerHpIndex = -1;
            CanTriggerHP = false;
            NeedPlayBornAction = false;

            // Only a boss closes the shared boss speech bubble in DlgHeadInfo, and only while it
            // is showing.
            if (IsBoss)
            {
                if (DlgHeadInfo.singleton.IsBossTalkShow())
                {
                    DlgHeadInfo.singleton.HideBossTalk();
                }
            }
        }

        /// <summary>
        /// Repeats Release's cleanup and also restores the constructor's name and title colours and
        /// DropPackCSVId.
        /// </summary>
        public override void Reset()
        {
            if (0 != m_BornSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_BornSoundLoadTask, LoadedBornSoundHandler);
                m_BornSoundLoadTask = 0;
            }
            m_BornClip = null;

            if (0 != m_DeadSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_DeadSoundLoadTask, LoadedDeadSoundHandler);
                m_DeadSoundLoadTask = 0;
            }
            m_DeadClip = null;

            if (0 != m_AttackSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_AttackSoundLoadTask, LoadedAttackSoundHandler);
                m_AttackSoundLoadTask = 0;
            }
            m_AttackClip = null;

            if (0 != m_BeAttackedSoundLoadTask)
            {
                ResourceManager.Instance.RemoveTask(m_BeAttackedSoundLoadTask, LoadedBeAttackedSoundHandler);
                m_BeAttackedSoundLoadTask = 0;
            }
            m_BeAttackedClip = null;

            if (m_MonsterFSM != null)
            {
                m_MonsterFSM.Reset();
            }

            if (m_BossFSM != null)
            {
                m_BossFSM.Reset();
            }

            m_MonsterFSM = null;
            m_BossFSM = null;

            if (null != m_MonsterAudioSource)
            {
                AudioManager.Instance.RemoveResource(m_MonsterAudioSource);
            }
            m_MonsterAudioSource = null;

            // base.Reset runs before the colours below are restored, so these values win over
            // anything the base sets.
            base.Reset();
            
            m_colorTitle = Color.white;
            m_colorName = Color.red;

            DropPackCSVId = 0;

            NeedHide = false;
            IsLevelMonster = false;
            CurrentBuff = null;
            TriggerHpIndex = -1;
            CanTriggerHP = false;
            NeedPlayBornAction = false;

            if (IsBoss)
            {
                if (DlgHeadInfo.singleton.IsBossTalkShow())
                {
                    DlgHeadInfo.singleton.HideBossTalk();
                }
            }
        }

        public override void Update()
        {
            // The state machine ticks before base.Update; after RefreshProperty at most one of the
            // two is non-null.
            if (m_MonsterFSM != null)
            {
                m_MonsterFSM.Update();
            }

            if (m_BossFSM != null)
            {
                m_BossFSM.Update();
            }

            base.Update();
            // The born action waits until the model Object exists, then plays once and the flag is
            // cleared.
            if ( NeedPlayBornAction && Object != null )
            {
                // A monster at exactly x = 10000 and z = 10000 plays only the born animation, with
                // no effect and no sound. Any other position gets animation, effect and sound.
                if (Pos.x == 10000.0f && Pos.z == 10000.0f)
                {
                    PlayBornAnimWithoutSound();
                }
                else
                {
                    PlayBornAnimAndSound();
                }

                NeedPlayBornAction = false;
            }

            // 检查Buff生存时间
            if (CurrentBuff != null && CurrentBuff.Time > 0f)
            {
                // Buffs with a Time of 0 or less never expire here. Others end once Time seconds
                // have passed since the setter stamped m_BuffStartTime; for example, Time 5
                // stamped at 12.0 clears on the first frame after 17.0.
                if (UnityEngine.Time.time - m_BuffStartTime > CurrentBuff.Time)
                {
                    CurrentBuff = null;
                }
            }

            // Checked every frame, so the object is made inactive again if anything reactivates it
            // while NeedHide is set.
            if (NeedHide && Object != null)
            {
                if (Object.activeSelf)
                {
                    Object.SetActive(false);
                }
            }

            // The bubble timeout runs only for a boss inside an ectype while the map loading
            // dialog is hidden.
            if (IsBoss && UIManager.singleton.IsInEctype() && !DlgMapLoading.singleton.GetVisible)
            {
                if (DlgHeadInfo.singleton.IsBossTalkShow())
                {
                    // A BossTalkShowTime of 0 means no timed bubble; NotifyHpChanged stamps it
                    // when it shows speech.
                    if (BossTalkShowTime != 0f)
                    {
                        // PetTalkLastInerval sets the bubble lifetime. For example, a bubble shown
                        // at 30.0 with an interval of 4 hides on the first frame at or after 34.0,
                        // and the stamp is cleared.
                        if (UnityEngine.Time.time - BossTalkShowTime >= GameConfig.Instance.PetTalkLastInerval)
                        {
                            DlgHeadInfo.singleton.HideBossTalk();
                            BossTalkShowTime = 0f;
                        }
                    }
                }
            }
        }

        public override void FixedUpdate()
        {
            // Here base runs first and the state machine afterwards, the reverse of the order in
            // Update.
            base.FixedUpdate();

            if (m_MonsterFSM != null)
            {
                m_MonsterFSM.FixedUpdate();
            }

            if (m_BossFSM != null)
            {
                m_BossFSM.FixedUpdate();
            }
        }

        public override void RefreshProperty()
        {
            // A missing row is logged twice and an ArgumentException is thrown before any other
            // field changes.
            m_Data = DataMonsterManager.Instance.GetDataByMonsterID(CsvId);
            if (null == m_Data)
            {
                MyDebuger.Log("Try to Load Monster CSV value ERROR: " + CsvId.ToString());
                m_Log.ErrorFormat("Try to Load Monster CSV value ERROR: {0}, failed!", CsvId);
                throw new ArgumentException("Monster CSV value ERROR: " + CsvId.ToString());
            }

            // Level monsters keep the combat stats they already hold; all other monsters copy them
            // from the row.
            if (!IsLevelMonster)
            {
                this.Attack = m_Data.Attack;
                this.Defense = m_Data.Defense;
                this.Destroy = m_Data.Destroy;
                this.MaxHP = m_Data.MaxHP;
                this.Hit = m_Data.Hit;
                this.Dodge = m_Data.Dodge;
                this.CriticalOdds = m_Data.CriticalOdds;
                this.CriticalOddsSub = m_Data.CriticalOddsSub;
            }

            HeadInfoOffset = m_Data.HPBarOffset;
            // IsBoss is recomputed on each refresh; Release and Reset leave it unchanged.
            IsBoss = m_Data.MonsterType == ClientConstant.MonsterType[1];
            ModelFile = m_Data.ModelPath;
            Name = m_Data.MonsterName;
            // Scale is BodyModify times the GetRatioByBias factor, falling back to 1 when the
            // product is zero or negative.
            float monsterScale = m_Data.BodyModify * Function.GetRatioByBias(m_Data.BodyModifyBias);
            if (monsterScale <= 0)
            {
                monsterScale = 1f;
            }
            Scale = monsterScale;
            // monsterScale is always positive at this point, so MoveStep is multiplied by it on
            // every call.
            MoveStep = monsterScale > 0f ? MoveStep * monsterScale : MoveStep;

            float moveSpeedRatio = 1f;
            if (m_Data.Speed > 0)
            {
                // Speed is a percentage of the 1.5 base; for example, Speed 80 gives 1.5 × 0.8 =
                // 1.2. Zero or negative Speed keeps the ratio at 1.
                moveSpeedRatio = m_Data.Speed * 0.01f;
            }

            MoveSpeed = 1.5f * moveSpeedRatio;

            uint skinColor = 0;
            // The SkinColor text is parsed as hex into a packed RGB value, then converted to a
            // Color; OnObjectLoaded tints the materials with it.
            CameraManager.Instance.GetHexInString(m_Data.SkinColor, "", ref skinColor);
            SkinColor = XMath.IntRGBToColor(skinColor);

            //boss血条另外显示
            ShowHeadInfo = true;
            // Head info is shown, but name, title and HP start off; the checks below can turn the
            // title on or switch every element off.
            ShowName = false;
            ShowTitle = false;
            ShowHp = false;
            if (m_Data.ShowInfo)
            {
                m_bShowHp = false;
            }
            // The title and its monster icon show only for a non-empty title on a monster that is
            // not hidden.
            if (!String.IsNullOrEmpty(m_Data.Title) && !NeedHide)
            {
                this.m_bShowTitle = true;
                this.m_bShowTitleMonsterIcon = true;
            }
            // HideName overrides the title step above and turns off every head-info element.
            if (m_Data.HideName)
            {
                this.m_bShowHeadInfo = false;
                this.m_bShowHp = false;
                this.m_bShowName = false;
                this.m_bShowTitle = false;
                this.m_bShowTitleMonsterIcon = false;
            }
            // Non-initiative monsters get a white name instead of the constructor's red.
            if (!m_Data.IfInitiative)
            {
                m_colorName = Color.white;
            }

            // DlgHeadInfo is refreshed only after all display flags are final.
            DlgHeadInfo.singleton.Refresh(this);

            // A new machine replaces any earlier one and is started at once, so a repeated refresh
            // begins the AI again through Start.
            if (this.IsBoss)
            {
                m_MonsterFSM = null;
                m_BossFSM = new BossFSM( this );
                m_BossFSM.Start();
            }
            else
            {
                m_BossFSM = null;
                m_MonsterFSM = new MonsterFSM( this );
                m_MonsterFSM.Start();
            }

            // HP triggers are enabled only when the first TriggerHP entry is non-zero; otherwise
            // NotifyHpChanged returns early.
            CanTriggerHP = m_Data.TriggerHP[0] != 0;

            // A positive PlayerMonster value is used as a profession, so the monster gets a player
            // avatar and a random player name.
            if (m_Data.PlayerMonster > 0)
            {
                // 如果怪物是玩家角色的处理
                this.Profession = (ushort)m_Data.PlayerMonster;
                this.InitAvatar();

                DataCleftpm pro = DataCleftpmManager.Instance.GetDataByPro(m_Data.PlayerMonster);
                // A random armour model from the profession's ModelID list is applied only when
                // that entry lists this CsvId. The integer Random.Range excludes its upper bound,
                // so the index stays inside the list.
                if (null != pro && pro.Id.Contains(CsvId))
                {
                    int modelid = pro.ModelID[UnityEngine.Random.Range(0, pro.ModelID.Count)];
                    RefreshDevil(false);
                    RefreshDress(false);
                    ChangeArmourAvatar(modelid);
                }

                // This replaces the row's MonsterName that was assigned earlier.
                this.Name = DlgPlayerCreate.singleton.GetRandomName(this.Profession);
            }
        }

        public bool IsBornState()
        {
            // MonsterFSM is checked first; with neither machine present, the result is false.
            if (m_MonsterFSM != null)
            {
                return m_MonsterFSM.m_currentState == MonsterFSM.FSMState.Born;
            }

            if (m_BossFSM != null)
            {
                return m_BossFSM.CurrentState == BossFSM.FSMState.Born;
            }

            return false;
        }

        public override void NotifyCharacterDead()
        {
            base.NotifyCharacterDead();

            // Only movement work and the buff effect are stopped here; CurrentBuff itself stays
            // set.
            if ( WorkMgr != null && IsState( WorkType.Move ) )
            {
                WorkMgr.StopWork(WorkType.Move);
            }

            if (m_BuffEffectID != -1)
            {
                EffectManager.Instance.StopEffect(m_BuffEffectID);
                m_BuffEffectID = -1;
            }
        }

        protected override void OnObjectLoaded()
        {
            base.OnObjectLoaded();

            // All setup below is skipped when no object was created.
            if (null == m_Object)
                return;

            // A capsule collider is added only if the model has none.
            if (null == m_Object.collider)
            {//如果没有碰撞体,则添加碰撞体
                m_Object.AddComponent<CapsuleCollider>();
            }

            // m_Data is read here without a null check, so RefreshProperty must have run first.
            if (m_Data.PlayerMonster > 0)
            {
                m_Object.AddComponent<SkinnedMeshRenderer>();
            }

            // The audio source is always added; Release and Reset unregister it from AudioManager.
            m_MonsterAudioSource = m_Object.AddComponent<AudioSource>();

            DataMonster monsterData = DataMonsterManager.Instance.GetDataByMonsterID(CsvId);
            if (null != monsterData)
            {
                // A sound loads only when its path is non-null, non-empty and not the literal text
                // "null", and only when sound is not muted at load time.
                if (null != monsterData.BornSound && monsterData.BornSound != "null" 
                    && monsterData.BornSound.Length > 0 && !UserConfig.Instance.MuteSound)
                {//加载出生音效
                    m_BornSoundLoadTask = ResourceManager.Instance.AddTask(monsterData.BornSound, LoadedBornSoundHandler);
                }
                if (null != monsterData.DeadSound && monsterData.DeadSound != "null" 
                    && monsterData.DeadSound.Length > 0 && !UserConfig.Instance.MuteSound)
                {//加载死亡音效
                    m_DeadSoundLoadTask = ResourceManager.Instance.AddTask(monsterData.DeadSound, LoadedDeadSoundHandler);
                }
                if (null != monsterData.AttackSound && monsterData.AttackSound != "null" 
                    && monsterData.AttackSound.Length > 0 && !UserConfig.Instance.MuteSound)
                {//加载攻击音效
                    m_AttackSoundLoadTask = ResourceManager.Instance.AddTask(monsterData.AttackSound, LoadedAttackSoundHandler);
                }
                if (null != monsterData.HitSound && monsterData.HitSound != "null" 
                    && monsterData.HitSound.Length > 0 && !UserConfig.Instance.MuteSound)
                {//被攻击音效
                    m_BeAttackedSoundLoadTask = ResourceManager.Instance.AddTask(monsterData.HitSound, LoadedBeAttackedSoundHandler);
                }

                // Every mesh material is tinted with the SkinColor computed in RefreshProperty;
                // this runs only when the row is found.
                foreach (Material mat in m_MeshMaterials)
                {
                    mat.color = SkinColor;
                }
            }

            // At the same x and z of 10000 that Update checks, the hurt clip plays once at highest
            // priority without blending.
            if (Pos.x == 10000.0f && Pos.z == 10000.0f)
            {
                //休闲场景怪物
                AnimationMgr.PlayAnimationWithoutBlend("hurt",
                    AnimationManager.AnimationPriority.Highest,
                    WrapMode.Once, false,
                    1f, 0f, 0f);
            }
        }

        void LoadedBornSoundHandler(UnityEngine.Object obj)
        {
            // Each handler checks mute again, so a load that finishes after muting stores nothing.
            // A result that is not an AudioClip leaves the clip null.
            if (UserConfig.Instance.MuteSound)
                return;

            if (null == obj)
                return;

            m_BornClip = obj as AudioClip;
        }
        void LoadedDeadSoundHandler(UnityEngine.Object obj)
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (null == obj)
                return;

            m_DeadClip = obj as AudioClip;
        }
        void LoadedAttackSoundHandler(UnityEngine.Object obj)
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (null == obj)
                return;

            m_AttackClip = obj as AudioClip;
        }
        void LoadedBeAttackedSoundHandler(UnityEngine.Object obj)
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (null == obj)
                return;

            m_BeAttackedClip = obj as AudioClip;
        }

        /// <summary>
        /// 播放死亡声音
        /// </summary>
        public void PlayDeadSound()
        {
            if (UserConfig.Instance.MuteSound)
                return;

            // Bosses always play the dead sound. Other monsters play it only when a random value
            // in [0, 1] is at most MonsterDeadSoundRandom; for example, 0.3 gives roughly a 30%
            // chance.
            if (!IsBoss)
            {
                if (UnityEngine.Random.RandomRange(0f, 1f) > GameConfig.Instance.MonsterDeadSoundRandom)
                {
                    return;
                }
            }
            // The volume is set from EffectVolume right before each one-shot.
            if (null != m_DeadClip && m_MonsterAudioSource != null)
            {
                m_MonsterAudioSource.volume = UserConfig.Instance.EffectVolume;
                m_MonsterAudioSource.PlayOneShot(m_DeadClip);
            }
        }

        /// <summary>
        /// 播放攻击声音
        /// </summary>
        public void PlayAttackSound()
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (null != m_AttackClip && m_MonsterAudioSource != null)
            {
                m_MonsterAudioSource.volume = UserConfig.Instance.EffectVolume;
                m_MonsterAudioSource.PlayOneShot(m_AttackClip);
                // Attack and hit sounds register the source with AudioManager after playing; the
                // dead and born sounds do not.
                AudioManager.Instance.AddAudioResource(m_MonsterAudioSource);
            }
        }

        /// <summary>
        /// 播放被攻击声音
        /// </summary>
        public void PlayBeAttackedSound()
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (null != m_BeAttackedClip && m_MonsterAudioSource != null)
            {
                m_MonsterAudioSource.volume = UserConfig.Instance.EffectVolume;
                m_MonsterAudioSource.PlayOneShot(m_BeAttackedClip);
                AudioManager.Instance.AddAudioResource(m_MonsterAudioSource);
            }
        }

        /// <summary>
        /// 播放怪物出生动作和声音
        /// </summary>
        public void PlayBornAnimAndSound()
        {
            if (AnimationMgr != null 
                && m_Data != null 
                && m_Data.BornAnim.Length > 0)
            {
                // The running animation is stopped before the born clip. The silent variant below
                // skips both this stop and the born effect.
                AnimationMgr.StopAnimation();
                AnimationMgr.PlayAnimation(m_Data.BornAnim, 
                    AnimationManager.AnimationPriority.Highest, 
                    WrapMode.Once,
                    false, 
                    1f);
            }

            if (null != m_Data && 0 != m_Data.BornEffect)
            {
                EffectManager.Instance.PlayEffect(m_Data.BornEffect, this.Id, this.Id);
            }

            // The animation and effect above play even when muted; only the sound is gated.
            if (UserConfig.Instance.MuteSound)
                return;

            if (null != m_BornClip && m_MonsterAudioSource != null)
            {
                m_MonsterAudioSource.volume = UserConfig.Instance.EffectVolume;
                m_MonsterAudioSource.PlayOneShot(m_BornClip);
            }
        }

        /// <summary>
        /// 播放怪物出生动作，不播放音效
        /// </summary>
        public void PlayBornAnimWithoutSound()
        {
            if (AnimationMgr != null 
                && m_Data != null 
                && m_Data.BornAnim.Length > 0)
            {
                AnimationMgr.PlayAnimation(m_Data.BornAnim, 
                    AnimationManager.AnimationPriority.Highest, 
                    WrapMode.Once,
                    false, 
                    1f);
            }
        }

        public void SwitchToDirectMove(float targetx, float targetz)
        {
            // Writes the target straight into whichever state machine exists, forces its
            // DirectMove state and clears m_HaveMoveto.
            if (m_MonsterFSM != null)
            {
                m_MonsterFSM.m_currentState = MonsterFSM.FSMState.DirectMove;
                m_MonsterFSM.m_vDirectMoveTargetX = targetx;
                m_MonsterFSM.m_vDirectMoveTargetZ = targetz;
                m_MonsterFSM.m_HaveMoveto = false;
            }

            if (m_BossFSM != null)
            {
                m_BossFSM.CurrentState = BossFSM.FSMState.DirectMove;
                m_BossFSM.m_vDirectMoveTargetX = targetx;
                m_BossFSM.m_vDirectMoveTargetZ = targetz;
                m_BossFSM.m_HaveMoveto = false;
            }
        }

        /// <summary>
        /// Combat stats are filled from the row by RefreshProperty unless IsLevelMonster is set.
        /// </summary>
        public int Attack { get; set; }

        public int Defense { get; set; }

        public int Destroy { get; set; }

        public int MaxHP { get; set; }

        public int Hit { get; set; }

        public int Dodge { get; set; }

        public int CriticalOdds { get; set; }

        public int CriticalOddsSub { get; set; }

        /// <summary>
        /// Update consumes this flag once and clears it; Release and Reset also clear it.
        /// </summary>
        public bool NeedPlayBornAction { get; set; }

        /// <summary>
        /// Update reads this to keep the object inactive, and RefreshProperty reads it to suppress
        /// the title.
        /// </summary>
        public bool NeedHide { get; set; }

        public override string TitleName
        {
            get
            {
                // Reads the row by CsvId instead of m_Data, returning an empty string when no row
                // exists.
                DataMonster monsterData = DataMonsterManager.Instance.GetDataByMonsterID(CsvId);
                if (null == monsterData)
                {
                    return "";
                }

                return monsterData.Title;
            }
        }

        /// <summary>
        /// Only the constructor and Reset set this, both to 0.
        /// </summary>
        public int DropPackCSVId { get; set; }

        public int ResistHurt
        {
            get
            {
                // An active buff fully replaces the row value with its ResistHurtRevise; with no
                // buff and no row the result is 0.
                if (CurrentBuff != null)
                    return CurrentBuff.ResistHurtRevise;
                else if (m_Data != null)
                    return m_Data.ResistHurt;

                return 0;
            }
        }

        public int ResistBack
        {
            get
            {
                // Same precedence as ResistHurt: buff first, then row, then 0.
                if (CurrentBuff != null)
                    return CurrentBuff.ResistBackRevise;
                else if (m_Data != null)
                    return m_Data.ResistBack;

                return 0;
            }
        }

        public float AIActTime
        {
            get
            {
                // The row time is scaled by 0.001, and under a buff also by the remaining
                // percentage. For example, AIActTime 2000 with AIActTimeReduce 25 gives 2000 × 75
                // × 0.001 × 0.01 = 1.5, against 2.0 without a buff.
                if (CurrentBuff != null && m_Data != null)
                    return m_Data.AIActTime * (100 - CurrentBuff.AIActTimeReduce) * 0.001f * 0.01f;
                else if (m_Data != null)
                    return m_Data.AIActTime * 0.001f;

                return 0;
            }
        }

        public float AIWaitTime
        {
            get
            {
                // Same scaling as AIActTime, using AIWaitTimeReduce.
                if (CurrentBuff != null && m_Data != null)
                    return m_Data.AIWaitTime * (100 - CurrentBuff.AIWaitTimeReduce) * 0.001f * 0.01f;
                else if (m_Data != null)
                    return m_Data.AIWaitTime * 0.001f;

                return 0;
            }
        }

        public DataBuff CurrentBuff
        {
            get { return m_CurrentBuff; }
            set
            {
                // Setting null when the buff is already null does nothing, so clearing an absent
                // buff leaves effects, scale and speed alone.
                if (m_CurrentBuff == null && value == null)
                    return;

                m_CurrentBuff = value;

                // Removing a buff restores the row's scale and speed, plus skin colour for a
                // living monster.
                if (m_CurrentBuff == null)
                {
                    if (m_BuffEffectID != -1)
                    {
                        EffectManager.Instance.StopEffect(m_BuffEffectID);
                        m_BuffEffectID = -1;
                    }

                    m_TriggeredSkill = null;

                    if (m_Data != null)
                    {
                        float changecale = m_Data.BodyModify * Function.GetRatioByBias(m_Data.BodyModifyBias);
                        if (changecale <= 0f)
                        {
                            changecale = 1f;
                        }

                        if (Scale != 0f)
                        {
                            // MoveStep is rescaled from the old scale to the new one; for example,
                            // Scale 2 with MoveStep 1 changing to 1.5 gives 0.75. A zero Scale
                            // skips the rescale.
                            MoveStep = changecale * MoveStep / Scale;
                        }

                        Scale = changecale;

                        float moveSpeedRatio = 1f;
                        if (m_Data.Speed > 0)
                        {
                            moveSpeedRatio = m_Data.Speed * 0.01f;
                        }

                        MoveSpeed = 1.5f * moveSpeedRatio;

                        if (!IsDead())
                        {
                            ChangeSkinColor(m_Data.SkinColor);
                        }
                    }
                }
                else
                {
                    // Replacing a buff first stops the previous buff's effect; the new effect id
                    // is kept so it can be stopped later.
                    if (m_BuffEffectID != -1)
                    {
                        EffectManager.Instance.StopEffect(m_BuffEffectID);
                        m_BuffEffectID = -1;
                    }

                    if (m_CurrentBuff.Effect != 0)
                    {
                        m_BuffEffectID = EffectManager.Instance.PlayEffect(m_CurrentBuff.Effect, Id, Id, m_CurrentBuff.EffectModify);
                    }

                    // Body size changes only for a positive BodyModifyRevise; otherwise the
                    // current scale stays.
                    if (m_CurrentBuff.BodyModifyRevise > 0f)
                    {
                        float changecale = m_CurrentBuff.BodyModifyRevise;
                        if (changecale <= 0f)
                        {
                            changecale = 1f;
                        }

                        if (Scale != 0f)
                        {
                            MoveStep = changecale * MoveStep / Scale;
                        }

                        Scale = changecale;
                    }

                    // Speed is always replaced, as a percentage of 1.5: SpeedRevise 50 gives 0.75,
                    // and SpeedRevise 0 gives 0.
                    float changemove = m_CurrentBuff.SpeedRevise * 0.01f;
                    MoveSpeed = 1.5f * changemove;

                    // An empty colour or "0" keeps the current skin colour.
                    if (!String.IsNullOrEmpty(m_CurrentBuff.Color) && m_CurrentBuff.Color != "0")
                    {
                        ChangeSkinColor(m_CurrentBuff.Color);
                    }

                    // The start time is stamped on every buff assignment, so reapplying a buff
                    // restarts its duration in Update.
                    m_BuffStartTime = UnityEngine.Time.time;
                }
            }
        }

        public void NotifyHpChanged()
        {
            // Returns without recording anything while loading, so a band crossed during loading
            // is acted on at the next HP change.
            if (DlgMapLoading.singleton.GetVisible)
            {//地图加载界面的时候不触发说话
                return;
            }

            if (!CanTriggerHP)
            {
                return;
            }

            if (IsDead())
            {
                return;
            }

            // Guards against division by zero and against zero HP before the percentage is
            // computed.
            if (HpMax == 0 || null == m_Data || null == Object || Hp == 0)
            {
                return;
            }

            // The percentage is truncated; for example, Hp 449 of 1000 gives 44.
            int cur = (int)(((Hp / (float)HpMax)) * 100f);
            int findbuffid = 0;
            int findskillid = 0;
            int findskilllevel = 0;
            int findindex = -1;

            string findtext = string.Empty;

            // Scans from the last slot down and keeps the first non-zero threshold at or above the
            // percentage. With TriggerHP [80, 50, 20] and 44 percent, slot 2 fails and slot 1
            // matches. The loop length comes from TriggeredBuffID, and the other trigger arrays
            // are indexed over the same range.
            for (int i = m_Data.TriggeredBuffID.Length - 1; i >= 0; i--)
            {
                if (m_Data.TriggerHP[i] == 0)
                    continue;

                if (cur <= m_Data.TriggerHP[i])
                {
                    findbuffid = m_Data.TriggeredBuffID[i];
                    findskillid = m_Data.TriggeredSkillID[i];
                    findskilllevel = m_Data.TriggeredSkillLv[i];
                    findtext = m_Data.TriggeredText[i];
                    findindex = i;

                    break;
                }
            }

            if (findindex == -1)
                return;

            // Actions fire only when the band changes, so repeated hits within one band do not
            // repeat the speech, skill or buff.
            if (findindex != TriggerHpIndex)
            {
                TriggerHpIndex = findindex;

                // Empty text or "0" means no speech; the time stamp starts the bubble timeout
                // checked in Update.
                if (!string.IsNullOrEmpty(findtext) && findtext != "0") // 说话
                {
                    if (!DlgMapLoading.singleton.GetVisible)
                    {
                        DlgHeadInfo.singleton.ShowBossTalk(findtext, this.Id);
                        BossTalkShowTime = UnityEngine.Time.time;
                    }
                }

                // A skill is armed only when both its id and level are non-zero.
                if (findskillid != 0 && findskilllevel != 0)
                {// 技能
                    m_TriggeredSkill = SkillManager.Instance.GetSkill(findskillid, findskilllevel);
                }

                if (findbuffid != 0)
                {// 增加buff状态
                    // The buff goes through the CurrentBuff setter, which handles effects, scale,
                    // speed and colour.
                    CurrentBuff = DataBuffManager.Instance.GetDataByBuffID(findbuffid);
                }
            }
        }
    }
}
