/*
 * Runs the two offline-arena dialogs. The main screen shows the player's rank, points, power,
 * grade progress, challenges left and cooldown, and it fills the opponent list from
 * OfflineArena.Instance.m_MatchInfoList. Clicking a list entry passes that entry's ClientMatchInfo
 * to the versus dialog's ShowInfo, which refuses to open while the player is in a team, has no
 * challenges left or is still cooling down. Confirming in the versus dialog copies the chosen
 * match onto OfflineArena and sends the enter request. Both dialogs read shared state from
 * OfflineArena.Instance, and the main screen sets its m_bShowArena flag while shown and clears it
 * on close.
 */
using client.protocol;
using Engine;
using Engine.Utility;
using Game.Logic;
using UnityEngine;
using Game.UI.UICommon;
using Game.Data;
using Game.Script.RuntimeTest;

namespace Game.UI
{
    /// <summary>
    /// Confirmation panel that puts the player beside one chosen opponent before a challenge is
    /// sent.
    /// </summary>
    public class DlgArenaVs : DlgBase<DlgArenaVs, DlgArenaVsBehaviour>
    {
        public override string fileName
        {
            get { return "DlgArenaVs.UI"; }
        }

        /// <summary>
        /// Set only by ShowInfo, and read by OnShow and the challenge button, so the panel must be
        /// opened through ShowInfo rather than by calling SetVisible directly.
        /// </summary>
        private ClientMatchInfo m_MatchInfo;
        /// <summary>
        /// Time of the last accepted challenge click, used to drop repeated clicks.
        /// </summary>
        private float m_fLastClickTime = 0f;

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Challenge.RegisterClickEventHandler(OnClickButtonChallenge);
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnClickButtonCancel);
        }

        /// <summary>
        /// The left side is filled from PlayerRole and the player's own arena rank, and the right
        /// side from m_MatchInfo.
        /// </summary>
        protected override void OnShow()
        {
            uiBehaviour.m_Label_Name.SetText(PlayerRole.Instance.Name);
            uiBehaviour.m_Label_Power.SetText(PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower).ToString());
            uiBehaviour.m_Text_Head.SetTexture(Define.PlayerHead[PlayerRole.Instance.Profession]);
            uiBehaviour.m_Label_Rank.SetText(OfflineArena.GetRankString(OfflineArena.Instance.m_iMyRank));

            string strName = string.Empty;
            // The opponent's name is held as octets and converted to a string before display.
            Define.GetStringFromOctets(m_MatchInfo.m_strRoleName, ref strName);
            uiBehaviour.m_Label_Name1.SetText(strName);
            // NPC opponents show the literal text "NPC" in place of a rank.
            if (m_MatchInfo.m_bisNPC)
            {
                uiBehaviour.m_Label_Rank1.SetText("NPC");
            }
            else
            {
                uiBehaviour.m_Label_Rank1.SetText(OfflineArena.GetRankString(m_MatchInfo.m_wRank));
            }
            uiBehaviour.m_Text_Head1.SetTexture(Define.PlayerHead[m_MatchInfo.m_btProfession]);
            uiBehaviour.m_Label_Power1.SetText(m_MatchInfo.m_dwFightPower.ToString());
        }

        /// <summary>
        /// The checks run in order, and the first one that fails shows a floating message and
        /// returns without storing matchInfo or opening the panel.
        /// </summary>
        public void ShowInfo(ClientMatchInfo matchInfo)
        {
            if (Team.Instnace.InTeam)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_InTeam"));
                return;
            }

            if (OfflineArena.Instance.CountLeft <= 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_No_Challenge_Count"));
                return;
            }

            // The cooldown is m_leftChallengeTime seconds counted from m_lastRecvTime. For
            // example, with data received at Time.time 100 and 30 seconds left, a click at 120
            // gives 20 < 30 and is refused, while a click at 130 passes.
            if (Time.time - OfflineArena.Instance.m_lastRecvTime < OfflineArena.Instance.m_leftChallengeTime)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_InCD"));
                return;
            }
            
            // Stored before SetVisible so that OnShow reads the new opponent.
            m_MatchInfo = matchInfo;
            SetVisible(true);
        }

        public bool OnClickButtonChallenge(IXUIButton iXUIButton)
        {
            // Clicks within 0.5 seconds of the last accepted one are ignored but still reported as
            // handled.
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }
            m_fLastClickTime = Time.time;
            // The opponent is saved on OfflineArena before the request goes out, and the panel
            // closes at once without waiting for a reply.
            OfflineArena.Instance.m_MatchInfo = m_MatchInfo;
            OfflineArena.Instance.SendMsgReqEnterArena(m_MatchInfo.m_bisNPC, m_MatchInfo.m_dwRoleID);
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonCancel(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
    }

    /// <summary>
    /// Main arena screen that shows the player's standing and the current opponent list.
    /// </summary>
    public class DlgArena : DlgBase<DlgArena, DlgArenaBehaviour>
    {
        public override string fileName
        {
            get { return "DlgArena.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets the five matches OfflineArena fills.
            for (int i = uiBehaviour.m_List_Ranking.Count; i < 5; i++) uiBehaviour.m_List_Ranking.AddListItem();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Riankng.RegisterClickEventHandler(OnClickButtonRanking);
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
            uiBehaviour.m_Button_Result.RegisterClickEventHandler(OnClickButtonResult);
            uiBehaviour.m_Button_Add.RegisterClickEventHandler(OnClickButtonAdd);
            uiBehaviour.m_Button_Rule.RegisterClickEventHandler(OnClickButtonRule);
            uiBehaviour.m_Button_Change.RegisterClickEventHandler(OnClickButtonChange);
            uiBehaviour.m_List_Ranking.RegisterListOnClickEventHandler(OnClickRankingList);
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Does nothing unless the dialog is both shown and prepared, so calling it twice or before
        /// load is harmless.
        /// </summary>
        public void CloseDlg()
        {
            if (IsVisible() && Prepared)
            {
                NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyOfflineArena);
                OfflineArena.Instance.m_bShowArena = false;
                SetVisible(false);
            }
        }

        /// <summary>
        /// Setting m_iLeftTime to -1 forces SetCDInfo to rewrite the cooldown label even when the
        /// remaining seconds match the last shown value.
        /// </summary>
        protected override void OnShow()
        {
            uiBehaviour.m_List_Ranking.SetSelectedIndex(-1);
            RefreshMyInfo();
            RefreshMatchList();
            m_iLeftTime = -1;
            OfflineArena.Instance.m_bShowArena = true;
            SetCDInfo();
        }

        /// <summary>
        /// SetCDInfo runs every frame until the remaining time reaches 0, and after that it stops
        /// until the next OnShow resets m_iLeftTime.
        /// </summary>
        public override void Update()
        {
            if (m_iLeftTime != 0)
            {
                SetCDInfo();
            }
        }

        public void RefreshMyInfo()
        {
            if (IsVisible() && Prepared)
            {
                string strRank = string.Empty;
                // A rank of zero or below is shown as the localized not-entered text.
                if (OfflineArena.Instance.m_iMyRank <= 0)
                {
                    strRank = LocalString.Instance.Get("OfflineArena_Rank_UnEnter");
                }
                else
                {
                    strRank = OfflineArena.Instance.m_iMyRank.ToString();
                }
                
                uiBehaviour.m_Label_Ranking.SetText(strRank);
                uiBehaviour.m_Label_PkNum.SetText(OfflineArena.Instance.m_iMyPkPoint.ToString());
                uiBehaviour.m_Label_PowerMe.SetText(PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower).ToString());
                uiBehaviour.m_Label_Challenges.SetText(string.Format(LocalString.Instance.Get("OfflineArena_Left_Challenge_Count"), OfflineArena.Instance.CountLeft));

                int iGrade = 0;
                int iIndex = 0;
                int iDeltaScore = 0;
                string strScoreInfo = string.Empty;
                float rate = 0f;

                // The score is turned into a grade, an index and a score delta, and GetScoreInfo
                // then turns the index and delta into the progress text and the bar fill rate.
                OfflineArena.GetRankInfoByGrade((int)OfflineArena.Instance.m_iMyScore, ref iGrade, ref iIndex, ref iDeltaScore);
                OfflineArena.GetScoreInfo(iIndex, iDeltaScore, ref strScoreInfo, ref rate);
                uiBehaviour.m_Label_Grade.SetText(string.Format(LocalString.Instance.Get("OfflineArena_Grade_Info"), iGrade));
                uiBehaviour.m_ProgressBar_GradeNum.value = rate;
                uiBehaviour.m_Label_GradeNum.SetText(strScoreInfo);

                // A positive m_bDoubleType selects a localized key by number, so 2 reads
                // "OfflineArena_DoubleType2", while zero hides the group and clears its label.
                if (OfflineArena.Instance.m_bDoubleType > 0)
                {
                    uiBehaviour.m_Group_Double.gameObject.SetActive(true);
                    uiBehaviour.m_Label_Double.SetText(LocalString.Instance.Get(string.Format("OfflineArena_DoubleType{0}", OfflineArena.Instance.m_bDoubleType)));
                }
                else
                {
                    uiBehaviour.m_Group_Double.gameObject.SetActive(false);
                    uiBehaviour.m_Label_Double.SetText(string.Empty);
                }
            }
        }

        public void RefreshMatchList()
        {
            if (IsVisible() && Prepared)
            {
                // Only the list item whose position equals this index shows its recommend label.
                int iRecIndex = OfflineArena.Instance.GetRecommendChallengeTarget();
                for (int i = 0; i < uiBehaviour.m_List_Ranking.Count; i++)
                {
                    IXUIListItem listItem = uiBehaviour.m_List_Ranking.GetItemByIndex(i);
                    ClientMatchInfo matchInfo = OfflineArena.Instance.m_MatchInfoList[i];
                    // The match is kept on the item so that OnClickRankingList can get it back.
                    listItem.Data = matchInfo;
                    if (matchInfo.m_bisNPC)
                    {
                        listItem.SetText("Label_Rank", "NPC");
                    }
                    else
                    {
                        listItem.SetText("Label_Rank", OfflineArena.GetRankString(matchInfo.m_wRank));
                    }
                    listItem.SetIconTexture(Define.PlayerHead[matchInfo.m_btProfession]);
                    string strName = string.Empty;
                    Define.GetStringFromOctets(matchInfo.m_strRoleName, ref strName);
                    listItem.SetText("Label_Name", strName);
                    listItem.SetText("Label_Power", matchInfo.m_dwFightPower.ToString());

                    // The recommend label is optional on an item and is skipped when absent.
                    IXUILabel labRec = listItem.GetUIObject("Label_Recommend") as IXUILabel;
                    if (labRec != null)
                    {
                        labRec.gameObject.SetActive((i == iRecIndex));
                    }
                }
            }
        }

        public bool OnClickButtonRanking(IXUIButton iXUIButton)
        {
            DlgBase<DlgArenaRanking, DlgArenaRankingBehaviour>.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickButtonAward(IXUIButton iXUIButton)
        {
            OfflineArena.Instance.SendMsgReqArenaAwardState();
            return true;
        }

        public bool OnClickButtonResult(IXUIButton iXUIButton)
        {
            OfflineArena.Instance.SendMsgReqArenaFightRecord();
            return true;
        }

        /// <summary>
        /// Callback from the confirm box. A false value means the player declined, and nothing is
        /// sent.
        /// </summary>
        public void AddChallengeCount(bool bAdd)
        {
            if (bAdd)
            {
                OfflineArena.Instance.SendMsgReqAddArenaCount();
            }
        }

        public bool OnClickButtonAdd(IXUIButton iXUIButton)
        {
            // When no purchases remain, a message is shown before the config is read.
            if (OfflineArena.Instance.m_wChargeCountLeft <= 0u)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_No_Charge_Count"));
                return true;
            }

            DataArenabattleconfig config = OfflineArena.Instance.ArenaConfig;
            // With no config the click is consumed and no confirm box appears.
            if (config != null)
            {
                string strText = string.Format(LocalString.Instance.Get("OfflineArena_Add_Challenge_Count"), config.PayValue, OfflineArena.Instance.m_wChargeCountLeft);
                DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(strText, AddChallengeCount);
            }
            return true;
        }

        public bool OnClickButtonRule(IXUIButton iXUIButton)
        {
            // The rule text comes from the arena config and is shown in a generic info dialog.
            string strInfo = OfflineArena.Instance.ArenaConfig.Rules;
            DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("OfflineArena_Rule_Title"), strInfo);
            return true;
        }

        public bool OnClickButtonChange(IXUIButton iXUIButton)
        {
            // Refreshes are limited to one every 2 seconds. m_LastRefreshTime changes only on an
            // accepted refresh and starts at 0, so the first click works once Time.time reaches 2.
            if (Time.time - m_LastRefreshTime >= 2f)
            {
                OfflineArena.Instance.RefreshMatchList();
                m_LastRefreshTime = Time.time;
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Refresh_TooFast"));
            }
            return true;
        }

        public bool OnClickRankingList(IXUIListItem listItem)
        {
            // Items whose Data is not a ClientMatchInfo are ignored.
            ClientMatchInfo matchInfo = listItem.Data as ClientMatchInfo;
            if (matchInfo != null)
            {
                DlgBase<DlgArenaVs, DlgArenaVsBehaviour>.singleton.ShowInfo(matchInfo);
            }
            return true;
        }
        
        public void SetCDInfo()
        {
            // Elapsed time is cut to whole seconds and the remaining time is clamped at 0. For
            // example, 125 seconds left with 5.7 seconds elapsed gives 120, shown as "02:00".
            int fCDTime = (int)(Time.time - OfflineArena.Instance.m_lastRecvTime);
            int iLeftTime = OfflineArena.Instance.m_leftChallengeTime >= fCDTime ? OfflineArena.Instance.m_leftChallengeTime - fCDTime : 0;
            // The label is rewritten only when the whole-second value changes, and a value of 0
            // clears it.
            if (iLeftTime != m_iLeftTime)
            {
                m_iLeftTime = iLeftTime;
                if (iLeftTime == 0)
                {
                    uiBehaviour.m_Label_Time.SetText(string.Empty);
                }
                else
                {
                    string strText = string.Format("{0:00}:{1:00}", m_iLeftTime / 60, m_iLeftTime % 60);
                    strText = string.Format(LocalString.Instance.Get("OfflineArena_CD_Info"), strText);
                    uiBehaviour.m_Label_Time.SetText(strText);
                }
            }
        }

        /// <summary>
        /// -1 never equals a computed remaining time, which is always 0 or more, so it forces the
        /// first write.
        /// </summary>
        private int m_iLeftTime = -1;
        /// <summary>
        /// Time of the last accepted opponent refresh, used by OnClickButtonChange.
        /// </summary>
        private float m_LastRefreshTime = 0f;
    }
}
