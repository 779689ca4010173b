/*
 * Runs the result dialog shown after a shared boss fight. OnShow fills the fixed labels from
 * m_BasicReward and starts a staged reveal. Update then moves through ShowBasic, ShowLastHit,
 * ShowItem and None on timers of 2.5, 2 and 4 seconds kept in m_Time. A separate countdown from
 * GameConfig runs alongside the reveal and calls LeaveWorldBoss when it reaches zero. A mouse
 * press skips the current stage through CloseDlg; the close button leaves at once, and the go-on
 * button leaves only after the reveal has finished.
 */
using System;
using Game.UI.UICommon;
using UnityEngine;
using client.protocol;
using Game.Data;
using Game.Logic;

namespace Game.UI
{
    public class DlgWorldBossAward : DlgBase<DlgWorldBossAward, DlgWorldBossAwardBehaviour>
    {
        /// <summary>
        /// Time.time of the last accepted leave request. LeaveWorldBoss ignores any call that comes
        /// within 0.5 s of it, and OnShow resets it to zero.
        /// </summary>
        private float m_fClickLeaveTime;
        /// <summary>
        /// Reward for every participant. OnShow and SwitchToShowItem read it without a null check,
        /// so it must be assigned before the dialog is shown.
        /// </summary>
        public PtcG2CRes_WorldBossReward m_BasicReward;
        /// <summary>
        /// Extra reward for the final blow. When it is null, the last-hit panel is never filled and
        /// Update moves past ShowLastHit on the next frame.
        /// </summary>
        public PtcG2CRes_WorldBossReward m_LastHitReward;
        private ShowStage m_ShowStage;
        /// <summary>
        /// Seconds left in the current stage. Update clamps it at zero, which is what lets the
        /// exact == 0f checks fire.
        /// </summary>
        public float m_Time = 0f;
        /// <summary>
        /// Remaining countdown in seconds, kept as a float so it can be reduced by each frame's
        /// deltaTime.
        /// </summary>
        public float m_fCountdownTime;
        /// <summary>
        /// Whole-second value last written to the countdown label; the label is rewritten only when
        /// the rounded-up value differs from it.
        /// </summary>
        public int m_iCountdownTime = 0;

        /// <summary>
        /// Reveal stages in the order they run. None means the reveal is over, and from then on the
        /// go-on button leaves.
        /// </summary>
        public enum ShowStage
        {
            None,
            ShowBasic,
            ShowLastHit,
            ShowItem
        }

        public override string fileName
        {
            get
            {
                return "DlgWorldBossAward.UI";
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
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnClickGoOn);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }

        /// <summary>
        /// Leaves only once the last stage has ended. While rewards are still being revealed, the
        /// click does nothing but still returns true.
        /// </summary>
        public bool OnClickGoOn(IXUIButton iXUIButton)
        {
            if (m_ShowStage == ShowStage.None)
            {
                LeaveWorldBoss();
            }
            return true;
        }

        protected override void OnShow()
        {
            // Clearing the throttle time lets the first leave request of this showing go through.
            m_fClickLeaveTime = 0f;
            // The staged reward panel stays hidden until SwitchToShowLastHit or SwitchToShowItem
            // turns it on.
            uiBehaviour.m_Message2.gameObject.SetActive(false);
            if (DlgWorldBossRevive.singleton.IsVisible())
            {
                DlgWorldBossRevive.singleton.SetVisible(false);
            }
            // The basic money, gold and exp labels are filled at once, apart from the staged list
            // built later.
            uiBehaviour.m_Label_Money.SetValue(0, (int)m_BasicReward.m_dwmoney, 2f);
            uiBehaviour.m_Label_Gold.SetValue(0, (int)m_BasicReward.m_dwgold, 2f);
            uiBehaviour.m_Label_Exp.SetValue(0, (int)m_BasicReward.m_dwexp, 2f);
            if (m_BasicReward.m_bsucc)
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("WorldBoss_Challenge_Success"));
                uiBehaviour.m_light.gameObject.SetActive(true);
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("WorldBoss_Challenge_Fail"));
                uiBehaviour.m_light.gameObject.SetActive(false);
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }
            // Both names arrive as octets and are converted to strings. When the caller name is
            // empty, the caller row label is hidden.
            string DmageName = string.Empty;
            Define.GetStringFromOctets(m_BasicReward.m_strmaxDamageName, ref DmageName);
            uiBehaviour.m_Label_HighDmagePlayer.SetText(DmageName);
            string BossName = string.Empty;
            Define.GetStringFromOctets(m_BasicReward.m_strcallerName, ref BossName);
            uiBehaviour.m_Label_CallPlayer.SetText(BossName);
            if (!string.IsNullOrEmpty(BossName))
            {
                uiBehaviour.m_Label_CallPlayer1.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_Label_CallPlayer1.gameObject.SetActive(false);
            }
            if (m_BasicReward.m_bsucc)
            {
                uiBehaviour.m_Label_Ranking1.gameObject.SetActive(true);
                // Only ranks 1 to 50 are shown as a number; 0 or 51, for example, show the
                // not-ranked text. On failure the rank row is hidden and cleared.
                if (m_BasicReward.m_wplayerrank > 50 || m_BasicReward.m_wplayerrank < 1)
                {
                    uiBehaviour.m_Label_Ranking.SetText(LocalString.Instance.Get("WorldBoss_Rank_UnEnter"));
                }
                else
                {
                    uiBehaviour.m_Label_Ranking.SetText(m_BasicReward.m_wplayerrank.ToString());
                }
            }
            else
            {
                uiBehaviour.m_Label_Ranking1.gameObject.SetActive(false);
                uiBehaviour.m_Label_Ranking.SetText(string.Empty);
            }

            // The first stage lasts 2.5 s. The first label shows the configured countdown
            // truncated to whole seconds, so 10.0 shows 10.
            m_Time = 2.5f;
            m_fCountdownTime = GameConfig.Instance.WorldBossCountDownTime;
            m_iCountdownTime = (int)m_fCountdownTime;
            uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCountdownTime));

            m_ShowStage = ShowStage.ShowBasic;
        }

        public override void Update()
        {
            if (!IsVisible())
            {
                return;
            }
            if (!Prepared)
            {
                return;
            }

            // Stage checks run before the timer is reduced, so a stage switches on the frame after
            // m_Time reaches zero. Each switch method sets the next stage's duration.
            switch (m_ShowStage)
            {
                case ShowStage.ShowBasic:
                    if (m_Time == 0f)
                    {
                        SwitchToShowLastHit();
                    }
                    break;
                case ShowStage.ShowLastHit:
                    // Without a last-hit reward, this stage is left on the first frame it is seen.
                    if (m_LastHitReward == null || m_Time == 0f)
                    {
                        SwitchToShowItem();
                    }
                    break;
                case ShowStage.ShowItem:
                    if (m_Time == 0f)
                    {
                        SwitchToShowNone();
                    }
                    break;
            }

            m_Time -= Time.deltaTime;
            if (m_Time < 0f)
            {
                m_Time = 0f;
            }

            m_fCountdownTime -= Time.deltaTime;
            if (m_fCountdownTime < 0f)
            {
                m_fCountdownTime = 0f;
            }
            // Rounding up keeps the label on the starting number until a full second has passed:
            // 9.98 and 9.01 both show 10, while 8.99 shows 9.
            int fcountdownTime = (int)Math.Ceiling(m_fCountdownTime);
            if (fcountdownTime != m_iCountdownTime)
            {
                m_iCountdownTime = fcountdownTime;

                uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCountdownTime));
            }

            // Once the countdown is zero, this runs on every frame while the dialog is visible.
            // The 0.5 s throttle in LeaveWorldBoss limits how often the request is sent.
            if (m_fCountdownTime == 0f)
            {
                LeaveWorldBoss();
            }
        }

        /// <summary>
        /// Enters the last-hit stage for 2 s. When there is a last-hit reward, it shows the panel
        /// with one line for each nonzero money, gold and exp value and for each known item, then
        /// sizes the background to that line count.
        /// </summary>
        public void SwitchToShowLastHit()
        {
            m_ShowStage = ShowStage.ShowLastHit;

            if (m_LastHitReward != null)
            {
                int iMsgLineNum = 0;

                uiBehaviour.m_Message2.gameObject.SetActive(true);
                uiBehaviour.m_Label_TowerAwardInfo2.SetText(LocalString.Instance.Get("WorldBoss_LastHit_AwardInfo"));

                string msgLine = string.Empty;

                // A newline is added only when text already exists, so the text never starts or
                // ends with a line break.
                if (m_LastHitReward.m_dwmoney != 0)
                {
                    msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Money"), m_LastHitReward.m_dwmoney);
                    iMsgLineNum++;
                }
                if (m_LastHitReward.m_dwgold != 0)
                {
                    if (!string.IsNullOrEmpty(msgLine))
                    {
                        msgLine += "\n";
                    }
                    msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Gold"), m_LastHitReward.m_dwgold);
                    iMsgLineNum++;
                }
                if (m_LastHitReward.m_dwexp != 0)
                {
                    if (!string.IsNullOrEmpty(msgLine))
                    {
                        msgLine += "\n";
                    }
                    msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Exp"), m_LastHitReward.m_dwexp);
                    iMsgLineNum++;
                }
                // Items are listed only when the ID and count lists have the same length. IDs the
                // item manager doesn't know are skipped and not counted.
                if (m_LastHitReward.m_oVecvItemID.Count == m_LastHitReward.m_oVecvItemNum.Count)
                {
                    for (int i = 0; i < m_LastHitReward.m_oVecvItemID.Count; i++)
                    {
                        Item item = ItemManager.Instance.GetItem(m_LastHitReward.m_oVecvItemID[i]);
                        if (item != null)
                        {
                            if (!string.IsNullOrEmpty(msgLine))
                            {
                                msgLine += "\n";
                            }
                            msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), item.Base.ItemName, m_LastHitReward.m_oVecvItemNum[i]);
                            iMsgLineNum++;
                        }
                    }
                }

                uiBehaviour.m_Label_TowerAwardInfo.SetText(msgLine);
                // Only the y scale changes, and it comes from the line count; x and z are kept.
                // For example, money 100, exp 50 and one known item give 3 lines.
                uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale = new Vector3(uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.x, WorldBossManager.GetAwardSpriteYScale(iMsgLineNum), uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.z);
            }
            m_Time = 2f;
        }

        /// <summary>
        /// Enters the item stage for 4 s and rebuilds the panel from the basic reward, line by
        /// line, the same way the last-hit stage does.
        /// </summary>
        public void SwitchToShowItem()
        {
            int iMsgLineNum = 0;

            uiBehaviour.m_Message2.gameObject.SetActive(true);
            // The rank header is used only for a success with a rank from 1 to 50; every other
            // case gets the basic header.
            if (!m_BasicReward.m_bsucc || m_BasicReward.m_wplayerrank > 50 || m_BasicReward.m_wplayerrank < 1)
            {
                uiBehaviour.m_Label_TowerAwardInfo2.SetText(LocalString.Instance.Get("WorldBoss_Basic_AwardInfo"));
            }
            else
            {
                uiBehaviour.m_Label_TowerAwardInfo2.SetText(LocalString.Instance.Get("WorldBoss_Rank_AwardInfo"));
            }

            string msgLine = string.Empty;

            if (m_BasicReward.m_dwmoney != 0)
            {
                msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Money"), m_BasicReward.m_dwmoney);
                iMsgLineNum++;
            }
            if (m_BasicReward.m_dwgold != 0)
            {
                if (!string.IsNullOrEmpty(msgLine))
                {
                    msgLine += "\n";
                }
                msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Gold"), m_BasicReward.m_dwgold);
                iMsgLineNum++;
            }
            if (m_BasicReward.m_dwexp != 0)
            {
                if (!string.IsNullOrEmpty(msgLine))
                {
                    msgLine += "\n";
                }
                msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), LocalString.Instance.Get("LocalName_Attr_Exp"), m_BasicReward.m_dwexp);
                iMsgLineNum++;
            }
            if (m_BasicReward.m_oVecvItemID.Count == m_BasicReward.m_oVecvItemNum.Count)
            {
                for (int i = 0; i < m_BasicReward.m_oVecvItemID.Count; i++)
                {
                    Item item = ItemManager.Instance.GetItem(m_BasicReward.m_oVecvItemID[i]);
                    if (item != null)
                    {
                        if (!string.IsNullOrEmpty(msgLine))
                        {
                            msgLine += "\n";
                        }
                        msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), item.Base.ItemName, m_BasicReward.m_oVecvItemNum[i]);
                        iMsgLineNum++;
                    }
                }
            }

            uiBehaviour.m_Label_TowerAwardInfo.SetText(msgLine);
            uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale = new Vector3(uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.x, WorldBossManager.GetAwardSpriteYScale(iMsgLineNum), uiBehaviour.m_SlicedSprite_BG.gameObject.transform.localScale.z);

            m_Time = 4f;
            m_ShowStage = ShowStage.ShowItem;
        }

        /// <summary>
        /// Ends the reveal and hides the panel; after this, the go-on button leaves.
        /// </summary>
        public void SwitchToShowNone()
        {
            m_ShowStage = ShowStage.None;
            uiBehaviour.m_Message2.gameObject.SetActive(false);
        }

        /// <summary>
        /// Leaves at any stage, limited only by the 0.5 s throttle.
        /// </summary>
        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            LeaveWorldBoss();
            return true;
        }

        /// <summary>
        /// Advances one stage early, as if the stage timer had run out. In None it does nothing.
        /// </summary>
        public void CloseDlg()
        {
            switch (m_ShowStage)
            {
                case ShowStage.ShowBasic:
                    SwitchToShowLastHit();
                    break;
                case ShowStage.ShowLastHit:
                    SwitchToShowItem();
                    break;
                case ShowStage.ShowItem:
                    SwitchToShowNone();
                    break;
            }
        }

        /// <summary>
        /// Forwards a press to CloseDlg only while the dialog is visible and prepared, the same
        /// guards Update uses.
        /// </summary>
        public void ProcessMousePress()
        {
            if (!IsVisible())
            {
                return;
            }
            if (!Prepared)
            {
                return;
            }

            CloseDlg();
        }

        /// <summary>
        /// Sends the leave request and then clears both rewards. A call within 0.5 s of the
        /// previous accepted call returns without doing anything.
        /// </summary>
        public void LeaveWorldBoss()
        {
            if (Time.time - m_fClickLeaveTime < 0.5f)
            {
                return;
            }
            m_fClickLeaveTime = Time.time;

            WorldBossManager.Instance.SendMsgReqLeaveWorldBoss();
            m_LastHitReward = null;
            m_BasicReward = null;
        }
    }
}
