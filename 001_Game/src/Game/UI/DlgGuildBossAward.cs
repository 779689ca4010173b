/*
 * Shows the result of a guild boss fight from a stored server notice: a win shows damage, rank and
 * the top damage dealer, and a loss shows the defeat label, each with its voice effect. After a
 * two-second countdown in Update, the reward list pops up for four seconds and then hides, and a
 * mouse press skips the wait. ShowResult must store the notice before the dialog opens. The leave
 * button asks the server to leave and ignores repeat clicks within half a second.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game.Logic;
using GameCommon;
using Game.Common;
using Game.Data;
using client.protocol;
using Game.Entity;

namespace Game.UI
{
    public class DlgGuildBossAward : DlgBase<DlgGuildBossAward, DlgGuildBossAwardBehaviour>
    {        
        public override string fileName 
        {
            get
            {
                return "DlgGuildBossAward.UI";
            }
        }
        
        public override void Init()
        {

        }
        public override void Reset()
        {

        }

        #region 
        /// <summary>
        /// The notice from the last ShowResult call; OnShow and ShowAward read all their values
        /// from it.
        /// </summary>
        client.protocol.PtcG2CNtf_GuildBossReward m_BossRewardMsg;
        /// <summary>
        /// Seconds left in the current phase, counted down in Update and clamped at exactly 0.
        /// </summary>
        float m_Time;
        /// <summary>
        /// True while waiting to pop up the rewards, false once they are shown and waiting to be
        /// hidden.
        /// </summary>
        bool   NeedShowAward;

        #endregion        

        #region 重载
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonLeave);
        }

        protected override void OnShow()
        {
            // Clears the leave-click time so the first click after reopening is not taken as a
            // repeat.
            m_fClickLeaveTime = 0;

            if (m_BossRewardMsg.m_bSucc)
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("GuildBoss_Result_Success"));
                uiBehaviour.m_Group_Win.gameObject.SetActive(true);
                uiBehaviour.m_Label_Defeat.gameObject.SetActive(false);
                uiBehaviour.m_Label_DamageNum.SetText(m_BossRewardMsg.m_dwMyDamage.ToString());
                // A rank of 0 shows the localized unranked text instead of a number.
                if (m_BossRewardMsg.m_wMyRank >= 1)
                {
                    uiBehaviour.m_Label_Ranking.SetText(m_BossRewardMsg.m_wMyRank.ToString());
                }
                else
                {
                    uiBehaviour.m_Label_Ranking.SetText(LocalString.Instance.Get("WorldBoss_Rank_UnEnter"));
                }
                string name = string.Empty;
                // The top damage dealer's name arrives as octets and is converted into a string
                // before display.
                Define.GetStringFromOctets(m_BossRewardMsg.m_strMaxDamageName, ref name);
                uiBehaviour.m_Label_HighDmagePlayer.SetText(name);
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("GuildBoss_Result_Fail"));
                uiBehaviour.m_Group_Win.gameObject.SetActive(false);
                uiBehaviour.m_Label_Defeat.gameObject.SetActive(true);
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }

            // The reward panel starts hidden, and a two-second wait begins before it is shown.
            uiBehaviour.m_Message2.SetVisible(false);
            m_Time = 2.0f;
            NeedShowAward = true;
        }

        /// <summary>
        /// Each frame, the timer is checked before it is decreased. For example, 2.0 seconds counts
        /// down, is clamped to 0, and on the following frame ShowAward runs and sets the timer to
        /// 4. When those 4 seconds reach 0, HideAward runs on every later frame, which only has an
        /// effect while the panel is visible.
        /// </summary>
        public override void Update()
        {
            if (IsVisible() && Prepared)
            {
                // The exact comparison with 0 works only because the clamp below stores exactly 0.
                if (0 == m_Time && NeedShowAward)
                {
                    ShowAward();
                }
                if (0 == m_Time && (!NeedShowAward))
                {
                    HideAward();
                }
                m_Time -= Time.deltaTime;
                if (m_Time < 0)
                {
                    m_Time = 0;
                }
            }
        }

        #endregion

        #region 操作
        /// <summary>
        /// Skips the wait: a press before the rewards are shown shows them at once and restarts the
        /// four-second timer, and a later press hides them.
        /// </summary>
        public void ProcessMousePress()
        {
            if (IsVisible() && Prepared)
            {
                if (NeedShowAward)
                {
                    ShowAward();
                }
                else
                {
                    HideAward();
                }
            }
        }

        /// <summary>
        /// Builds one line per nonzero reward, in the order medal, coins, gold, PK points and item,
        /// and counts the lines to size the background.
        /// </summary>
        public void ShowAward()
        {
            NeedShowAward = false;
            m_Time = 4;

            int nAwardNum = 0;
            string szContent = string.Empty;

            //荣誉
            if (m_BossRewardMsg.m_dwMedal != 0)
            {
                szContent = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), LocalString.Instance.Get("LocalName_Attr_GuildMedal"), m_BossRewardMsg.m_dwMedal);
                nAwardNum++;
            }

            // A newline is added only when text already exists, so lines are separated without a
            // leading break. For example, medal 50 and gold 10 give two lines and a count of 2.
            if (m_BossRewardMsg.m_dwMoney != 0)
            {            
                if(!string.IsNullOrEmpty(szContent))
                {
                    szContent += "\n";
                }
                szContent += string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), LocalString.Instance.Get("LocalName_Attr_Money"), m_BossRewardMsg.m_dwMoney);
                nAwardNum++;
            }

            if (m_BossRewardMsg.m_dwGold != 0)
            {
                if(!string.IsNullOrEmpty(szContent))
                {
                    szContent += "\n";
                }
                szContent += string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), LocalString.Instance.Get("LocalName_Attr_Gold"), m_BossRewardMsg.m_dwGold);
                
                nAwardNum++;
            }

            if (m_BossRewardMsg.m_dwPkPoint != 0)
            {
                if(!string.IsNullOrEmpty(szContent))
                {
                    szContent += "\n";
                }
                szContent += string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), LocalString.Instance.Get("LocalName_Attr_PKPoint"), m_BossRewardMsg.m_dwPkPoint);
                nAwardNum++;
            }
            
            // The item line needs a nonzero id, a nonzero count and an item found by ItemManager;
            // otherwise it is neither shown nor counted.
            if (m_BossRewardMsg.m_dwItemID != 0 && m_BossRewardMsg.m_dwItemNum != 0)
            {
                Item item = ItemManager.Instance.GetItem(m_BossRewardMsg.m_dwItemID);
                if (item != null)
                {
                    if(!string.IsNullOrEmpty(szContent))
                    {
                        szContent += "\n";
                    }
                    szContent += string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), item.Base.ItemName, m_BossRewardMsg.m_dwItemNum);

                    nAwardNum++;
                }
            }
            
            uiBehaviour.m_Message2.SetVisible(true);
            uiBehaviour.m_Label_TowerAwardInfo.SetText(szContent);
            // Only the y scale changes, taken from the line count; x and z keep their current
            // values.
            uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale = new Vector3(uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.x, WorldBossManager.GetAwardSpriteYScale(nAwardNum), uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.z);
        }
        
        /// <summary>
        /// Hides the reward panel only when it is visible, so calling it on every frame is
        /// harmless.
        /// </summary>
        public void HideAward()
        {
            if (uiBehaviour.m_Message2.IsVisible())
            {
                uiBehaviour.m_Message2.SetVisible(false);
            }
        }
        #endregion

        #region 消息
        /// <summary>
        /// The notice is stored before the dialog is made visible because OnShow reads it.
        /// </summary>
        public void ShowResult(client.protocol.PtcG2CNtf_GuildBossReward msg)
        {
            m_BossRewardMsg = msg;
            SetVisible(true);
        }

        /// <summary>
        /// Time.time of the last accepted leave click, used to drop rapid repeats.
        /// </summary>
        float m_fClickLeaveTime = 0;

        public bool OnClickButtonLeave(IXUIButton iXUIButton)
        {
            float currTime = Time.time;

            // A click at 10.0 s sends the request, a click at 10.3 s is ignored, and a click at
            // 10.6 s sends it again.
            if (currTime - m_fClickLeaveTime < 0.5f)
            {
                return true;
            }

            m_fClickLeaveTime = currTime;

            GuildBossManager.Instance.SendMsgReqLeaveGuildBoss();      

            return true;
        }        
        #endregion
    }
}
