/*
 * Builds and drives a computer-controlled fighter on top of Player. The static factories register
 * a character, fill a FightProperty and pass it to SetFightProperty, which sets hurt values and
 * builds separate normal and devil skill lists from skill groups. Each Update ticks the optional
 * NpcPlayerFSM and every skill's cooldown, and ends devil form once MagicValue runs out.
 * GetAttackSkill picks a ready skill from the list for the current form, and UseSkill starts its
 * cooldown and hands its action to the attack FSM. CheckChangeToDevil and ChangeBackFromDevil
 * switch form only while the attack FSM, if there is one, is in Dullness.
 */
using client.protocol;
using Game.Common;
using Game.Data;
using Game.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    class NpcPlayer : Player
    {
        public const float m_DullTime = 1.0f;

        /// <summary>
        /// Skills for normal form, filled by SetFightProperty and LearnSkill and searched by
        /// GetAttackSkill while m_BeDevil is false.
        /// </summary>
        private List<RoleSkillData> m_NormalSkillList = new List<RoleSkillData>();

        /// <summary>
        /// Skills for devil form, searched by GetAttackSkill while m_BeDevil is true.
        /// </summary>
        private List<RoleSkillData> m_DevilSkillList = new List<RoleSkillData>();

        /// <summary>
        /// Stays null until InitializeFSM runs, and every use of it is null-checked.
        /// </summary>
        private NpcPlayerFSM m_NpcPlayerFSM = null;

        private FightProperty m_FightProperty = null;

        /// <summary>
        /// True by default. CreateNpcPlayer sets it from its argument, and CreateNpcPlayerFriend
        /// forces it to false.
        /// </summary>
        public bool m_bAttackRole = true;

        public void SetFightProperty(FightProperty property)
        {
            m_FightProperty = property;

            ResetPlayerKeyValue();

            HurtAttack = (int)property.m_dwAttack;
            HurtDefense = (int)property.m_dwDef;
            HurtDestroy = (int)property.m_dwBreak;
            HurtDodge = (int)property.m_dwDodge;
            HurtHit = (int)property.m_dwHitOdds;
            HurtMaxHP = (int)property.m_dwHP;
            HurtCriticalOdds = (int)property.m_dwCrit;
            HurtCriticalOddsSub = (int)property.m_dwCritSub;

            // Clearing the lists makes a repeated call replace the skill set instead of adding to
            // it. Passive skills learned below are not cleared here.
            m_NormalSkillList.Clear();
            m_DevilSkillList.Clear();

            foreach (GroupData groupData in property.m_oVecGroupData)
            {
                // Groups at level 0 are skipped before any learn-skill lookup is made.
                if (groupData.m_btlevel == 0)
                {
                    continue;
                }
                // Profession must already be set, because the lookup uses it together with the
                // group ID and level.
                DataLearnskill base2 = RoleSkill.Instance.GetLearnSkill(this.Profession, groupData.m_btGroupID,
                    groupData.m_btlevel);
                if (base2 == null)
                {
                    continue;
                }
                if (base2.StartSkill_Normal != 0)
                {
                    RoleSkillData item = new RoleSkillData();
                    item.Id = base2.StartSkill_Normal;
                    item.Level = groupData.m_btlevel;
                    // The entry is kept only if SkillManager finds the skill at this level, and
                    // otherwise it is dropped silently.
                    Skill skill = SkillManager.Instance.GetSkill(item.Id, item.Level);
                    if (skill != null)
                    {
                        // CDTime is scaled by 0.001, so a CDTime of 1500 gives a RealCD of 1.5.
                        item.RealCD = skill.Data.CDTime * 0.001f;
                        this.m_NormalSkillList.Add(item);
                    }
                }
                // One group can add to both lists, because its normal and devil start skills are
                // handled separately.
                if (base2.StartSkill_Devil != 0)
                {
                    RoleSkillData data2 = new RoleSkillData();
                    data2.Id = base2.StartSkill_Devil;
                    data2.Level = groupData.m_btlevel;
                    Skill skill2 = SkillManager.Instance.GetSkill(data2.Id, data2.Level);
                    if (skill2 != null)
                    {
                        data2.RealCD = skill2.Data.CDTime * 0.001f;
                        this.m_DevilSkillList.Add(data2);
                    }
                }
            }

            // 添加被动技能
            foreach (ClientSkillData skillData in property.m_oVecClientSkillData)
            {
                // Only passive entries are learned here. Active skills come only from the group
                // data above.
                if (skillData.m_bIsPassive)
                {
                    LearnPassiveSkillLocal(skillData.m_wSkillID, skillData.m_btlevel);
                }
            }
        }

        protected override void OnObjectLoaded()
        {
            base.OnObjectLoaded();
            this.ShowHp = false;
            this.ShowName = true;
            MyDebuger.Log("PlayerMirror Name:" + Name);

            // Runs after the model is loaded, using the local player's x and this NPC's x.
            SetFaceDirection(PlayerRole.Instance.Pos.x, Pos.x);
        }

        public override void Update()
        {
            base.Update();

            // The FSM is ticked only after InitializeFSM has run, and before the skill cooldowns.
            if (null != m_NpcPlayerFSM)
            {
                m_NpcPlayerFSM.Update();
            }

            // Both lists are ticked every frame, so skills of the inactive form still cool down.
            foreach (RoleSkillData skillData in m_NormalSkillList)
            {
                skillData.Update();
            }

            foreach (RoleSkillData skillData in m_DevilSkillList)
            {
                skillData.Update();
            }

            // If ChangeBackFromDevil returns early because an attack is running, this check tries
            // again on the next frame while MagicValue stays at or below 0.
            if (m_BeDevil && MagicValue <= 0)
                this.ChangeBackFromDevil();
        }

        /// <summary>
        /// Enters devil form with no guards, which CheckChangeToDevil supplies. Afterwards the FSM
        /// goes back to its prepare state, with GetAttackSkill now reading the devil list.
        /// </summary>
        public void ChangeToDevil()
        {
            this.RefreshDevil(true);
            this.ChangeDevilAvatar(10002);

            this.ChangeDevilMoveSpeed();

            this.m_BeDevil = true;

            if (null != m_NpcPlayerFSM)
                m_NpcPlayerFSM.SwitchToPrepareState();
        }


        /// <summary>
        /// Switches form only if the NPC is alive and not already devil, the attack FSM is absent
        /// or in Dullness, the be-attacked FSM is absent or in None, and MagicValue is at least
        /// 1000. For example, a MagicValue of 999 leaves the form unchanged.
        /// </summary>
        public void CheckChangeToDevil()
        {
            if (this.IsDead())
                return;

            if (m_BeDevil)
                return;

            if (null != m_AttackActionFSM && m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.Dullness)
                return;

            if (null != m_BeAttackedActionFSM && m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
                return;

            if (MagicValue < 1000)
                return;

            this.ChangeToDevil();
        }

        public void ChangeBackFromDevil()
        {
            // Does nothing while an attack is in progress.
            if (null != m_AttackActionFSM && m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.Dullness)
                return;

            this.RefreshDevil(false);

            // With a dress, the dress avatar comes back. Otherwise armour avatar 10001 is used,
            // the same as the factory default.
            if (this.DressID != 0)
            {
                this.ChangeDressAvatar(DressID);
                this.RefreshDress(true);
            }
            else
            {
                this.RefreshDress(false);
                this.ChangeArmourAvatar(10001);
            }

            this.RestoreNormalMoveSpeed();

            // Zeroing MagicValue keeps CheckChangeToDevil, which needs 1000, from switching
            // straight back.
            this.MagicValue = 0.0f;

            this.m_BeDevil = false;

            // The FSM is not pulled out of the BeAttacked or Dead states, and from any other state
            // it restarts at prepare.
            if (null != m_NpcPlayerFSM && 
                m_NpcPlayerFSM.m_currentState != NpcPlayerFSM.FSMState.BeAttacked &&
                m_NpcPlayerFSM.m_currentState != NpcPlayerFSM.FSMState.Dead)
                m_NpcPlayerFSM.SwitchToPrepareState();
        }

        /// <summary>
        /// Each list is scanned from the end, so the most recently added ready skill wins. Returns
        /// null when no skill in the current form's list is ready, including when that list is
        /// empty.
        /// </summary>
        public RoleSkillData GetAttackSkill()
        {
            if (m_BeDevil)
            {
                for (int i = m_DevilSkillList.Count - 1; i >= 0; --i)
                {
                    if (m_DevilSkillList[i].IsReady())
                    {
                        return m_DevilSkillList[i];
                    }
                }
            }
            else
            {
                for (int i = m_NormalSkillList.Count - 1; i >= 0; --i)
                {
                    if (m_NormalSkillList[i].IsReady())
                    {
                        return m_NormalSkillList[i];
                    }
                }
            }
            
            return null;
        }

        public static int GetRandomProfession()
        {
            // RandomRange(1, 3000) gives 1 to 2999. The modulus is 4, or 3 when HideNewProfession
            // is set, so the result is 1 to 4 or 1 to 3. For example, 2999 % 4 + 1 = 4, and 2999 %
            // 3 + 1 = 3.
            return UnityEngine.Random.RandomRange(1, 3000) % (5 - (GameConfig.Instance.HideNewProfession ? 1 : 0) - 1) + 1;
        }

        public static string GetRandomName(int profession)
        {
            return DlgPlayerCreate.singleton.GetRandomName(profession);
        }

        /// <summary>
        /// Builds an opponent scaled from the local player's level, stats and skill groups, with no
        /// passive skill data. Returns null if the registered character is not an NpcPlayer.
        /// </summary>
        public static NpcPlayer CreateNpcPlayer(string playerName, int profession, float attrMinRatio, float attrMaxRatio, bool bAttackRole)
        {
            FightProperty property = new FightProperty();
            property.m_btProfession = (byte)profession;
            property.m_btLevel = (byte)PlayerRole.Instance.Level;

            PlayerRole.Instance.GetAttr(8);
            // One ratio scales every stat, and the uint cast truncates the result. For example, a
            // MaxHP of 10000 at ratio 0.85 gives 8500.
            float ratio = UnityEngine.Random.RandomRange(attrMinRatio, attrMaxRatio);
            property.m_dwHP = (uint)(PlayerRole.Instance.MaxHP * ratio);
            property.m_dwAttack = (uint)(PlayerRole.Instance.Attack * ratio);
            property.m_dwDef = (uint)(PlayerRole.Instance.Defense * ratio);
            property.m_dwBreak = (uint)(PlayerRole.Instance.Destroy * ratio);
            property.m_dwHitOdds = (uint)(PlayerRole.Instance.Hit * ratio);
            property.m_dwDodge = (uint)(PlayerRole.Instance.Dodge * ratio);
            property.m_dwCrit = (uint)(PlayerRole.Instance.CriticalOdds * ratio);
            property.m_dwCritSub = (uint)(PlayerRole.Instance.CriticalOddsSub * ratio);
            property.m_dwFightPower = (uint)(PlayerRole.Instance.FightPower * ratio);

            property.m_oVecGroupData.Clear();
            // Copies the player's group IDs and levels, skipping level 0. SetFightProperty later
            // looks them up against the NPC's own profession.
            foreach (client.protocol.GroupData groupData in RoleSkill.Instance.m_GroupDataArray)
            {
                if (groupData.m_btlevel == 0)
                {
                    continue;
                }

                client.protocol.GroupData data = new client.protocol.GroupData();
                data.m_btGroupID = groupData.m_btGroupID;
                data.m_btlevel = groupData.m_btlevel;
                property.m_oVecGroupData.Add(data);
            }

            property.m_oVecClientSkillData.Clear();

            uint id = CharacterManager.Instance.GetOneValidCharacterID();
            Character character = CharacterManager.Instance.AddCharacter(id, 128);
            character.Name = playerName;
            character.Hp = property.m_dwHP;
            character.HpMax = property.m_dwHP;
            character.Level = property.m_btLevel;

            // If AddCharacter returns some other Character type, nothing below runs and null is
            // returned.
            NpcPlayer mirrorPlayer = character as NpcPlayer;
            if (null != mirrorPlayer)
            {
                // Profession is set before SetFightProperty, which needs it for the skill lookup.
                mirrorPlayer.Profession = property.m_btProfession;
                mirrorPlayer.VipLv = property.m_btVIPLevel;
                mirrorPlayer.ResistTime = Singleton<Local>.singleton.ResistTime;
                mirrorPlayer.ResistHurtRate = 1.0f;
                mirrorPlayer.ResistBackFlyRate = 1.0f;

                mirrorPlayer.RefreshProperty();

                // Range(0, 10) yields 0 to 9, so this gives an even chance of facing right.
                mirrorPlayer.m_bfaceRight = (UnityEngine.Random.Range(0, 10) < 5 ? true : false);
                mirrorPlayer.m_BeDevil = false;
                mirrorPlayer.RefreshDevil(false);
                mirrorPlayer.RefreshDress(false);
                mirrorPlayer.ChangeArmourAvatar(10001);

                mirrorPlayer.SetFightProperty(property);

                mirrorPlayer.m_bAttackRole = bAttackRole;
            }

            return mirrorPlayer;
        }

        /// <summary>
        /// Takes its stats from the caller's property. Because the property is passed by ref and
        /// its group and client skill lists are cleared, the caller's object loses them too, and
        /// SetFightProperty builds no skills. Any skills must be added afterwards through
        /// LearnSkill. The friend has a green name, faces right and has m_bAttackRole false.
        /// </summary>
        public static NpcPlayer CreateNpcPlayerFriend(string playerName, int profession, int dressCSVId, ref FightProperty property)
        {
            property.m_oVecGroupData.Clear();
            property.m_oVecClientSkillData.Clear();

            uint id = CharacterManager.Instance.GetOneValidCharacterID();
            Character character = CharacterManager.Instance.AddCharacter(id, 128);
            character.Name = playerName;
            character.Hp = property.m_dwHP;
            character.HpMax = property.m_dwHP;
            character.Level = property.m_btLevel;

            NpcPlayer mirrorPlayer = character as NpcPlayer;
            if (null != mirrorPlayer)
            {
                mirrorPlayer.m_colorName = Color.green;
                mirrorPlayer.Profession = property.m_btProfession;
                mirrorPlayer.VipLv = property.m_btVIPLevel;
                mirrorPlayer.ResistTime = Singleton<Local>.singleton.ResistTime;
                mirrorPlayer.ResistHurtRate = 1.0f;
                mirrorPlayer.ResistBackFlyRate = 1.0f;

                mirrorPlayer.RefreshProperty();

                mirrorPlayer.m_bfaceRight = true;
                mirrorPlayer.m_BeDevil = false;
                mirrorPlayer.RefreshDevil(false);

                // If a dress is found for the CSV id, DressCSVID and the dress model are set.
                // Otherwise armour avatar 10001 is used.
                DataDress dataDress = DataDressManager.Instance.GetDataByDressID(dressCSVId);
                if (null != dataDress)
                {
                    mirrorPlayer.DressCSVID = (ushort)dressCSVId;
                    mirrorPlayer.ChangeDressAvatar(dataDress.ModelID);
                    mirrorPlayer.RefreshDress(true);
                }
                else
                {
                    mirrorPlayer.RefreshDress(false);
                    mirrorPlayer.ChangeArmourAvatar(10001);
                }

                mirrorPlayer.SetFightProperty(property);
                mirrorPlayer.m_bAttackRole = false;
            }

            return mirrorPlayer;
        }

        /// <summary>
        /// Adds one group's start skills without clearing the lists or skipping level 0, so calling
        /// it twice for the same group adds duplicate entries.
        /// </summary>
        public void LearnSkill(int groupID, int groupLevel)
        {
            DataLearnskill base2 = RoleSkill.Instance.GetLearnSkill(this.Profession, groupID, groupLevel);
            if (base2 == null)
            {
                return;
            }
            if (base2.StartSkill_Normal != 0)
            {
                RoleSkillData item = new RoleSkillData();
                item.Id = base2.StartSkill_Normal;
                item.Level = groupLevel;
                Skill skill = SkillManager.Instance.GetSkill(item.Id, item.Level);
                if (skill != null)
                {
                    item.RealCD = skill.Data.CDTime * 0.001f;
                    this.m_NormalSkillList.Add(item);
                }
            }
            if (base2.StartSkill_Devil != 0)
            {
                RoleSkillData data2 = new RoleSkillData();
                data2.Id = base2.StartSkill_Devil;
                data2.Level = groupLevel;
                Skill skill2 = SkillManager.Instance.GetSkill(data2.Id, data2.Level);
                if (skill2 != null)
                {
                    data2.RealCD = skill2.Data.CDTime * 0.001f;
                    this.m_DevilSkillList.Add(data2);
                }
            }
        }

        /// <summary>
        /// Update, the form changes and NotifyAfterAttack all skip the FSM until this runs.
        /// </summary>
        public void InitializeFSM()
        {
            m_NpcPlayerFSM = new NpcPlayerFSM(this);
            m_NpcPlayerFSM.Start();
        }

        public void ReleaseFSM()
        {
            // Only drops the reference, so those null checks then skip the FSM again.
            m_NpcPlayerFSM = null;
        }

        /// <summary>
        /// Ignored when the NPC is dead. The cooldown starts only if both the skill base and the
        /// attack FSM exist, and it starts before the action is handed over.
        /// </summary>
        public void UseSkill(RoleSkillData skillData)
        {
            if (this.IsDead())
                return;

            Skill skill = skillData.Base;
            if ((null != skill) && (null != m_AttackActionFSM))
            {
                skillData.BeginCD();

                m_AttackActionFSM.SetAttackAction(skill.Data.Action, skill.Data.SkillID, skill.Data.Level);
                m_AttackActionFSM.Start();
            }
        }

        public override void NotifyAfterAttack()
        {
            // Base handling runs first, and then the FSM, if there is one, is told that the attack
            // finished.
            base.NotifyAfterAttack();

            if (m_NpcPlayerFSM != null)
            {
                m_NpcPlayerFSM.NotifyAfterAttack();
            }
        }
    }
}
