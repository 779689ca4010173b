using System.Collections.Generic;
using UnityEngine;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 竞技场/世界Boss等场景的自动战斗：找最近的目标，走到技能范围内释放可用技能
    /// </summary>
    sealed class FightAssistant
    {
        private static readonly FightAssistant m_Instance = new FightAssistant();

        public bool m_bStart = false;           // 是否在自动战斗
        private bool m_bManual = false;         // 是否由玩家手动开启
        private Character m_BeAttacker = null;
        private int[] m_SkillIndex = new int[] { 4, 2, 3, 1, 0 };

        private FightAssistant() { }

        public static FightAssistant Instance
        {
            get { return m_Instance; }
        }

        public void Start()
        {
            m_bStart = true;
            m_BeAttacker = null;
        }

        public void StartManual()
        {
            m_bManual = true;
            Start();
        }

        public void Stop()
        {
            if (m_bStart && PlayerRole.Instance.WorkMgr != null && PlayerRole.Instance.IsMoving())
            {
                PlayerRole.Instance.MoveTo(PlayerRole.Instance.Pos);
            }
            m_bStart = false;
            m_bManual = false;
            m_BeAttacker = null;
        }

        public void StopManual()
        {
            if (m_bManual)
            {
                Stop();
            }
        }

        public void Reset()
        {
            Stop();
        }

        public void Update()
        {
            if (!m_bStart || PlayerRole.Instance.IsDead())
            {
                return;
            }
            if (PlayerRole.Instance.m_AttackActionFSM != null
                && PlayerRole.Instance.m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None)
            {
                return;
            }
            if (m_BeAttacker == null || m_BeAttacker.IsDead())
            {
                m_BeAttacker = GetAttackTarget();
                if (m_BeAttacker == null)
                {
                    return;
                }
            }
            for (int i = 0; i < m_SkillIndex.Length; ++i)
            {
                RoleSkillData skillData = RoleSkill.Instance.GetRoleSkillByIndex(m_SkillIndex[i]);
                if (skillData == null || skillData.Base == null || !RoleSkillLogic.Instance.CanAutoAttack(skillData.Id))
                {
                    continue;
                }
                float range = Mathf.Max(skillData.Base.Data.RangeMin, skillData.Base.Data.RangeMax);
                if (Mathf.Abs(m_BeAttacker.Pos.x - PlayerRole.Instance.Pos.x) > range)
                {
                    if (!PlayerRole.Instance.IsMoving())
                    {
                        float side = m_BeAttacker.Pos.x > PlayerRole.Instance.Pos.x ? -1f : 1f;
                        PlayerRole.Instance.MoveTo(new Vector3(m_BeAttacker.Pos.x + side * range * 0.8f, m_BeAttacker.Pos.y, PlayerRole.Instance.Pos.z));
                    }
                    return;
                }
                PlayerRole.Instance.SetFaceDirection(m_BeAttacker.Pos.x, PlayerRole.Instance.Pos.x);
                RoleSkillLogic.Instance.CastSkill(skillData.Id, skillData.Level);
                return;
            }
        }

        // 竞技场对手优先，否则最近的存活怪物
        private Character GetAttackTarget()
        {
            Character opponent = OfflineArena.Instance.m_PlayerMirror;
            if (opponent == null && OnlineArena.Instance.m_bInOnlineArena)
            {
                opponent = OnlineArena.Instance.GetPKPlayer();
                if (opponent == null)
                {
                    opponent = OnlineArena.Instance.GetNPCPlayer();
                }
            }
            if (opponent == null && GuildBattleArena.Instance.m_bInGuildBattleArena)
            {
                opponent = GuildBattleArena.Instance.GetPKPlayer();
            }
            if (opponent != null && !opponent.IsDead())
            {
                return opponent;
            }
            List<Monster> monsters = new List<Monster>();
            CharacterManager.Instance.GetAllMonster(ref monsters);
            Character nearest = null;
            float nearestDis = float.MaxValue;
            foreach (Monster mst in monsters)
            {
                if (mst.IsDead() || mst.IsBornState())
                {
                    continue;
                }
                float dis = Vector3.Distance(mst.Pos, PlayerRole.Instance.Pos);
                if (dis < nearestDis)
                {
                    nearestDis = dis;
                    nearest = mst;
                }
            }
            return nearest;
        }
    }
}
