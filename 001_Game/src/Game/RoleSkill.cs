using System;
using System.Collections.Generic;
using UnityEngine;
using client.protocol;
using Game.Logic;
using Game.UI;

namespace Game
{
    /// <summary>
    /// 玩家技能数据：技能组、已学技能、技能栏与CD
    /// </summary>
    class RoleSkill
    {
        private static readonly RoleSkill m_Instance = new RoleSkill();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleSkill));

        public const int SKILL_INDEX_COUNT = 5;

        public GroupData[] m_GroupDataArray = new GroupData[0];
        public Dictionary<int, RoleSkillData> m_Skills = new Dictionary<int, RoleSkillData>();
        public List<int> NewSkillGroupId = new List<int>();
        private RoleSkillData[] m_SkillIndex = new RoleSkillData[SKILL_INDEX_COUNT];

        private RoleSkill() { }

        public static RoleSkill Instance
        {
            get { return m_Instance; }
        }

        public void Reset()
        {
            m_GroupDataArray = new GroupData[0];
            m_Skills.Clear();
            NewSkillGroupId.Clear();
            Array.Clear(m_SkillIndex, 0, m_SkillIndex.Length);
        }

        public void Update()
        {
            foreach (RoleSkillData skill in m_Skills.Values)
            {
                skill.Update();
            }
        }

        #region 查询
        public RoleSkillData GetRoleSkill(int id)
        {
            RoleSkillData data;
            return m_Skills.TryGetValue(id, out data) ? data : null;
        }

        public RoleSkillData GetRoleSkillByIndex(int index)
        {
            return (index >= 0 && index < m_SkillIndex.Length) ? m_SkillIndex[index] : null;
        }

        public DataLearnskill GetLearnSkill(int profession, int groupID, int level)
        {
            foreach (DataLearnskill data in DataLearnskillManager.Instance.DataList)
            {
                if (data.Profession == profession && data.SkillGroupID == groupID && data.SkillGroupLv == level)
                {
                    return data;
                }
            }
            return null;
        }

        // "技能ID_等级"
        public bool GetSkillIDLevelByString(string str, ref int skillID, ref int skillLv)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            string[] parts = str.Split(new char[] { '_', ':', ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
            int id, lv;
            if (parts.Length != 2 || !int.TryParse(parts[0].Trim(), out id) || !int.TryParse(parts[1].Trim(), out lv))
            {
                return false;
            }
            skillID = id;
            skillLv = lv;
            return true;
        }

        // 技能栏：0为普通攻击，按技能组顺序排列，变身时用恶魔技能
        public void UpdateSkillIndex()
        {
            Array.Clear(m_SkillIndex, 0, m_SkillIndex.Length);
            bool beDevil = PlayerRole.Instance.m_BeDevil;
            List<GroupData> groups = new List<GroupData>(m_GroupDataArray);
            groups.Sort((a, b) => a.m_btGroupID.CompareTo(b.m_btGroupID));
            int index = 0;
            foreach (GroupData group in groups)
            {
                if (group.m_btlevel == 0 || index >= m_SkillIndex.Length)
                {
                    continue;
                }
                DataLearnskill learn = GetLearnSkill(PlayerRole.Instance.Profession, group.m_btGroupID, group.m_btlevel);
                if (learn == null)
                {
                    continue;
                }
                int skillId = beDevil ? learn.StartSkill_Devil : learn.StartSkill_Normal;
                m_SkillIndex[index++] = skillId != 0 ? AddSkill(skillId, group.m_btlevel) : null;
            }
        }

        private RoleSkillData AddSkill(int id, int level)
        {
            RoleSkillData data = GetRoleSkill(id);
            if (data == null)
            {
                data = new RoleSkillData();
                data.Id = id;
                m_Skills[id] = data;
            }
            data.Level = level;
            Skill skill = SkillManager.Instance.GetSkill(id, level);
            if (skill != null)
            {
                data.RealCD = skill.Data.CDTime * 0.001f;
            }
            return data;
        }

        public void SetRoleSkillLeftCD(int id)
        {
            RoleSkillData data = GetRoleSkill(id);
            if (data != null)
            {
                data.BeginCD();
            }
        }
        #endregion

        #region 网络处理
        public void SendMsgLearnSkillGroup(byte groupID, byte groupLv)
        {
            PtcC2GReq_SkillLevel msg = new PtcC2GReq_SkillLevel();
            msg.m_btGroupID = groupID;
            msg.m_btGroupLv = groupLv;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerPlayerSkill(PtcG2CRes_PlayerSkill msg)
        {
            m_GroupDataArray = msg.m_oVecGroupData.ToArray();
            m_Skills.Clear();
            foreach (ClientSkillData skill in msg.m_oVecplayerSkill)
            {
                if (!skill.m_bIsPassive)
                {
                    AddSkill(skill.m_wSkillID, skill.m_btlevel);
                }
            }
            UpdateSkillIndex();
        }

        public void OnMsgServerLearnSkillReply(ClientSkillData skill)
        {
            if (!skill.m_bIsPassive)
            {
                AddSkill(skill.m_wSkillID, skill.m_btlevel);
                UpdateSkillIndex();
            }
        }

        public void OnMsgServerForgetSkillReply(ClientSkillData skill)
        {
            m_Skills.Remove(skill.m_wSkillID);
            UpdateSkillIndex();
        }

        public void OnMsgServerLearnSkillGroupResult(PtcG2CRes_SkillGroup msg)
        {
            m_Log.DebugFormat("[Skill]LearnSkillGroup group:{0} level:{1}", msg.m_btGroupID, msg.m_btGroupLv);
            GroupData group = Array.Find(m_GroupDataArray, g => g.m_btGroupID == msg.m_btGroupID);
            if (group == null)
            {
                group = new GroupData();
                group.m_btGroupID = msg.m_btGroupID;
                List<GroupData> list = new List<GroupData>(m_GroupDataArray);
                list.Add(group);
                m_GroupDataArray = list.ToArray();
            }
            group.m_btlevel = msg.m_btGroupLv;
            DataLearnskill learn = GetLearnSkill(PlayerRole.Instance.Profession, group.m_btGroupID, group.m_btlevel);
            if (learn != null)
            {
                if (learn.StartSkill_Normal != 0) AddSkill(learn.StartSkill_Normal, group.m_btlevel);
                if (learn.StartSkill_Devil != 0) AddSkill(learn.StartSkill_Devil, group.m_btlevel);
            }
            UpdateSkillIndex();
            DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.UpdateSelectedSkill();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        // 其他玩家释放技能
        public void OnSkillReply(PtcG2CRes_UseSkill msg)
        {
            Character caster = CharacterManager.Instance.FindCharacter(msg.m_dwID);
            if (caster != null && caster != PlayerRole.Instance)
            {
                PlaySkill(caster, msg.m_wSkillID, msg.m_btlevel, msg.m_btskillIDir);
            }
        }

        // 在线竞技场对手释放技能
        public void OnSkillOnlineArenaReply(PtcXG2CRes_UseSkill msg)
        {
            Character caster = OnlineArena.Instance.GetPKPlayer();
            if (caster != null)
            {
                PlaySkill(caster, msg.m_wSkillID, msg.m_btLevel, msg.m_btSkillIDir);
            }
        }

        private void PlaySkill(Character caster, int skillId, int level, byte dir)
        {
            Skill skill = SkillManager.Instance.GetSkill(skillId, level);
            if (skill == null || caster.m_AttackActionFSM == null || caster.IsDead())
            {
                return;
            }
            caster.m_bfaceRight = dir == 1;
            caster.m_AttackActionFSM.SetAttackAction(skill.Data.Action, skill.Data.SkillID, skill.Data.Level);
            caster.m_AttackActionFSM.Start();
        }

        public void OnDamageReply(PtcG2CRes_SkillDamage msg)
        {
            foreach (ClientDamage damage in msg.m_oVecDamage)
            {
                Character target = CharacterManager.Instance.FindCharacter(damage.m_dwtargetID);
                if (target == null || damage.m_nTargetHurt <= 0)
                {
                    continue;
                }
                uint hurt = (uint)damage.m_nTargetHurt;
                target.Hp = hurt >= target.Hp ? 0 : target.Hp - hurt;
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(hurt.ToString(), target, DlgFlyText.enumFlyTextType.eFlyTextType_Damage);
            }
        }
        #endregion
    }
}
