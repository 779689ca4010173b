/*
 * Shows the arena menu. Close hides it, and the offline button opens the offline arena. The online
 * button, and ShowOnlineArena, first check that the real-arena function is open, which shows a tip
 * when it is not. They then send a can-enter request to the server; only the request is sent here,
 * and no arena is opened for the online case.
 */
using UnityEngine;


using Game.UI;
using Game.UI.UICommon;
using GameFramework;
using Game.Logic;

namespace Game.UI
{
    public class DlgRealArenaMain : DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>
    {
        #region override method
        public override string fileName
        {
            get
            {
                return "DlgRealArenaMain.UI";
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
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(this.OnButtonCloseClick);
            uiBehaviour.m_Button_RealArena.RegisterClickEventHandler(this.OnButtonOnlineArenaClick);
            uiBehaviour.m_Button_Arena.RegisterClickEventHandler(this.OnButtonOfflineArenaClick);
        }
        #endregion

        #region member
        /// <summary>
        /// Performs the same check and request as the online button, for callers outside this menu.
        /// </summary>
        public void ShowOnlineArena()
        {
            if (!Logic.SystemOpening.Instance.TrySystemOpenWithTip((int)(GameDefine_Globe.FUNC_TYPE.FUNC_REALARENA)))
                return;
            client.protocol.PtcC2XGReq_CanEnterOnlineArena msg = new client.protocol.PtcC2XGReq_CanEnterOnlineArena();
            Client.Instance.Network.Send(msg);
        }
        #endregion

        #region event_listener
        private bool OnButtonOnlineArenaClick(IXUIButton uiButton)
        {
            // Stops here when the feature is locked; the check itself shows the tip.
            if (!Logic.SystemOpening.Instance.TrySystemOpenWithTip((int)(GameDefine_Globe.FUNC_TYPE.FUNC_REALARENA)))
                return true;
            client.protocol.PtcC2XGReq_CanEnterOnlineArena msg = new client.protocol.PtcC2XGReq_CanEnterOnlineArena();
            Client.Instance.Network.Send(msg);
            return true;
        }
        private bool OnButtonOfflineArenaClick(IXUIButton uiButton)
        {
            Logic.OfflineArena.Instance.OpenArena();
            return true;
        }
        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }
        #endregion
    }
}
