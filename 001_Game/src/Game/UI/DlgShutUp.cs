/*
 * Shows one of two panels for a target character: a mute panel with three duration buttons, or an
 * unmute panel showing the remaining mute time. ShowGag or ShowUnGag stores the target and the
 * mode, then shows the dialog. OnShow refreshes, and RefreshImplement draws the panel for the
 * stored mode. Every action sends its request through RoleGuild and closes the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;
using Game.UI;
using Game.Logic;

namespace Game.UI
{
    public class DlgShutUp : DlgBase<DlgShutUp, DlgShutUpBehaviour>
    {
        /// <summary>
        /// Mode set by the most recent Show call; None draws neither panel.
        /// </summary>
        private enum ShowMode
        {
            None = 0,
            Gap = 1,
            UnGap = 2,
        }

        /// <summary>
        /// Target state set by the Show methods; it stays in place after the dialog closes until
        /// the next call.
        /// </summary>
        public uint m_unTargetCharId = 0;
        public string m_strCharname = string.Empty;
        /// <summary>
        /// Server time in seconds at which the mute ends; only ShowUnGag sets it and only DispUnGap
        /// reads it.
        /// </summary>
        public uint m_unExpireTime = 0;

        private ShowMode eShowMode = ShowMode.None;

        public override string fileName
        {
            get
            {
                return "DlgShutUp.UI";
            }
        }

        public override void Init()
        {
            
        }

        public void ShowUnGag(uint unCharId, string strCharname, uint unExpireTime)
        {
            m_unTargetCharId = unCharId;
            m_strCharname = strCharname;
            m_unExpireTime = unExpireTime;
            eShowMode = ShowMode.UnGap;
            SetVisible(true);
        }

        /// <summary>
        /// Leaves m_unExpireTime unchanged; the mute panel never reads it.
        /// </summary>
        public void ShowGag(uint unCharId, string strCharname)
        {
            m_unTargetCharId = unCharId;
            m_strCharname = strCharname;
            eShowMode = ShowMode.Gap;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// There are two separate ifs, but the mode holds a single value, so at most one panel is
        /// drawn; with None the previous layout stays as it was.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (eShowMode == DlgShutUp.ShowMode.Gap)
            {
                DispGap();
            }

            if (eShowMode == DlgShutUp.ShowMode.UnGap)
            {
                DispUnGap();
            }
        }

        protected void DispGap()
        {
            uiBehaviour.m_Function1.SetVisible(true);
            uiBehaviour.m_Function2.SetVisible(false);
            uiBehaviour.m_Label_Target.SetText(string.Format(LocalString.Instance.Get("Guild_Gap_Target"), m_strCharname));
        }

        protected void DispUnGap()
        {
            uiBehaviour.m_Function1.SetVisible(false);
            uiBehaviour.m_Function2.SetVisible(true);
            uiBehaviour.m_Label_Info1.SetText(string.Format(LocalString.Instance.Get("Guild_UnGap_Notice"), m_strCharname));
            string strLeftTime = GetLeftTime();
            uiBehaviour.m_Label_Info2.SetText(strLeftTime);
        }

        /// <summary>
        /// Splits the remaining time into hours, minutes and seconds. Example: 3725 s left → 5 s,
        /// 62 min → 2 min and 1 h. Hours are not capped, so 25 hours shows as 25.
        /// </summary>
        protected string GetLeftTime()
        {
            uint unCurrentTime = Game.Logic.Synchronization.Instance.GetServerTimeInSeconds();
            // Guards the unsigned subtraction: an expire time at or before now gives 0 instead of
            // wrapping to a huge value.
            uint unLeftSeconds = m_unExpireTime > unCurrentTime ? m_unExpireTime - unCurrentTime : 0;

            uint unTempSeconds = unLeftSeconds % 60;
            uint unTempMinuts = unLeftSeconds / 60;
            uint unMinuts = unTempMinuts % 60;
            uint unTempHours= unTempMinuts / 60;
            uint unHours = unTempHours;
            // The localized template receives hours, minutes and seconds as format arguments 0, 1
            // and 2.
            return string.Format(string.Format(LocalString.Instance.Get("Guild_CancelGap_Notice"), unHours, unMinuts, unTempSeconds), new object[] { });
        }

        public override void Reset()
        {
           
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_1hour.RegisterClickEventHandler(On1HourGag);
            uiBehaviour.m_Button_3hour.RegisterClickEventHandler(On3HourGag);
            uiBehaviour.m_Button_24hour.RegisterClickEventHandler(On24Gag);

            uiBehaviour.m_Button_Ok2.RegisterClickEventHandler(OnUnGap);
            uiBehaviour.m_Button_No2.RegisterClickEventHandler(OnCancel);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCancel);
        }

        private bool OnCancel(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Sends the unmute request for the stored target and closes immediately, without waiting
        /// for a reply.
        /// </summary>
        private bool OnUnGap(IXUIButton iButton)
        {
            RoleGuild.Instance.SendReqForUnGap(m_unTargetCharId);
            OnCancel(null);
            return true;
        }

        /// <summary>
        /// The three duration buttons send codes 1, 2 and 3 rather than hour counts; each one sends
        /// and then closes.
        /// </summary>
        private bool On1HourGag(IXUIButton iButton)
        {
            RoleGuild.Instance.SendReqForGap(m_unTargetCharId, 1);
            OnCancel(null);
            return true;
        }

        private bool On3HourGag(IXUIButton iButton)
        {
            RoleGuild.Instance.SendReqForGap(m_unTargetCharId, 2);
            OnCancel(null);
            return true;
        }

        private bool On24Gag(IXUIButton iButton)
        {
            RoleGuild.Instance.SendReqForGap(m_unTargetCharId, 3);
            OnCancel(null);
            return true;
        }
    }
}
