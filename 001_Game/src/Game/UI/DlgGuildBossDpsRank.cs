/*
 * Shows the guild boss damage ranking on the world-boss rank layout. Each damage notification
 * passed to UpdateCurrentInfo refreshes the player's own damage, the ranked rows and the local
 * boss HP, and stamps the receive time. Update watches that stamp and flags GuildBossManager for
 * reconnect when notifications stop during a boss fight. The auto-fight button toggles fight state
 * through SetAutoFight and relabels itself. OnShow clears every label and the stamp, so the
 * watchdog stays idle until the first notification arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using client.protocol;
using Game.UI.UICommon;
using Game.Data;
using Game.Global.Define;
using Game.Logic;
using Game.Common;

namespace Game.UI
{
    /// <summary>
    /// Dialog DlgGuildBossDpsRank
    /// </summary>
    public class DlgGuildBossDpsRank : DlgBase<DlgGuildBossDpsRank, DlgWorldBossDpsRankBehaviour>
    {
        /// <summary>
        /// Returns the world-boss rank resource, so this dialog shares that layout and its
        /// behaviour class.
        /// </summary>
        public override string fileName
        {
            get
            {
                return "DlgWorldBossDpsRank.UI";
            }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Auto.RegisterClickEventHandler(OnClickAutoFight);
        }

        /// <summary>
        /// Time.time of the latest damage notification; zero means none has arrived since OnShow,
        /// which keeps the watchdog in Update switched off.
        /// </summary>
        private float m_fLastRecvTime = 0f;
        public override void Update()
        {
            if (!this.IsVisible())
                return;
            if (!Prepared)
                return;
            if( 0 != m_fLastRecvTime )
            {
                // Example: the last message came at 10.0 s; at 14.0 s the flag is set and the
                // stamp moves to 14.0. While messages stay absent, the flag is set again every 4 s
                // rather than every frame.
                if (Time.time - m_fLastRecvTime >= 4f)
                {
                    if (GuildBossManager.Instance.m_bInGuildBoss)
                        GuildBossManager.Instance.m_bNeedReconnect = true;
                    m_fLastRecvTime = Time.time;
                }
            }
        }

        protected override void OnShow()
        {
            m_fLastRecvTime = 0f;
            uiBehaviour.m_Label_InfoMe.SetText("");
            uiBehaviour.m_Label_RemainingTime.SetText(string.Empty);
            for (int i = 0; i < this.uiBehaviour.m_Label_List.Count; i++)
            {
                IXUIListItem item = this.uiBehaviour.m_Label_List.GetItemByIndex(i);
                item.SetText("Label_Name", string.Empty);
                item.SetText("Label_Dmage", string.Empty);
            }
            this.uiBehaviour.m_Button_Auto.SetCaption(LocalString.Instance.Get("WorldBoss_Button_AutoFight"));
        }

        /// <summary>
        /// 更新自身信息
        /// </summary>
        public void UpdateCurrentInfo(PtcG2CNtf_GuildBossDamage msg)
        {
            if (!IsVisible() || !Prepared)
                return;

            m_fLastRecvTime = Time.time;

            List<Monster> monsters = new List<Monster>();
            CharacterManager.Instance.GetAllMonster(ref monsters);
            foreach (var monster in monsters)
            {
                // Only the first boss found is updated, and its HP is only ever lowered. Local 900
                // with message 800 gives 800; local 500 with message 800 keeps 500.
                if (monster.IsBoss)
                {
                    if(monster.Hp < msg.m_dwbossHP)
                        break;
                    monster.Hp = msg.m_dwbossHP;
                    break;
                }
            }
            monsters = null;

            // The raw damage is divided by 10 before formatting, so 1234 is shown through
            // WorldBoss_MyHit as 123.4.
            float fDamage = msg.m_dwplayerdamage / 10f;
            this.uiBehaviour.m_Label_InfoMe.SetText(String.Format(LocalString.Instance.Get("WorldBoss_MyHit"), fDamage));

            // Rows are filled in message order with a 1-based rank prefix. Rows past the message's
            // entries are blanked, and entries past the row count are not shown.
            for (int i = 0; i < this.uiBehaviour.m_Label_List.Count; i++)
            {
                IXUIListItem item = this.uiBehaviour.m_Label_List.GetItemByIndex(i);
                if (i < msg.m_oVecdamage.Count)
                {
                    string strName = String.Empty;
                    Define.GetStringFromOctets(msg.m_oVecdamage[i].m_strName, ref strName);
                    item.SetText("Label_Name", String.Format("{0}.{1}", (i + 1), strName));
                    item.SetText("Label_Dmage", String.Format(LocalString.Instance.Get("WorldBoss_PlayerHit"), msg.m_oVecdamage[i].m_llDamage));
                }
                else
                {
                    item.SetText("Label_Name", string.Empty);
                    item.SetText("Label_Dmage", string.Empty);
                }
            }
        }

        /// <summary>
        /// 自动战斗
        /// </summary>
        public bool OnClickAutoFight(IXUIButton iXUIButton)
        {
            // Toggles from FightAssistant's actual state, not from the button caption.
            this.SetAutoFight(!FightAssistant.Instance.m_bStart);
            return true;
        }

        /// <summary>
        /// 设置自动战斗
        /// </summary>
        public void SetAutoFight(bool bAuto)
        {
            // The caption names the action the next click will take.
            if (bAuto)
            {
                this.uiBehaviour.m_Button_Auto.SetCaption(LocalString.Instance.Get("WorldBoss_Button_CancelAutoFight"));
            }
            else
            {
                this.uiBehaviour.m_Button_Auto.SetCaption(LocalString.Instance.Get("WorldBoss_Button_AutoFight"));
            }
            GuildBossManager.Instance.SetAutoFight(bAuto);
        }
    }
}
