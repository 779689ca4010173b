/*
 * Shows the revive dialog after the player dies in a dungeon, runs its countdown, and carries out
 * either a revive or an exit. SetReliveCost supplies the cost, the remaining revive count and the
 * countdown length. RefreshImplement draws them when the dialog is shown. Update then ticks the
 * timer every frame, and when it drops below zero it exits through the same path as the cancel
 * button. For a single-player dungeon, a revive is applied locally by building the server's relive
 * message. Otherwise a relive request goes to the server, and the reconnect timer keeps retrying
 * the network while an exit is pending.
 */
using Game.UI.UICommon;
using UnityEngine;
using System.Text;
using client.protocol;
using System.Collections.Generic;
using Game.Logic;
using Game.UI;
using EliteSkill;
using Game.Common;
using GameStateMgr= Game.Logic.GameStateManager;

namespace Game.UI
{
    public class DlgEctypeResurgence : DlgBase<DlgEctypeResurgence, DlgEctypeResurgenceBehaviour>
    {
        public override string fileName
        {
            get { return "DlgEctypeResurgence.UI"; }
        }
        /// <summary>
        /// Money cost takes precedence over gold wherever both are checked; zero in both means a
        /// free revive.
        /// </summary>
        int m_NeedMoney = 0;
        int m_NeedGold = 0;
        /// <summary>
        /// -1 means unlimited revives and selects the no-limit text in RefreshImplement.
        /// </summary>
        private int m_ReliveTime = -1;
        /// <summary>
        /// Remaining seconds, decremented in Update; a value below zero triggers the automatic
        /// exit.
        /// </summary>
        float m_CountDownTime;
        /// <summary>
        /// The countdown's starting length, kept so the progress bar can show the remaining
        /// fraction.
        /// </summary>
        float m_TotolTime;
        /// <summary>
        /// Seconds since the countdown label was last rewritten, so the text changes about once per
        /// second rather than every frame.
        /// </summary>
        float ElapsedTime = 1.0f;
        public override void Init()
        {
            uiBehaviour.m_Completeness.value = 1;
            Reset();
        }

        /// <summary>
        /// Clears the pending-exit state and the reconnect timer; the countdown itself is only set
        /// again by SetReliveCost.
        /// </summary>
        public override void Reset()
        {
            m_fLastNetWorkConnectTime = 0.0f;
            HaveExit = false;
            ElapsedTime = 1f;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnButtonExitClick);
            uiBehaviour.m_Button_Revive.RegisterClickEventHandler(OnButtonReliveClick);
        }

        protected override void OnShow()
        {
            if (DlgNearlyDie.singleton.IsVisible())
            {
                DlgNearlyDie.singleton.SetVisible(false);
            }
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // The dialog has no purpose in the main city, so it hides itself instead of drawing.
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                SetVisible(false);
                return;
            }

            Item item = ItemManager.Instance.GetItem(UserConfig.Instance.RestoreItemId);
            if (item != null)
            {
                uiBehaviour.m_Texture_item.SetTexture(item.Base.IconFile);
            }

            int iRet = 0;
            DataEctype dataEct = DataEctypeManager.Instance.GetDataByEctypeID(Game.Logic.Ectype.Instance.EctypeID);
            DataViprestore dataVipRes = DataViprestoreManager.Instance.GetDataByVIPLv(PlayerRole.Instance.VipLv);
            // If either table row is missing, the count stays 0. Example: FreeRestoreTimes 1 and
            // VIP RestoreTimes 2 with CanVIPRestore shows " X 3"; without CanVIPRestore it shows "
            // X 1".
            if (dataEct != null && dataVipRes != null)
            {
                iRet = dataEct.FreeRestoreTimes;
                if (dataEct.CanVIPRestore)
                {
                    iRet += dataVipRes.RestoreTimes;
                }
            }
            uiBehaviour.m_Label_Have4.SetText(" X " + iRet.ToString());

            if (PlayerRole.Instance.DevilUnLock)
            {
                uiBehaviour.m_Label_Have2.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Label_Have2.SetVisible(false);
            }

            if (m_ReliveTime == -1)
            {
                uiBehaviour.m_Label_Text.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_ReliveNum"), LocalString.Instance.Get("LocalName_Ectype_ReliveNoLimit")));
            }
            else
            {
                uiBehaviour.m_Label_Text.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_ReliveNum"), m_ReliveTime));
            }

            // Only one currency icon is shown; when both costs are zero the cost label falls back
            // to the free-cost text.
            if (m_NeedMoney != 0)
            {
                uiBehaviour.m_Sprite_Money.SetVisible(true);
                uiBehaviour.m_Sprite_Gold.SetVisible(false);
                uiBehaviour.m_Label_ConsumeG.SetVisible(true);
                uiBehaviour.m_Label_ConsumeG.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_ReliveCost"), m_NeedMoney));
            }
            else if (m_NeedGold != 0)
            {
                uiBehaviour.m_Sprite_Money.SetVisible(false);
                uiBehaviour.m_Sprite_Gold.SetVisible(true);
                uiBehaviour.m_Label_ConsumeG.SetVisible(true);
                uiBehaviour.m_Label_ConsumeG.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_ReliveCost"), m_NeedGold));
            }
            else
            {
                uiBehaviour.m_Sprite_Money.SetVisible(false);
                uiBehaviour.m_Sprite_Gold.SetVisible(false);
                uiBehaviour.m_Label_ConsumeG.SetText(LocalString.Instance.Get("LocalName_Ectype_DrawCardFreeCost"));
            }
        }

        public override void Update()
        {
            if (!Prepared) return;

            // A nonzero timestamp means an exit request was sent and no result has come back yet.
            // Every SingleEctypeReconnectPeriod seconds it posts a reconnect notice and reconnects
            // only if the connection is down.
            if (m_fLastNetWorkConnectTime != 0.0f && Time.time - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                if (!Client.Instance.Network.IsConnected())
                    Client.Instance.Network.ManuallyReconnect();
                m_fLastNetWorkConnectTime = Time.time;
            }


            if (m_CountDownTime < 0f)
            {
                //退出副本
                if (!HaveExit)
                {
                    if (Game.Logic.Ectype.Instance.m_bSingleEctype && SingleEctype.Instance.m_EctypeType == EctypeType.TimeLimit)
                    {
                        SingleEctype.Instance.OnSingleEctypeEnd(true);
                        SetVisible(false);
                    }
                    else
                    {
                        OnButtonExitClick(null);
                    }
                }
            }
            else
            {
                // Example: a 10-second countdown after 2.5 seconds gives a bar of 7.5/10 = 0.75
                // and a label of 7. A zero total skips the division.
                if (m_TotolTime != 0f)
                    uiBehaviour.m_Completeness.value = m_CountDownTime / m_TotolTime;
                // ElapsedTime starts at 1, which is not greater than 1, so the first label update
                // happens on the frame after the first tick.
                if (ElapsedTime > 1.0f)
                {
                    ElapsedTime = 0.0f;
                    uiBehaviour.m_Label_Consume.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_ReliveCountDown"), (int)m_CountDownTime));
                }
                m_CountDownTime -= Time.deltaTime;
                ElapsedTime += Time.deltaTime;
            }
        }

        bool OnButtonReliveClick(IXUIButton uiButton)
        {
            // In a single-player dungeon there is no server round trip: a PtcG2CRes_Relive is
            // filled in and passed to OnMsgServerCharacterRelive as though the server had sent it.
            // The cost is then deducted locally.
            if (Game.Logic.Ectype.Instance.m_bSingleEctype)
            {
                if (m_NeedMoney != 0 && RoleBag.Instance.Money >= (ulong)m_NeedMoney)
                {
                    //单机副本
                    client.protocol.PtcG2CRes_Relive ptcG2CRes_Relive = new client.protocol.PtcG2CRes_Relive();
                    // Revive at full HP; the magic-full flag is set only when DevilUnLock is true.
                    ptcG2CRes_Relive.m_dwID = PlayerRole.Instance.Id;
                    ptcG2CRes_Relive.m_dwHP = PlayerRole.Instance.HpMax;
                    if (PlayerRole.Instance.DevilUnLock)
                        ptcG2CRes_Relive.m_bIsMagicFull = true;
                    Game.CharacterManager.Instance.OnMsgServerCharacterRelive(ptcG2CRes_Relive);
                    RoleBag.Instance.Money -= (ulong)m_NeedMoney;
                    // ReliveTime is only decremented while positive, so it never goes below zero.
                    if (Game.Logic.Ectype.Instance.ReliveTime > 0)
                        Game.Logic.Ectype.Instance.ReliveTime -= 1;
                }
                else if (m_NeedGold != 0 && RoleBag.Instance.LockedGold >= m_NeedGold)
                {
                    //单机副本
                    client.protocol.PtcG2CRes_Relive ptcG2CRes_Relive = new client.protocol.PtcG2CRes_Relive();
                    ptcG2CRes_Relive.m_dwID = PlayerRole.Instance.Id;
                    ptcG2CRes_Relive.m_dwHP = PlayerRole.Instance.HpMax;
                    if (PlayerRole.Instance.DevilUnLock)
                    {
                        ptcG2CRes_Relive.m_bIsMagicFull = true;
                    }
                    Game.CharacterManager.Instance.OnMsgServerCharacterRelive(ptcG2CRes_Relive);
                    if (RoleBag.Instance.LockedGold >= m_NeedGold)
                        RoleBag.Instance.LockedGold -= (uint)m_NeedGold;

                    if (Game.Logic.Ectype.Instance.ReliveTime > 0)
                        Game.Logic.Ectype.Instance.ReliveTime -= 1;
                }
                else if (m_NeedMoney == 0 && m_NeedGold == 0)
                {
                    //单机副本
                    client.protocol.PtcG2CRes_Relive ptcG2CRes_Relive = new client.protocol.PtcG2CRes_Relive();
                    ptcG2CRes_Relive.m_dwID = PlayerRole.Instance.Id;
                    ptcG2CRes_Relive.m_dwHP = PlayerRole.Instance.HpMax;
                    if (PlayerRole.Instance.DevilUnLock)
                    {
                        ptcG2CRes_Relive.m_bIsMagicFull = true;
                    }
                    Game.CharacterManager.Instance.OnMsgServerCharacterRelive(ptcG2CRes_Relive);
                    if (Game.Logic.Ectype.Instance.ReliveTime > 0)
                        Game.Logic.Ectype.Instance.ReliveTime -= 1;
                }
                else
                {
                    // Reached only when a cost exists but cannot be paid; message 3 is used for
                    // money and 4 for gold.
                    if (m_NeedMoney != 0 && RoleBag.Instance.Money < (ulong)m_NeedMoney)
                    {
                        RoleEquip.Instance.ShowMsgResult(3, string.Empty);
                    }
                    else if (m_NeedGold != 0 && RoleBag.Instance.LockedGold < m_NeedGold)
                    {
                        RoleEquip.Instance.ShowMsgResult(4, string.Empty);
                    }
                }
            }
            else
            {
                // The same money and gold checks run before the relive request is built and sent.
                if (m_NeedMoney != 0 && RoleBag.Instance.Money < (ulong)m_NeedMoney)
                {
                    RoleEquip.Instance.ShowMsgResult(3, string.Empty);
                    return true;
                }
                else if (m_NeedGold != 0 && RoleBag.Instance.LockedGold < m_NeedGold)
                {
                    RoleEquip.Instance.ShowMsgResult(4, string.Empty);
                    return true;
                }
                else
                {
                    if (Game.Logic.Ectype.Instance.ReliveTime > 0)
                        Game.Logic.Ectype.Instance.ReliveTime -= 1;
                }

                // The relive request carries only the magic-full flag, set when DevilUnLock is
                // true.
                client.protocol.PtcC2GReq_Relive ptcC2GReq_Relive = new client.protocol.PtcC2GReq_Relive();
                if (PlayerRole.Instance.DevilUnLock)
                {
                    ptcC2GReq_Relive.m_bIsMagicFull = true;
                }
                Client.Instance.Network.Send(ptcC2GReq_Relive);
            }

            return true;
        }

        bool HaveExit = false; //是否已经发送了退出协议
        private float m_fLastNetWorkConnectTime;
        /// <summary>
        /// 退出副本而已发送协议，等待副本已经结束的服务器返回回主城结果
        /// 在这期间重复的退出操作，且副本不处于退出状态
        /// </summary>
        private float m_fClickTime;
        /// <summary>
        /// Calls within 0.5 real-time seconds of the previous accepted call return at once. This
        /// covers rapid clicks and the countdown's repeated calls.
        /// </summary>
        bool OnButtonExitClick(IXUIButton uiButton)
        {
            if ((Time.realtimeSinceStartup - m_fClickTime) < 0.5f)
                return true;

            // A time-limited single-player dungeon is ended locally as a finish, and no leave
            // request is sent.
            if (Game.Logic.Ectype.Instance.m_bSingleEctype && SingleEctype.Instance.m_EctypeType == EctypeType.TimeLimit)
            {
                SingleEctype.Instance.OnSingleEctypeEnd(true);
                SetVisible(false);
                return true;
            }

            if (Game.Logic.Ectype.Instance.m_bSingleEctype)
            {
                //普通副本，发送给服务器消息
                client.protocol.PtcC2GReq_LeaveSingleEctype ptcOut = new client.protocol.PtcC2GReq_LeaveSingleEctype();
                // Reports the monsters whose drops were picked up, and the deaths counted as total
                // revives minus the ones left.
                ptcOut.m_oVecMonsterDropList = new List<uint>(SingleEctype.Instance.m_PickupedDropListMonsterID.ToArray());
                // Example: 5 total revives with 3 remaining reports 2 deaths. Mathf.Max turns a
                // negative difference into 0.
                ptcOut.m_dwDeadCount = (uint)Mathf.Max(0, (Game.Logic.Ectype.Instance.GetEctypeTotalReliveTime() - Game.Logic.Ectype.Instance.ReliveTime));
                Client.Instance.Network.Send(ptcOut);
                // The reconnect timer is started only on the first exit, so repeated exits do not
                // push the next retry further back.
                if (!HaveExit)
                    m_fLastNetWorkConnectTime = Time.time;
            }
            else
            {
                //发协议，玩家退出副本
                client.protocol.PtcC2GReq_LeaveEctype Protocol = new client.protocol.PtcC2GReq_LeaveEctype();
                //表示副本没完成
                Protocol.m_bEctypeNotFinish = true;
                Client.Instance.Network.Send(Protocol);

                //玩家退出副本
                Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
                Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
            }

            HaveExit = true;
            m_fClickTime = Time.realtimeSinceStartup;
            return true;
        }
        /// <summary>
        /// Call this before the dialog ticks. The countdown and the total start equal, so the bar
        /// begins full and drains to zero.
        /// </summary>
        public void SetReliveCost(int ReviveMoney, int ReviveGold, int ReliveTime, float countdown)
        {
            m_NeedMoney = ReviveMoney;
            m_NeedGold = ReviveGold;
            m_ReliveTime = ReliveTime;
            m_CountDownTime = countdown;
            m_TotolTime = countdown;
        }
    }
}
