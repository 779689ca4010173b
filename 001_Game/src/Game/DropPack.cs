/*
 * Manages one item dropped by a monster. It loads the item's model and optional pickup sound, sets
 * it on the scene's surface height, and drives its born, idle, undead and dead animations each
 * frame. Init reads the drop table row for csvId and must run before the first Update, because
 * Update and Load read that row. Update loads once, counts down the lifetime and watches for the
 * player coming within the row's Distance. On contact it plays the pickup sound and dead animation
 * and sends a pickup request, but a healing pack refuses while the player is at full HP. Release
 * cancels pending loads and destroys the instance.
 */
using System;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using DataTable;
using client.protocol;
using Games.Item;
using Games.GlobeData;
using GCGame.Table;
using Object = UnityEngine.Object;
using Games;
using Game.UI;
namespace Game
{
    class DropPack
    {
        private const float PackScale = 1;
        public GameObject Object
        {
            get { return m_Object; }
        }
        public UInt32 MonsterId { get; set; }
        public UInt32 csvId { get; set; }
        public Vector3 Pos { get; set; }
        public bool NeedLoadModel { get; set; }
        public System.String ModelFile { get; set; }
        public bool Touched { get; set; }
        public bool WillRelease { get; set; }
        public bool TouchedGot { get; set; }
        public float DeadAnimTime { get; private set; }
        public float BornAnimTime { get; private set; }
        public float UnDeadAnimTime { get; private set; }
        public UInt32 Id { get; set; }
        // The server gave the pack to the player: its dead animation runs (if touching has not started it) and
        // the pack is released when it ends.
        public bool PickingEnd { get { return WillRelease; } }
        /// <summary>
        /// Only stamps the dead timer if a touch has not already done so. Update then sets
        /// WillRelease once DeadAnimTime has passed, which needs the model loaded with an animation
        /// component.
        /// </summary>
        public void BeginPick()
        {
            TouchedGot = true;
            if (m_BeginDeadTime == 0f)
                m_BeginDeadTime = Time.time;
        }

        /// <summary>
        /// Zeroing the four timers marks every animation phase as not running, since 0 is the "not
        /// started" value throughout.
        /// </summary>
        public void Init()
        {
            NeedLoadModel = true;
            Touched = false;
            WillRelease = false;
            TouchedGot = false;
            DropObjData = DataDropobjectsManager.Instance.GetDataByObjectID((int)csvId);
            if (DropObjData != null)
            {
                // TimeLimit is in milliseconds; 30000 becomes 30 seconds of lifetime, counted down
                // in Update.
                m_TimeLimit = DropObjData.TimeLimit * 0.001f;
                ModelFile = DropObjData.Model;
                // Any positive AddHPPercent marks the pack as a heal, which Update withholds while
                // the player's Hp is at HpMax.
                m_RestoreHP = DropObjData.AddHPPercent > 0;
            }
            m_BeginBornTime = 0f;
            m_BeginDeadTime = 0f;
            m_BeginUnDeadTime = 0f;
            m_BeginUnDeadFlyTextTime = 0f;
            m_GetObjSoundLoadTask = 0;
        }

        /// <summary>
        /// Both resource tasks are removed together with their callbacks, so a load finishing later
        /// cannot build an object on a released pack.
        /// </summary>
        public void Release()
        {
            if (m_LoadTaskId != 0)
            {
                ResourceManager.Instance.RemoveTask(m_LoadTaskId, LoadedAction);
                m_LoadTaskId = 0;
            }
            if (m_GetObjSoundLoadTask != 0)
            {
                ResourceManager.Instance.RemoveTask(m_GetObjSoundLoadTask, LoadedGetObjSoundHandler);
                m_GetObjSoundLoadTask = 0;
            }
            m_PickedClip = null;
            if (null != m_Object)
            {
                GameObject.Destroy(m_Object);
                m_Object = null;
            }
            m_BeginBornTime = 0f;
            m_BeginDeadTime = 0f;
            m_BeginUnDeadTime = 0f;
            m_BeginUnDeadFlyTextTime = 0f;
        }

        public void Reset()
        {

        }

        public void Update()
        {
            // The model arrives asynchronously through LoadedAction, so the blocks below are
            // skipped until m_Object exists.
            if (NeedLoadModel)
            {
                Reset();
                Load();
                NeedLoadModel = false;
            }

            if (m_NeedUpdateY)
            {
                UpdateY();
            }

            if (null != m_Object && null != m_Object.animation)
            {
                // After the undead clip ends, idle loops until RestoreHPAnimPeriod seconds from
                // the undead start, and then the timer clears so another full-HP touch can replay
                // undead. For example, with a 1 s clip and a 3 s period, idle runs from 1 s to 3
                // s.
                if (m_BeginUnDeadTime != 0f && Time.time - m_BeginUnDeadTime > UnDeadAnimTime)
                {
                    if (Time.time - m_BeginUnDeadTime > GameConfig.Instance.RestoreHPAnimPeriod)
                    {
                        m_BeginUnDeadTime = 0f;
                    }
                    else
                    {
                        m_Object.animation.wrapMode = WrapMode.Loop;
                        m_Object.animation.Play("idle");
                    }
                }

                // Switches from born to looping idle once the born clip's length has elapsed, and
                // only once, because the timer is cleared.
                if (m_BeginBornTime != 0f && Time.time - m_BeginBornTime > BornAnimTime)
                {
                    m_Object.animation.wrapMode = WrapMode.Loop;
                    m_Object.animation.Play("idle");
                    m_BeginBornTime = 0f;
                }

                // Release through this path needs both BeginPick and a finished dead clip; the
                // return also skips the lifetime countdown for that frame.
                if (TouchedGot && m_BeginDeadTime != 0f)
                {
                    if (Time.time - m_BeginDeadTime > DeadAnimTime)
                    {
                        WillRelease = true;
                        return;
                    }
                }
            }

            if (null != m_Object)
            {
                // An expired lifetime releases the pack even when it was touched and is still
                // waiting for BeginPick.
                if (m_TimeLimit <= 0f)
                {
                    WillRelease = true;
                    return;
                }
                m_TimeLimit -= Time.deltaTime;

                // The range test is a square on x and z, not a circle. With Distance 2, a player
                // 1.9 away on both axes (about 2.7 diagonally) still counts. Touched stops the
                // request being sent twice.
                if (Touched == false
                    && Mathf.Abs(Pos.x - PlayerRole.Instance.Pos.x) < DropObjData.Distance
                    && Mathf.Abs(Pos.z - PlayerRole.Instance.Pos.z) < DropObjData.Distance)
                {
                    // Returning leaves Touched false, so a healing pack stays on the ground and is
                    // retested each frame until the player has lost HP.
                    if (m_RestoreHP && PlayerRole.Instance.Hp >= PlayerRole.Instance.HpMax)
                    {
                        if (m_BeginUnDeadTime == 0f)
                        {
                            if (m_BeginUnDeadFlyTextTime == 0f)
                            {
                                //游戏消息显示 
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_NotNeedRestoreHp"));
                                m_BeginUnDeadFlyTextTime = Time.time;
                            }

                            m_Object.animation.wrapMode = WrapMode.Once;
                            m_Object.animation.Play("undead");
                            m_BeginUnDeadTime = Time.time;
                        }

                        // While the player stays in range, the notice repeats every
                        // RestoreHPTextPeriod seconds after the first one.
                        if (m_BeginUnDeadTime != 0f && m_BeginUnDeadFlyTextTime != 0)
                        {
                            if (Time.time - m_BeginUnDeadFlyTextTime >= GameConfig.Instance.RestoreHPTextPeriod)
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_NotNeedRestoreHp"));
                                m_BeginUnDeadFlyTextTime = Time.time;
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Touching only starts the dead animation and its timer; WillRelease still
                        // waits for BeginPick or for the lifetime to end.
                        Touched = true;
                        PlayPickedSound();
                        m_Object.animation.wrapMode = WrapMode.ClampForever;
                        m_Object.animation.Play("dead");
                        m_BeginDeadTime = Time.time;

                        PtcC2GReq_GetDropObj protoUpgrade1 = new PtcC2GReq_GetDropObj();
                        protoUpgrade1.m_dwID = csvId;
                        protoUpgrade1.m_dwMonsterID = MonsterId;
                        Client.Instance.Network.Send(protoUpgrade1);
                    }
                }
            }
        }

        /// <summary>
        /// Reads DropObjData.Sound, so Init must have found a table row; the sound task is skipped
        /// when the row names no sound.
        /// </summary>
        void Load()
        {
            m_LoadTaskId = ResourceManager.Instance.AddTaskModel(ModelFile, LoadedAction);
            if (!System.String.IsNullOrEmpty(DropObjData.Sound))
            {
                m_GetObjSoundLoadTask = ResourceManager.Instance.AddTask(DropObjData.Sound, LoadedGetObjSoundHandler);
            }
        }

        /// <summary>
        /// Replaces any earlier instance and puts it on layer 10 facing +x. m_NeedUpdateY lets the
        /// next Update snap it to the ground. The "dead" and "born" states are read without a null
        /// check, while "undead" may be absent.
        /// </summary>
        void LoadedAction(Object obj)
        {
            if (null != obj)
            {
                if (null != m_Object)
                {
                    GameObject.Destroy(m_Object);
                    m_Object = null;
                }
                m_Object = GameObject.Instantiate(obj) as GameObject;
                if (null != m_Object)
                {
                    Character.SetToLayer(m_Object.transform, 10);
                    m_Object.transform.localScale = Vector3.one * PackScale;
                    m_Object.transform.forward = Vector3.right;
                    m_NeedUpdateY = true;

                    AnimationState deadState = m_Object.animation["dead"];
                    DeadAnimTime = deadState.clip.length;

                    AnimationState bornState = m_Object.animation["born"];
                    BornAnimTime = bornState.clip.length;

                    AnimationState undeadState = m_Object.animation["undead"];
                    if (null != undeadState)
                    {
                        UnDeadAnimTime = undeadState.clip.length;
                    }

                    if (null == m_Object.audio)
                    {
                        m_Object.AddComponent<AudioSource>();
                    }
                }

                // The born timer starts even if the instance could not be cast, but Update ignores
                // timers while m_Object is null.
                m_BeginBornTime = Time.time;
            }
        }

        /// <summary>
        /// If sound is muted when the clip arrives, it is never kept, so that pack stays silent
        /// even after unmuting.
        /// </summary>
        void LoadedGetObjSoundHandler(Object obj)
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (obj != null)
            {
                m_PickedClip = obj as AudioClip;
            }
        }

        /// <summary>
        /// Volume is taken from EffectVolume at the moment of playing, and nothing plays if the
        /// clip or the AudioSource added in LoadedAction is missing.
        /// </summary>
        void PlayPickedSound()
        {
            if (UserConfig.Instance.MuteSound)
                return;

            if (m_PickedClip != null && m_Object.audio != null)
            {
                m_Object.audio.volume = UserConfig.Instance.EffectVolume;
                m_Object.audio.PlayOneShot(m_PickedClip);
            }
        }

        /// <summary>
        /// Keeps x and z and takes y from the scene's current surface height. The flag clears
        /// first, so this runs once per load.
        /// </summary>
        void UpdateY()
        {
            m_NeedUpdateY = false;
            Pos = new Vector3(Pos.x, SceneManager.Instance.m_currSurfaceHeight, Pos.z);
            if (null != m_Object)
            {
                m_Object.transform.position = Pos;
            }
        }
        private GameObject m_Object;
        private uint m_LoadTaskId;
        private bool m_NeedUpdateY;
        private bool m_RestoreHP;

        /// <summary>
        /// Remaining lifetime in seconds, reduced by Time.deltaTime in Update.
        /// </summary>
        public float m_TimeLimit;

        private DataDropobjects DropObjData;

        /// <summary>
        /// Each holds the Time.time at which its phase began, or 0 while that phase is inactive.
        /// </summary>
        float m_BeginBornTime = 0f;
        float m_BeginDeadTime = 0f;
        float m_BeginUnDeadTime = 0f;
        float m_BeginUnDeadFlyTextTime = 0f;
        uint m_GetObjSoundLoadTask = 0;
        AudioClip m_PickedClip = null;
    }
}
