/*
 * Drives a computer-controlled copy of a player. SetFightProperty loads its stats, normal and
 * transformed skill lists, and passive skills from a server fight record. Once InitializeFSM
 * creates the mirror state machine, Update ticks that machine and every skill cooldown each frame.
 * The machine picks skills through GetAttackSkill and fires them with UseSkill. CheckChangeToDevil
 * switches to the transformed form on a full magic value, ChangeBackFromDevil switches back when
 * it runs out, and ReleaseFSM stops the fighting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Common;

namespace Game
{
	class PlayerMirror : Player
	{
		#region member func
		/// <summary>
		/// Both skill lists are rebuilt on each call. A group with level 0 is skipped, and a skill
		/// is added only when its data exists; its CDTime is scaled by 0.001, so 1500 gives a
		/// RealCD of 1.5.
		/// </summary>
		public void SetFightProperty(client.protocol.FightProperty property)
		{
			m_FightProperty = property;
			SetAttr(0, property.m_dwHP);
			SetAttr(1, property.m_dwAttack);
			SetAttr(2, property.m_dwBreak);
			SetAttr(3, property.m_dwDef);
			SetAttr(4, property.m_dwHitOdds);
			SetAttr(5, property.m_dwDodge);
			SetAttr(6, property.m_dwCrit);
			SetAttr(7, property.m_dwCritSub);
			SetAttr(8, property.m_dwFightPower);
			ResetPlayerKeyValue();

			//关键数值
			HurtAttack = (int)property.m_dwAttack;				//攻击力
			HurtDefense = (int)property.m_dwDef;				//防御力
			HurtDestroy = (int)property.m_dwBreak;				//破防
			HurtDodge = (int)property.m_dwDodge;				//闪避值
			HurtHit = (int)property.m_dwHitOdds;					//命中值
			HurtMaxHP = (int)property.m_dwHP;					//生命值
			HurtCriticalOdds = (int)property.m_dwCrit;			//暴击值
			HurtCriticalOddsSub = (int)property.m_dwCritSub;		//减暴击值
			m_NormalSkillList.Clear();
			m_DevilSkillList.Clear();

			//技能列表
			foreach (var oneGroup in property.m_oVecGroupData)
			{
				if (oneGroup.m_btlevel == 0)
				{
					continue;
				}
				DataLearnskill dataLearnSkill = RoleSkill.Instance.GetLearnSkill(Profession, oneGroup.m_btGroupID, oneGroup.m_btlevel);
				if (dataLearnSkill != null)
				{
					if (dataLearnSkill.StartSkill_Normal != 0)
					{
						RoleSkillData normalSkillData = new RoleSkillData();
						normalSkillData.Id = dataLearnSkill.StartSkill_Normal;
						normalSkillData.Level = oneGroup.m_btlevel;
						Skill skill = SkillManager.Instance.GetSkill(normalSkillData.Id, normalSkillData.Level);
						if (skill != null)
						{
							normalSkillData.RealCD = skill.Data.CDTime * 0.001f;
							m_NormalSkillList.Add(normalSkillData);
						}
					}
					if (dataLearnSkill.StartSkill_Devil != 0)
					{
						RoleSkillData devilSkillData = new RoleSkillData();
						devilSkillData.Id = dataLearnSkill.StartSkill_Devil;
						devilSkillData.Level = oneGroup.m_btlevel;
						Skill skill = SkillManager.Instance.GetSkill(devilSkillData.Id, devilSkillData.Level);
						if (skill != null)
						{
							devilSkillData.RealCD = skill.Data.CDTime * 0.001f;
							m_DevilSkillList.Add(devilSkillData);
						}
					}
				}
			}
			// Only passive skills are learned here; active ones come from the group data above.
			foreach (var oneSkill in property.m_oVecClientSkillData)
			{
				if (!oneSkill.m_bIsPassive)
				{
					continue;
				}
				LearnPassiveSkillLocal(oneSkill.m_wSkillID, oneSkill.m_btlevel);
			}
		}
		#endregion

		protected override void OnObjectLoaded()
		{
			base.OnObjectLoaded();

			// Shows the name and hides the HP bar, then turns the mirror to face the local player
			// by comparing x positions.
			ShowHp = false;
			ShowName = true;
			MyDebuger.Log("PlayerMirror Name:" + Name);

			//转向角色.
			SetFaceDirection(PlayerRole.Instance.Pos.x, Pos.x);
		}

		public override void Update()
		{
			base.Update();

			if (m_PlayerMirrorFSM != null)
			{
				m_PlayerMirrorFSM.Update();
			}

			foreach (var oneData in m_NormalSkillList)
			{
				oneData.Update();
			}

			foreach(var oneData in m_DevilSkillList)
			{
				oneData.Update();
			}

			// ChangeBackFromDevil returns early while an attack is running, so this check repeats
			// each frame until the attack ends.
			if (m_BeDevil)
			{
				if (MagicValue <= 0)
				{
					ChangeBackFromDevil();
				}
			}
		}	

		#region change devil avatar
		public void ChangeToDevil()
		{
			RefreshDevil(true);
			ChangeDevilAvatar(10002);
			ChangeDevilMoveSpeed();
			m_BeDevil = true;

			if (m_PlayerMirrorFSM != null)
			{
				m_PlayerMirrorFSM.SwitchToPrepareState();
			}
		}

		/// <summary>
		/// Transforms only when alive, not already transformed, with both action machines idle or
		/// absent, and with MagicValue at least 1000; at 999 nothing happens.
		/// </summary>
		public void CheckChangeToDevil()
		{
			if (IsDead())
			{
				return;
			}
			if (m_BeDevil)
			{
				return;
			}
			if (m_AttackActionFSM != null &&
                m_AttackActionFSM.m_currentState != (int)AttackActionFSM.FSMState.Idle)
			{
				return;
			}
			if (m_BeAttackedActionFSM != null &&
                m_BeAttackedActionFSM.m_currentState != (int)BeAttackedActionFSM.FSMState.None)
			{
				return;
			}
			if (MagicValue < 1000)
			{
				return;
			}
			ChangeToDevil();
		}

		public void ChangeBackFromDevil()
		{
			if (m_AttackActionFSM != null &&
                m_AttackActionFSM.m_currentState != (int)AttackActionFSM.FSMState.Idle)
			{
				return;
			}
			RefreshDevil(false);
			// With a dress set, that dress is restored; otherwise the dress is turned off and the
			// armour avatar is put back.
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
			// Zeroing MagicValue means a new full charge is needed before CheckChangeToDevil
			// transforms again.
			MagicValue = 0;
			m_BeDevil = false;
			// Not restarted while being hit or dead, so those states keep control.
			if (m_PlayerMirrorFSM != null &&
				m_PlayerMirrorFSM.m_currentState != PlayerMirrorFSM.FSMState.BeAttacked &&
				m_PlayerMirrorFSM.m_currentState != PlayerMirrorFSM.FSMState.Dead)
			{
				m_PlayerMirrorFSM.SwitchToPrepareState();
			}
		}
		#endregion
		#region skill func
		/// <summary>
		/// Scans the current form's list from the end, so the last-added ready skill is preferred;
		/// returns null when none is ready.
		/// </summary>
		public RoleSkillData GetAttackSkill()
		{
			if (m_BeDevil)
			{
				for (int index = m_DevilSkillList.Count - 1; index >= 0; index--)
				{
					if (m_DevilSkillList[index].IsReady())
					{
						return m_DevilSkillList[index];
					}
				}
			}
			else
			{
				for (int index = m_NormalSkillList.Count - 1; index >= 0; index--)
				{
					if (m_NormalSkillList[index].IsReady())
					{
						return m_NormalSkillList[index];
					}
				}
			}
			return null;
		}
		#endregion
		#region member functions
		public void InitializeFSM()
		{
			m_PlayerMirrorFSM = new PlayerMirrorFSM(this);
			m_PlayerMirrorFSM.Start();
		}


		public bool IsFighting()
		{
			// Fighting means the mirror state machine exists. ReleaseFSM clears it, which also
			// stops Update from ticking it.
			return m_PlayerMirrorFSM != null ? true : false;
		}

		public void ReleaseFSM()
		{
			m_PlayerMirrorFSM = null;
		}

		public void UseSkill(RoleSkillData skillData)
		{
			if (IsDead())
			{
				return;
			}
			Skill theSkill = skillData.Base;
			if (theSkill != null && m_AttackActionFSM != null)
			{
				// The cooldown starts before the attack action. When the skill has no data or
				// there is no attack machine, neither happens.
				skillData.BeginCD();
				m_AttackActionFSM.SetAttackAction(theSkill.Data.Action, theSkill.Data.SkillID, theSkill.Data.Level);
				m_AttackActionFSM.Start();
			}
		}
		#endregion
		public override void NotifyAfterAttack()
		{
			base.NotifyAfterAttack();
			if (m_PlayerMirrorFSM != null)
			{
				m_PlayerMirrorFSM.NotifyAfterAttack();
			}
		}

		private PlayerMirrorFSM		m_PlayerMirrorFSM;
		private client.protocol.FightProperty m_FightProperty;
		private List<RoleSkillData>		m_NormalSkillList = new List<RoleSkillData>();
		private List<RoleSkillData>		m_DevilSkillList = new List<RoleSkillData>();
	}
}
