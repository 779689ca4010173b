/*
 * Lists the other servers the account has played on and lets the player pick one to log back into.
 * RefreshImplement takes the zone IDs in Login.Instance.MyServerList and keeps those that
 * ServerConfig knows about, apart from the current server. It writes them into the list rows and
 * attaches each ServerInfoData to its row. OnReLoginNew reads the selected row's data, records its
 * name in UserHistory and enters the login scene.
 */
#region Imports

using System.Collections.Generic;
using Game.Logic;
using Game.Data;
using Game.UI.UICommon;
using client.protocol;

#endregion

namespace Game.UI
{
    public class DlgMyServer : DlgBase<DlgMyServer, DlgMyServerBehaviour>
    {
        /// <summary>
        /// Set back to -1 every time the dialog is hidden.
        /// </summary>
        public int m_strServerBeforeLogin = -1;

        public override string fileName
        {
            get { return "DlgMyServer.UI"; }
        }

        public override void Init()
        {
            
        }
     
		public override void Reset()
		{
		}

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
			uiBehaviour.m_Button_Go.RegisterClickEventHandler(OnReLoginNew);
        }
		
		public bool OnReLoginNew( IXUIButton iButton )
		{
			// A selected row whose Data is null does nothing and shows no message.
			IXUIListItem item = uiBehaviour.m_List_MyServer.GetSelectedItem();
			if( item != null)
			{
				if( item.Data != null )
				{
					ServerInfoData info = item.Data as ServerInfoData;
					UserHistory.Instance.ServerName = info.m_Name ;
					
					SceneManager.Instance.EnterLoginScene();
				}
			}
			else
			{
				DlgFlyText.singleton.AddSystemInfo( LocalString.Instance.Get ( "Relogin_No_Server_Select") ) ;
			}
			return true;
		}

        public bool OnReLogin(IXUIButton iButton)
        {
            IXUIListItem item = uiBehaviour.m_List_MyServer.GetSelectedItem();
            if (item != null)
            {
                if (item.Data != null)
                {
                    ServerInfoData info = item.Data as ServerInfoData;
                    ReLogin(info.m_Name, UserHistory.Instance.UserName);
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Relogin_No_Server_Select"));
            }
            return true;
        }

        /// <summary>
        /// The current socket is closed and ForbidReconnect is called first;
        /// ConnectAndLoginToServer then runs with the two strings passed in.
        /// </summary>
        private void ReLogin(string strHost, string nPort)
        {
            Client.Instance.Network.CloseSocket();
            Client.Instance.Network.ForbidReconnect();


            Login.Instance.ConnectAndLoginToServer(strHost, nPort);
        }


        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        public override void SetVisible(bool bV)
        {
            base.SetVisible(bV);

            if (!bV)
            {
                m_strServerBeforeLogin = -1;
            }
        }
        
        protected override void OnShow()
        {
            Refresh();        
        }

        /// <summary>
        /// Returns the existing row when idx is below the list Count, and otherwise appends one
        /// with AddListItem. Callers ask for indexes in order 0, 1, 2 and so on, so each appended
        /// row lands at the requested index.
        /// </summary>
        private IXUIListItem GetShowItem(int idx)
        {
            if (idx < 0)
                return null;
            if (uiBehaviour.m_List_MyServer != null)
            {
                if (uiBehaviour.m_List_MyServer.Count > idx)
                {
                    return uiBehaviour.m_List_MyServer.GetItemByIndex(idx);
                }
                else
                {
                    return uiBehaviour.m_List_MyServer.AddListItem();
                }
            }

            return null;
        }

        protected override void RefreshImplement()
        {
            PtcG2CRes_GetAccountList serverList = Login.Instance.MyServerList;

            int i = 0;
            // count is the next free row and grows only for servers actually shown, so visible
            // rows stay packed from the top while i walks the whole account list.
            int count = 0;

            // 下拉列表存储的服务器列表选项
            Dictionary<int, ServerInfoData> listSource = ServerConfig.Instance.ServerList;
            // 当前服务器信息
            ServerInfoData currentServerData = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);

            if (serverList != null)
            {
                for (; i < serverList.m_oVecServer.Count; ++i)
                {
                    // Example: account zones 3, 5, 8, with current zone 5 and no config entry for
                    // 8, show only zone 3, in row 0.
                    int zoneID = (int)serverList.m_oVecServer[i];
                    // 为了不和当前服务器的位置重复,所以判断如果是当前服务器的ID就不显示,如果当前服务器为空(未登录)
                    // 则直接显示
                    if (currentServerData == null || currentServerData.m_ZoneID != zoneID)
                    {
                        // 判断下拉列表中是否存在该服务器,如果不存在则不显示.
                        if (listSource != null && listSource.ContainsKey(zoneID))
                        {
                            ServerInfoData serverInfo = listSource[zoneID];
                            IXUIListItem item = GetShowItem(count);
                            if (item != null)
                            {
                                item.Labels[0].SetText(serverInfo.m_Name);
                                item.Data = serverInfo;

                                // Rows can come back from an earlier refresh hidden, so each
                                // filled row is made active again.
                                item.gameObject.active = true;
                            }
                            count++;
                        }
                    }
                }
            }


            // Rows left over from an earlier, longer refresh are hidden and their Data cleared, so
            // a hidden row carries no server for OnReLoginNew to read.
            for (; count < uiBehaviour.m_List_MyServer.Count; count++)
            {
                IXUIListItem item = GetShowItem(count);
                item.gameObject.active = false;
                item.Data = null;
            }
        }
    }
}
