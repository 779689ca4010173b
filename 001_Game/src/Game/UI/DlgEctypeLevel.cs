/*
 * Suggests next steps from the dungeon screen. On show it disables the four suggestion buttons,
 * sends a level-guide request and stamps the time. OnMsgEctypeLevelGuideInfo stores the four IDs
 * from the reply, clears the stamp and refreshes: each nonzero ID enables its button and each zero
 * shows its finished group. If no reply comes within SingleEctypeReconnectPeriod, Update shows a
 * reconnect notice, reconnects when the link is down and hides the panel. Each button closes this
 * panel and opens the matching reward, activity, task or dungeon screen.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
    public class DlgEctypeLevel : DlgBase<DlgEctypeLevel, DlgEctypeLevelBehaviour>
    {
        public override string fileName
        {
            get { return "DlgEctypeLevel.UI"; }
        } 

        public override void Init()
        {
            AwardID = 0u;
            ActivityID = 0u;
            TaskID = 0u;
            EctypeID = 0u;
            // A zero stamp means no guide request is waiting for a reply, and Update then does
            // nothing.
            m_fLastNetWorkConnectTime = 0f;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Level02.RegisterClickEventHandler(OnClickLevel02);
            uiBehaviour.m_Level03.RegisterClickEventHandler(OnClickLevel03);
            uiBehaviour.m_Level04.RegisterClickEventHandler(OnClickLevel04);
            uiBehaviour.m_Level05.RegisterClickEventHandler(OnClickLevel05);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Level02.SetEnable(false);
            uiBehaviour.m_Level03.SetEnable(false);
            uiBehaviour.m_Level04.SetEnable(false);
            uiBehaviour.m_Level05.SetEnable(false);

            uiBehaviour.m_Group_Over02.SetVisible(false);
            uiBehaviour.m_Group_Over03.SetVisible(false);
            uiBehaviour.m_Group_Over04.SetVisible(false);
            uiBehaviour.m_Group_Over05.SetVisible(false);

            PtcC2GReq_LevelGuide netMsg = new PtcC2GReq_LevelGuide();
            Client.Instance.Network.Send(netMsg);
            // The Refresh below still uses the IDs from the previous reply, which are all zero
            // after Init, until the new reply arrives.
            m_fLastNetWorkConnectTime = UnityEngine.Time.time;

            Refresh();
        }

        protected override void RefreshImplement()
        {
            // Zero means nothing is left for that entry: its button is disabled and its finished
            // marker is shown.
            if (AwardID == 0u)
            {
                uiBehaviour.m_Level02.SetEnable(false);
                uiBehaviour.m_Group_Over02.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Level02.SetEnable(true);
                uiBehaviour.m_Group_Over02.SetVisible(false);
            }

            if (ActivityID == 0u)
            {
                uiBehaviour.m_Level03.SetEnable(false);
                uiBehaviour.m_Group_Over03.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Level03.SetEnable(true);
                uiBehaviour.m_Group_Over03.SetVisible(false);
            }

            if (TaskID == 0u)
            {
                uiBehaviour.m_Level04.SetEnable(false);
                uiBehaviour.m_Group_Over04.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Level04.SetEnable(true);
                uiBehaviour.m_Group_Over04.SetVisible(false);
            }

            if (EctypeID == 0u)
            {
                uiBehaviour.m_Level05.SetEnable(false);
                uiBehaviour.m_Group_Over05.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Level05.SetEnable(true);
                uiBehaviour.m_Group_Over05.SetVisible(false);
            }
        }

        public override void Update()
        {
            if (IsVisible() && Prepared && m_fLastNetWorkConnectTime != 0f)
            {
                // Example with a period of 5: a request sent at time 10 with no reply by 15.01
                // triggers the notice. The stamp is renewed and the panel hidden, so the notice
                // fires once; OnShow stamps again when the panel reopens.
                if (UnityEngine.Time.time - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
                {
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                    if (!Client.Instance.Network.IsConnected())
                    {
                        Client.Instance.Network.ManuallyReconnect();
                    }
                    m_fLastNetWorkConnectTime = UnityEngine.Time.time;
                    SetVisible(false);
                }
            }
        }

        public void OnMsgEctypeLevelGuideInfo(PtcG2CRes_LevelGuide msg)
        {
            // The IDs are stored even while the panel is hidden, so the next refresh starts from
            // them. Clearing the stamp cancels the reconnect timeout.
            AwardID = msg.m_dwAwardFlag;
            ActivityID = msg.m_dwActivityFlag;
            TaskID = msg.m_dwTaskFlag;
            EctypeID = msg.m_dwEctypeID;
            m_fLastNetWorkConnectTime = 0f;
            if (IsVisible())
            {
                Refresh();
            }
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnClickLevel02(IXUIButton iXUIButton)
        {
            // The world map is closed before switching to another screen.
            if(DlgEctypeWorld.singleton.IsVisible())
            {
                DlgEctypeWorld.singleton.SetVisible(false);
            }
            SetVisible(false);
            DlgAward.singleton.ShowAward((int)AwardID);
            return true;
        }
        public bool OnClickLevel03(IXUIButton iXUIButton)
        {
            if (DlgEctypeWorld.singleton.IsVisible())
            {
                DlgEctypeWorld.singleton.SetVisible(false);
            }
            SetVisible(false);
            Activity.Instance.OpenActivity(ActivityType.Default);
            return true;
        }
        public bool OnClickLevel04(IXUIButton iXUIButton)
        {
            if (DlgEctypeWorld.singleton.IsVisible())
            {
                DlgEctypeWorld.singleton.SetVisible(false);
            }
            SetVisible(false);
            RoleTask.Instance.OpenTaskQuick();
            return true;
        }
        /// <summary>
        /// The suggested dungeon's chapter comes from the table; a missing row or a chapter of 0 or
        /// less shows a notice instead of entering.
        /// </summary>
        public bool OnClickLevel05(IXUIButton iXUIButton)
        {
            SetVisible(false);
            DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID((int)EctypeID);
            int nChapterID = dataEctype != null ? dataEctype.Chapter : 0;

            if (nChapterID <= 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_NoSweepEctype"));
                return true;
            }
            if (DlgEctypeWorld.singleton.IsVisible())
            {
                DlgEctypeWorld.singleton.SetVisible(false);
            }
            // The enter request names only the chapter, and DefaultOpenLevelEntryEctypeID on
            // DlgEctypeWorld is set from the suggested dungeon ID.
            PtcC2GReq_EnterEctypeWorld netMsg = new PtcC2GReq_EnterEctypeWorld();
            netMsg.m_wChapterID = (ushort)nChapterID;
            Game.Logic.Ectype.Instance.m_SignChapterID = -1; //清除进本缓存
            Game.Logic.Ectype.Instance.m_SignLevelID = -1; //清除进本缓存
            Game.Logic.Ectype.Instance.m_SignModeID = -1; //清除进本缓存
            Client.Instance.Network.Send(netMsg);
            DlgEctypeWorld.singleton.DefaultOpenLevelEntryEctypeID = (int)EctypeID;
            return true;
        }

        /// <summary>
        /// Flags from the guide reply; zero means that suggestion has nothing to offer.
        /// </summary>
        private uint AwardID;
        private uint ActivityID;
        private uint TaskID;
        private uint EctypeID;

        private float m_fLastNetWorkConnectTime;
    }
}
