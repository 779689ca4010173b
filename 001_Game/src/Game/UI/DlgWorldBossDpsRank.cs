/*
 * The world boss damage ranking: each damage notice lowers the boss's local HP to the server's
 * value and shows the player's damage and the ranking rows. The auto-fight button toggles the
 * world boss auto fight; its caption names the next action.
 */
using System;
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
	public class DlgWorldBossDpsRank : DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>
	{
		public override string fileName { get { return "dlgworldbossdpsrank.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Auto.RegisterClickEventHandler(OnClickAutoFight);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Label_InfoMe.SetText(string.Empty);
			uiBehaviour.m_Label_RemainingTime.SetText(string.Empty);
			Fill(new List<ClientBossDamage>());
			uiBehaviour.m_Button_Auto.SetCaption(LocalString.Instance.Get("WorldBoss_Button_AutoFight"));
		}

		public void UpdateCurrentInfo(PtcG2CRes_WorldBossDamage msg)
		{
			ShowDamage(msg.m_dwplayerdamage, msg.m_dwbossHP, msg.m_oVecdamage);
		}

		public void UpdateCurrentInfo(PtcG2CNtf_GuildBossDamage msg)
		{
			ShowDamage(msg.m_dwplayerdamage, msg.m_dwbossHP, msg.m_oVecdamage);
		}

		private void ShowDamage(uint playerDamage, uint bossHP, List<ClientBossDamage> damages)
		{
			if (!IsVisible() || !Prepared)
			{
				return;
			}
			List<Monster> monsters = new List<Monster>();
			CharacterManager.Instance.GetAllMonster(ref monsters);
			foreach (Monster monster in monsters)
			{
				if (monster.IsBoss)
				{
					if (monster.Hp > bossHP)
					{
						monster.Hp = bossHP;
					}
					break;
				}
			}
			uiBehaviour.m_Label_InfoMe.SetText(String.Format(LocalString.Instance.Get("WorldBoss_MyHit"), playerDamage / 10f));
			Fill(damages);
		}

		private void Fill(List<ClientBossDamage> damages)
		{
			// A list without its layout's rows gets one for each fighter ranked.
			while (uiBehaviour.m_Label_List.Count < damages.Count)
			{
				uiBehaviour.m_Label_List.AddListItem();
			}
			for (int i = 0; i < uiBehaviour.m_Label_List.Count; i++)
			{
				IXUIListItem item = uiBehaviour.m_Label_List.GetItemByIndex(i);
				if (i < damages.Count)
				{
					item.SetText("Label_Name", String.Format("{0}.{1}", i + 1, Game.Data.Define.GetStringFromOctets(damages[i].m_strName)));
					item.SetText("Label_Dmage", String.Format(LocalString.Instance.Get("WorldBoss_PlayerHit"), damages[i].m_llDamage));
				}
				else
				{
					item.SetText("Label_Name", string.Empty);
					item.SetText("Label_Dmage", string.Empty);
				}
			}
		}

		private bool OnClickAutoFight(IXUIButton button)
		{
			bool bAuto = !FightAssistant.Instance.m_bStart;
			uiBehaviour.m_Button_Auto.SetCaption(LocalString.Instance.Get(bAuto ? "WorldBoss_Button_CancelAutoFight" : "WorldBoss_Button_AutoFight"));
			WorldBossManager.Instance.SetAutoFight(bAuto);
			return true;
		}
	}
}
