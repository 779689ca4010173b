/*
 * Drives the client's account login, from platform SDK callbacks through the server connection,
 * the version and resource checks and the login request, to the role list and the role create,
 * delete and enter-world requests, and on to a full client restart and state reset. One shared
 * instance holds the platform identity (account, token, user id), the chosen server host and port,
 * and the last role list received. Control runs as a chain. ConnectAndLoginToServer connects or
 * reuses the socket, and LoginToServer sends the version check. OnMsgServerVersion and
 * OnMsgResourceVersion each gate the next request, and OnMsgServerLoginResult and
 * OnMsgServerCharList then move the player to the select or create scene. When the Local singleton
 * reports local mode, several steps build fake server replies in place and feed them straight back
 * into the matching handlers, and restart requests set by SDK callbacks are retried from Update
 * until the client can be torn down.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Game.UI;
using Game.Data;
using Game.Utility;
using Game.Platform;
using UnityEngine;
using Game.Common;

namespace Game.Logic
{
    /// <summary>
    /// Only one instance exists, reached through Instance, and the private constructor blocks
    /// creating others, so all the login state below is shared by the whole process.
    /// </summary>
    internal sealed class Login
    {
        static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(Login));
        /// <summary>
        /// Name of the server last passed to ConnectAndLoginToServer. It is used again when a token
        /// failure triggers a fresh connect attempt.
        /// </summary>
        private string m_ServerName = string.Empty;
        /// <summary>
        /// Host and port of the last connect. They are compared against the next choice to decide
        /// whether the open socket can be reused.
        /// </summary>
        private string m_Host = string.Empty;
        private int m_Port = 0;
        /// <summary>
        /// Account name sent in test logins when the player is not logged in on a platform. It
        /// falls back to a fixed name when none is given.
        /// </summary>
        private string m_strTestUser = string.Empty;

        private string m_strAccount = string.Empty;
        private string m_strToken = string.Empty;
        /// <summary>
        /// Sent in the version-check request together with the session key. Both start at zero.
        /// </summary>
        public uint m_RoleId = 0;
        public ulong m_NetWorkSessionKey = 0;

        /// <summary>
        /// Only platform id 104 turns this off, and Start then asks the SDK to log in at once.
        /// </summary>
        public bool PreLogin { get { return Interface.Instance.GetSDKPlatform() == 104 ? false : true; } }
        public bool ShowFirstChargeAward { get; set; }

        public string ServerName { get { return m_ServerName; } }
        public string Host { get { return m_Host; } }
        public int Port { get { return m_Port; } }
        public string TestUserName { get { return m_strTestUser; } }
        //是否已登录平台
        public bool LoggedInPlatform { get { return m_LoggedInPlatform; } }
        /// <summary>
        /// Set by SDK success and by refresh. It is cleared by cancel, failure, logout, token
        /// failure and server code 117. SendMsgClientLogin chooses between platform and test
        /// credentials by it.
        /// </summary>
        public bool m_LoggedInPlatform = false;
        private ushort m_PlatformId=0;
        private long m_UserId = 0;

        /// <summary>
        /// Set true by Start and by the restart-with-login callback, and false by the
        /// restart-without-login callback.
        /// </summary>
        public bool m_bAutoLogin = true;

        public long UserId { get { return m_UserId; } }
        // The line the world was entered on (the line id of the enter-world request).
        public int LineId { get; private set; }
        public string Account { get { return m_strAccount; } }
        public string Token { get { return m_strToken; } }

        /// <summary>
        /// Realtime stamps of the last login and create-role sends. Each send method drops calls
        /// that come within its own window of the stamp: 3 s for login and 5 s for create.
        /// </summary>
        private float m_LastSendLoginMsgTime = 0;
        private float m_LastSendCreateMsgTime = 0;

        /// <summary>
        /// Role list from the last server notice. The create and delete handlers edit it in place,
        /// and the index-based methods read it.
        /// </summary>
        private client.protocol.PtcG2CNtf_RoleList m_CharList = null;
        /// <summary>
        /// Time.time when m_CharList was stored, used to count down pending deletions.
        /// </summary>
        private float m_GetCharListTime = 0;

        public client.protocol.PtcG2CNtf_RoleList CharList { get { return m_CharList; } }

        private static readonly Login m_Instance = new Login();
        public static Login Instance { get { return m_Instance; } }

        private Login() { }

        /// <summary>
        /// True only while Start is inside EnterLoginScene, so code running during that call can
        /// tell it is part of the first entry.
        /// </summary>
        public bool DelayHideInstall = false;
        /// <summary>
        /// Loads the server config, starts the SDK login on the platform that has no pre-login, and
        /// enters the login scene with auto-login enabled.
        /// </summary>
        public void Start()
        {
            // A failing config init is logged and swallowed, so the login scene is still entered.
            try
            {
                ServerConfig.Instance.Init();
            }
            catch (Exception e)
            {
                string log = string.Format("Login Start Exception: {0}", e.ToString());
                MyDebuger.LogError(log);
                m_Log.Error(log);
            }

            ///开始登陆
            if (!PreLogin)
            {
                Interface.Instance.Login();
            }
            m_bAutoLogin = true;
            DelayHideInstall = true;
            SceneManager.Instance.EnterLoginScene();
            DelayHideInstall = false;
        }

        /// <summary>
        /// Raised only around the reconnect made for server code 117, so that
        /// ConnectAndLoginToServer can pick the SDK's change-account call over a plain login on
        /// platform 121.
        /// </summary>
        private bool CheckAccountFailed = false;
        /// <summary>
        /// Returns true only when a connect or login has been started. This happens when the player
        /// is already logged in on a platform, or when the server entry is marked test, in which
        /// case the given user or the fixed test user is used. Otherwise, once the SDK has
        /// finished, it asks the SDK to log in (or to change account) and returns false, so the
        /// flow resumes from the SDK callback.
        /// </summary>
        public bool ConnectAndLoginToServer(string severName, string strTempUser)
        {
            ServerInfoData data = ServerConfig.Instance.GetServerData(severName);
            
            // An unknown server name changes nothing, not even m_ServerName.
            if (data == null)
            {
                return false;
            }
            m_ServerName = severName;
            bool bSendData = false;
            if (LoggedInPlatform)
            {
                bSendData = true;
            }
            else if(data != null && data.m_Test)
            {
                bSendData = true;
                if (!string.IsNullOrEmpty(strTempUser))
                {
                    m_strTestUser = strTempUser;
                }
                else
                {
                    m_strTestUser = @"test_palyer";
                }
            }
            else
            {
                if (Interface.Instance.IsSDKFinished())
                {
                    m_Log.Debug("Login 3");
                    if (Interface.Instance.GetSDKPlatform() == 121 && Login.Instance.CheckAccountFailed)
                    {
                        Interface.Instance.ChangeAccount();
                    }
                    else
                    {
                        Interface.Instance.Login();
                    }
                    return false;
                }
            }

            // Reached when neither a platform login nor a test server applies and the SDK has not
            // finished, so the player is told to log in on the platform first.
            if (!bSendData)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_LoginPlatformFirst"));
                return false;
            }

            // The indicator is hidden again in OnMsgServerVersion.
            ResourceManager.Instance.ShowLoadingIndicator();

            string host = data.m_Host;
            // The default port 30000 is used when the entry lists no ports.
            int port = 30000;
            if (data.m_Ports.Count > 0)
            {
                // Random.Range with ints returns 1 to 99, and the modulo maps that onto a port
                // index. With three ports, a roll of 7 gives 7 % 3 = 1, so m_Ports[1] is used.
                int n = UnityEngine.Random.Range(1, 100)%data.m_Ports.Count;
                port = data.m_Ports[n];
            }

            m_Log.Debug("connect-server-info:" + severName + ":"+data.m_Name + " last-connect-server-name:"+ Host);
            // An open socket to the same host and port is reused by going straight to the version
            // check. A different target closes the socket first, and ConnectToServer records the
            // new host and port.
            if (Client.Instance.Network.IsConnected())
            {
                if (Host == data.m_Host && m_Port == port)
                {
                    m_Log.Debug("ReLogin");
                    LoginToServer();
                }
                else
                {
                    m_Log.Debug("CLose and ReLogin");
                    Client.Instance.Network.CloseSocket();
                    ConnectToServer(host, port);
                }
            }
            else
            {
                ConnectToServer(host, port);
            }
            return true;
        }

        /// <summary>
        /// Clears the reconnect state and begins the version check once a connection is up.
        /// </summary>
        public void ConnectCallback()
        {
            Client.Instance.Network.ResetReconnectState();
            LoginToServer();
        }

        #region login

        /// <summary>
        /// True when the account-home table has a row for the current SDK platform whose
        /// AccountHome is non-zero.
        /// </summary>
        public bool IsPlatformHasAccountHome()
        {
            DataAccounthome item = DataAccounthomeManager.Instance.GetDataByPlatformId(Interface.Instance.GetSDKPlatform());
            return item != null && item.AccountHome != 0;
        }
        
        public bool bFirstVip = true;
        /// <summary>
        /// Copies the SDK identity into this object and into UserHistory, and SendMsgClientLogin
        /// later reads these fields. Platform 122 takes HasAccountHome from the SDK itself, while
        /// every other platform takes it from the account-home table. The success text and the
        /// update dialog appear only when the login dialog is showing.
        /// </summary>
        public void OnSdkLoginSuccess()
        {
            m_LoggedInPlatform = true;
            m_PlatformId = (ushort)Interface.Instance.GetSDKPlatform();
            m_strAccount = Interface.Instance.GetUserName();
            m_strToken = Interface.Instance.GetToken();
            m_UserId = Interface.Instance.GetUserId();

            if (Interface.Instance.GetSDKPlatform() == 122) 
            {
                Interface.Instance.HasAccountHome = Interface.Instance.HasPlatform();
            }
            else
            {
                Interface.Instance.HasAccountHome = IsPlatformHasAccountHome();
            }

            m_Log.InfoFormat("OnSdkLogin: user:{0}/id:{1} @platform:{2} runtime:{3}", m_strAccount, m_UserId, m_PlatformId, Interface.Instance.GetRuntime());
            UserHistory.Instance.PlatformId = m_PlatformId;
            UserHistory.Instance.UserId = m_UserId;
            if (DlgBase<DlgLoginNew, DlgLoginNewBehaviour>.singleton.IsVisible())
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_LoginPlatformSucceeded"));
                DlgUpdateInfo.singleton.SetVisible(true);
            }
        }

        /// <summary>
        /// For platforms 125 and 103 the SDK login is requested again, but only before the game
        /// client has started.
        /// </summary>
        public void OnSdkLoginCancel()
        {
            m_Log.Warn("OnSdkLoginCancel: ");
            m_LoggedInPlatform = false;
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_LoginPlatformCanceled"));
            if (Interface.Instance.GetSDKPlatform() == 125 || Interface.Instance.GetSDKPlatform() == 103)
            {
                if (!Client.Instance.GameClientStarted())
                {
                    Interface.Instance.Login();
                }
            }
        }

        /// <summary>
        /// Works like the cancel handler but shows the failure message.
        /// </summary>
        public void OnSdkLoginFail()
        {
            m_Log.Warn("OnSdkLoginFail: ");
            m_LoggedInPlatform = false;
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_LoginPlatformFailed"));
            if (Interface.Instance.GetSDKPlatform() == 125 || Interface.Instance.GetSDKPlatform() == 103)
            {
                if (!Client.Instance.GameClientStarted())
                {
                    Interface.Instance.Login();
                }
            }
        }

        /// <summary>
        /// Clearing the flag forces the next server login to go through the SDK again. A running
        /// game client is also sent back to account selection.
        /// </summary>
        public void OnSdkLogout()
        {
            m_Log.Info("OnSdkLogout");
            m_LoggedInPlatform = false;
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_LogoutPlatform"));
            if (Client.Instance.GameClientStarted())
            {
                ChangeAccount();
            }
        }

        /// <summary>
        /// Both restart callbacks only set flags, which Update picks up. The immediate flag skips
        /// the AutoRestartInterval wait in TryRestart, and m_bAutoLogin records whether a login
        /// should follow.
        /// </summary>
        public void OnSdkRestartWithLogin()
        {
            m_bAutoNeedRestart = true;
            m_bAutoRestartImmediate = true;
            m_bAutoLogin = true;
        }

        public void OnSdkRestartWithoutLogin()
        {
            m_bAutoNeedRestart = true;
            m_bAutoRestartImmediate = true;
            m_bAutoLogin = false;
        }

        /// <summary>
        /// Logs out locally first, then calls the SDK's own account switch.
        /// </summary>
        public void LeavePlatform()
        {
            OnSdkLogout();
            Interface.Instance.ChangeAccount();
        }

        public void OnSdkLogoutRestart()
        {
            m_Log.Info("OnSdkLogoutRestart");
            OnSdkLogout();
        }

        /// <summary>
        /// In the main city this is a full logout. On the login screen only the platform flag is
        /// dropped, and in any other UI state nothing changes.
        /// </summary>
        public void OnSdkTokenInvalid()
        {
            m_Log.Info("OnSdkSessionInvalid");
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                OnSdkLogout();
            }
            else if (Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Login)
            {
                m_LoggedInPlatform = false;
            }
        }

        /// <summary>
        /// A non-zero status from the SDK counts as logged in and refreshes the identity fields as
        /// OnSdkLoginSuccess does, without its account-home and UI steps. A zero status is only
        /// logged, and not on Windows editor or player builds.
        /// </summary>
        public void RefreshLoginInfo()
        {
            m_Log.Info("Login: RefreshLoginInfo");
            int status = Interface.Instance.GetLoginStatus();
            if (status != 0)
            {
                m_LoggedInPlatform = true;
                m_PlatformId = (ushort)Interface.Instance.GetSDKPlatform();
                m_strAccount = Interface.Instance.GetUserName();
                m_strToken = Interface.Instance.GetToken();
                m_UserId = Interface.Instance.GetUserId();
            }
            else
            {
                if (RuntimePlatform.WindowsEditor != Application.platform &&
                    RuntimePlatform.WindowsPlayer != Application.platform)
                {
                    m_Log.WarnFormat("SetLoginToken: GetLoginStatus {0}", status);
                }
            }
        }
        #endregion

        #region check_version

        public void LoginToServer()
        {
            SendMsgCheckVersion();
        }


        /// <summary>
        /// Coroutine used when resources are out of date. It waits two seconds, then calls Restart,
        /// which does nothing unless AutoRestart is enabled.
        /// </summary>
        public System.Collections.IEnumerator WaitAWhile()
        {
            yield return new WaitForSeconds(2);
            Restart();
        }

        /// <summary>
        /// Zero means the server rejects the client's resource version. Any other value moves on to
        /// the login request.
        /// </summary>
        public void OnMsgResourceVersion(byte bOK)
        {
            if (0 == bOK)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_PleaseUpdateNewResource"));
                GamePortal.Instance.StartCoroutine(WaitAWhile());
            }
            else
            {
                m_Log.Debug("TrySendLogin");
                SendMsgClientLogin();
            }
        }

        /// <summary>
        /// The chain continues only when the version exactly matches the built-in constant, and
        /// then only when the server sets m_bNeedSign. A match without the sign flag sends no
        /// further request from here. The loading indicator is hidden on every reply.
        /// </summary>
        public void OnMsgServerVersion(client.protocol.PtcG2CRes_Version msg)
        {
            m_Log.Debug("OnMsgServerVersion");
            Client.Instance.m_NeedSkipCheckIfReconnect = false;
            ResourceManager.Instance.HideLoadingIndicator();
            if (msg.m_dwVersion == 2015021009u)
            {
                if (msg.m_bNeedSign)
                {
                    m_Log.Debug("TrySendCheckResourceVersion");
                    SendMsgCheckResourceVersion();
                }
            }
            else
            {
                m_Log.ErrorFormat("Check Version: Server version is {0}, Client version is {1}", msg.m_dwVersion, 2015021009u);
                // Holding Left Control while the reply arrives skips the mismatch handling and
                // continues to the resource check.
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    SendMsgCheckResourceVersion();
                    return;
                }

                string errinfo = string.Format("Server version: {0}, Client version: {1}", msg.m_dwVersion, 2015021009u);
                DlgFlyText.singleton.AddSystemInfo(errinfo);
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_PleaseUpdateNewestClient"));
                // The socket is closed without reconnect and reconnecting is forbidden, so the
                // network layer does not retry against a server that refuses this build.
                Client.Instance.Network.CloseSocket(false);
                Client.Instance.Network.ForbidReconnect();
                OpenUpdateUrl();
            }
        }

        /// <summary>
        /// True when the version-update table has a row for the current platform, which selects the
        /// configured-URL update path over the SDK update.
        /// </summary>
        private bool IsUseUpdateUrl()
        {
            int platId = Interface.Instance.GetSDKPlatform();
            m_Log.InfoFormat("PlatformInfo{0}", platId);
            DataVersionupdate data = DataVersionupdateManager.Instance.GetDataByPlatformId(platId);
            if (data != null)
            {
                m_Log.InfoFormat("need open url for platform:{0}", platId);
                return true;
            }
            else
            {
                m_Log.InfoFormat("need sdk update for platform:{0}", platId);
                return false;
            }
        }

        /// <summary>
        /// The config key includes the channel only when the channel id is above 10. For platform
        /// 5, runtime 2 and channel 12 the key is AppUpdateUrl_5_2_12, while channel 3 gives
        /// AppUpdateUrl_5_2. OpenUrl is called even when the looked-up URL is empty.
        /// </summary>
        private void OpenUpdateUrl()
        {
            m_Log.ErrorFormat("plat id {0}", Interface.Instance.GetSDKPlatform() );
            if (IsUseUpdateUrl())
            {
                m_Log.Info("OpenURL");
                int platId = Interface.Instance.GetSDKPlatform();
                int osId = Interface.Instance.GetRuntime();
                int channelID = Interface.Instance.GetChannelId();
                string url = string.Empty;
                if (channelID > 10)
                {
                    url = GameConfig.Instance.Get(string.Format("AppUpdateUrl_{0}_{1}_{2}", platId, osId, channelID));
                }
                else
                {
                    url = GameConfig.Instance.Get(string.Format("AppUpdateUrl_{0}_{1}", platId, osId));
                }
                if (!string.IsNullOrEmpty(url))
                {
                    m_Log.DebugFormat("open url {0}", url);
                }
                else
                {
                    m_Log.Debug("empty openurl");
                }
                Interface.Instance.OpenUrl(url);
            }
            else
            {
                m_Log.ErrorFormat("NotOpenURL");
            }
        }

        public void EnterDemon()
        {
            Client.Instance.BeginLoginHandler();
        }
        #endregion

        #region char_list

        /// <summary>
        /// In local mode the reply is ignored and a fake list of two roles, one of them flagged
        /// deleted, is passed to OnMsgServerCharList. Otherwise the result code picks the message
        /// shown, and the role list itself arrives in a separate notice.
        /// </summary>
        public void OnMsgServerLoginResult(client.protocol.PtcG2CRes_Login msg)
        {
            if (Singleton<Local>.singleton.IsLocal)
            {
                client.protocol.PtcG2CNtf_RoleList ntf = new client.protocol.PtcG2CNtf_RoleList();
                ntf.m_dwAccountID = 0;
                ntf.m_oVecRoles.Clear();

                client.protocol.ClientRoleInfo info = new client.protocol.ClientRoleInfo();
                info.m_dwRoleID = 0;
                info.m_wLevel = 0;
                info.m_dwLeftTime = 1000000000;
                info.m_dwLogoutTime = 2000000;
                info.m_btIsDel = 1;
                info.m_oCreateInfo.m_btProfession = (byte)Profession.ePF_Morgan;
                info.m_oCreateInfo.m_strName.replace(Encoding.UTF8.GetBytes( "Tester1"));
                ntf.m_oVecRoles.Add(info);

                info = new client.protocol.ClientRoleInfo();
                info.m_dwRoleID = 1;
                info.m_wLevel = 10;
                info.m_dwLeftTime = 1000000000;
                info.m_dwLogoutTime = 200000;
                info.m_oCreateInfo.m_btProfession = (byte)Profession.ePF_Morgan;
                info.m_oCreateInfo.m_strName.replace(Encoding.UTF8.GetBytes("Tester2"));
                ntf.m_oVecRoles.Add(info);

                OnMsgServerCharList(ntf);
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_Success"));
            }
            else
            {
                m_Log.DebugFormat("OnMsgServerLoginResult {0}", msg.m_btResult);
                switch ((int)msg.m_btResult)
                {   //0：成功
                    case 0:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_Success"));
                    if (DlgRelogin.singleton.IsVisible())
                    {
                        DlgRelogin.singleton.SetVisible(false);
                    }
                    break;
                    //119: 账号已在线
                    case 119:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_AlreadyOnline"));
                    break;
                    //123: 超过登陆上限
                    case 123:
                    // Code 123 with a queue number shows the relogin queue dialog at that
                    // position. With no queue, only the full-server message is shown.
                    if (msg.m_wQueueNum == 0)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_OnlineMax"));
                    }
                    else
                    {
                        DlgRelogin.singleton.Show(msg.m_wQueueNum);
                    }
                    break;
                    //120: 禁止登陆
                    case 120:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_Forbid"));
                    break;
                    //122: 登陆超时
                    case 122:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_TimeOut"));
                    break;
                    //121: 登陆验证失败
                    case 121:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_NoUserInfo"));
                    break;
                    //117: 验证token失败
                    case 117:
                    // The order matters: the flag must be set before the reconnect call reads it
                    // and cleared right after. Dropping m_LoggedInPlatform sends that call into
                    // its SDK branch, which asks for a new SDK login (or an account change on
                    // platform 121) and returns false.
                    CheckAccountFailed = true;
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_CheckFail"));
                    m_LoggedInPlatform = false;
                    ConnectAndLoginToServer(m_ServerName, m_strTestUser);
                    CheckAccountFailed = false;
                    // Outside the login UI, the whole client state is reset and the login scene is
                    // entered.
                    if (Singleton<UIManager>.singleton.CurrentUIState != UIManager.UIState.Login)
                    {
                        Login.Instance.Reset();
                        SceneManager.Instance.EnterLoginScene();
                    }
                    break;
                    // Codes 15 to 18 drive the activation-code dialog. Code 15 opens it, and codes
                    // 16, 17 and 18 close it if it is open.
                    case 15://激活码界面
                    DlgActivationCode.singleton.SetVisible(true);
                    break;
                    case 18://激活成功
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_Activiate_Success"));
                    if (DlgActivationCode.singleton.IsVisible())
                    {
                        DlgActivationCode.singleton.SetVisible(false);
                    }
                    break;
                    case 16://激活序列号不存在
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_Activiate_NotExit"));
                    if (DlgActivationCode.singleton.IsVisible())
                    {
                        DlgActivationCode.singleton.SetVisible(false);
                    }
                    break;
                    case 17://激活序列号已被使用
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_Activiate_AlreadyUsed"));
                    if (DlgActivationCode.singleton.IsVisible())
                    {
                        DlgActivationCode.singleton.SetVisible(false);
                    }
                    break;
                    case 19:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_OS_Forbidden"));
                    break;
                    default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_CheckFail"));
                    break;
                }
            }
        }

        public void OnMsgServerDisconnect()
        {
        } 

        /// <summary>
        /// Returns the seconds left before a role marked deleted is removed, counted from the value
        /// received with the list. With m_dwLeftTime 3600, a list stored at Time.time 100 and a
        /// current time of 160, the result is 3600 - 60 = 3540. A bad index, a missing list or a
        /// role not marked deleted returns 0, and the value is not clamped below zero.
        /// </summary>
        public float GetDeleteLeftTime(int index)
        {
            if (CharList == null)
            {
                return 0.0f;
            }

            if (index < 0 || index >= CharList.m_oVecRoles.Count)
            {
                return 0.0f;
            }

            client.protocol.ClientRoleInfo role = Instance.CharList.m_oVecRoles[index];
            if (role == null || role.m_btIsDel <= 0)
            {
                return 0.0f;
            }

            return role.m_dwLeftTime - (Time.time - m_GetCharListTime);
        }

        /// <summary>
        /// Time.time of the last enter-world request that passed the rate limit.
        /// </summary>
        private float m_fLastEnterWorldReqTime = 0f;
        /// <summary>
        /// Reset runs first, so all per-role subsystems and MyServerList are cleared before a new
        /// role is chosen. The time scale and fixed step are restored as well.
        /// </summary>
        public void OnMsgServerCharList(client.protocol.PtcG2CNtf_RoleList msg)
        {
            Reset();
            Time.timeScale = 1.0f;
            Time.fixedDeltaTime = 0.033f;
            PlayerRole.Instance.WorkMgr.Reset();
            if (DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.IsVisible())
            {
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.RemoveAllMessage();
            }

            // The timestamp stored here is the base for GetDeleteLeftTime.
            m_CharList = msg;
            m_GetCharListTime = Time.time;
            m_Log.DebugFormat("[OnMsgRoleList]cot {0}", msg.m_oVecRoles.Count);
            for (int i = 0; i < msg.m_oVecRoles.Count; ++i)
            {
                string strName = string.Empty;
                Define.GetStringFromOctets(msg.m_oVecRoles[i].m_oCreateInfo.m_strName, ref strName);
                m_Log.DebugFormat("[RoleList]idx{0} profession {1} strName {2}", i, msg.m_oVecRoles[i].m_oCreateInfo.m_btProfession, strName);
            }

            // A sort setting of 0 orders by last logout and 1 orders by level, while any other
            // value keeps the server's order. An empty list sends the player to role creation
            // instead of selection.
            if (m_CharList.m_oVecRoles.Count > 0)
            {
                if (GameConfig.Instance.RoleListSort == 0)
                {
                    m_CharList.m_oVecRoles.Sort(LoginTimeCompare);
                }
                if (GameConfig.Instance.RoleListSort == 1)
                {
                    m_CharList.m_oVecRoles.Sort(RoleLevelCompare);
                }
                SceneManager.Instance.EnterSelectScene();
            }
            else
            {
                SceneManager.Instance.EnterCreateScene();
            }
        }

        /// <summary>
        /// Puts the higher level first, and for equal levels puts the later logout time first. For
        /// two level-20 roles with logout times 500 and 900, the 900 role sorts ahead.
        /// </summary>
        int RoleLevelCompare(client.protocol.ClientRoleInfo lhs, client.protocol.ClientRoleInfo rhs)
        {
            if (lhs.m_wLevel == rhs.m_wLevel)
            {
                if (lhs.m_dwLogoutTime > rhs.m_dwLogoutTime)
                {
                    return -1;
                }
                else if (lhs.m_dwLogoutTime < rhs.m_dwLogoutTime)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                if (lhs.m_wLevel > rhs.m_wLevel)
                {
                    return -1;
                }
                else if (lhs.m_wLevel < rhs.m_wLevel)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Puts the later logout time first, and equal times compare as equal.
        /// </summary>
        int LoginTimeCompare(client.protocol.ClientRoleInfo lhs, client.protocol.ClientRoleInfo rhs)
        {
            if (lhs.m_dwLogoutTime == rhs.m_dwLogoutTime)
            {
                return 0;
            }
            else if (lhs.m_dwLogoutTime > rhs.m_dwLogoutTime)
            {
                return -1;
            }
            else if (lhs.m_dwLogoutTime < rhs.m_dwLogoutTime)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Requests entry with the role at index in the current list. The rate limit is checked and
        /// stamped before the index is validated, so a bad index still uses up the window of
        /// MaxEnterReqSeg seconds.
        /// </summary>
        public void ReqEnterWorld(int index)
        {
            if (Time.time - m_fLastEnterWorldReqTime < GameConfig.Instance.MaxEnterReqSeg)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_EnterTooOften"));
                return;
            }
            m_fLastEnterWorldReqTime = Time.time;
            if (CharList == null)
            {
                return;
            }

            if (index < 0 || index >= CharList.m_oVecRoles.Count)
            {
                return;
            }

            client.protocol.ClientRoleInfo role = Instance.CharList.m_oVecRoles[index];
            if (role == null)
            {
                return;
            }

            client.protocol.PtcC2GReq_EnterWorld send = new client.protocol.PtcC2GReq_EnterWorld();
            send.m_dwRoleID = role.m_dwRoleID;
            LineId = send.m_btLineID;
            // App-store builds also send the device id when the SDK returns one.
            if (Interface.Instance.IsAppStoreVersion())
            {
                string udid = Interface.Instance.GetUDID();
                if (!string.IsNullOrEmpty(udid))
                {
                    send.m_strMacID.replace(Encoding.UTF8.GetBytes(udid));
                }
            }
            Client.Instance.Network.Send(send);

            // The role's raid coupon count is copied to PlayerRole when the request is sent, not
            // when the server answers.
            PlayerRole.Instance.SweepNum = role.m_dwRaidCoupons;
        }

        /// <summary>
        /// Set on a successful create and cleared by Reset.
        /// </summary>
        public bool bLastCreateCharSuccess = false;
        /// <summary>
        /// On success the new role is appended to m_CharList and the client enters the world with
        /// it. In local mode this goes through a fake enter-world reply, otherwise through
        /// ReqEnterWorld for the last index, which is still subject to its rate limit. A success
        /// code without role info does nothing.
        /// </summary>
        public void OnMsgServerCreateChar(client.protocol.PtcG2CRes_CreateRole msg)
        {
            switch (msg.m_btCreateResult)
            {
                case 0:
                    if (msg.m_oRoleInfo != null)
                    {
                        bLastCreateCharSuccess = true;
                        m_CharList.m_oVecRoles.Add(msg.m_oRoleInfo);
                        if (Singleton<Local>.singleton.IsLocal)
                        {
                            client.protocol.PtcG2CRes_EnterWorld send = new client.protocol.PtcG2CRes_EnterWorld();
                            send.m_strName.replace(Encoding.UTF8.GetBytes("Tester"));
                            MsgHandler.Instance.OnMsgServerEnterWorld(send);
                        }
                        else
                        {
                            ReqEnterWorld(m_CharList.m_oVecRoles.Count - 1);
                        }
                        break;
                    }
                    break;
                case 112:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("CreateChar_eNR_AccountFailed"));
                    break;
                case 114:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("CreateChar_eNR_InvalidName"));
                    break;
                case 113:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("CreateChar_eNR_DuplicatedName"));
                    break;
                case 116:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("CreateChar_eNR_Failed"));
                    break;
                case 115:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("CreateChar_eUnknownError"));
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("CreateChar_eUnknownError"));
                    break;
            }
        }

        /// <summary>
        /// The call is dropped silently unless more than five seconds of real time have passed
        /// since the last send, which also blocks any call in the first five seconds after startup.
        /// The name goes through Define.ValidateName before it is encoded. In local mode a fake
        /// success reply is also built and handled here.
        /// </summary>
        public void SendMsgCreateChar(string name, ushort profession)
        {
            if (Time.realtimeSinceStartup > m_LastSendCreateMsgTime + 5.0f)
            {
                m_LastSendCreateMsgTime = Time.realtimeSinceStartup;
                client.protocol.PtcC2GReq_CreateRole req = new client.protocol.PtcC2GReq_CreateRole();

                string validateName = Define.ValidateName(name);
                req.m_oCreateInfo.m_strName.replace(Encoding.UTF8.GetBytes(validateName));
                req.m_oCreateInfo.m_btProfession = (byte)profession;
                Client.Instance.Network.Send(req);

                if (Singleton<Local>.singleton.IsLocal)
                {
                    client.protocol.PtcG2CRes_CreateRole send = new client.protocol.PtcG2CRes_CreateRole();
                    send.m_oRoleInfo.m_dwRoleID = 0;
                    send.m_oRoleInfo.m_dwLeftTime = 0;
                    send.m_oRoleInfo.m_wLevel = 1;
                    send.m_oRoleInfo.m_oCreateInfo.m_strName.replace(Encoding.UTF8.GetBytes("test"));
                    OnMsgServerCreateChar(send);
                }
            }
        }

        public void SendMsgSelectPlayer()
        {

        }

        public void GetLineInfo()
        {

        }

        public void SendMsgChangeLine(int id)
        {
        }

        /// <summary>
        /// Only a role marked deleted can have its deletion cancelled. Any other index or state
        /// sends nothing.
        /// </summary>
        public void CancleDeleteCharacter(int index)
        {
            if (CharList == null)
            {
                return;
            }

            if (index < 0 || index >= CharList.m_oVecRoles.Count)
            {
                return;
            }

            client.protocol.ClientRoleInfo role = Instance.CharList.m_oVecRoles[index];
            if (role == null || role.m_btIsDel <= 0)
            {
                return;
            }

            client.protocol.PtcC2GReq_CancelDeleteChar info = new client.protocol.PtcC2GReq_CancelDeleteChar();
            info.m_dwRoleID = role.m_dwRoleID;
            Client.Instance.Network.Send(info);

        }
        /// <summary>
        /// On result zero, the matching role's delete flag is cleared in place and the select
        /// dialog is redrawn. A non-zero result changes nothing.
        /// </summary>
        public void OnMsgServerCancleDeleteChar(client.protocol.PtcG2CRes_CancelDeleteChar msg)
        {
            if (msg == null)
            {
                return;
            }
            if (CharList == null)
            {
                return;
            }
            if (msg.m_btCancelDeleteResult == 0)
            {
                for (int i = 0; i < CharList.m_oVecRoles.Count; ++i)
                {
                    client.protocol.ClientRoleInfo role = CharList.m_oVecRoles[i];
                    if (role != null)
                    {
                        if (role.m_dwRoleID == msg.m_dwRoleID)
                        {
                            role.m_btIsDel = 0;
                            DlgPlayerSelect.singleton.Refresh();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a delete request for the role at index. The list changes only when
        /// OnMsgServerDeleteChar reports success.
        /// </summary>
        public void DeleteCharacter(int index)
        {
            if (CharList == null)
            {
                return;
            }

            if (index < 0 || index >= CharList.m_oVecRoles.Count)
            {
                return;
            }

            client.protocol.ClientRoleInfo role = Instance.CharList.m_oVecRoles[index];
            if (role == null)
            {
                return;
            }

            client.protocol.PtcC2GReq_DeleteChar msg = new client.protocol.PtcC2GReq_DeleteChar();
            msg.m_dwRoleID = role.m_dwRoleID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Result 0 removes the role with the matching id, searching from the end, and refreshes
        /// the select dialog. Result 1 reports that deletion is forbidden, and other results are
        /// ignored.
        /// </summary>
        public void OnMsgServerDeleteChar(client.protocol.PtcG2CRes_DeleteChar msg)
        {
            if (msg == null)
            {
                return;
            }
            if (m_CharList == null || m_CharList.m_oVecRoles == null)
            {
                return;
            }

            if (msg.m_btDeleteResult == 0)
            {   //success
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_Del_Success"));
                for (int i = m_CharList.m_oVecRoles.Count - 1; i >= 0; --i)
                {
                    if (msg.m_dwRoleID == m_CharList.m_oVecRoles[i].m_dwRoleID)
                    {
                        m_CharList.m_oVecRoles.RemoveAt(i);
                        DlgPlayerSelect.singleton.Refresh();
                        break;
                    }
                }
            }

            if (msg.m_btDeleteResult == 1)
            {   //forb
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_Del_Forbidden"));
            }

        }

        #endregion

        public void ReselectCharacter()
        {
        }

        #region send_msg
        /// <summary>
        /// Storing the host and port before connecting is what lets ConnectAndLoginToServer detect
        /// a reconnect to the same target.
        /// </summary>
        private void ConnectToServer(string host, int port)
        {
            m_Host = host;
            m_Port = port;

            Client.Instance.Network.Connect(host, port);
        }

        /// <summary>
        /// First message after connecting. Its reply goes to OnMsgServerVersion.
        /// </summary>
        private void SendMsgCheckVersion()
        {
            m_Log.Info("Send Msg Check Version");

            client.protocol.PtcC2GReq_Version msg = new client.protocol.PtcC2GReq_Version();
            msg.m_dwRoleID = m_RoleId;
            msg.m_qwSessionKey = m_NetWorkSessionKey;
            Client.Instance.Network.Send(msg);
        }

        private void SendMsgCheckResourceVersion()
        {
            m_Log.Info("Send Msg Check Resiurce Version");

            client.protocol.PtcC2GReq_ChickResourcesVersion msg = new client.protocol.PtcC2GReq_ChickResourcesVersion();
            UInt32 ver = Game.Platform.Interface.Instance.GetCurrentVersion();
            // Keeps the last six decimal digits of the version, the same as ver % 1000000. For
            // 12345678 that is 12345678 - 12000000 = 345678.
            msg.m_dwVersion = ver - ((ver / 1000000) * 1000000);
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Sends the account login, at most once per three seconds of real time. With a platform
        /// login the SDK identity is sent, with extra info added for platforms 121, 123 and 126,
        /// and 126 also replaces the account id with the SDK's login-platform value. Without a
        /// platform login, the platform and account id are zero and the test user name is sent with
        /// a fixed token. Every request carries a device description built from SystemInfo.
        /// </summary>
        private void SendMsgClientLogin()
        {
            // In local mode no packet is sent. A success reply is fed straight into
            // OnMsgServerLoginResult, whose local branch builds the role list.
            if (Singleton<Local>.singleton.IsLocal)
            {
                client.protocol.PtcG2CRes_Login send = new client.protocol.PtcG2CRes_Login();
                send.m_btResult = 0;
                this.OnMsgServerLoginResult(send);
            }
            else
            {
                m_Log.DebugFormat("SendLogin :{0} {1}", Time.realtimeSinceStartup, m_LastSendLoginMsgTime);
                if (Time.realtimeSinceStartup > m_LastSendLoginMsgTime + 3.0f)
                {
                    m_LastSendLoginMsgTime = Time.realtimeSinceStartup;
                    client.protocol.PtcC2GReq_Login pkg = new client.protocol.PtcC2GReq_Login();
                    Payment.Instance.IsThrid = Interface.Instance.IsThird();
                    if (m_LoggedInPlatform)
                    {
                        pkg.m_dwPlatform = m_PlatformId;
                        pkg.m_dwOS = Interface.Instance.GetRuntime();
                        pkg.m_qwPlatAccID = (ulong)m_UserId;
                        if (!string.IsNullOrEmpty(m_strAccount))
                        {
                            pkg.m_strPlatAccName.replace(Encoding.UTF8.GetBytes(m_strAccount));
                        }
                        if (!string.IsNullOrEmpty(m_strToken))
                        {
                            pkg.m_strToken.replace(Encoding.UTF8.GetBytes(m_strToken));
                        }
                        if (Interface.Instance.GetSDKPlatform() == 121)
                        {
                            string strExtInfo = Interface.Instance.GetExtInfo();
                            pkg.m_strExtInfo.replace(Encoding.UTF8.GetBytes(strExtInfo));
                            m_Log.InfoFormat("ExtInfo:{0}", strExtInfo);
                        }

                        if (Interface.Instance.GetSDKPlatform() == 123)
                        {
                            string strExtInfo = Interface.Instance.GetExtInfo();
                            pkg.m_strExtInfo.replace(Encoding.UTF8.GetBytes(strExtInfo));
                            m_Log.InfoFormat("ExtInfo:{0}", strExtInfo);
                        }
                        if (Interface.Instance.GetSDKPlatform() == 126)
                        {
                            string strExtInfo = Interface.Instance.GetExtInfo();
                            pkg.m_strExtInfo.replace(Encoding.UTF8.GetBytes(strExtInfo));
                            pkg.m_qwPlatAccID = (ulong)Interface.Instance.GetLoginPlatform();
                            m_Log.InfoFormat("YYB ExtInfo:{0} {1}", strExtInfo,pkg.m_qwPlatAccID);
                        }

                        m_Log.InfoFormat("Third Platform Login IsThird: {0}", Payment.Instance.IsThrid );
                        m_Log.InfoFormat("Third Platform Login id: {0}, account: {1}", m_UserId, m_strAccount);
                    }
                    else
                    {
                        pkg.m_dwPlatform = 0;
                        pkg.m_dwOS = Interface.Instance.GetRuntime();
                        pkg.m_qwPlatAccID = 0;
                        pkg.m_strPlatAccName.replace(Encoding.UTF8.GetBytes(m_strTestUser));
                        pkg.m_strToken.replace(Encoding.UTF8.GetBytes(@"123"));
                        m_Log.InfoFormat("Test Login user: {0}", m_strTestUser);
                    }

                    m_Log.DebugFormat("replace msg");
                    pkg.m_strMachineDesc.replace(Encoding.UTF8.GetBytes
                        (
                        string.Format("Model:{0},Name:{1},Memory:{2},OS:{3},CPU:{4},GPU:{5}", SystemInfo.deviceModel, SystemInfo.deviceName,
                        SystemInfo.systemMemorySize, SystemInfo.operatingSystem, SystemInfo.processorType, SystemInfo.graphicsDeviceName)
                        ));

                    m_Log.DebugFormat("send login");
                    Client.Instance.Network.Send(pkg);
                }
            }
        }


        #endregion

        #region restart

        /// <summary>
        /// Only Android devices are checked, and only when Check512MDevice is enabled. A reported
        /// memory of 512 MB or less shows the memory dialog and returns false, so 512 is blocked
        /// and 513 passes. A reported size of zero or less is logged and allowed.
        /// </summary>
        public bool CheckDeviceCapability()
        {
            if (RuntimePlatform.Android == Application.platform)
            {
                if (!GameConfig.Instance.Check512MDevice)
                {
                    return true;
                }
                if (SystemInfo.systemMemorySize <= 0)
                {
                    m_Log.ErrorFormat("CheckDeviceCapability: system memroy is {0}", SystemInfo.systemMemorySize);
                }
                else if(SystemInfo.systemMemorySize <= 512)
                {
                    DlgLogout.singleton.ShowMemForb();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// m_bAutoNeedRestart makes Update keep trying, and m_bAutoRestartImmediate skips the
        /// interval check in TryRestart.
        /// </summary>
        public bool m_bAutoNeedRestart = false;
        public bool m_bAutoRestartImmediate = false;
        /// <summary>
        /// Requires a started client. It then allows a restart when the map loading dialog is
        /// hidden, or when the UI is on the login or select screen even if the dialog is showing.
        /// </summary>
        public bool CanResatart()
        {
            if (!Client.Instance.GameClientStarted())
            {
                return false;
            }
            return !DlgMapLoading.singleton.GetVisible || Game.Common.Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Login || Game.Common.Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Select;
        }
        /// <summary>
        /// Restarts when more than AutoRestartInterval seconds of real time have passed since the
        /// client's last restart time, or at once when the immediate flag is set. If CanResatart
        /// refuses, m_bAutoNeedRestart stays set so Update tries again. It returns true after
        /// calling Restart even when the AutoRestart config makes Restart return early.
        /// </summary>
        public bool TryRestart()
        {
            if (Client.Instance.GameClientStarted())
            {
                if (Time.realtimeSinceStartup - Client.Instance.m_fRestartTime > GameConfig.Instance.AutoRestartInterval||m_bAutoRestartImmediate)
                {
                    MyDebuger.Log("hello");
                    m_Log.InfoFormat("System Restart: LastRestartTime {0} now {1} isImmediate {2}", Client.Instance.m_fRestartTime, Time.realtimeSinceStartup,m_bAutoRestartImmediate);
                    if (CanResatart())
                    {
                        Restart();
                        m_Log.Info("Restarted");
                        return true;
                    }
                    else
                    {
                        m_Log.Info("Try Latter");
                        m_bAutoNeedRestart = true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Polls for pending restart requests. Both flags are cleared only after a restart has gone
        /// through.
        /// </summary>
        public void Update()
        {
            if (m_bAutoNeedRestart)
            {
                m_Log.Info("Try Restart");
                if (TryRestart())
                {
                    m_Log.Info("Restarted");
                    m_bAutoNeedRestart = false;
                    m_bAutoRestartImmediate = false;
                }
            }
        }
        /// <summary>
        /// Does nothing unless AutoRestart is enabled. Otherwise the socket is closed and
        /// reconnecting is forbidden before the client restarts, so no reconnect happens during
        /// teardown. Game systems, the scene, effects, characters and the UI are then released, the
        /// scene root is destroyed, and memory is reclaimed.
        /// </summary>
        public void Restart()
        {
            if (!GameConfig.Instance.AutoRestart)
            {
                return;
            }

            Client.Instance.Network.CloseSocket(false);
            Client.Instance.Network.ForbidReconnect();

            Client.Instance.Restart();

            Payment.Instance.Release();
            ServerConfig.Instance.Release();
            LocalString.Instance.Release();
            FlyingWeaponManager.Instance.Release();
            LogicManager.Instance.Release();
            OnlineArena.Instance.Release();
            GuildBattleArena.Instance.Release();
            Team.Instnace.Release();
            RoleInviteCode.singleton.Release();
            TaskManager.Instance.Release();
            RoleTask.Instance.Release();
            RoleGuild.Instance.Release();
            RoleBag.Instance.Release();
            Chat.Instance.Release();
            RoleSignIn.Instance.Release();
            RoleTitle.Instance.Release();
            Payment.Instance.Release();
            PhoneAward.Instance.Release();
            EndlessTower.Instance.Release();
            RoleLottery.Instance.Release();
            RoleRelation.Instance.Release();
            StoryManager.Instance.Release();
            RoleJDCard.Instance.Release();

            CameraManager.Instance.Reset();
            SceneManager.Instance.Release();
            EffectManager.Instance.Release();
            CharacterManager.Instance.Release();
            Singleton<UIManager>.singleton.Release();

            DlgPartySetting.singleton.Reset();
            DlgDress.singleton.Reset();

            // The scene root is found by the current scene name, with a fixed object name as the
            // fallback.
            UnityEngine.GameObject scene = null;
            scene = GameObject.Find(SceneManager.Instance.GetSceneName());
            if (scene == null)
            {
                scene= GameObject.Find("zhucheng");
            }

            GameObject.Destroy(scene);
            scene = null;

            // Resource references are released before GC.Collect and UnloadUnusedAssets, so those
            // assets can be unloaded.
            ResourceManager.Instance.ReleaseForRestart();
            System.GC.Collect();
            Resources.UnloadUnusedAssets();

            ResourceManager.Instance.RefreshCleanupLastTime();

            Game.Platform.Interface.Instance.Release();
        }

        /// <summary>
        /// Clears per-account and per-role state across subsystems and restores the normal time
        /// scale and a 0.033 s fixed step. It is called when a new role list arrives, on an account
        /// or role change, and after a token failure outside the login UI. It leaves the platform
        /// identity fields alone, so the SDK login survives.
        /// </summary>
        public void Reset()
        {
            bFirstVip = true;
            bLastCreateCharSuccess = false;
            Time.timeScale = 1.0f;
            Time.fixedDeltaTime = 0.033f;
            SceneManager.Instance.Reset();
            Chat.Instance.Reset();
            RoleGuild.Instance.Reset();
            GuildBattleManager.Instance.Reset();
            RoleRelation.Instance.Reset();
            Devil.Instance.Reset();
            Ectype.Instance.Reset();
            SingleEctype.Instance.Reset();
            OnlineArena.Instance.Reset();
            GuildBattleArena.Instance.Reset();
            Team.Instnace.Reset();
            FlyingWeaponManager.Instance.Reset();
            Singleton<NoviceHelpManager>.singleton.Reset();
            PlayerRole.Instance.Resetlogic();
            RoleTask.Instance.Reset();
            RoleCorpseDemon.Instance.Reset();
            LogicManager.Instance.Reset();
            RoleBag.Instance.Reset();
            EndlessTower.Instance.Reset();
            Singleton<UIManager>.singleton.Reset();
            RoleLottery.Instance.Reset();
            RoleTitle.Instance.Reset();
            StoryManager.Instance.Reset();
            PhoneAward.Instance.Reset();
            MyServerList = null;
            RoleJDCard.Instance.Reset();
            RoleInviteCode.singleton.Reset();
            Payment.Instance.Reset();
        }
        #endregion

        #region Change_Account
        /// <summary>
        /// Tells the server to return to account selection, clears characters and effects, shows
        /// the map loading dialog, and enters the login scene before resetting state. Platform 126
        /// is first told that the player is leaving the world.
        /// </summary>
        public void ChangeAccount()
        {
            m_Log.DebugFormat("Send ReselectAccount");
            if (Interface.Instance.GetSDKPlatform() == 126)
            {
                m_Log.Debug("OnExitWorld For YYB");
                Interface.Instance.OnExitWorld();
            }

            client.protocol.PtcC2GReq_ReselectAccount msg = new client.protocol.PtcC2GReq_ReselectAccount();
            Client.Instance.Network.Send(msg);

            CharacterManager.Instance.RemoveAll();
            DlgMapLoading.singleton.SetVisible(true);
            EffectManager.Instance.Release();
            SceneManager.Instance.EnterLoginScene();
            Reset();
        }
        #endregion

        #region Change_Role
        /// <summary>
        /// Performs the same teardown as ChangeAccount but sends the reselect-role request and does
        /// not enter the login scene.
        /// </summary>
        public void ChangeRole()
        {
            if (Interface.Instance.GetSDKPlatform() == 126)
            {
                m_Log.Debug("OnExitWorld For YYB");
                Interface.Instance.OnExitWorld();
            }

            client.protocol.PtcC2GReq_ReselectRole msg = new client.protocol.PtcC2GReq_ReselectRole();
            Client.Instance.Network.Send(msg);

            CharacterManager.Instance.RemoveAll();
            DlgMapLoading.singleton.SetVisible(true);
            EffectManager.Instance.Release();
            Reset();
        }
        #endregion

        #region MyServerList

        /// <summary>
        /// Server list for this account from the last OnMsgServerGetAccount. Reset sets it back to
        /// null.
        /// </summary>
        public client.protocol.PtcG2CRes_GetAccountList MyServerList;
        public void SendReqForMyServer()
        {
            client.protocol.PtcC2GReq_GetAccountList msg = new client.protocol.PtcC2GReq_GetAccountList();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores the list and redraws the server dialog only if it is visible.
        /// </summary>
        public void OnMsgServerGetAccount(client.protocol.PtcG2CRes_GetAccountList msg)
        {
            MyServerList = msg;
            if (DlgMyServer.singleton.IsVisible())
            {
                DlgMyServer.singleton.Refresh();
            }
        }
        #endregion

        #region 360

        /// <summary>
        /// Decodes the access token octets and hands the token and its deadline to the SDK.
        /// </summary>
        public void OnMsgServerAccessToken(client.protocol.PtcG2CNtf_360AckAcessToken msg)
        {
            string AccessToken = "";
            Define.GetStringFromOctets(msg.m_strAccessToken, ref AccessToken);
            m_Log.DebugFormat("OnServerToken: deadline {0}", (int)msg.m_dwDeadlineTime);
            Interface.Instance.SetToken(AccessToken, (int)msg.m_dwDeadlineTime);
        }

        /// <summary>
        /// Platform 116 decodes the detail text by ref straight into a GameConfig pay callback
        /// field and passes it to the SDK. Platform 123 only passes it on, and other platforms
        /// ignore the notice.
        /// </summary>
        public void OnPlatformUserInfo(client.protocol.PtcG2CNtf_PlatformUserInfo msg)
        {
            m_Log.Info("OnPlatformUserInfo");
            if (Interface.Instance.GetSDKPlatform() == 116)
            {
                Define.GetStringFromOctets(msg.m_strDetail, ref GameConfig.Instance.PayCallBackUrlForOppo);
                m_Log.InfoFormat("OnPlatformUserInfo: {0}", GameConfig.Instance.PayCallBackUrlForOppo);
                Interface.Instance.NotifyUserInfo(GameConfig.Instance.PayCallBackUrlForOppo);
            }
            if (Interface.Instance.GetSDKPlatform() == 123)
            {
                string strCallBack = "";
                Define.GetStringFromOctets(msg.m_strDetail, ref strCallBack);
                m_Log.InfoFormat("OnPlatformUserInfo: {0}", strCallBack);
                Interface.Instance.NotifyUserInfo(strCallBack);
            }
        }

        /// <summary>
        /// The user id and name go to the SDK, while the pay IP text is stored as a GameConfig pay
        /// callback value.
        /// </summary>
        public void OnMsgServerUserInfo(client.protocol.PtcG2CNtf_360UserInfo msg)
        {
            m_Log.DebugFormat("OnServerUserInfo");
            string strUserId = "";
            string strUserName = "";
            string strPayIp = "";
            Define.GetStringFromOctets(msg.m_strUserID, ref strUserId);
            Define.GetStringFromOctets(msg.m_strUserName, ref strUserName);
            Define.GetStringFromOctets(msg.m_strPayIP, ref strPayIp);
            m_Log.DebugFormat("OnServerUserInfo: {0}:{1}:{2}", strUserId, strUserName, strPayIp);
            Interface.Instance.SetUserInfo(strUserId, strUserName);
            GameConfig.Instance.PayCallBackUrlFor360 = strPayIp;
        }
        #endregion

        /// <summary>
        /// Feeds a version of 0 into OnMsgServerVersion, which never matches the built-in constant,
        /// to run the mismatch path.
        /// </summary>
        public void TestUpdate()
        {
            client.protocol.PtcG2CRes_Version ver = new client.protocol.PtcG2CRes_Version();
            ver.m_dwVersion = 0;
            OnMsgServerVersion(ver);
        }

        #region Activation
        /// <summary>
        /// Sends the entered activation code to the server as UTF-8 bytes.
        /// </summary>
        public void SendReqForActivate(string actCode)
        {
            client.protocol.PtcC2GReq_Activation msg = new client.protocol.PtcC2GReq_Activation();
            msg.m_strActivationCard.replace(Encoding.UTF8.GetBytes(actCode));
            Client.Instance.Network.Send(msg);
        }
        #endregion
    }
}
