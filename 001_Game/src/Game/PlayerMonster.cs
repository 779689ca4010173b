using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    // A computer-controlled player figure that fights the boss (world and guild boss). Once its model is loaded its
    // PlayerMonsterFSM picks ready skills of its profession (GetAttackSkill) and casts them (UseSkill).
    class PlayerMonster : Player
    {
        private PlayerMonsterFSM m_PlayerMonsterFSM;
        private List<RoleSkillData> m_NormalSkillList = new List<RoleSkillData>();
        private List<RoleSkillData> m_DevilSkillList = new List<RoleSkillData>();

        protected override void OnObjectLoaded()
        {
            base.OnObjectLoaded();
            LoadSkills();
            m_PlayerMonsterFSM = new PlayerMonsterFSM(this);
            m_PlayerMonsterFSM.Start();
        }

        // The first-level start skills of each skill group of the profession.
        private void LoadSkills()
        {
            m_NormalSkillList.Clear();
            m_DevilSkillList.Clear();
            foreach (DataLearnskill data in DataLearnskillManager.Instance.DataList)
            {
                if (data.Profession != Profession || data.SkillGroupLv != 1)
                    continue;
                AddSkill(m_NormalSkillList, data.StartSkill_Normal);
                AddSkill(m_DevilSkillList, data.StartSkill_Devil);
            }
        }

        private void AddSkill(List<RoleSkillData> list, int id)
        {
            Skill skill = id != 0 ? SkillManager.Instance.GetSkill(id, 1) : null;
            if (skill == null)
                return;
            RoleSkillData skillData = new RoleSkillData();
            skillData.Id = id;
            skillData.Level = 1;
            skillData.RealCD = skill.Data.CDTime * 0.001f;
            list.Add(skillData);
        }

        public override void Update()
        {
            base.Update();
            if (m_PlayerMonsterFSM != null)
                m_PlayerMonsterFSM.Update();
            foreach (RoleSkillData data in m_NormalSkillList)
                data.Update();
            foreach (RoleSkillData data in m_DevilSkillList)
                data.Update();
            if (m_BeDevil && MagicValue <= 0)
                ChangeBackFromDevil();
        }

        public override void Release()
        {
            m_PlayerMonsterFSM = null;
            base.Release();
        }

        public void CheckChangeToDevil()
        {
            if (IsDead() || m_BeDevil || MagicValue < 1000)
                return;
            if (m_AttackActionFSM != null && m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None)
                return;
            if (m_BeAttackedActionFSM != null && m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
                return;
            RefreshDevil(true);
            ChangeDevilAvatar(10002);
            ChangeDevilMoveSpeed();
            m_BeDevil = true;
            if (m_PlayerMonsterFSM != null)
                m_PlayerMonsterFSM.SwitchToPrepareState();
        }

        public void ChangeBackFromDevil()
        {
            if (m_AttackActionFSM != null && m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None)
                return;
            RefreshDevil(false);
            if (DressID != 0)
            {
                ChangeDressAvatar(DressID);
                RefreshDress(true);
            }
            else
            {
                RefreshDress(false);
                ChangeArmourAvatar(10001);
            }
            RestoreNormalMoveSpeed();
            MagicValue = 0;
            m_BeDevil = false;
            if (m_PlayerMonsterFSM != null && m_PlayerMonsterFSM.m_currentState != PlayerMonsterFSM.FSMState.BeAttacked &&
                m_PlayerMonsterFSM.m_currentState != PlayerMonsterFSM.FSMState.Dead)
                m_PlayerMonsterFSM.SwitchToPrepareState();
        }

        public RoleSkillData GetAttackSkill()
        {
            List<RoleSkillData> list = m_BeDevil ? m_DevilSkillList : m_NormalSkillList;
            for (int index = list.Count - 1; index >= 0; index--)
            {
                if (list[index].IsReady())
                    return list[index];
            }
            return null;
        }

        public void UseSkill(RoleSkillData skillData)
        {
            if (IsDead() || skillData == null)
                return;
            Skill skill = skillData.Base;
            if (skill != null && m_AttackActionFSM != null)
            {
                skillData.BeginCD();
                m_AttackActionFSM.SetAttackAction(skill.Data.Action, skill.Data.SkillID, skill.Data.Level);
                m_AttackActionFSM.Start();
            }
        }

        public override void NotifyAfterAttack()
        {
            base.NotifyAfterAttack();
            if (m_PlayerMonsterFSM != null)
                m_PlayerMonsterFSM.NotifyAfterAttack();
        }
    }
}
