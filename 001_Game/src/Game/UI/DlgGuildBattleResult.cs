/*
 * Shows the result of a guild battle arena fight and then ends the arena, either when the player
 * presses leave or when the arena's remaining time runs out. SetGuildBattleArenaResult stores the
 * outcome and point values. OnShow clears all characters and refreshes from those values, so the
 * result must be set before the dialog is shown. Update does its work every half second: it shows
 * the countdown, closes automatically at zero, and after the first close keeps retrying the
 * network connection at GameConfig's reconnect period.
 */
using System;
using UnityEngine;
using System.Text;
using Game.UI;
using Game.Data;
using Game.UI.UICommon;
using Game.Logic;
using Game.Framework;
using Game.Train;
using GameStore;
namespace Game.UI
{
    public class DlgGuildBattleResult : DlgBase<DlgGuildBattleResult, DlgGuildBattleResultBehaviour>
    {
        /// <summary>
        /// Set by the first close, manual or automatic; it stops Update from closing a second time.
        /// </summary>
        bool m_bClickedClose;
        /// <summary>
        /// Zero until a close happens. After that it holds the real time of the last reconnect
        /// check, which Update compares against the reconnect period.
        /// </summary>
        float m_fLastNetWorkConnectTime;

        /// <summary>
        /// Collects frame time so that Update's body only runs about twice a second.
        /// </summary>
        float m_fDeltaTime;
        /// <summary>
        /// Real time of the last accepted close, used to ignore clicks within half a second of it.
        /// </summary>
        float m_fClickTime;

        bool m_bWin;
        bool m_bNpc;
        uint m_FightPoint;
        uint m_Time;
        uint m_TimePoint;
        uint m_hp;
        uint m_hpPoint;
        public override string fileName
        {
            get { return "DlgGuildBattleResult.UI"; }
        }
        public override void Init()
        {
            Reset();
        }

        public override void Reset()
        {
            m_bClickedClose = false;
            m_fLastNetWorkConnectTime = 0.0f;
        }

        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_Leave.RegisterClickEventHandler(OnButtonCloseClick);
        }

        protected override void OnShow()
        {
            // Removes every character before the result is drawn.
            CharacterManager.Instance.RemoveAll();
            this.Refresh();
        }

        protected override void RefreshImplement()
        {
            #region NPC战
            // NPC fights show only the fight points: the time and HP rows are hidden, and the
            // total equals m_FightPoint.
            if (m_bNpc)
            {
                if (m_bWin)
                {
                    uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GuildBattleArena_Result_Win"));
                    uiBehaviour.m_Label_BattlePoint1.SetText(LocalString.Instance.Get("GuildBattleArena_Result_TextWin"));
                    uiBehaviour.m_Label_BattlePoint.SetText(string.Format("+{0}", m_FightPoint));

                    uiBehaviour.m_Label_Time1.SetVisible(false);
                    uiBehaviour.m_Label_Time.SetVisible(false);
                    uiBehaviour.m_Label_Hp1.SetVisible(false);
                    uiBehaviour.m_Label_Hp.SetVisible(false);
                    uiBehaviour.m_Label_AllPoint.SetText(string.Format("+{0}", m_FightPoint));

                    uiBehaviour.m_Groud_Win.SetVisible(true);
                    uiBehaviour.m_Groud_Lose.SetVisible(false);
                }
                else
                {
                    uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GuildBattleArena_Result_Lose"));
                    uiBehaviour.m_Label_BattlePoint1.SetText(LocalString.Instance.Get("GuildBattleArena_Result_TextLose"));
                    uiBehaviour.m_Label_BattlePoint.SetText(string.Format("+{0}", m_FightPoint));

                    uiBehaviour.m_Label_Time1.SetVisible(false);
                    uiBehaviour.m_Label_Time.SetVisible(false);
                    uiBehaviour.m_Label_Hp1.SetVisible(false);
                    uiBehaviour.m_Label_Hp.SetVisible(false);
                    uiBehaviour.m_Label_AllPoint.SetText(string.Format("+{0}", m_FightPoint));

                    uiBehaviour.m_Groud_Win.SetVisible(false);
                    uiBehaviour.m_Groud_Lose.SetVisible(true);
                }
            }
            #endregion
            else//玩家战
            {
                if (m_bWin)
                {
                    uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GuildBattleArena_Result_Win"));
                    uiBehaviour.m_Label_BattlePoint1.SetText(LocalString.Instance.Get("GuildBattleArena_Result_TextWin"));
                    uiBehaviour.m_Label_BattlePoint.SetText(string.Format("+{0}", m_FightPoint));

                    uiBehaviour.m_Label_Time1.SetVisible(true);
                    uiBehaviour.m_Label_Time1.SetText(string.Format(LocalString.Instance.Get("GuildBattleArena_Result_RemainTime"), m_Time));
                    uiBehaviour.m_Label_Time.SetVisible(true);
                    uiBehaviour.m_Label_Time.SetText(string.Format("+{0}", m_TimePoint));

                    uiBehaviour.m_Label_Hp1.SetVisible(true);
                    uiBehaviour.m_Label_Hp1.SetText(string.Format(LocalString.Instance.Get("GuildBattleArena_Result_RemainHP"), m_hp));
                    uiBehaviour.m_Label_Hp.SetVisible(true);
                    uiBehaviour.m_Label_Hp.SetText(string.Format("+{0}", m_hpPoint));

                    // Player fights add all three parts, so 100 fight, 30 time and 20 HP points
                    // show +150.
                    uiBehaviour.m_Label_AllPoint.SetText(string.Format("+{0}", (m_FightPoint + m_TimePoint + m_hpPoint)));

                    uiBehaviour.m_Groud_Win.SetVisible(true);
                    uiBehaviour.m_Groud_Lose.SetVisible(false);
                }
                else
                {
                    // A loss uses the LastTime and LastHP texts in place of RemainTime and
                    // RemainHP; the rest follows the win layout.
                    uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GuildBattleArena_Result_Lose"));
                    uiBehaviour.m_Label_BattlePoint1.SetText(LocalString.Instance.Get("GuildBattleArena_Result_TextLose"));
                    uiBehaviour.m_Label_BattlePoint.SetText(string.Format("+{0}", m_FightPoint));

                    uiBehaviour.m_Label_Time1.SetVisible(true);
                    uiBehaviour.m_Label_Time1.SetText(string.Format(LocalString.Instance.Get("GuildBattleArena_Result_LastTime"), m_Time));
                    uiBehaviour.m_Label_Time.SetVisible(true);
                    uiBehaviour.m_Label_Time.SetText(string.Format("+{0}", m_TimePoint));

                    uiBehaviour.m_Label_Hp1.SetVisible(true);
                    uiBehaviour.m_Label_Hp1.SetText(string.Format(LocalString.Instance.Get("GuildBattleArena_Result_LastHP"), m_hp));
                    uiBehaviour.m_Label_Hp.SetVisible(true);
                    uiBehaviour.m_Label_Hp.SetText(string.Format("+{0}", m_hpPoint));

                    uiBehaviour.m_Label_AllPoint.SetText(string.Format("+{0}", (m_FightPoint + m_TimePoint + m_hpPoint)));

                    uiBehaviour.m_Groud_Win.SetVisible(false);
                    uiBehaviour.m_Groud_Lose.SetVisible(true);
                }
            }
        }

        public override void Update()
        {
            // Does nothing until Prepared is set.
            if (!Prepared) return;

            m_fDeltaTime += Time.deltaTime;
            if (m_fDeltaTime < 0.5f) return;
            m_fDeltaTime = 0.0f;

            // Rounds up, so 2.3 seconds left shows 3, and the automatic close only fires once the
            // remaining time is 0 or less.
            int iCountDown = (int)System.Math.Ceiling(GuildBattleArena.Instance.GetGuildBattleArenaLeftTime());
            uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Result_CountDown"), iCountDown));

            // Only active after a close has stamped m_fLastNetWorkConnectTime. Each period it
            // shows the reconnect notice, reconnects manually if the network is down, and restarts
            // the period from now using real time, which the game time scale does not affect.
            if (m_fLastNetWorkConnectTime != 0.0f
                && Time.realtimeSinceStartup - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                if (!Client.Instance.Network.IsConnected()) { Client.Instance.Network.ManuallyReconnect(); }

                m_fLastNetWorkConnectTime = Time.realtimeSinceStartup;
            }

            // The automatic close passes null as the button, which the handler never reads.
            if (!m_bClickedClose && iCountDown <= 0)
            {
                OnButtonCloseClick(null);
            }
        }
        /// <summary>
        /// Stores the values that RefreshImplement reads; it does not refresh the dialog by itself.
        /// </summary>
        public void SetGuildBattleArenaResult(bool bWin, bool bNpc, uint fightPoint, uint time, uint timePoint, uint hp, uint hpPoint)
        {
            m_bWin = bWin;
            m_bNpc = bNpc;
            m_FightPoint = fightPoint;
            m_Time = time;
            m_TimePoint = timePoint;
            m_hp = hp;
            m_hpPoint = hpPoint;
        }

        bool OnButtonCloseClick(IXUIButton uiButton)
        {
            // 过滤小于0.5秒连续点击
            if (Time.realtimeSinceStartup - m_fClickTime < 0.5f)
            {
                return true;
            }

            // Every accepted click sends the end request again, not only the first one.
            Game.Logic.GuildBattleArena.Instance.SendMsgReqEndGuildBattleArena();

            // Only the first close starts the reconnect timer, so later clicks do not postpone the
            // next reconnect check.
            if (!m_bClickedClose) { m_fLastNetWorkConnectTime = Time.realtimeSinceStartup; }
            m_bClickedClose = true;

            m_fClickTime = Time.realtimeSinceStartup;
            return true;
        }

       
    }
}
