/*
 * The login dialog: the account typed by the player and a server picked from the server list
 * (ServerConfig). It starts on the server and account of the last login (UserHistory), else on
 * the recommended or the first listed server. Login records both in UserHistory and asks
 * Login to connect and log in.
 */
using System;
using System.Collections.Generic;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgLoginNew : DlgBase<DlgLoginNew, DlgLoginNewBehaviour>
    {
        private string m_strServerName = string.Empty;

        public override string fileName { get { return "DlgLoginNew.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Login.RegisterClickEventHandler(OnLoginClick);
            uiBehaviour.m_Button_Server.RegisterClickEventHandler(OnServerClick);
            uiBehaviour.m_Button_CloseServList.RegisterClickEventHandler(OnCloseServListClick);
            uiBehaviour.m_List_Server.RegisterListOnClickEventHandler(OnServerItemClick);
            uiBehaviour.m_List_Server.RegisterListOnSelectEventHandler(OnServerItemClick);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Input_Account.SetText(UserHistory.Instance.UserName ?? string.Empty);
            uiBehaviour.m_Group_ServList.SetVisible(false);
            FillServerList();
            m_strServerName = ChooseServer(UserHistory.Instance.ServerName);
            uiBehaviour.m_Label_ServerName.SetText(m_strServerName);
        }

        // The account typed in the dialog.
        public string GetAccount()
        {
            return uiBehaviour == null ? string.Empty : uiBehaviour.m_Input_Account.GetText();
        }

        // Closes the server list and then calls onFinished.
        public void PlayCloseTween2ServList(Action onFinished)
        {
            if (Prepared)
            {
                uiBehaviour.m_Group_ServList.SetVisible(false);
            }
            if (null != onFinished)
            {
                onFinished();
            }
        }

        private static List<ServerInfoData> AllServers()
        {
            List<ServerInfoData> servers = new List<ServerInfoData>();
            foreach (List<AreaInfoData> areas in new List<AreaInfoData>[] { ServerConfig.Instance.AreaLists, ServerConfig.Instance.TestAreaLists })
            {
                foreach (AreaInfoData area in areas)
                {
                    servers.AddRange(area.m_ServerLists.Values);
                }
            }
            return servers;
        }

        private static string ChooseServer(string strLast)
        {
            if (!string.IsNullOrEmpty(strLast) && null != ServerConfig.Instance.GetServerData(strLast))
            {
                return strLast;
            }
            string strRecommend = ServerConfig.Instance.RecommendServer;
            if (!string.IsNullOrEmpty(strRecommend) && null != ServerConfig.Instance.GetServerData(strRecommend))
            {
                return strRecommend;
            }
            List<ServerInfoData> servers = AllServers();
            return servers.Count > 0 ? servers[0].m_Name : string.Empty;
        }

        private void FillServerList()
        {
            IXUIList list = uiBehaviour.m_List_Server;
            list.Clear();
            foreach (ServerInfoData server in AllServers())
            {
                IXUIListItem item = list.AddListItem();
                if (null == item)
                {
                    continue;
                }
                item.SetText("Label_Name", server.m_Name);
                item.Data = server;
            }
        }

        private bool OnServerClick(IXUIButton button)
        {
            uiBehaviour.m_Group_ServList.SetVisible(true);
            return true;
        }

        private bool OnCloseServListClick(IXUIButton button)
        {
            PlayCloseTween2ServList(null);
            return true;
        }

        private bool OnServerItemClick(IXUIListItem item)
        {
            ServerInfoData server = null == item ? null : item.Data as ServerInfoData;
            if (null != server)
            {
                m_strServerName = server.m_Name;
                uiBehaviour.m_Label_ServerName.SetText(m_strServerName);
                PlayCloseTween2ServList(null);
            }
            return true;
        }

        private bool OnLoginClick(IXUIButton button)
        {
            if (string.IsNullOrEmpty(m_strServerName))
            {
                return true;
            }
            string strAccount = GetAccount();
            UserHistory.Instance.UserName = strAccount;
            UserHistory.Instance.ServerName = m_strServerName;
            UserHistory.Instance.Write();
            Login.Instance.ConnectAndLoginToServer(m_strServerName, strAccount);
            return true;
        }
    }
}
