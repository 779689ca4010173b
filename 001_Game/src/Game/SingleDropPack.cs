/*
 * Represents one pickup dropped in the world. Init reads its table row by csvId, the first Update
 * starts async loads of its model and pickup sound, and LoadedAction instantiates the model, which
 * the next Update places at the current surface height. Each later Update drives the born, idle,
 * undead and dead clips from Time.time stamps, counts down the time limit and tests whether the
 * player is in range. A pickup adds HP at once but credits money or exp only after the dead clip
 * ends. Expiry or a finished pickup sets WillRelease, and Release cancels pending loads and
 * destroys the instance. Init must run before Update, because Load reads the table row.
 */
using System;
using UnityEngine;
using Game.UI;
using Game.Utility;
using Module.Log;
using Game.Logic;

namespace Game
{
	class SingleDropPack
	{
		/// <summary>
		/// Uniform scale applied to the instantiated model; 1 keeps the model at its authored size.
		/// </summary>
		const float PackScale = 1f;		//奖励缩放值

		/// <summary>
		/// Handle of the pending model load; a nonzero value tells Release to cancel it so
		/// LoadedAction cannot fire after release.
		/// </summary>
		private uint m_LoadTaskId = 0;
		//	魔塔无尽层挑战玩家中途死亡需要重新吃
		//	服务器会下发死亡后的奖励数据，不与服务器同步，若死亡不吃采用倒计时清除
		public uint MonsterId { get; set; }	//怪物对应id定义，UI那边用于魔塔挑战技术
		public UInt32 csvId { get; set; }						//物件id
		// 超过时间则被清除
		public float m_TimeLimit = 0.0f;
		/// <summary>
		/// Set when a model is instantiated so that the next Update places it on the surface.
		/// </summary>
		private bool m_NeedUpdateY = false;
		/// <summary>
		/// HP to restore as an absolute amount, taken as a percent of max HP at Init time: 20
		/// percent of 5000 gives 1000. After pickup it holds the amount actually added.
		/// </summary>
		private float m_fRestoreHP = 0.0f;
		private int m_AddMoney = 0;
		private int m_AddExp = 0;
		
		public Vector3 Pos{get; set;}				//世界坐标
		
		public GameObject Object{get { return m_Object; }}
		
		public bool NeedLoadModel { get; set; }
		
		public string ModelFile { get; set; }
		
		public bool Touched { get; set; }
		public bool WillRelease { get; set; }
		
		public float DeadAnimTime { get; private set; }

		public float BornAnimTime { get; private set; }

		public float UnDeadAnimTime { get; private set; }

		
		private GameObject m_Object;
		/// <summary>
		/// Table row for csvId; Load and the range test dereference it, so Init has to find it.
		/// </summary>
		private DataDropobjects DropObjData = null;
		
		/// <summary>
		/// Each Begin field holds the Time.time at which a clip or notice started, with 0.0 meaning
		/// not started.
		/// </summary>
		private float m_BeginBornTime = 0.0f;			// 开场动画时间
		private float m_BeginDeadTime = 0.0f;
        private float m_BeginUnDeadTime = 0.0f;			//开始触发无敌动作的时间
        private float m_BeginUnDeadFlyTextTime = 0.0f;	//开始触发已经满血时间
		
		/// <summary>
		/// Pickup clip, stored only if the sound finished loading while sound was not muted.
		/// </summary>
		private AudioClip m_PickedClip = null;
		private uint m_GetObjSoundLoadTask = 0;		// 掉落物拾取声音
		
		/// <summary>
		/// Reads the table row for csvId, so csvId must be set first, and flags the model for
		/// loading on the next Update. When no row is found, the model file, time limit and rewards
		/// keep their previous values.
		/// </summary>
		public void Init()
		{
	        NeedLoadModel = true;
	        Touched = false;
	        WillRelease = false;
			DropObjData = DataDropobjectsManager.Instance.GetDataByObjectID((int)csvId);
			if (DropObjData != null)
			{
                m_TimeLimit = DropObjData.TimeLimit * 0.001f;
                ModelFile = DropObjData.Model;
			    m_fRestoreHP = DropObjData.AddHPPercent * 0.01f * PlayerRole.Instance.HpMax;
				m_AddMoney = DropObjData.Money;
				m_AddExp = DropObjData.Exp;
			}
			m_BeginBornTime = 0.0f;
			m_BeginDeadTime = 0.0f;
            m_BeginUnDeadTime = 0.0f;
            m_BeginUnDeadFlyTextTime = 0.0f;
			m_GetObjSoundLoadTask = 0;
		}
		/// <summary>
		/// Cancels both loads with the same callbacks they were queued with, destroys the instance
		/// and zeros timers and rewards, so the object can be initialised again.
		/// </summary>
		public void Release()
		{
			if(0 != m_LoadTaskId)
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
				
				UnityEngine.Object.Destroy(m_Object);
				m_Object = null;
			}
			m_BeginBornTime = 0.0f;
			m_BeginDeadTime = 0.0f;
	        m_BeginUnDeadTime = 0.0f;
	        m_BeginUnDeadFlyTextTime = 0.0f;
			m_fRestoreHP = 0.0f;
			m_AddMoney = 0;
			m_AddExp = 0;
		}
		public void Reset()
		{
		}

		// 仅用于庄园副本吃金币和经验，
		public void OnMoneyPicked(uint nMonsterId)
		{
            if (EndlessTower.Instance.TryPickMoney(nMonsterId))
            {
                return;
            }

			SingleEctype.Instance.m_PickupedDropListMonsterID.Add(MonsterId);
		}

		// 仅用于庄园副本吃金币和经验，
		public void OnExpPicked(uint nMonsterId)
		{
            if ( EndlessTower.Instance.TryPickExp(nMonsterId) )
            {
                return;
            }
			
			SingleEctype.Instance.m_PickupedDropListMonsterID.Add(MonsterId);
		}
		
		/// <summary>
		/// Runs in a fixed order each frame: lazy load, surface snap, animation timers and a
		/// finished pickup, then expiry and the range test. Each early return skips the later steps
		/// for that frame.
		/// </summary>
		public void Update()
		{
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
			if (m_Object != null && m_Object.animation != null)
			{
	            // After the undead clip ends, idle loops until RestoreHPAnimPeriod has passed
	            // since it started. The stamp is then cleared, so a player still in range triggers
	            // undead again.
	            if ( m_BeginUnDeadTime != 0.0f && ((Time.time - m_BeginUnDeadTime) > this.UnDeadAnimTime) )
	            {
	                if ((Time.time - m_BeginUnDeadTime) > GameConfig.Instance.RestoreHPAnimPeriod)
	                {
	                    m_BeginUnDeadTime = 0.0f;
	                }
	                else
	                {
	                    m_Object.animation.wrapMode = WrapMode.Loop;
	                    m_Object.animation.Play("idle");
	                }
					
	            }
				
				if (m_BeginBornTime != 0.0f && (Time.time - m_BeginBornTime) > this.BornAnimTime)
	            {
	                m_Object.animation.wrapMode = WrapMode.Loop;
	                m_Object.animation.Play("idle");
	                m_BeginBornTime = 0.0f;
	            }
				
				// The pickup completes only after the dead clip has finished, and a single reward
				// is shown: HP first, then money, then exp. HP was already added when the drop was
				// touched, so only its text appears here.
				if (Touched && m_BeginDeadTime != 0.0f && (Time.time - m_BeginDeadTime) > this.DeadAnimTime)
				{
					if(m_fRestoreHP>0.0f)
					{
						DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddFlyText(m_fRestoreHP.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Cure);
					}
					//吃后播放飘字
					else if (m_AddMoney > 0)
					{
						OnMoneyPicked(MonsterId);
						// Money and exp are credited here, after the clip, not at touch time.
						RoleBag.Instance.Money += (ulong)m_AddMoney;
						DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddFlyText(m_AddMoney.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Money);
						
					}
					else if (m_AddExp > 0)
					{
						OnExpPicked(MonsterId);
						PlayerRole.Instance.Exp += (ulong)m_AddExp;
						DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddFlyText(m_AddExp.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Exp);
					}
					WillRelease = true;
					return;
				}
			}
			
			if (m_Object != null)
			{
				// 超时判断
				if (!Touched && m_TimeLimit <= 0.0f)
				{
					if (m_AddMoney > 0)
					{
						DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddFlyText(m_AddMoney.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Money);
					}
					else if (m_AddExp > 0)
					{
						DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddFlyText(m_AddExp.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Exp);
					}
					WillRelease = true;
					return;
				}
				// The decrement comes after the check, so expiry is seen on the frame after the
				// limit reaches zero.
				m_TimeLimit -= Time.deltaTime;
				
				// Range is an axis-aligned square on x and z with a strict comparison, and height
				// is ignored. With Distance 2, an offset of (1.5, 1.9) picks up, while (2, 0) does
				// not.
				if (!Touched && Mathf.Abs(PlayerRole.Instance.Pos.x - Pos.x) < DropObjData.Distance &&
				    Mathf.Abs(PlayerRole.Instance.Pos.z - Pos.z) < DropObjData.Distance)
				{	
	                // An HP drop is not consumed at full health. It stays, plays undead once per
	                // cycle and repeats a notice every RestoreHPTextPeriod while the player stays
	                // in range; returning here keeps Touched false.
	                if ((m_fRestoreHP > 0) && (PlayerRole.Instance.Hp >= PlayerRole.Instance.HpMax))
	                {//已满血，吃的是恢复血量的药水
	                    if (m_BeginUnDeadTime == 0.0f)
	                    {
							// The first notice appears once per drop, since only Init and Release
							// clear this stamp; later notices come from the periodic check below.
							if(m_BeginUnDeadFlyTextTime==0.0f)
							{
								DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_NotNeedRestoreHp"));
								m_BeginUnDeadFlyTextTime = Time.time;
							}

	                        m_Object.animation.wrapMode = WrapMode.Once;
	                        m_Object.animation.Play("undead");
	                        m_BeginUnDeadTime = Time.time;
	                    }
	                    
	                    //已经满血判断定时弹出提示
	                    if (m_BeginUnDeadTime != 0.0f && m_BeginUnDeadFlyTextTime != 0.0f && (Time.time - m_BeginUnDeadFlyTextTime)>= GameConfig.Instance.RestoreHPTextPeriod)
	                    {
	                        DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_NotNeedRestoreHp"));
	                        m_BeginUnDeadFlyTextTime = Time.time;
	                    }
	                    return;
	                }
	                else//未满血或者吃的是其他物
	                {
						Touched = true;

	                    if (m_fRestoreHP > 0)
	                    {
	                        //恢复玩家血量，直接满了还是特殊数值
	                        uint hp = (uint)m_fRestoreHP;
	                        if (PlayerRole.Instance.Hp + hp > PlayerRole.Instance.HpMax)
	                        {
	                            hp = PlayerRole.Instance.HpMax - PlayerRole.Instance.Hp;
	                        }
	                        PlayerRole.Instance.Hp += hp;
	                        // Stores the clamped amount, so the fly text after the dead clip shows
	                        // 500 rather than 1000.
	                        m_fRestoreHP = hp;
	                    }
						
						PlayPickedSound();
						
	                    // ClampForever holds the last frame of dead until the drop is released.
	                    m_Object.animation.wrapMode = WrapMode.ClampForever;
	                    m_Object.animation.Play("dead");
	                    m_BeginDeadTime = Time.time;
	                }
				}
			}
		}
		
		/// <summary>
		/// Queues the model load and, when the table names a sound, the pickup sound; both handles
		/// are kept for Release.
		/// </summary>
		private void Load()
		{
			m_LoadTaskId = ResourceManager.Instance.AddTaskModel(ModelFile, LoadedAction);
			if (!string.IsNullOrEmpty(DropObjData.Sound))
			{
				m_GetObjSoundLoadTask = ResourceManager.Instance.AddTask(DropObjData.Sound, LoadedGetObjSoundHandler);
			}
		}
		
		/// <summary>
		/// Called when the model load finishes. Any earlier instance is destroyed first, so a
		/// second completion still leaves a single object.
		/// </summary>
		private void LoadedAction(UnityEngine.Object obj)
		{
			if (null != obj)
			{
				if (null != m_Object)
				{
					UnityEngine.Object.Destroy(m_Object);
					m_Object = null;
				}
				
				m_Object = UnityEngine.Object.Instantiate(obj) as GameObject;
				if(null != m_Object)
				{
					// Puts the model and its children on layer 10, faces it along +x and defers
					// placement to UpdateY.
					Character.SetToLayer(m_Object.transform, 10);
					m_Object.transform.localScale = Vector3.one * PackScale;
					
					// 初始位置 UpdateY
					m_Object.transform.forward = Vector3.right;
					m_NeedUpdateY = true;
					
	                // The born and dead states are read without a null check, so the model needs
	                // both clips. Undead is optional, and UnDeadAnimTime is left unchanged when it
	                // is absent.
	                AnimationState state = m_Object.animation["dead"];
	                DeadAnimTime = state.clip.length;
	                AnimationState stateBorn = m_Object.animation["born"];
	                BornAnimTime = stateBorn.clip.length;
	                AnimationState stateUnDead = m_Object.animation["undead"];//需要判断是否存在undead动作
	                if (null != stateUnDead)
	                {
	                    UnDeadAnimTime = stateUnDead.clip.length;
	                }

	                // 添加音效组件
					if(null == m_Object.audio)
					{
						m_Object.AddComponent<AudioSource>();
		                
					}
				}
				
	            // Starts the born timer even if instantiation did not yield a GameObject.
	            m_BeginBornTime = Time.time;
			}
		}
		/**
		 * 掉落物拾取声音
		 */
		private void LoadedGetObjSoundHandler(UnityEngine.Object obj)
		{
			// If sound is muted when the clip finishes loading, the clip is discarded, so this
			// drop stays silent even if sound is enabled later.
			if (UserConfig.Instance.MuteSound) 
			{
				return;
			}
			// 声音
			if(obj != null)
			{
				m_PickedClip = obj as AudioClip;
			}
		}
		
		private void PlayPickedSound()
		{
			if(UserConfig.Instance.MuteSound) 
			{
				return;
			}

			// Plays the clip once at the current effect volume; a missing clip or AudioSource
			// makes this do nothing.
			if(m_PickedClip != null && m_Object.audio != null)
			{
				m_Object.audio.volume = UserConfig.Instance.EffectVolume;
				m_Object.audio.PlayOneShot(m_PickedClip);
			}
		}
		
		
		/// <summary>
		/// 更新地形高度
		/// </summary>
		private void UpdateY()
		{
			m_NeedUpdateY = false;
			
			// Keeps x and z and takes y from the scene's current surface height. It runs once per
			// model load, so later surface changes are not followed.
			Pos = new Vector3(Pos.x, SceneManager.Instance.m_currSurfaceHeight, Pos.z);
			
			if (null != m_Object)
			{
				m_Object.transform.position = Pos;
			}
		}

	}

	
}
