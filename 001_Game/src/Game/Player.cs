/*
 * Client-side player character built on Character: it holds combat stats, VIP level, the devil
 * transformation and its magic meter, boost effects, passive skills and the death sound, and it
 * spreads monsters into slots around itself. Server attribute messages enter through
 * OnMsgServerAttrChange. That method fills the plain attribute array and the separately stored
 * Hurt* copies, and both are read back through properties that scale by devil base data while
 * m_BeDevil is set. Update runs each frame to refresh the boost effect, tick passive skills and
 * drain or refill MagicValue, and it turns the role back from devil when the meter empties.
 * RefreshProperty must run before devil-dependent members are used, because it loads
 * m_DevilBaseData and initializes the MonsterPosSet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Data;
using Game.Logic;
using Game.UI;
using client.protocol;

// Character是怪物，宠物，和player的接口


namespace Game
{
    class Player : Character
    {

        /// <summary>
        /// Config row for the current VIP level, looked up in the VipLv setter; Update reads its
        /// CostMagicPerSecond to drain magic while transformed.
        /// </summary>
        private DataVip vipdata = null;

        /// <summary>
        /// Holds the VIP level only in encoded form; VipLv XORs it with a key built from a constant
        /// plus LogicManager's m_RandomValue on both read and write.
        /// </summary>
        private VipLevelInfo m_VipLevelInfo = new VipLevelInfo();

        public MonsterPosSet m_MonsterPosSet;

        /// <summary>
        /// True when VipLv reaches the Level of the last entry in DataVipManager's list; the list
        /// must be non-empty or the index lookup fails.
        /// </summary>
        public bool IsTopVip
        {
            get
            {
                DataVip vip = DataVipManager.Instance.DataList[DataVipManager.Instance.DataList.Count - 1];

                if (VipLv >= vip.Level)
                    return true;

                return false;
            }
        }

        public bool IsVip
        {
            get { return (VipLv > 0); }
            // Assigning false resets the level to 0, while assigning true leaves VipLv unchanged;
            // either way the name colour refresh is called.
            set 
            {
                if (!value)
                {
                    VipLv = 0;
                }
                RefreshNameColor();
            }
        }

        public int VipLv
        {
            // Decodes by XORing with the same key used on store, so the key must not change
            // between a write and a later read.
            get { return m_VipLevelInfo.nVipLevel ^ (Int32)(0x570CE36 + LogicManager.Instance.m_RandomValue); }
            set 
            {
                // Compares the decoded old level with the new one and flags the shop to refresh
                // only on a real change; the rest of the setter always runs.
                if ((m_VipLevelInfo.nVipLevel ^ (Int32)(0x570CE36 + LogicManager.Instance.m_RandomValue)) != value)
                {
                    ShopCommodityManager.Instance.SetNeedRefresh();
                }
                
                // A fresh holder is created on every set instead of writing into the existing one.
                m_VipLevelInfo = new VipLevelInfo();
                m_VipLevelInfo.nVipLevel = value ^ (Int32)(0x570CE36 + LogicManager.Instance.m_RandomValue);
                // Keeps vipdata in step with the level, so the magic drain in Update uses the new
                // level's cost.
                vipdata = DataVipManager.Instance.GetDataByLevel(value);
                DlgMe_1.singleton.UpdateVipInfo();
                DlgVip.singleton.UpdateVipInfo();
                // Dialogs that are open are redrawn at once; the AP purchase dialog is reset
                // before its refresh.
                if(DlgTopUp.singleton.IsVisible())
                {
                    DlgTopUp.singleton.Refresh();
                }
                if (DlgDress.singleton.IsVisible())
                {
                    DlgDress.singleton.Refresh();
                }
                if (DlgApBuy.singleton.IsVisible())
                {
                    DlgApBuy.singleton.Reset();
                    DlgApBuy.singleton.Refresh();
                }
            }
        }

        private int m_VipExp = 0;

        public int VipExp
        {
            get { return m_VipExp; }
            set 
            { 
                // Stored as plain text, unlike VipLv; the setter always refreshes the VIP dialog
                // and the top-up dialog only if it is visible.
                m_VipExp = value;
                DlgVip.singleton.UpdateVipInfo();
                if (DlgTopUp.singleton.IsVisible())
                {
                    DlgTopUp.singleton.Refresh();
                }
            }
        }

        private int m_VipWeekExp = 0;
        public int VipWeekExp
        {
            get { return m_VipWeekExp; }
            set
            {
                m_VipWeekExp = value;
                DlgTopUp.singleton.RefreshWeekVipInfo();
            }
        }

        protected MagicValueInfo m_MagicValue = new MagicValueInfo();
        /// <summary>
        /// Stored as an encoded integer in hundredths: setting 12.345 keeps 1234, so reading gives
        /// 12.34. The cast truncates toward zero, so any fraction smaller than 0.01 is lost on
        /// every write.
        /// </summary>
        public float MagicValue
        {
            get { return (m_MagicValue.nMagicValue ^ (Int32)(0xD5798 + LogicManager.Instance.m_RandomValue)) / 100.0f; ; }
            set { m_MagicValue.nMagicValue = (Int32)(value * 100.0f) ^ (Int32)(0xD5798 + LogicManager.Instance.m_RandomValue); }
        }


        /// <summary>
        /// Devil form flag; while true, the stat properties below scale by m_DevilBaseData and
        /// Update drains magic instead of refilling it.
        /// </summary>
        public bool m_BeDevil = false;//是否变身

        public CorpseDemonEffectInfo CorpseDemonEffect = new CorpseDemonEffectInfo();

        /// <summary>
        /// Per-profession devil data, set in RefreshProperty; every devil-scaled getter and the
        /// magic refill in Update dereference it.
        /// </summary>
        private DataDevilbase m_DevilBaseData = null;

        //无限恶魔光环部分
        //****************
        //光环特效
        //初始化为-1，防止默认值0作为一个特效存在
        public int BoostEffectID = -1;

        /// <summary>
        /// Zero means no boost effect is configured; PlayBoostEffect only starts an effect when
        /// this is non-zero.
        /// </summary>
        public int AllBoostEffectID;//玩家注入的buff特效（无限恶魔和主城摆摊）


        /// <summary>
        /// Multiplies the current MoveSpeed rather than m_DefaultMoveSpeed, so each call compounds.
        /// Example: SpeedUp 150 and MoveSpeed 4 give 6; with effect type 3 and parameter 20 it
        /// gives (1.5 + 0.2) × 4 = 6.8. RestoreNormalMoveSpeed undoes it.
        /// </summary>
        public void ChangeDevilMoveSpeed()
        {
            if (CorpseDemonEffect.EffectType == 3)
            {
                MoveSpeed = (m_DevilBaseData.SpeedUp * 0.01f + CorpseDemonEffect.EffectParameter * 0.01f) * MoveSpeed;
            }
            else
            {
                MoveSpeed = m_DevilBaseData.SpeedUp * 0.01f * MoveSpeed;
            }
        }

        public void RestoreNormalMoveSpeed()
        {
            MoveSpeed = m_DefaultMoveSpeed;
        }

        //攻击
        protected AttackValueInfo m_AttackValue = new AttackValueInfo();
        /// <summary>
        /// Damage-side attack decoded from its encoded holder. In devil form it is scaled by
        /// AttackUp plus the effect parameter when the corpse demon effect type is 6. Example:
        /// stored 1000, AttackUp 120, parameter 10 gives 1000 × 130 / 100 = 1300, using integer
        /// division.
        /// </summary>
        public int HurtAttack
        {
            get
            {
                if (m_BeDevil)
                {
                    // 20150617策划要求现在飙血＝攻击伤害＋吸血效果
                    int iViampire = 0;
                    if (CorpseDemonEffect.EffectType == 6)
                    {
                        iViampire = CorpseDemonEffect.EffectParameter;
                    }

                    return (m_AttackValue.nAttackValue ^ (Int32)(0x42502C + LogicManager.Instance.m_RandomValue)) * (m_DevilBaseData.AttackUp + iViampire) / 100;
                }
                else
                {
                    return m_AttackValue.nAttackValue ^ (Int32)(0x42502C + LogicManager.Instance.m_RandomValue);
                }

                
            }
            set { m_AttackValue.nAttackValue = value ^ (Int32)(0x42502C + LogicManager.Instance.m_RandomValue); }
        }
        /// <summary>
        /// Display attack read from the attribute array; in devil form it is scaled by AttackUp
        /// percent only, with no effect bonus.
        /// </summary>
        public int Attack
        {
            get
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetAttack) * (m_DevilBaseData.AttackUp) / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetAttack);
                }
               
            }
        }

        //防御
        protected DefenseValueInfo m_DefenseValue = new DefenseValueInfo();
        /// <summary>
        /// Decoded defense, multiplied by DefenseUp / 100 in devil form; integer division
        /// truncates, so 333 × 150 / 100 gives 499.
        /// </summary>
        public int HurtDefense
        {
            get
            {
                if (m_BeDevil)
                {
                    return (m_DefenseValue.nDefenseValue ^ (Int32)(0x184FF + LogicManager.Instance.m_RandomValue)) * m_DevilBaseData.DefenseUp / 100;
                }
                else
                {
                    return m_DefenseValue.nDefenseValue ^ (Int32)(0x184FF + LogicManager.Instance.m_RandomValue);
                }      
            }
            set { m_DefenseValue.nDefenseValue = value ^ (Int32)(0x184FF + LogicManager.Instance.m_RandomValue); }
        }
         /// <summary>
         /// Array-backed defense with the same devil percentage as HurtDefense.
         /// </summary>
         public int Defense
        {
            get 
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetDef) * m_DevilBaseData.DefenseUp / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetDef);
                }
            }
        }

        //破击
        protected DestroyValueInfo m_DestroyValue = new DestroyValueInfo();
        /// <summary>
        /// Decoded break value, scaled by DestroyUp percent while transformed.
        /// </summary>
        public int HurtDestroy
        {
            get
            {
                if (m_BeDevil)
                {
                    return (m_DestroyValue.nDestroyValue ^ (Int32)(0x48F3216u + LogicManager.Instance.m_RandomValue)) * m_DevilBaseData.DestroyUp / 100;
                }
                else
                {
                    return (m_DestroyValue.nDestroyValue ^ (Int32)(0x48F3216u + LogicManager.Instance.m_RandomValue));
                }         
            }
            set { m_DestroyValue.nDestroyValue = value ^ (Int32)(0x48F3216u + LogicManager.Instance.m_RandomValue); }
        }
        /// <summary>
        /// Array-backed break value read from the OffsetBreak slot, scaled by DestroyUp in devil
        /// form.
        /// </summary>
        public int Destroy
        {
            get 
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetBreak) * m_DevilBaseData.DestroyUp / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetBreak);
                }
                
            }
        }

        //最大HP
        protected MaxHPValueInfo m_MaxHpValue = new MaxHPValueInfo();
        /// <summary>
        /// Decoded max HP; unlike the other Hurt* getters it has no devil scaling.
        /// </summary>
        public int HurtMaxHP
        {
            get { return m_MaxHpValue.nMaxHPValue ^ (Int32)(0x88B8C + LogicManager.Instance.m_RandomValue); }
            set { m_MaxHpValue.nMaxHPValue = value ^ (Int32)(0x88B8C + LogicManager.Instance.m_RandomValue); }
        }

        /// <summary>
        /// Max HP straight from the attribute array; SetAttr also copies this slot into HpMax.
        /// </summary>
        public int MaxHP
        {
            get { return (Int32)GetAttr((int)Attribute.OffsetMaxHP); }
        }

        //命中
        protected HitValueInfo m_HitValue = new HitValueInfo();
        /// <summary>
        /// Decoded hit chance, scaled by HitUp percent in devil form.
        /// </summary>
        public int HurtHit
        {
            get
            {
                if (m_BeDevil)
                {
                    return (m_HitValue.nHitValue ^ (Int32)(0x64B5BBu + LogicManager.Instance.m_RandomValue)) * m_DevilBaseData.HitUp / 100;
                }
                else
                {
                    return m_HitValue.nHitValue ^ (Int32)(0x64B5BBu + LogicManager.Instance.m_RandomValue);
                }         
            }
            set { m_HitValue.nHitValue = value ^ (Int32)(0x64B5BBu + LogicManager.Instance.m_RandomValue); }
        }
       /// <summary>
       /// Array-backed hit chance with the same HitUp scaling.
       /// </summary>
       public int Hit
        {
            get 
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetHitOdds) * m_DevilBaseData.HitUp / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetHitOdds);
                }
                
            }
        }

        //闪避
        protected DodgeValueInfo m_DodgeValue = new DodgeValueInfo();
        /// <summary>
        /// Decoded dodge, scaled by DodgeUp percent in devil form.
        /// </summary>
        public int HurtDodge
        {
            get
            {
                if (m_BeDevil)
                {
                    return (m_DodgeValue.nDodgeValue ^ (Int32)(0x24CDu + LogicManager.Instance.m_RandomValue)) * m_DevilBaseData.DodgeUp / 100;
                }
                else
                {
                    return (m_DodgeValue.nDodgeValue ^ (Int32)(0x24CDu + LogicManager.Instance.m_RandomValue));
                }         
            }
            set { m_DodgeValue.nDodgeValue = value ^ (Int32)(0x24CDu + LogicManager.Instance.m_RandomValue); }
        }
        /// <summary>
        /// Array-backed dodge with the same DodgeUp scaling.
        /// </summary>
        public int Dodge
        {
            get 
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetDodge) * m_DevilBaseData.DodgeUp / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetDodge);
                }
                
            }
        }

        //暴击
        protected CriticalOddsValueInfo m_CriticalOddsValue = new CriticalOddsValueInfo();
        /// <summary>
        /// Decoded crit chance, scaled by CriticalOddsUp percent in devil form.
        /// </summary>
        public int HurtCriticalOdds
        {
            get
            {
                if (m_BeDevil)
                {
                    return (m_CriticalOddsValue.nCriticalOddsValue ^ (Int32)(0x1901A2Cu + LogicManager.Instance.m_RandomValue)) * m_DevilBaseData.CriticalOddsUp / 100;
                }
                else
                {
                    return (m_CriticalOddsValue.nCriticalOddsValue ^ (Int32)(0x1901A2Cu + LogicManager.Instance.m_RandomValue));
                }         
            }
            set { m_CriticalOddsValue.nCriticalOddsValue = value ^ (Int32)(0x1901A2Cu + LogicManager.Instance.m_RandomValue); }
        }
        /// <summary>
        /// Array-backed crit chance with the same CriticalOddsUp scaling.
        /// </summary>
        public int CriticalOdds
        {
            get 
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetCritOdds) * m_DevilBaseData.CriticalOddsUp / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetCritOdds);
                }
                
            }
        }

        //韧性
        protected CriticalOddsSubValueInfo m_CriticalOddsSubValue = new CriticalOddsSubValueInfo();
        /// <summary>
        /// Decoded crit resistance, scaled by CriticalOddsSubUp percent in devil form.
        /// </summary>
        public int HurtCriticalOddsSub
        {
            get
            {
                if (m_BeDevil)
                {
                    return (m_CriticalOddsSubValue.nCriticalOddsSubValue ^ (Int32)(0x34F68A2u + LogicManager.Instance.m_RandomValue)) * m_DevilBaseData.CriticalOddsSubUp / 100;
                }
                else
                {
                    return (m_CriticalOddsSubValue.nCriticalOddsSubValue ^ (Int32)(0x34F68A2u + LogicManager.Instance.m_RandomValue));
                }         
            }
            set { m_CriticalOddsSubValue.nCriticalOddsSubValue = value ^ (Int32)(0x34F68A2u + LogicManager.Instance.m_RandomValue); }
        }
        /// <summary>
        /// Array-backed crit resistance with the same CriticalOddsSubUp scaling.
        /// </summary>
        public int CriticalOddsSub
        {
            get 
            {
                if (m_BeDevil)
                {
                    return (Int32)GetAttr((int)Attribute.OffsetCritOddsSub) * m_DevilBaseData.CriticalOddsSubUp / 100;
                }
                else
                {
                    return (Int32)GetAttr((int)Attribute.OffsetCritOddsSub);
                }
                
            }
        }

        // 战斗力
        public uint FightPower
        {
            // Never scaled by devil form; it reads slot 8 of the attribute array directly.
            get { return GetAttr((int)Attribute.OffsetFightPower); }
        }

        // 公会ID
        private uint m_unGuildID = 0;
        public uint GuildID
        {
            set { m_unGuildID = value; }
            get { return m_unGuildID; }
        }


        // 公会名字
        public string GuildName
        {
            get { return m_strGuildName; }
            // Every assignment redraws the head info panel for this player.
            set
            {
                m_strGuildName = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        // 头衔
        private string m_strTitleName = "";
        public string RealTitleName
        {
            get { return m_strTitleName; }
            set
            {
                m_strTitleName = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }
        /// <summary>
        /// The Character overrides route title text and icon to the player's own values.
        /// </summary>
        public override string TitleIcon
        {
            get { return RealTitleIcon; }
        }
        public override string TitleName
        {
            get { return RealTitleName; }
        }

        // 头衔图标
        private string m_strTitleIcon = "";
        public string RealTitleIcon
        {
            get { return m_strTitleIcon; }
            set
            {
                m_strTitleIcon = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }


        // 无敌时间
        public int ResistTime
        {
            get;
            set;
        }

        // 掉血伤害比例
        public float ResistHurtRate
        {
            get;
            set;
        }

        // 击飞福安比例
        public float ResistBackFlyRate
        {
            get;
            set;
        }

        // 技能相关
        private Dictionary<int, PassiveSkillData> m_PassiveSkills = new Dictionary<int, PassiveSkillData>();   // 被动技能

        // end 技能相关

        // 属性成员
        uint[] m_Attributes = new uint[9];
        /// <summary>
        /// Order matches m_Attributes (9 slots) and the integer indexes SetAttr tests: 0 is max HP
        /// and 8 is fight power.
        /// </summary>
        public enum Attribute { OffsetMaxHP, OffsetAttack, OffsetBreak, OffsetDef, OffsetHitOdds, OffsetDodge, OffsetCritOdds, OffsetCritOddsSub, OffsetFightPower }

        // end 属性成员

        // 公会相关
        string m_strGuildName = "";

        // end 公会相关



        // 角色装扮ID
        public UInt16 DressCSVID { get; set; }


        /// <summary>
        /// Creates the MonsterPosSet bound to this player; its direction points are filled later by
        /// RefreshProperty.
        /// </summary>
        public Player()
        {
            Profession = 0;
            m_bShowTitle = true;
            m_bShowTitleMonsterIcon = false;
            m_MonsterPosSet = new MonsterPosSet(this);
        }

        /// <summary>
        /// Cancels a pending death-sound load so its handler cannot fire on a released player,
        /// drops audio references, then stops the boost effect. The configured boost effect is
        /// cleared only for players that are not the local role.
        /// </summary>
        public override void Release()
        {
            if (m_DeadSoundLoadTask != 0)
            {
                ResourceManager.Instance.RemoveTask(m_DeadSoundLoadTask, LoadedDeadSoundHandler);
                m_DeadSoundLoadTask = 0;
            }

            m_DeadClip = null;

            m_AudioSource = null;
            base.Release();

            StopBoostEffect();

            if (IsRole() == false)
            {
                AllBoostEffectID = 0;
            }
        }

        /// <summary>
        /// Same cleanup as Release, plus returning title flags, devil state, magic and all encoded
        /// stat holders to defaults and clearing passive skills, so a pooled player starts fresh.
        /// </summary>
        public override void Reset()
        {
            if (m_DeadSoundLoadTask != 0)
            {
                ResourceManager.Instance.RemoveTask(m_DeadSoundLoadTask, LoadedDeadSoundHandler);
                m_DeadSoundLoadTask = 0;
            }

            m_DeadClip = null;

            m_AudioSource = null;
            base.Reset();

            m_bShowTitle = true;
            m_bShowTitleMonsterIcon = false;

            
            m_BeDevil = false;
            CorpseDemonEffect = new CorpseDemonEffectInfo();
            m_MagicValue = new MagicValueInfo();

            m_AttackValue = new AttackValueInfo();
            m_DefenseValue = new DefenseValueInfo();
            m_DestroyValue = new DestroyValueInfo();
            m_MaxHpValue = new MaxHPValueInfo();
            m_HitValue = new HitValueInfo();
            m_DodgeValue = new DodgeValueInfo();
            m_CriticalOddsValue = new CriticalOddsValueInfo();
            m_CriticalOddsSubValue = new CriticalOddsSubValueInfo();
            // Setting 0 writes the encoded zero for the current key into the newly created holder.
            MagicValue = 0;


            m_PassiveSkills.Clear();

            StopBoostEffect();

            if (IsRole() == false)
            {
                AllBoostEffectID = 0;
            }
        }

        /// <summary>
        /// Swaps in new stat holders without touching the attribute array; OnMsgServerAttrChange
        /// calls it right before writing new Hurt* values.
        /// </summary>
        public void ResetPlayerKeyValue()
        {
            m_AttackValue = new AttackValueInfo();
            m_DefenseValue = new DefenseValueInfo();
            m_DestroyValue = new DestroyValueInfo();
            m_MaxHpValue = new MaxHPValueInfo();
            m_HitValue = new HitValueInfo();
            m_DodgeValue = new DodgeValueInfo();
            m_CriticalOddsValue = new CriticalOddsValueInfo();
            m_CriticalOddsSubValue = new CriticalOddsSubValueInfo();
        }

        /// <summary>
        /// BoostEffectID is -1 when no effect is playing; stopping resets it so PlayBoostEffect can
        /// start a new one.
        /// </summary>
        public void StopBoostEffect()
        {
            if (BoostEffectID != -1)
            {
                EffectManager.Instance.StopEffect(BoostEffectID);

                BoostEffectID = -1;
            }
        }

        public void PlayBoostEffect()
        {
            // Starts only when nothing is playing and an effect is configured, so calling this
            // every frame does not stack effects.
            if(BoostEffectID == -1 && AllBoostEffectID !=0)
            {
                BoostEffectID = EffectManager.Instance.PlayEffect(AllBoostEffectID, Id, Id);
            }
        }

        /// <summary>
        /// Called every frame: while transformed the boost effect is hidden, otherwise it is
        /// restarted if missing. Nothing happens until the model object exists.
        /// </summary>
        public void UpdateBoostEffect()
        {
            if (Object == null)
            {
                return;
            }

            if (m_BeDevil)
            {
                StopBoostEffect();
            }
            else
            {
                PlayBoostEffect();
            }
        }

        public override void Update()
        {
            base.Update();
            UpdateBoostEffect();

            // Ticks each passive skill; null entries are skipped.
            foreach (KeyValuePair<int, PassiveSkillData> pair in m_PassiveSkills)
            {
                if (pair.Value != null)
                {
                    pair.Value.Update();
                }
            }

            // In unlimited devil mode, outside world boss, guild boss, both arenas, guild battle
            // and the endless tower, magic is pinned at the 1000 maximum every frame.
            if (Ectype.Instance.IsUnlimitDevil.UnlimitDevil == true && WorldBossManager.Instance.m_bInWorldBoss == false && GuildBossManager.Instance.m_bInGuildBoss == false
                && OfflineArena.Instance.m_bInOfflineArena == false && OnlineArena.Instance.m_bInOnlineArena == false && GuildBattleArena.Instance.m_bInGuildBattleArena == false
                && EndlessTower.Instance.InTower == false)
            {
                MagicValue = 1000;
            }
            else
            {
                if (m_BeDevil)
                {
                    //变身后魔法值减少，为0时变回
                    if (vipdata != null && MagicValue > 0 && ! DlgMapLoading.singleton.GetVisible)
                    {
                        MagicValue -= Time.deltaTime * vipdata.CostMagicPerSecond;
                        MagicValue = Mathf.Clamp(MagicValue, 0.0f, 1000);
                    }
                }
                else
                {
                    // When the corpse demon effect boosts refill, the base rate is raised by the
                    // parameter as a percent. Example: rate 10 and parameter 50 give 15 per
                    // second.
                    if (CorpseDemonEffect.EffectType == (Int16)SkillInfluences.AddMagicBySecond)
                    {
                        MagicValue += (Time.deltaTime * m_DevilBaseData.AddMagicBySecond * (1.0f + CorpseDemonEffect.EffectParameter * 0.01f));
                    }
                    else
                    {
                        MagicValue += (Time.deltaTime * m_DevilBaseData.AddMagicBySecond);
                    }
                    MagicValue = Mathf.Clamp(MagicValue, 0.0f, 1000);
                }
            }

            // Only the local role reverts on an empty meter. The online arena sends its own devil
            // change request directly, and every other mode goes through SendMsgDevilChange's mode
            // checks. The local change back then runs in both cases.
            if (m_BeDevil && MagicValue <= 0 && IsRole())
            {
               if(OnlineArena.Instance.m_bInOnlineArena)
                {
                    client.protocol.PtcC2XGReq_DevilChange m= new client.protocol.PtcC2XGReq_DevilChange();
                    m.m_bIsDevil = false;

                    Client.Instance.Network.Send(m);
                }
                else
                { 
                   SendMsgDevilChange(false); 
                }
                
                PlayerRole.Instance.ChangeBackFromDevil();
            }
        }

        /// <summary>
        /// Tells the server about a devil form change, except in single-player dungeons, offline
        /// arena, Echochrome, plunder and the endless tower, where it returns without sending.
        /// </summary>
        public void SendMsgDevilChange(bool bDevil)
        {
            if (Ectype.Instance.m_bSingleEctype)
            {
                return;
            }

            if (OfflineArena.Instance.m_bInOfflineArena)
            {
                return;
            }

            if (Echochrome.Instance.m_bInEchochrome)
            {
                return;
            }

            if (Plunder.Instance.m_bInPlunder)
            {
                return;
            }

            if (EndlessTower.Instance.InTower)
            {
                return;
            }



            PtcC2GReq_DevilChange msg = new PtcC2GReq_DevilChange();
            msg.m_bIsDevil = bDevil;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// After the model loads, attaches an AudioSource and requests the death sound clip for
        /// this profession. The request is skipped when the path is null, the literal "null",
        /// empty, or sound is muted.
        /// </summary>
        protected override void OnObjectLoaded()
        {
            base.OnObjectLoaded();

            if (m_Object == null)
            {
                return;
            }

            m_AudioSource = m_Object.AddComponent<AudioSource>();

			if ((null != Data.Define.PlayerDeadSound[Profession])
				&& (Data.Define.PlayerDeadSound[Profession] != "null")
				&& (Data.Define.PlayerDeadSound[Profession].Length > 0)
				&& (!UserConfig.Instance.MuteSound)) {
				// The task id is kept so Release and Reset can cancel it; a value of 0 means no
				// load is pending.
				m_DeadSoundLoadTask = ResourceManager.Instance.AddTask (Data.Define.PlayerDeadSound [Profession], LoadedDeadSoundHandler);
			}
        }

        /// <summary>
        /// Load callback: keeps the clip only if the asset arrived and is an AudioClip, and logs
        /// the failure otherwise. Muting at callback time also discards it.
        /// </summary>
        private void LoadedDeadSoundHandler(UnityEngine.Object obj)
        {
			if (UserConfig.Instance.MuteSound) {
				return;
			}

            if (null == obj)
            {
                m_Log.ErrorFormat("Player: Load Dead Sound {0} failed!", Name);
                return;
            }

            m_DeadClip = obj as AudioClip;

            if (null == m_DeadClip)
            {
                m_Log.ErrorFormat("Player: Instantiate Dead Sound {0} failed!", Name);
                return;
            }
        }

        /// <summary>
        /// Plays only after both the clip has loaded and the AudioSource exists, using the current
        /// effect volume.
        /// </summary>
        public void PlayDeadSound()
        {
			if (UserConfig.Instance.MuteSound) {
				return;
			}

            if (m_DeadClip != null && m_AudioSource != null)
            {
                m_AudioSource.volume = UserConfig.Instance.EffectVolume;
                m_AudioSource.PlayOneShot(m_DeadClip);
            }
        }

        /// <summary>
        /// Valid professions are 1 to 4; anything else is logged and forced to 1. The order
        /// matters: model setup, monster slots and devil data all depend on the corrected
        /// profession.
        /// </summary>
        public override void RefreshProperty()
        {
            if (Profession <= 0 || Profession >= 5)
            {
                m_Log.ErrorFormat("Player: Wrong Profession {0}", Profession);
                Profession = 1;
            }

            InitAvatar();
            ModelFile = Define.GetModelFile(Profession);

            m_MonsterPosSet.Initialize();

            m_DevilBaseData = DataDevilbaseManager.Instance.GetDataByProID(Profession);
       }

        void RefreshNameColor()
        {
            //不用vip控制名字的颜色
        }

        /// <summary>
        /// Only death blocks attacking.
        /// </summary>
        public virtual bool CanAttack()
        {
            if (IsState(WorkType.Dead))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Blocks jumping while a hit reaction is active, while the current normal skill's action
        /// animation is still playing, or while dead.
        /// </summary>
        public virtual bool CanJump()
        {
            if (m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
            {
                return false;
            }

            SkillWork work = WorkMgr[WorkType.NormalSkill] as SkillWork;

            if (work != null && work.Skill != null)
            {
                if (AnimationMgr.IsPlaying(work.Skill.Data.Action))
                {
                    return false;
                }
            }
            if (IsState(WorkType.Dead))
            {
                return false;//被击飞后的一刹那，状态可能还是dead，
            }

            return true;
        }

        #region 属性相关

        /// <summary>
        /// Out-of-range indexes log an error and read as 0 instead of throwing.
        /// </summary>
        public uint GetAttr(int index)
        {
            if (index >= 0 && index < m_Attributes.Length)
            {
                return m_Attributes[index];
            }

            m_Log.Error("GetAttribute: Out of Array Index");

            return 0;
        }

        /// <summary>
        /// Besides storing the value, index 0 also updates HpMax. A zero max HP or a zero fight
        /// power (index 8) shows a localized system message; out-of-range indexes are only logged.
        /// </summary>
        public void SetAttr(int index, uint value)
        {
            if (index >= 0 && index < m_Attributes.Length)
            {
                m_Attributes[index] = value;
  
                if (index == 0)
                {
                    HpMax = value;
                    if (value == 0)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_PlayerMaxHPError"));

                    }
                }
                if (index == 8)
                {
                    if (value == 0)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_PlayerFightPower"));
                    }
                }
            }
            else
            {
                m_Log.Error("SetAttribute: Out of Array Index");
            }
        }

        #endregion // end 属性相关

        #region 技能相关

        /// <summary>
        /// Returns null when no skill with that id has been learned.
        /// </summary>
        public PassiveSkillData GetPassiveSkill(int id)
        {
            PassiveSkillData skill = null;

            m_PassiveSkills.TryGetValue(id, out skill);

            return skill;
        }

        /// <summary>
        /// 更改被动技能的CD时间等数据
        /// </summary>
        public void UpdatePassiveSkillRealData(int skillId)
        {
            PassiveSkillData skill = GetPassiveSkill(skillId);

            if (skill == null)
            {
                return;
            }

            if (skill.Base != null)
            {
                // Converts the configured cooldown from milliseconds to seconds: a CDTime of 5000
                // gives a RealCD of 5.0.
                skill.RealCD = skill.Base.Data.CDTime * 0.001f;
            }
        }

        public void LearnPassiveSkill(UInt16 skillId)
        {
        }

        /// <summary>
        /// Adds the skill only if SkillManager has data for this id and level. Removing first lets
        /// a new level replace an existing entry without Add throwing on a duplicate key.
        /// </summary>
        public void LearnPassiveSkillLocal(UInt16 skillId, int skilllevel)
        {
            PassiveSkillData skill = null;

            if (null != SkillManager.Instance.GetPassiveSkill(skillId, skilllevel))
            {
                skill = new PassiveSkillData();

                skill.Id = skillId;
                skill.Level = skilllevel;

                m_PassiveSkills.Remove(skill.Id);
                m_PassiveSkills.Add(skill.Id, skill);
            }

            if (skill != null)
            {
                UpdatePassiveSkillRealData(skill.Id);
            }
            
        }

        /// <summary>
        /// Starts the cooldown from its full length; unknown ids are ignored.
        /// </summary>
        public void SetPassiveSkillLeftCD(int skillID)
        {
            PassiveSkillData skill = GetPassiveSkill(skillID);

            if (skill != null)
            {
                skill.LeftCD = skill.RealCD;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so callers that change it change this player's skills.
        /// </summary>
        public Dictionary<int, PassiveSkillData> GetPassiveSkill()
        {
            return m_PassiveSkills;
        }

        #endregion // end 技能相关

        #region 服务端协议处理

        /// <summary>
        /// Fight power must be read before slot 8 is overwritten below, or the shown change would
        /// always be 0. When RoleEquip delays the display, the old and new values are stored there
        /// instead of being shown now.
        /// </summary>
        public void OnMsgServerAttrChange(PtcG2CRes_AttrChange msg)
        {
            if(RoleEquip.Instance.m_bDelayShow)
            {
                RoleEquip.Instance.m_PrevFightPower = FightPower;
                RoleEquip.Instance.m_CurrFightPower = msg.m_dwFightPower;
            }
            else
            {
                ShowFightPowerChange(FightPower, msg.m_dwFightPower);
            }

            // Max HP is written first so HpMax is already updated when the main city refills HP to
            // full.
            SetAttr((int)Attribute.OffsetMaxHP, msg.m_dwMaxHP);
            
            if(Game.Common.Singleton<UIManager>.singleton.IsInMainCity())
            {
                this.Hp = this.HpMax;
            }

            SetAttr((int)Attribute.OffsetAttack, msg.m_dwAttack);
            SetAttr((int)Attribute.OffsetBreak, msg.m_dwBreak);
            SetAttr((int)Attribute.OffsetDef, msg.m_dwDef);
            SetAttr((int)Attribute.OffsetHitOdds, msg.m_dwHitOdds);
            SetAttr((int)Attribute.OffsetDodge, msg.m_dwDodge);
            SetAttr((int)Attribute.OffsetCritOdds, msg.m_dwCrit);
            SetAttr((int)Attribute.OffsetCritOddsSub, msg.m_dwCritSub);

            SetAttr((int)Attribute.OffsetFightPower, msg.m_dwFightPower);

            // The holders are replaced before the Hurt* setters re-encode the server values, which
            // come as uint and are cast to int.
            ResetPlayerKeyValue();

            HurtAttack = (int)msg.m_dwAttack;
            HurtDefense = (int)msg.m_dwDef;
            HurtDestroy = (int)msg.m_dwBreak;
            HurtDodge = (int)msg.m_dwDodge;
            HurtHit = (int)msg.m_dwHitOdds;
            HurtMaxHP = (int)msg.m_dwMaxHP;
            HurtCriticalOdds = (int)msg.m_dwCrit;
            HurtCriticalOddsSub = (int)msg.m_dwCritSub;

            DlgAttribute.singleton.Refresh();
            DlgMe_1.singleton.UpdateFightPower();
            DlgBraveLevel.singleton.UpdateFightPower();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        /// <summary>
        /// Subtracts in the order that keeps uint arithmetic non-negative. Example: 1200 to 1350
        /// shows "+150", 1350 to 1200 shows "-150", and equal values show nothing.
        /// </summary>
        public void ShowFightPowerChange(uint prevFightPower, uint currFightPower)
        {
            string sFightPower = string.Empty;
            if (prevFightPower > currFightPower)
            {
                sFightPower = string.Format("-{0}", prevFightPower - currFightPower);
            }
            else if (currFightPower > prevFightPower)
            {
                sFightPower = string.Format("+{0}", currFightPower - prevFightPower);
            }

            if (currFightPower != prevFightPower)
            {

                DlgFlyText.singleton.AddFlyText(sFightPower, this, DlgFlyText.enumFlyTextType.eFlyTextType_FightPower);
            }
        }
        #endregion // end 服务端协议处理

        #region 变量

        protected uint m_DeadSoundLoadTask = 0;
        protected AudioClip m_DeadClip;
        protected AudioSource m_AudioSource;

        #endregion // end 变量
    }

    /// <summary>
    /// Keeps 14 direction points around a player and, for each one, three range bands of occupancy.
    /// Monsters claim a free point at their skill range so they spread around the target instead of
    /// crowding one spot.
    /// </summary>
    class MonsterPosSet
    {
        Player m_Player;
        public Vector2[] m_MonsterPos = new Vector2[14];    // 角色周周14个方位点，防止怪物环绕影响点击
        /// <summary>
        /// Indexed by direction (0 to 13) and range band (0 near, 1 middle, 2 far); true means
        /// free.
        /// </summary>
        private bool[,] m_bEmpty = new bool[14, 3];
        public MonsterPosSet(Player player)
        {
            m_Player = player;
        }

        /// <summary>
        /// Rotates v counterclockwise by theta degrees in the plane, using a degrees-to-radians
        /// conversion.
        /// </summary>
        private Vector2 RotateVector2(Vector2 v, float theta)
        {
            Vector2 temp;
            temp.x = v.x * Mathf.Cos(theta * 3.1415927f / 180f) - v.y * Mathf.Sin(theta * 3.1415927f / 180f);
            temp.y = v.x * Mathf.Sin(theta * 3.1415927f / 180f) + v.y * Mathf.Cos(theta * 3.1415927f / 180f);
            return temp;
        }


        /// <summary>
        /// Skill ranges up to 1.2 fall in the near band, up to 2.4 in the middle band, and anything
        /// larger in the far band.
        /// </summary>
        static float m_fNear = 1.2f;
        static float m_fMiddle = 2.4f;

        /// <summary>
        /// Builds seven unit directions from the camera's right vector projected onto the ground,
        /// rotated from -24 to +24 degrees in 8-degree steps, so index 3 is camera-right itself.
        /// Indexes 7 to 13 mirror them on the opposite side, and every slot is then marked free.
        /// </summary>
        public void Initialize()
        {
            Vector2 v2 = new Vector2(Camera.mainCamera.transform.right.x, Camera.mainCamera.transform.right.z);
            v2.Normalize();
            for (int i = 0; i < 7; ++i)
            {
                m_MonsterPos[i] = RotateVector2(v2, (i - 3) * 8);
            }
            for (int i = 7; i < 14; ++i)
            {
                m_MonsterPos[i] = -m_MonsterPos[i - 7];
            }
            for (int i = 0; i < m_bEmpty.GetLength(0); ++i)
            {
                for (int j = 0; j < m_bEmpty.GetLength(1); ++j)
                {
                    m_bEmpty[i, j] = true;
                }
            }
        }

        

        /// <summary>
        /// Picks the band from the monster's skill range, places each free direction at that range
        /// from the player, skips points outside the active scene area, and returns the one nearest
        /// the monster. Example: range 2.0 uses band 1 and puts direction 3 at the player plus 2.0
        /// × camera-right.
        /// </summary>
        public int FindNearestPoint(Monster m)
        {
            int index = 0;
            if (m.m_MonsterFSM.m_fCurrSkillRange <= m_fNear)
            {
                index = 0;
            }
            else if (m.m_MonsterFSM.m_fCurrSkillRange <= m_fMiddle)
            {
                index = 1;
            }
            else
            {
                index = 2;
            }

            float fDistance = 10000.0f;
            int o = 0;
            bool b = false;
            for (int i = 0; i < m_MonsterPos.Length; i++)
            {
                if (m_bEmpty[i, index])
                {
                    Vector2 v2 = m_MonsterPos[i] * m.m_MonsterFSM.m_fCurrSkillRange + new Vector2(m_Player.Pos.x, m_Player.Pos.z);

                    if (!SceneManager.Instance.IsInActiveArea(v2.x, v2.y))
                    {
                        continue;
                    }

                    float distance = Vector2.Distance(new Vector2(m.Pos.x, m.Pos.z), v2);
                    if (distance < fDistance)
                    {
                        fDistance = distance;
                        o = i;
                        b = true;
                    }
                }
            }

            // If no free point lies in the active area, falls back to the first direction in the
            // area whether free or not; if none is in the area, 0 is returned.
            if (!b)
            {
                for (int i = 0; i < m_MonsterPos.Length; ++i)
                {
                    Vector2 v2 = m_MonsterPos[i] * m.m_MonsterFSM.m_fCurrSkillRange + new Vector2(m_Player.Pos.x, m_Player.Pos.z);

                    if (SceneManager.Instance.IsInActiveArea(v2.x, v2.y))
                    {
                        return i;
                    }
                }
            }
            return o;
        }

        /// <summary>
        /// Marks the monster's chosen slot as taken, using its stored m_PosIndex and the band of
        /// its current skill range. Bosses, missing state and out-of-range indexes are ignored.
        /// </summary>
        public void SetUsePlace(Monster m)
        {
            if (m == null || m.m_MonsterFSM == null)
            {
                return;
            }

            if (m.IsBoss)
            {
                return;
            }

            int index = m.m_MonsterFSM.m_PosIndex;

            if (index < 0 || index >= m_MonsterPos.Length)
            {
                return;
            }

            int skillRange = 0;
            if (m.m_MonsterFSM.m_fCurrSkillRange <= m_fNear)
            {
                skillRange = 0;
            }
            else if (m.m_MonsterFSM.m_fCurrSkillRange <= m_fMiddle)
            {
                skillRange = 1;
            }
            else
            {
                skillRange = 2;
            }

            m_bEmpty[index, skillRange] = false;
        }

        /// <summary>
        /// Frees the slot and sets the monster's index to -1. The band is recomputed from the
        /// current skill range, so it must match the band used when the slot was taken for the same
        /// slot to be freed.
        /// </summary>
        public void ClearUsePlace(Monster m)
        {
            if (m == null || m.m_MonsterFSM == null)
            {
                return;
            }

            if (m.IsBoss)
            {
                return;
            }

            int index = m.m_MonsterFSM.m_PosIndex;

            if (index < 0 || index >= m_MonsterPos.Length)
            {
                return;
            }

            int skillRange = 0;
            if (m.m_MonsterFSM.m_fCurrSkillRange <= m_fNear)
            {
                skillRange = 0;
            }
            else if (m.m_MonsterFSM.m_fCurrSkillRange <= m_fMiddle)
            {
                skillRange = 1;
            }
            else
            {
                skillRange = 2;
            }
            m_bEmpty[index, skillRange] = true;
            m.m_MonsterFSM.m_PosIndex = -1;
        }
    }
}
