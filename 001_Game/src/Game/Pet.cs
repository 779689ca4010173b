/*
 * Models a companion character that follows its owner, casts a skill on request and applies that
 * skill's hit to nearby monsters. RefreshProperty loads table data by CsvId and fills the stat
 * properties. For the local player's pet it also builds the skill state from m_PetInfo, so
 * MasterId and m_PetInfo need to be set before it runs. CastSkill records the skill and a hit
 * time, Update calls StartHurt every frame to deliver the hit once that time passes, and Update
 * later reports the finished skill to RolePetNew. Reset and Release clear that per-use state and
 * notify RolePetNew if a skill was still marked as cast.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Logic;
using Game.UI;

namespace Game
{
    class Pet : Character
    {
        /// <summary>
        /// In RefreshProperty this picks the name color, and it is used only for pets owned by
        /// other players.
        /// </summary>
        public int m_iQuality = 1;

        private DataPet m_DataPet;

        public DataPet Data
        {
            get { return m_DataPet; }
        }

        /// <summary>
        /// Server record for the local player's own pet; RefreshProperty reads its pet ID and
        /// quality, so it must be non-null whenever MasterId equals the local player's Id.
        /// </summary>
        public client.protocol.NewClientPetInfo m_PetInfo = null;
        /// <summary>
        /// Game time at which StartHurt applies the current skill's hit; 0 means no hit is pending.
        /// </summary>
        public float m_StartHurtTime = 0;
        public Skill m_currentSkill = null;
        /// <summary>
        /// When false, Update does not make the pet follow its owner, and RefreshProperty moves the
        /// pet to a far-off position.
        /// </summary>
        public bool CanSetPos;
        /// <summary>
        /// True from CastSkill until Update reports the skill finished; Reset and Release check it
        /// to tell RolePetNew about a skill that was interrupted.
        /// </summary>
        public bool SkillCasted;
        /// <summary>
        /// Game time when the skill's animation ends, never less than one second after the cast.
        /// </summary>
        public float m_fSkillFinishTime;
        private string m_TitleName = "";
        public static Vector3 InvalidatePos = new Vector3(10000, 10000, 0);

        public override string TitleName
        {
            get { return m_TitleName; }
        }
        
        public RoleSkillData    m_PetSkillData  = null; //当前精灵技能
        private int m_Star;
        /// <summary>
        /// Set once Update has placed the pet beside its owner; it is cleared on refresh, so the
        /// next follow starts by placing the pet directly instead of walking it there.
        /// </summary>
        public bool m_bPosInited = false;

        public Pet()
        {
            m_colorTitle = Color.white;
        }

        /// <summary>
        /// RolePetNew is notified before the flags are cleared, because the check reads SkillCasted
        /// while it is still set; after that the base character and all per-skill and per-owner
        /// fields are reset.
        /// </summary>
        public override void Reset()
        {
            if(this.SkillCasted)
            {
                RolePetNew.Instance.NotifySkilledPetReset(this);
            }

            base.Reset();
            this.m_bPosInited = false;
            this.CanSetPos = false;
            this.SkillCasted = false;
            this.m_currentSkill = null;
            this.m_PetSkillData= null;
            this.m_PetInfo = null;
            this.m_StartHurtTime = 0;
        }

        /// <summary>
        /// Same sequence as Reset but runs the base Release, and clears the same fields afterwards.
        /// </summary>
        public override void Release()
        {
            if(this.SkillCasted)
            {
                RolePetNew.Instance.NotifySkilledPetReset(this);
            }

            base.Release();
            this.m_bPosInited = false;
            this.CanSetPos = false;
            this.SkillCasted = false;
            this.m_currentSkill = null;
            this.m_PetSkillData= null;
            this.m_PetInfo = null;
            this.m_StartHurtTime = 0;
        }

        /// <summary>
        /// Each stat lives in its own holder object, and the Hurt properties below keep the values
        /// there in XOR-encoded form rather than as plain ints.
        /// </summary>
        protected AttackValueInfo     m_AttackValue     = new AttackValueInfo();
        protected DefenseValueInfo    m_DefenseValue    = new DefenseValueInfo();
        protected DestroyValueInfo    m_DestroyValue    = new DestroyValueInfo();
        protected MaxHPValueInfo      m_MaxHpValue      = new MaxHPValueInfo();
        protected HitValueInfo        m_HitValue        = new HitValueInfo();
        protected DodgeValueInfo      m_DodgeValue      = new DodgeValueInfo();
        protected CriticalOddsValueInfo m_CriticalOddsValue     = new CriticalOddsValueInfo();
        protected CriticalOddsSubValueInfo m_CriticalOddsSubValue     = new CriticalOddsSubValueInfo();

        /// <summary>
        /// Stores the value XORed with a key made of a fixed constant plus LogicManager's
        /// m_RandomValue, and XORs again on read. Because XOR undoes itself, a value reads back
        /// unchanged only while m_RandomValue stays the same between set and get: with key K,
        /// setting 50 stores 50^K, and reading gives (50^K)^K = 50.
        /// </summary>
        public int HurtAttack
        { 
            get{return m_AttackValue.nAttackValue^(4345900+(int)LogicManager.Instance.m_RandomValue); }
            set{m_AttackValue.nAttackValue=value^(4345900+(int)LogicManager.Instance.m_RandomValue);} 
        }
        /// <summary>
        /// Same scheme as HurtAttack with its own constant; each stat below differs only in its
        /// constant and the holder it writes to.
        /// </summary>
        public int HurtDefense 
        { 
            get{return m_DefenseValue.nDefenseValue^(99583+(int)LogicManager.Instance.m_RandomValue); }
            set{m_DefenseValue.nDefenseValue=value^(99583+(int)LogicManager.Instance.m_RandomValue);} 
        }
        public int HurtDestroy 
        { 
            get{return m_DestroyValue.nDestroyValue^(76493334+(int)LogicManager.Instance.m_RandomValue); }  
            set{m_DestroyValue.nDestroyValue=value^(76493334+(int)LogicManager.Instance.m_RandomValue);} 
        }
        public int HurtMaxHP 
        {  
            get{return m_MaxHpValue.nMaxHPValue^(560012+(int)LogicManager.Instance.m_RandomValue); }  
            set{m_MaxHpValue.nMaxHPValue=value^(560012+(int)LogicManager.Instance.m_RandomValue);} 
        }
        public int HurtHit
        { 
            get{return m_HitValue.nHitValue^(6600123+(int)LogicManager.Instance.m_RandomValue); }    
            set{m_HitValue.nHitValue=value^(6600123+(int)LogicManager.Instance.m_RandomValue);} 
        }
        public int HurtDodge
        {
            get{return m_DodgeValue.nDodgeValue^(9421+(int)LogicManager.Instance.m_RandomValue); }
            set{m_DodgeValue.nDodgeValue=value^(9421+(int)LogicManager.Instance.m_RandomValue);} 
        }
        public int  HurtCriticalOdds
        { 
            get{return m_CriticalOddsValue.nCriticalOddsValue^(26221100+(int)LogicManager.Instance.m_RandomValue); }
            set{m_CriticalOddsValue.nCriticalOddsValue=value^(26221100+(int)LogicManager.Instance.m_RandomValue);} 
        }
        public int  HurtCriticalOddsSub
        { 
            get{return m_CriticalOddsSubValue.nCriticalOddsSubValue^(55535778+(int)LogicManager.Instance.m_RandomValue); }
            set{m_CriticalOddsSubValue.nCriticalOddsSubValue=value^(55535778+(int)LogicManager.Instance.m_RandomValue);} 
        }
        
        //重置玩家加密
        public void ResetPlayerKeyValue()
        {
            // Fresh holders discard every encoded value; RefreshProperty sets all eight Hurt
            // properties right after this call.
            m_AttackValue           = new AttackValueInfo();
            m_DefenseValue          = new DefenseValueInfo();
            m_DestroyValue          = new DestroyValueInfo();
            m_MaxHpValue            = new MaxHPValueInfo();
            m_HitValue              = new HitValueInfo();
            m_DodgeValue            = new DodgeValueInfo();
            m_CriticalOddsValue     = new CriticalOddsValueInfo();
            m_CriticalOddsSubValue  = new CriticalOddsSubValueInfo();
        }
        /// <summary>
        /// Rebuilds display and combat values from the pet table entry for CsvId. It throws
        /// ArgumentException when that entry is missing, before any stat is written.
        /// </summary>
        public override void RefreshProperty()
        {
            this.m_bPosInited = false;
            this.m_DataPet = DataPetManager.Instance.GetDataByID(this.CsvId);
            NewPetAttribute attri = new NewPetAttribute();
            if (this.m_DataPet != null)
            {
                // The owner's pet takes its name from RolePetNew's record of m_PetInfo; any other
                // pet shows the table name colored by m_iQuality.
                if ( this.MasterId == PlayerRole.Instance.Id )
                {
                    this.Name = RolePetNew.Instance.GetPetNameByInfo(m_PetInfo);
                }
                else
                {
                    this.Name = Function.GetColoredString(this.m_DataPet.Name, RolePetNew.Instance.GetColorByQuality(RolePetNew.Instance.GetPetQuality(m_iQuality)));
                }
                
                // A table scale of 0 or less falls back to 1, so -0.5 gives 1.
                this.Scale = this.m_DataPet.Scale > 0f ? this.m_DataPet.Scale : 1f;
                this.ModelFile = this.m_DataPet.ModelPath;
                this.ShowName = true;
                this.ShowHp = false;
                this.HeadInfoOffset = this.m_DataPet.NameYOffset;

                if (this.MasterId == PlayerRole.Instance.Id)
                {
                    // Only the local player's pet takes its attributes from m_PetInfo; other pets
                    // keep the values of the freshly constructed NewPetAttribute.
                    attri = RolePetNew.Instance.GetPetAttributeByInfo(m_PetInfo);

                    // Skill state is created anew here, but it gets an Id and Level only when both
                    // the pet entry for m_dwPetID and the quality entry exist.
                    m_PetSkillData = new RoleSkillData();

                    DataPet data = DataPetManager.Instance.GetDataByID((int)m_PetInfo.m_dwPetID);
                    DataPetquality pq = DataPetqualityManager.Instance.GetDataByQuality(m_PetInfo.m_btQuality);
                    if (null != data)
                    {
                        if (null != pq)
                        {
                            m_PetSkillData.Id = data.SkillId;
                            m_PetSkillData.Level = pq.SkillLevel;
                            if (null != m_PetSkillData.Base)
                            {
                                // Scales the table CD time by 0.001, so 1500 becomes 1.5; LeftCD
                                // is then zeroed.
                                m_PetSkillData.RealCD = m_PetSkillData.Base.Data.CDTime * 0.001f;
                            }
                            m_PetSkillData.LeftCD = 0;
                        }
                    }

                }
                
            }
            else
            {
                throw new System.ArgumentException("Pet CSV value ERROR: " + this.CsvId.ToString());
            }
            // Runs after the table lookup, so a missing entry throws before the stats are reset.
            ResetPlayerKeyValue();

            HurtAttack          = attri.Attack;
            HurtDefense         = attri.Defense;
            HurtDestroy         = attri.Destroy;
            // RefreshProperty sets dodge, hit and both critical values to zero.
            HurtDodge           = 0;
            HurtHit             = 0;
            HurtMaxHP           = attri.MaxHP;
            HurtCriticalOdds    = 0;
            HurtCriticalOddsSub = 0;
            // A pet that may not follow its owner is placed at x 10000, z 10000, at the current
            // surface height.
            if(!this.CanSetPos)
            {
                this.SetPetPos(10000, 10000);
            }
            // Clears the cast flag without notifying RolePetNew, unlike Reset and Release.
            this.SkillCasted = false;
        }

        private uint m_unMasterId = 0;
        /// <summary>
        /// Setting this to the local player's Id turns the HP color green and refreshes the head
        /// info dialog for this pet. RefreshProperty compares against this value, so it should be
        /// set before a refresh.
        /// </summary>
        public uint MasterId
        {
            get { return m_unMasterId; }
            set
            {
                m_unMasterId = value;
                if (value == PlayerRole.Instance.Id)
                {
                    m_colorHp = UnityEngine.Color.green;
                    DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.Refresh(this);
                }
            }
        }

        public int Star
        {
            get { return m_Star; }
            set { m_Star = value; }
        }

        public ulong DBID
        {
            get;
            set;
        }

        /// <summary>
        /// Y always comes from the current scene surface height, not from the arguments.
        /// </summary>
        public void SetPetPos(float x, float z)
        {
            this.Pos = new Vector3(x, SceneManager.Instance.m_currSurfaceHeight, z);
        }


        /// <summary>
        /// Returns false while the action animation of the current skill or the replay skill is
        /// playing, so Update does not walk the pet in the middle of a skill. A pet owned by
        /// another player whose x is at least MaxViewDistance from the local player returns true
        /// before those checks, and with no AnimationMgr the result is true.
        /// </summary>
        public bool PetCanMove()
        {
            if(this.AnimationMgr != null)
            {
                if(this.MasterId != PlayerRole.Instance.Id)
                {
                    if(Mathf.Abs(this.Pos.x - PlayerRole.Instance.Pos.x) >= GameConfig.Instance.MaxViewDistance)
                    {
                        return true;
                    }
                }

                if(this.m_currentSkill != null && this.AnimationMgr.IsPlaying(this.m_currentSkill.Data.Action) == true)
                {
                    return false;
                }

                if (this.m_ReplaySkill != null && this.AnimationMgr.IsPlaying(this.m_ReplaySkill.Data.Action) == true)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Null is ignored. Otherwise the pet stops moving, the skill is marked as cast, and the
        /// finish time is set from the animation length with a one-second floor: at time 10, a 0.4
        /// s animation gives 10.4, which is raised to 11.
        /// </summary>
        public void CastSkill(Skill skill)
        {
            if(skill == null)
            {
                return;
            }

            if (this.IsMoving())
            {
                this.StopMove();
            }
            this.SkillCasted = true;
            this.m_fSkillFinishTime = Time.time + this.AnimationMgr.GetAnimationTime(skill.Data.Action);
            if(this.m_fSkillFinishTime < Time.time + 1f)
            {
                this.m_fSkillFinishTime = Time.time + 1f;
            }

            this.SetReplaySkillInfo(skill);
        
            this.m_currentSkill = skill; 
            // Only skill types 0, 3 and 5 schedule a hit at the animation's hit point; other types
            // leave m_StartHurtTime untouched.
            if(this.m_currentSkill.Data.SkillType == 0 ||
               this.m_currentSkill.Data.SkillType == 3 ||
               this.m_currentSkill.Data.SkillType == 5)
            {
                this.m_StartHurtTime = this.AnimationMgr.GetHitPoint(skill.Data.Action) + Time.time;
            }
        }

        /// <summary>
        /// Update calls this every frame, and it fires once per scheduled hit: m_StartHurtTime is
        /// cleared first, so a later frame cannot apply the same hit again.
        /// </summary>
        public void StartHurt()
        {
            if(this.m_StartHurtTime != 0f && Time.time >= this.m_StartHurtTime && this.m_currentSkill != null)
            {
                this.m_StartHurtTime = 0f;

                List<Character> dlist = new List<Character>();
                // Type 5 targets only the local player. Other types search a box centered
                // AOEDistance in front of the pet along x, with half-extents of half AOERangeX and
                // half AOERangeZ; facing right from x 3 with AOEDistance 2 puts the center at x 5.
                if (this.m_currentSkill.Data.SkillType == 5)
                {
                    dlist.Add(PlayerRole.Instance);
                }
                else if (this.m_bfaceRight)
                {
                    Vector3 centerPos = this.Object.transform.position;
                    centerPos.x += this.m_currentSkill.Data.AOEDistance;
					CharacterManager.Instance.GetCharacterByRange(centerPos, m_currentSkill.Data.AOERangeX * 0.5f, m_currentSkill.Data.AOERangeZ * 0.5f, ref dlist);
                }
                else
                {
                    Vector3 centerPos = this.Object.transform.position;
                    centerPos.x -= this.m_currentSkill.Data.AOEDistance;
					CharacterManager.Instance.GetCharacterByRange(centerPos, m_currentSkill.Data.AOERangeX * 0.5f, m_currentSkill.Data.AOERangeZ * 0.5f, ref dlist);
                }

                List<uint> dHurtCharactor = new List<uint>();
                foreach (Character c in dlist)
                {
                    // Living monsters are hit, while type 5 hits every target in the list whatever
                    // its kind. The event names the local player as the attacker, and the hit time
                    // is stored on the target's state machine.
                    if ((c.IsMonster() && !c.IsDead()) || (this.m_currentSkill.Data.SkillType == 5))
                    {
                        BeAttackedEvent evt = new BeAttackedEvent();
                        evt.AttackId = PlayerRole.Instance.Id;
                        c.m_BeAttackedActionFSM.m_AttackTime = Time.time;
                        evt.Skill = this.m_currentSkill;
                        evt.HitPoint = 0;
                        evt.BeDelay = true;
                        c.PushEvent(evt);
                        dHurtCharactor.Add(c.Id);
                    }
                }

                // The request carries the skill ID, the player's normal attack count, the Ids that
                // were hit and the pet's table ID.
                if (!Ectype.Instance.m_bSingleEctype) //Client,技能伤害
                {
                    client.protocol.PtcC2GReq_SkillDamage req = new client.protocol.PtcC2GReq_SkillDamage();
                    req.m_wskillID = (ushort)this.m_currentSkill.Data.SkillID;
                    req.m_wseedCount = (ushort)PlayerRole.Instance.m_AttackCountNormal;
                    req.m_oVectargetID = dHurtCharactor;
                    req.m_dwpetID = (uint)this.Data.ID;
                    MsgManager.Instance.ProcessClientSkillDamageMsgBuffer(req);
                }
            }
        }

        /// <summary>
        /// Each frame runs in this order: base update, skill cooldown update, then the hit check
        /// and owner following (only while the pet has an Object), and last the skill-finished
        /// check.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if(m_PetSkillData != null)
            {
                m_PetSkillData.Update();
            }

			if ( Object != null )
            {
                this.StartHurt();

                if(this.CanSetPos)
                {
                    Character peer = CharacterManager.Instance.GetCharacter(this.MasterId);
                    if(peer != null)
                    {
                        if(!this.m_bPosInited)
                        {
                            // The first frame that finds an owner places the pet 0.7 to the
                            // owner's left without walking.
                            this.SetPetPos(peer.Pos.x - 0.7f, peer.Pos.z);
                            this.m_bPosInited = true;
                        }
                        else if(PetCanMove())
                        {
                            // Beyond distance 1, the pet walks to the nearer of two slots, 0.7
                            // left or 0.7 right of the owner, and a tie goes left. With the owner
                            // at x 0 and the pet at x 2, the left slot is 2.7 away and the right
                            // slot 1.3, so the pet goes right.
                            float dist = Vector3.Distance(this.Pos, peer.Pos);
                            if (dist > 1)
                            {
                                Vector3 posLeft = peer.Pos + new Vector3(-0.7f, 0, 0);
                                Vector3 posRight = peer.Pos + new Vector3(0.7f, 0, 0);
                                if (Vector3.Distance(posLeft, this.Pos) > Vector3.Distance(posRight, this.Pos))
                                {
                                    this.MoveTo(posRight);
                                }
                                else
                                {
                                    this.MoveTo(posLeft);
                                }
                            }
                        }

                        // A pet that is standing still faces the same way as its owner.
                        if(!this.IsMoving())
                        {
                            this.m_bfaceRight = peer.m_bfaceRight;
                        }
                    }
                }
            }

            // Finishing waits until 0.2 s past m_fSkillFinishTime and is held back while
            // IsBombActive is true. Once m_PetSkillData is dropped, only RefreshProperty in this
            // class rebuilds it.
            if(SkillCasted && Time.time >= m_fSkillFinishTime + 0.2f)
            {
                if (!IsBombActive())
                {
                    RolePetNew.Instance.NotifyPetSkillFinished(this);
                    this.SkillCasted = false;
                    this.m_PetSkillData = null;
                }
            }

        }
    }
}
