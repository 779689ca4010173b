/*
 * Drives the client's whole lifetime as one singleton object. The lifecycle methods carry Unity's
 * callback names (Awake, Start, Update, FixedUpdate, LateUpdate and the application pause and quit
 * hooks) and pass work on to the manager singletons. Update runs a startup state machine kept in
 * m_State: platform SDK init, then logo and splash, then an optional SDK pre-login, then version
 * check and patching with a progress dialog, then data loading. Once the state reaches State_Game,
 * each frame runs UpdateMainLoop instead. OnMessage turns string events from the native platform
 * into login, payment, memory and input calls, and OnApplicationPause handles freezing,
 * reconnecting and kicking idle players after a resume.
 */
using console;
using log4net;
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Maths = System.Math;
using Game.Common;
using Game.Data;
using Game.UI;
using Game.Logic;
using Game.Platform;
using Game.UI.UICommon;
using client.protocol;
using common;

namespace Game
{
    /// <summary>
    /// Only one instance exists: the private constructor and the eager static m_Instance make
    /// Instance the sole way in. Every lifecycle method catches its own exceptions and logs them,
    /// so one failing frame does not stop later callbacks.
    /// </summary>
    internal sealed class Client
    {
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Client));

        /// <summary>
        /// These manager references are taken when m_Instance is built during static
        /// initialization, so the managers' own Instance getters are already called at that point.
        /// </summary>
        private CameraManager m_CameraManager = CameraManager.Instance;

        private SceneManager m_SceneManager = SceneManager.Instance;

        private CharacterManager m_CharManager = CharacterManager.Instance;

        private MsgManager m_MsgManager = MsgManager.Instance;

        private InputManager m_InputManager = InputManager.Instance;
        
        /// <summary>
        /// Holds an EClientState value stored as int. Update switches on it; Restart, Update's
        /// branches and DelayStartClient are the only writers.
        /// </summary>
        private int m_State;

        /// <summary>
        /// Set by Restart and cleared again on the next State_Init frame.
        /// </summary>
        private bool m_bRestarted;
        
        /// <summary>
        /// Real time, taken from realtimeSinceStartup, at which the app last went to the background
        /// while online.
        /// </summary>
        public float m_fRestartTime;

        /// <summary>
        /// Time.time at which the logo phase started. RefreshLogo resets it when the video starts,
        /// so the logo duration counts from video start.
        /// </summary>
        private float m_fStartShowLogoTime;

        /// <summary>
        /// One-shot request to show the splash dialog. It is chosen per platform in State_Init and
        /// consumed by RefreshSplash.
        /// </summary>
        private bool m_NeedShowSplash;

        /// <summary>
        /// One-shot request to play the logo video. It is set on every State_Init pass and consumed
        /// by RefreshLogo.
        /// </summary>
        private bool m_NeedPlayLogoMP4;

        /// <summary>
        /// Lowest value the launcher progress bar shows while unzipping or downloading, so the bar
        /// never looks empty.
        /// </summary>
        private int minProgress = 3;
        
        /// <summary>
        /// Ceiling for the fake progress creep during unzipping. Above this value only the SDK's
        /// real progress moves the bar.
        /// </summary>
        private int maxZipSimulateProgress = 80;

        /// <summary>
        /// How long, in seconds, the logo state lasts. It is GameConfig.AnimLogoShowTime for the
        /// platforms listed in State_Init and 0 for all others.
        /// </summary>
        private float m_fLogoTime;

        /// <summary>
        /// 0 means the SDK pre-login has not been started yet. Otherwise it holds the
        /// realtimeSinceStartup at which Login was called.
        /// </summary>
        private float m_fLoginTime;

        /// <summary>
        /// Real time at the first frame of the post-update countdown. State_Start uses it to grow
        /// the progress bar.
        /// </summary>
        private float m_fUpdateBeginTime;

        /// <summary>
        /// Frame counter for the short countdown in State_Update. It runs 0 to 3, is reset to 0 on
        /// leaving, and is also reset by Restart.
        /// </summary>
        private int nDelayStartFrameCot = 0;

        /// <summary>
        /// When true, LateUpdate skips its automatic reconnect check.
        /// </summary>
        public bool m_NeedSkipCheckIfReconnect;

        public bool m_PauseHeartBreak;

        /// <summary>
        /// Real time of the last pause or resume. 0 means no pause has happened yet, and the kick
        /// checks in OnApplicationPause treat 0 as "no measurement".
        /// </summary>
        public float m_GamePausedTime = 0;

        /// <summary>
        /// Sends the state machine back to State_Init, so the next Update re-inits the SDK and
        /// replays the logo. The countdown counter is cleared so the update phase starts from its
        /// first frame again.
        /// </summary>
        public void Restart()
        {
            m_State = (int)EClientState.State_Init;
            m_bRestarted = true;
            nDelayStartFrameCot = 0;
        }
        
        /// <summary>
        /// Decodes the integer that Game.Platform.Interface.GetCurrentState returns. The values are
        /// sequential from Prepared = 0, so their order must match the platform side's numbering.
        /// </summary>
        private enum ELauncherState
        {
            Prepared = 0,
            UNZIPPING,
            UNZIP_FINISH,
            DOWNLOAD_UPDATE,
            DOWNLOAD_UPDATE_FINISH,
            DOWNLOAD_UPDATE_FAILED,
            DOWNLOAD_PATCH,
            DOWNLOAD_PATCH_FINISH,
            DOWNLOAD_PATCH_FAILED,
            DOWNLOAD_SERVERLIST,
            DOWNLOAD_SERVERLIST_FINISH,
            DOWNLOAD_SERVERLIST_FAILED,
        }

        /// <summary>
        /// Becomes true only after DelayStartClient has switched the state to State_Game, and false
        /// again after Restart.
        /// </summary>
        public bool GameClientStarted()
        {
            return m_State == (int)EClientState.State_Game;
        }

        /// <summary>
        /// Scales the fixed physics step together with the time scale, so about 30 physics steps
        /// still run per real second. For example, a timescale of 0.5 gives a fixedDeltaTime of
        /// 0.0165, which is 0.033 seconds of real time. AudioManager is then told so it can react
        /// to the new scale.
        /// </summary>
        public static void TimeScaleChanged(float timescale)
        {
            UnityEngine.Time.timeScale = timescale;
            UnityEngine.Time.fixedDeltaTime = 0.033f * UnityEngine.Time.timeScale;
            AudioManager.Instance.TimeScaleChanged();
        }

        /// <summary>
        /// Returns the Session singleton each time it is read; Client keeps no reference of its
        /// own.
        /// </summary>
        public Session Network
        {
            get
            {
                return Session.Instance;
            }
        }

        // equal to LocalString.Instance.Get
        public string GetString(string key)
        {
            return LocalString.Instance.Get(key);
        }

        /// <summary>
        /// The instance is created eagerly by the static field near the end of the class.
        /// </summary>
        public static Client Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private Client()
        {
        }

        // run-time cycle methods
        public void Awake()
        {
            // The frame rate of 30 and the fixed step of 0.033 s match, giving one physics step
            // per frame. Interface.Create must run before InitPlatform, because InitPlatform calls
            // Interface.Instance.Init. If any step throws, the remaining steps are skipped and the
            // error is only logged.
            try
            {
                Application.targetFrameRate = 30;
                UnityEngine.Time.fixedDeltaTime = 0.033f;
                Game.Platform.Interface.Create();
                InitLog();
                InitCamera();
                InitPlatform();
            }
            catch (Exception e)
            {
                string info = string.Format("Client Awake Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        /// <summary>
        /// Loads only the launcher strings and sprite config here. State_Update shows install
        /// dialog text from LauncherString long before InitData initialises LocalString.
        /// </summary>
        public void Start()
        {
            m_Log.DebugFormat("{0}", "Client Start!");

            try
            {
                LauncherString.Instance.Init();
                SpriteGameConfig.Instance.Init();

            }
            catch (Exception e)
            {
                string info = string.Format("Client Start Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        /// <summary>
        /// Skipped while the character manager reference is null; exceptions are logged and not
        /// rethrown.
        /// </summary>
        public void FixedUpdate()
        {
            try
            {
                if (m_CharManager != null)
                {
                    m_CharManager.FixedUpdate();
                }
            }
            catch (Exception e)
            {
                string info = string.Format("Client FixedUpdate Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        /// <summary>
        /// Advances the startup state machine by at most one step per frame. The usual path is
        /// Init, Logo, optional Login, InitSDK, Update, Start and then Game. After the switch, the
        /// buffer dialog is synced with the network session whatever the state.
        /// </summary>
        public void Update()
        {
            try
            {
                switch (m_State)
                {
                    case (int)EClientState.State_Game:
                        UpdateMainLoop();
                        break;
                    // This state lasts a single frame: it starts SDK init, picks the logo settings
                    // and moves on to State_Logo.
                    case (int)EClientState.State_Init:
                        if (m_bRestarted)
                        {
                            m_bRestarted = false;
                        }
                        Game.Platform.Interface.Instance.InitSDK();
                        m_State = (int)EClientState.State_Logo;

                        // The listed platform IDs get the splash dialog and a timed logo. Every
                        // other platform gets a logo time of 0, so the logo state ends as soon as
                        // any time has passed.
                        int platformID = Game.Platform.Interface.Instance.GetSDKPlatform();
                        m_NeedPlayLogoMP4 = true;
                        switch (platformID)
                        {
                            case 104:
                            case 112:
                            case 119:
                            case 120:
                            case 121:
                            case 124:
                            {
                                m_NeedShowSplash = true;
                                m_fLogoTime = GameConfig.Instance.AnimLogoShowTime;
                                break;
                            }
                            default:
                            {
                                m_NeedShowSplash = false;
                                m_fLogoTime = 0;
                                break;
                            }
                        }

                        // Temporary start time. RefreshLogo overwrites it on the first logo frame
                        // when the video starts.
                        m_fStartShowLogoTime = UnityEngine.Time.time;
                        break;
                    case (int)EClientState.State_Login:
                        // First phase: wait until the SDK reports it has finished, then call Login
                        // exactly once and stamp the time, which makes m_fLoginTime nonzero.
                        if (m_fLoginTime == 0)
                        {
                            if (Game.Platform.Interface.Instance.IsSDKFinished())
                            {
                                m_Log.Debug("PreLogin");
                                m_fLoginTime = Time.realtimeSinceStartup;
                                Game.Platform.Interface.Instance.Login();
                            }
                        }
                        else if (Time.realtimeSinceStartup - m_fLoginTime > GameConfig.Instance.SDKPreLoginTime)
                        {
                            // Second phase: after SDKPreLoginTime seconds the client moves on
                            // whatever the login result. For example, with a wait of 3 and Login
                            // at 10.0, it leaves on the first frame after 13.0. m_fLoginTime goes
                            // back to 0 so that a later pass starts the wait again.
                            m_State = (int)EClientState.State_InitSDK;
                            m_fLoginTime = 0;
                            m_Log.Debug("Go To CheckVersion");
                        }

                        break;
                    case (int)EClientState.State_Logo:
                        m_Log.DebugFormat("LogoUpdate {0}", Time.time);
                        // RefreshLogo runs first so that the start time is reset to the video
                        // start before the elapsed check below.
                        RefreshLogo();
                        RefreshSplash();
                        Singleton<UIManager>.singleton.Update();
                        // The comparison uses scaled Time.time. With m_fLogoTime at 0, the state
                        // ends on the next frame in which game time advances.
                        if (UnityEngine.Time.time - m_fStartShowLogoTime > m_fLogoTime)
                        {
                            DlgBase<DlgLogoNew, DlgLogoNewBehaviour>.singleton.SetVisible(false);
                            // Login.PreLogin decides whether the SDK login wait comes before the
                            // version check.
                            if (Game.Logic.Login.Instance.PreLogin)
                            {
                                m_State = (int)EClientState.State_Login;
                                m_Log.Debug("GotoPreLogin");
                            }
                            else
                            {
                                m_State = (int)EClientState.State_InitSDK;
                                m_Log.Debug("GotoInit");
                            }
                        }
                        break;
                    case (int)EClientState.State_InitSDK:
                        // Waits here as long as the SDK has not finished. After that, the install
                        // dialog is shown if hidden, the version check starts and the state moves
                        // to State_Update in the same frame.
                        if (Game.Platform.Interface.Instance.IsSDKFinished() )
                        {
                            if (!DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.SetVisible(true);
                            }
							Game.Platform.Interface.Instance.CheckVersion();
                            m_State = (int)EClientState.State_Update;
                            Singleton<UIManager>.singleton.Update();
                        }
                        break;
                    case (int)EClientState.State_Update:
                        {
                            // While the platform reports an update in progress, the dialog mirrors
                            // its launcher state. Once the update ends, a four-frame countdown
                            // fills the bar before the client starts.
                            if (!Game.Platform.Interface.Instance.IsUpdateState())
                            {
                                // First countdown frame: the start time is stamped and the dialog
                                // is reset to 0 with the init-program text.
                                if (nDelayStartFrameCot == 0)
                                {
                                    m_fUpdateBeginTime = Time.realtimeSinceStartup;
                                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_InitProgram");
                                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 0;
                                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = false;
                                }
                                
                                // Countdown trace: frames with counter 0, 1 and 2 each add 20,
                                // bringing the bar to 60. On the frame where the counter reaches
                                // 3, the client starts and the counter goes back to 0.
                                if (nDelayStartFrameCot == 3)
                                {
                                    // The state is set before StartClient. If DelayStartClient
                                    // ever ran inside that call, its State_Game would otherwise be
                                    // overwritten by State_Start.
                                    m_State = (int) EClientState.State_Start;
                                    StartClient();
                                    Game.Platform.Interface.Instance.ShowToolBar();
                                    nDelayStartFrameCot = 0;
                                }
                                else
                                {
                                    float progress = DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress;
                                	progress += 20;

                                    // Caps the bar at 100 when the countdown starts from a bar
                                    // that is already high.
                                    if (progress >= 100)
                                    {
										progress = 100;
                                    }
                                    
                                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = progress;
                                    nDelayStartFrameCot++;
                                }
                            }
                            else
                            {
                                RefreshLauncherInfo();
                            }

                            // The UI keeps updating in both branches so the install dialog shows
                            // the new text and progress.
                            Singleton<UIManager>.singleton.Update();
                        }
                        break;
					case (int)EClientState.State_Start:
                    {
                        // delta is the total elapsed time since the countdown began times 10, not
                        // the time of one frame, so each frame adds a growing amount. For example,
                        // a bar at 80 with 1 s elapsed gets +10 and shows 90; the next frame adds
                        // about 10.3 and is clamped to 100. The bar stays here until
                        // DelayStartClient sets 100 and switches to State_Game.
                        float delta = (Time.realtimeSinceStartup - m_fUpdateBeginTime) * 10;
                        float progress = DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress;
                        
                        if (delta > 0)
                        {
                            progress += delta;
                        }
                        
                        if (progress > 100)
                        {
                            progress = 100;
                        }
                        
                        // The 80 floor lifts the bar straight from the countdown's 60 to 80 on the
                        // first frame of this state.
                        if (progress < 80)
                        {
                            progress = 80;
                        }
                        
                        DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = progress;
							Singleton<UIManager>.singleton.Update();
						}
						break;
                }

                // Runs for every state: the buffer dialog is shown while the session asks for it,
                // and hidden only if it is currently visible.
                if (Instance.Network.ShowDlgBuffer)
                {
                    DlgBase<DlgBuffer, DlgBufferBehaviour>.singleton.SetVisible(true);
                }
                else if (DlgBase<DlgBuffer, DlgBufferBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgBuffer, DlgBufferBehaviour>.singleton.SetVisible(false);
                }
            }
            catch (Exception e)
            {
                string info = string.Format("Client Update Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        public void LateUpdate()
        {
            try
            {
                // The character manager runs before the camera so the camera follows positions
                // that are already final for this frame. UI and effects come after.
                m_CharManager.LateUpdate();
                m_CameraManager.LateUpdate();

                Singleton<UIManager>.singleton.LateUpdate();

                EffectManager.Instance.Update();

                // The reconnect check runs outside instances, or inside an instance only when none
                // of the listed solo or special modes is active. In those modes the client does
                // not try to reconnect on its own.
                if (Singleton<UIManager>.singleton.IsInEctype() == false
                    || (Ectype.Instance.m_bSingleEctype == false
                    && WorldBossManager.Instance.m_bInWorldBoss == false
                    && GuildBossManager.Instance.m_bInGuildBoss == false
                    && EndlessTower.Instance.m_bLocalTower == false
                    && GuildBattleArena.Instance.m_bInGuildBattleArena == false
                    && OnlineArena.Instance.m_bInOnlineArena == false
                    && OfflineArena.Instance.m_bInOfflineArena == false
                    && Echochrome.Instance.m_bInEchochrome == false
                    && Plunder.Instance.m_bInPlunder == false))
                {
                    if (false == m_NeedSkipCheckIfReconnect)
                    {
                        // Also skipped while the map-loading dialog is visible in the Main or
                        // Ectype UI state, so a reconnect does not start during a map change.
                        if (!(DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible && (Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Main || Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Ectype)))
                        {
                            Network.CheckIfReconnect();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                string info = string.Format("Client LateUpdate Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        public void OnGUI()
        {
            
        }

        /// <summary>
        /// Dispatches plain string events from the native platform layer. Joystick messages are
        /// picked out by prefix. Known event names go to the login, payment, resource,
        /// logout-dialog and task singletons. Anything else reaches the default branch, where one
        /// platform's payment-order messages are parsed.
        /// </summary>
        public void OnMessage(string str)
        {
            try
            {
                m_Log.InfoFormat("Receive Android/IOS message: {0}", str);

                if (string.IsNullOrEmpty(str) || str == "")
                {
                    return;
                }

                // Only a prefix at position 0 counts; the whole string is passed to the input
                // manager.
                if (str.IndexOf("nibiru_") == 0)
                {
                    InputManager.Instance.ProcessJoyStickMsg(str);
                    return;
                }

                switch (str)
                {
                    case "onLowMemory":
                        ResourceManager.Instance.OnSdkLowMemory();
                        break;

                    case "onTrimMemory":
                        ResourceManager.Instance.OnSdkTrimMemory();
                        break;
                    case "initFail":
                        OnSdkInitFail();
                        break;
                    case "loginSuccess":
                        Login.Instance.OnSdkLoginSuccess();
                        break;
                    case "loginCancel":
                        Login.Instance.OnSdkLoginCancel();
                        break;
                    case "loginFail":
                        Login.Instance.OnSdkLoginFail();
                        break;
                    case "logout":
                        Login.Instance.OnSdkLogout();
                        break;
                    case "restartwithoutlogin":
                        Login.Instance.OnSdkRestartWithoutLogin();
                        break;
                    case "restartwithlogin":
                        Login.Instance.OnSdkRestartWithLogin();
                        break;
                    case "leavePlatform":
                        Login.Instance.LeavePlatform();
                        break;
                    case "logoutRestart":
                        Login.Instance.OnSdkLogoutRestart();
                        break;
                    case "onTokenInvalid":
                        Login.Instance.OnSdkTokenInvalid();
                        break;
                    case "paySuccess":
                        Payment.Instance.OnSdkPaySuccess();
                        break;
                    case "payCancel":
                        Payment.Instance.OnSdkPayCancel();
                        break;
                    case "payFail":
                        Payment.Instance.OnSdkPayFail();
                        break;
                    case "exitGame":
                        DlgBase<DlgLogout, DlgLogoutBehaviour>.singleton.ShowSystemExit();
                        break;
                    case "shareSuccess":
                        RoleTask.Instance.ShareSuccess();
                        break;
                    case "shareFailed":
                        RoleTask.Instance.ShareFailed();
                        break;
                    // These known messages are acknowledged with no action, so they never reach
                    // the default branch's logging and parsing.
                    case "downloadServerlistRun":
                    case "downloadUpdateInfoRun":
                    case "downloadPatchRun":
                    case "unZipPatchRun":
                    case "unZipRawRun":
                    case "onBackground":
                    case "noApnType":
                    case "payInvalidOrder":
                    case "paySubmit":
                        break;
                    default:
                    {
                        m_Log.Debug("Default Param " + str);
                        // Payment-order parsing happens only on SDK platform 126, and only once
                        // the client is in State_Game.
                        if (Game.Platform.Interface.Instance.GetSDKPlatform() == 126 
                            && m_State == (int)EClientState.State_Game)
                        {
                            try
                            {
                                // Expected form is "name:oid:token", split at the first colon and
                                // then at the first colon of the rest. For example, "K:O:T:U"
                                // gives name "K", oid "O" and payToken "T:U". Each split needs at
                                // least one character after its colon, so "K:" is ignored.
                                int pos = str.IndexOf(':');
                                m_Log.DebugFormat("first sep pos {0}", pos);
                                if (pos >= 0 && pos < str.Length - 1)
                                {
                                    string tokenMessage = str.Substring(0, pos);
                                    string tokenInfo = str.Substring(pos + 1);

                                    if (tokenMessage == "tencentpayorder")
                                    {
                                        m_Log.Debug("tokenMessage " + tokenMessage);
                                        m_Log.Debug("tokenInfo " + tokenInfo);
                                        
                                        pos = tokenInfo.IndexOf(':');
                                        m_Log.DebugFormat("Second sep pos {0}", pos);
                                        if (pos >= 0 && pos < tokenInfo.Length - 1)
                                        {
                                            string oid = tokenInfo.Substring(0, pos);
                                            string payToken = tokenInfo.Substring(pos + 1);
                                            Payment.Instance.OnTencentPaySuccess(oid, payToken);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // The inner catch keeps parse errors in this branch apart from the
                                // outer handler and logs them under their own message.
                                m_Log.ErrorFormat("Default ParamFailed :{0}", e.ToString());
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception e)
            {
                string info = string.Format("Client OnMessage Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        /// <summary>
        /// Pausing sets the time scale to 0, which freezes all scaled-time logic. Resuming restores
        /// a scale of 1 and the default 0.033 fixed step, which also undoes any scaling done by
        /// TimeScaleChanged. Music on the main camera is paused or played only if that camera has
        /// an audio source and the user has not muted music.
        /// </summary>
        public void GameLogicPaused(bool bPause)
		{
			if (bPause == true) 
			{
				UnityEngine.Time.timeScale = 0;
				if (Camera.mainCamera.audio != null && !UserConfig.Instance.MuteMusic)
				{
					Camera.mainCamera.audio.Pause();	
				}
			}
			else
			{
				UnityEngine.Time.timeScale = 1;
				UnityEngine.Time.fixedDeltaTime = 0.033f;
				if (Camera.mainCamera.audio != null && !UserConfig.Instance.MuteMusic)
				{
					Camera.mainCamera.audio.Play();	
				}
			}
		}
		
        public void OnApplicationFocus(bool focus)
        {
        }

        /// <summary>
        /// Handles both going to the background and coming back. Early returns hand control to a
        /// login restart, to the instance modes listed below, or to EndlessTower. Otherwise it
        /// freezes or unfreezes the game, reconnects, and may kick a player who was away too long.
        /// </summary>
        public void OnApplicationPause(bool pause, bool offline)
        {
            // The restart time is recorded only for online pauses.
            if(pause && !offline)
            {
                m_fRestartTime = Time.realtimeSinceStartup;
            }

            if (!pause && !offline)
            {
                // On an online resume, Login.TryRestart can take over entirely. The early return
                // then also skips the m_GamePausedTime update at the end.
                if (Game.Logic.Login.Instance.TryRestart())
                {
                    return;
                }
            }

            SceneManager.Instance.OnPause(pause);

            if (Singleton<UIManager>.singleton.IsInEctype() == true)
            {
                if(Ectype.Instance.m_bSingleEctype == true || WorldBossManager.Instance.m_bInWorldBoss == true || GuildBossManager.Instance.m_bInGuildBoss == true ||
                    OfflineArena.Instance.m_bInOfflineArena == true || Echochrome.Instance.m_bInEchochrome == true || Plunder.Instance.m_bInPlunder == true)
                {
                    //这里需要这样做，它们的进副本断线重登都需要覆盖一个倒计时框，为防止被该UI阻碍，直接返回
                    return;
                }
            }
            // EndlessTower gets a chance to handle the pause itself. If it does, nothing further
            // happens here.
            bool bHandle = EndlessTower.Instance.OnApplicationPause(pause, offline);
            if (bHandle)
            {
                return;
            }

            if (pause)
            {
                // Stamped now so the resume branch can measure how long the app was in the
                // background.
                m_GamePausedTime = Time.realtimeSinceStartup;
                // A pause dialog is requested only inside an instance, when online, when one is
                // not already showing, and not when the team is full.
                if (!(Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Ectype && Team.Instnace.Full))
                {
                    if (Ectype.Instance.m_bPauseDlgIsShowing == false && Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Ectype && offline == false)
                    {
                        Ectype.Instance.m_bPauseDlg = true;
                        Ectype.Instance.m_bPauseDlgIsShowing = true;
                    }
                }

                GameLogicPaused(true);
            }
            else
            {
                // If a pause dialog is still showing, time stays frozen at scale 0 here.
                if (Ectype.Instance.m_bPauseDlgIsShowing == false)
                {
                    GameLogicPaused(false);
                }
                // Outside the create, select and launch screens, a lost connection is reconnected
                // by hand on resume.
                if (Singleton<UIManager>.singleton.CurrentUIState != UIManager.UIState.Create 
                    && Singleton<UIManager>.singleton.CurrentUIState != UIManager.UIState.Select
                    && Singleton<UIManager>.singleton.CurrentUIState != UIManager.UIState.Launch 
                    && !Network.IsConnected())
                {
                    Network.ManuallyReconnect();
                }

                // if app has been in background too long, kick it off
                if (Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Main)
                {
                    // Kick example: with OfflineMainCityPeriodToKick at 300, a pause at 1000 and a
                    // resume at 1400, the 400 seconds away exceed 300. The message box is shown,
                    // and its OK button calls ReLoginHandle.
                    if (m_GamePausedTime != 0
                        && Time.realtimeSinceStartup - m_GamePausedTime > GameConfig.Instance.OfflineMainCityPeriodToKick)
                    {
                        DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                            string.Empty,
                               LocalString.Instance.Get("NetWork_ReLogin"),
                               Dlg_MessageBox.MessageBoxType.OK,
                               LocalString.Instance.Get("NetWork_ReLogin_Yes"),
                               string.Empty, 
                               string.Empty, 
                               -1, 
                               ReLoginHandle, 
                               Dlg_MessageBox.MessageBoxReturn.OK);
                    }
                }
                else if (Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Ectype)
                {
                    // In a full-team instance, resuming asks for the instance state again, if
                    // GameConfig allows it and the pause was online, and never checks for a kick.
                    // Other instances use the same timeout as the main city.
                    if (m_GamePausedTime != 0
                        && Team.Instnace.Full)
                    {
                        if (GameConfig.Instance.CanTeamEctypeSync == 1 && !offline)
                        {
                            Reconnect.Instance.SendMsgReqEctypeState();
                        }
                    }
                    else if (m_GamePausedTime != 0
                        && Time.realtimeSinceStartup - m_GamePausedTime > GameConfig.Instance.OfflineMainCityPeriodToKick)
                    {
                        DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                            string.Empty,
                               LocalString.Instance.Get("NetWork_ReLogin"),
                               Dlg_MessageBox.MessageBoxType.OK,
                               LocalString.Instance.Get("NetWork_ReLogin_Yes"),
                               string.Empty,
                               string.Empty,
                               -1,
                               ReLoginHandle,
                               Dlg_MessageBox.MessageBoxReturn.OK);
                    }
                }
            }
            // Both branches end by stamping the current time. The resume branch has already read
            // the pause timestamp before this overwrites it.
            m_GamePausedTime = Time.realtimeSinceStartup;
        }

        public void OnApplicationQuit()
        {
            // User settings are saved before anything is released. log4net is shut down last so
            // that the releases above can still write log output.
            UserConfig.Instance.SaveUserConfig();

            CharacterManager.Instance.Release();
            EffectManager.Instance.Release();
			SceneManager.Instance.Release();
            ResourceManager.Instance.Release();
            FlyingWeaponManager.Instance.Release();
            LogicManager.Instance.Release();
            LogManager.Shutdown();
        }

        /// <summary>
        /// Builds a new texture of size ceil(width * scaleFactor) by ceil(height * scaleFactor).
        /// For example, a 100 x 50 texture with a factor of 0.5 gives 50 x 25. Each destination
        /// pixel maps back by 1/scaleFactor, so pixel (10, 4) samples around source (20, 8).
        /// </summary>
        private Texture2D ScaleTextureBilinear(Texture2D oriTexture, float scaleFactor)
        {
            Texture2D newTex = new Texture2D(
                Mathf.CeilToInt(oriTexture.width * scaleFactor),
                Mathf.CeilToInt(oriTexture.height * scaleFactor));

            float factor = 1.0f / scaleFactor;
            int xMax = oriTexture.width - 1;
            int yMax = oriTexture.height - 1;

            //Nested for, but only n of pixels in the new image
            for (int y = 0; y < newTex.height; y++)
            {
                for (int x = 0; x < newTex.width; x++)
                {
                    float newX = x * factor;
                    float newY = y * factor;
                    // The neighbour indices are clamped to the last row and column, so pixels at
                    // the right or top edge sample the edge pixel twice and never read out of
                    // range.
                    int left = Mathf.Min(xMax, Mathf.FloorToInt(newX));
                    int bottom = Mathf.Min(yMax, Mathf.FloorToInt(newY));
                    int right = Mathf.Min(xMax, left + 1);
                    int top = Mathf.Min(yMax, bottom + 1);

                    float xLerp = newX - left;
                    float yLerp = newY - bottom;

                    //Ok, hard part. We want to sample in the old image, 
                    //boost it's contribution to this pixel according
                    //to how far we are from it and subsample at that location
                    //We do it for every pixel around and average 
                    //because it's a linear filter aka bilinear filtering.
                    float lb = (1.0f - xLerp) * (1.0f - yLerp);
                    // The four weights always add up to 1. For example, xLerp 0.25 and yLerp 0.5
                    // give 0.375, 0.125, 0.375 and 0.125.
                    float rb = xLerp * (1.0f - yLerp);
                    float lt = (1.0f - xLerp) * yLerp;
                    float rt = xLerp * yLerp;

                    Color lbClr = oriTexture.GetPixel(left, bottom);
                    Color rbClr = oriTexture.GetPixel(right, bottom);
                    Color ltClr = oriTexture.GetPixel(left, top);
                    Color rtClr = oriTexture.GetPixel(right, top);

                    // Each channel is clamped to 0–1 so rounding in the weighted sum cannot push a
                    // colour past its range.
                    Color newValue = new Color(
                        Mathf.Clamp01(lbClr.r * lb + rbClr.r * rb + ltClr.r * lt + rtClr.r * rt),
                        Mathf.Clamp01(lbClr.g * lb + rbClr.g * rb + ltClr.g * lt + rtClr.g * rt),
                        Mathf.Clamp01(lbClr.b * lb + rbClr.b * rb + ltClr.b * lt + rtClr.b * rt),
                        Mathf.Clamp01(lbClr.a * lb + rbClr.a * rb + ltClr.a * lt + rtClr.a * rt));
						
                    newTex.SetPixel(x, y, newValue);
                }
            }
            return newTex;
        }

        private void OnSdkInitFail()
        {
            // Only logs the failure with the platform and runtime IDs; the state machine is not
            // changed.
            m_Log.ErrorFormat("SDK Init Failed!!! Platform: {0}, Rumtime: {1}", Game.Platform.Interface.Instance.GetSDKPlatform(), Game.Platform.Interface.Instance.GetRuntime());
        }

        /// <summary>
        /// Runs synchronously on the frame that leaves State_Update. Settings come first because
        /// GameConfig and Local are read by later loaders. Then CSV and string data, then the
        /// resource manager. The remaining start-up is handed to UIManager.RunOnce as
        /// DelayStartClient.
        /// </summary>
        private void StartClient()
        {
            InitSettings();
            InitData();


            ResourceManager.Instance.Init();

            m_Log.DebugFormat("RunOnce Start {0}", Time.realtimeSinceStartup);
            Singleton<UIManager>.singleton.RunOnce(DelayStartClient);
        }

        /// <summary>
        /// Finishes start-up: the install bar is set to 100, then tasks, weapons, effects, logic
        /// and input are loaded. The shared dialogs are prepared, the state switches to State_Game
        /// so that Update runs UpdateMainLoop from the next frame, and login and login music begin.
        /// </summary>
        private void DelayStartClient()
        {
            DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 100;
            m_Log.DebugFormat("DelayStartClient Finish {0}", Time.realtimeSinceStartup);

            TaskManager.Instance.Load();
            FlyingWeaponManager.Instance.Init();
			EffectManager.Instance.LoadData();
            LogicManager.Instance.Init();
			m_InputManager.Init();

            DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.Load();
            DlgBase<DlgReconnect, DlgReconnectBehaviour>.singleton.Load();
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.SetVisible(true);
            m_State = (int)EClientState.State_Game;

            // All UI dialogs are set up before StartLogin, so the login flow can open its dialogs.
            Singleton<UIManager>.singleton.InitAllUIDlgs();
            StartLogin();
            SceneManager.Instance.StartLoginBgMusic();
        }

        /// <summary>
        /// Rebuilds the local player at a given position after a map change. It recreates the
        /// character, resets it to full HP, resets resistance multipliers to 1.0 and sets facing
        /// and magic value. Then it picks the look: the devil avatar when beDevil is true,
        /// otherwise the current dress if one is set and found in the dress data, otherwise the
        /// default armour.
        /// </summary>
        public void ResetCharacters(float PosX, float PosZ, bool bFaceRight, int magicval, bool beDevil)
        {
            m_CharManager.CreateMe(Game.Logic.Login.Instance.m_RoleId);
            PlayerRole.Instance.ResetForChangeMap();
            PlayerRole.Instance.ResetManager();

            PlayerRole.Instance.ResetHpValue(PlayerRole.Instance.HpMax);
            PlayerRole.Instance.VerifyPos(PosX, PosZ);
            PlayerRole.Instance.ResistTime = Singleton<Local>.singleton.ResistTime;
            PlayerRole.Instance.ResistHurtRate = 1.0f;
            PlayerRole.Instance.ResistBackFlyRate = 1.0f;
            PlayerRole.Instance.RefreshProperty();
            PlayerRole.Instance.m_bfaceRight = bFaceRight;

            // The dress lookup is done up front but used only when the dress ID is nonzero and the
            // lookup returned data.
            DataDress dressData = DataDressManager.Instance.GetDataByDressID(CharacterManager.Instance.PlayerRoleDressCsvId);

            PlayerRole.Instance.MagicValue = magicval;
            if (beDevil == true)
            {
                PlayerRole.Instance.ChangeDevilAvatar(10002);
                PlayerRole.Instance.RefreshDevil(true);
            }
            else
            {
                if (CharacterManager.Instance.PlayerRoleDressCsvId != 0 && dressData != null)
                {
                    PlayerRole.Instance.ChangeDressAvatar(dressData.ModelID);
                    PlayerRole.Instance.RefreshDress(true);
                }
                else
                {
                    PlayerRole.Instance.RefreshDevil(false);
                    PlayerRole.Instance.RefreshDress(false);
                    PlayerRole.Instance.ChangeArmourAvatar(10001);
                }
            }
            PlayerRole.Instance.m_BeDevil = (beDevil == true);
            RoleSkill.Instance.UpdateSkillIndex();
            // The camera's scene depth follows the spawn Z so the camera frames the new position.
            SceneManager.Instance.SceneZForCamera = PosZ;
        }

        /// <summary>
        /// Same reset as the overload above, but it takes the spawn point from the world-map entry
        /// for the current MapId, with the map's Y fly-in used as the Z position. It always uses
        /// the default armour. It assumes an entry exists for the current map, since the fields are
        /// read without a null check.
        /// </summary>
        public void ResetCharacters()
        {
            DataWorldmap kWorldMapData = DataWorldmapManager.Instance.GetDataByMapId(m_SceneManager.MapId);

            m_CharManager.CreateMe(Game.Logic.Login.Instance.m_RoleId);

            PlayerRole.Instance.ResetForChangeMap();
            PlayerRole.Instance.ResetManager();

            PlayerRole.Instance.ResetHpValue(PlayerRole.Instance.HpMax);
            PlayerRole.Instance.VerifyPos(kWorldMapData.WorldFlyInX, kWorldMapData.WorldFlyInY);
            PlayerRole.Instance.ResistTime = Singleton<Local>.singleton.ResistTime;
            PlayerRole.Instance.ResistHurtRate = 1.0f;
            PlayerRole.Instance.ResistBackFlyRate = 1.0f;
            PlayerRole.Instance.RefreshProperty();
            PlayerRole.Instance.m_bfaceRight = true;

            PlayerRole.Instance.ChangeArmourAvatar(10001);
            SceneManager.Instance.SceneZForCamera = kWorldMapData.WorldFlyInY;
        }

        /// <summary>
        /// Enters the main city after login. Both modes set the UI group, change the map, set the
        /// UI state and then reset the player, in that order. In local mode with EctypeId 0, it
        /// also fakes server traffic by spawning two NPCs and offering main task 1. In local mode
        /// with a nonzero EctypeId, nothing happens here.
        /// </summary>
        public void BeginLoginHandler()
        {
            if(Singleton<Game.Data.Local>.singleton.IsLocal == true)
            {
                m_Log.DebugFormat("{0}", "Start Local version!");

                if(Singleton<Game.Data.Local>.singleton.EctypeId == 0)
                {
                    Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
                    m_SceneManager.ChangeMap((ushort)Singleton<Local>.singleton.MapId);
                    Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Main);

                    ResetCharacters();
                    PlayerRole.Instance.ShowHp = false;
                    PlayerRole.Instance.ShowHeadInfo = true;

                    // Each NPC is sent through its own new notification object, and only its
                    // m_oVecNpcInfo list is passed to CharacterManager.
                    PtcG2CNtf_EnterSight ntf = new PtcG2CNtf_EnterSight();

                    SnapShotNpcData npcData = new SnapShotNpcData();
                    npcData.m_dwID = 1;
                    npcData.m_dwSlkID = 1;
                    npcData.m_fPosX = 15.0f;
                    npcData.m_fPosY = 10.0f;
                    ntf.m_oVecNpcInfo.Add(npcData);
                    CharacterManager.Instance.OnNpcEnterSight(ntf.m_oVecNpcInfo);

                    ntf = new PtcG2CNtf_EnterSight();
                    npcData = new SnapShotNpcData();
                    npcData.m_dwID = 2;
                    npcData.m_dwSlkID = 2;
                    npcData.m_fPosX = 23.0f;
                    npcData.m_fPosY = 10.0f;
                    ntf.m_oVecNpcInfo.Add(npcData);
                    CharacterManager.Instance.OnNpcEnterSight(ntf.m_oVecNpcInfo);
					
					// Offers task 1 as accept-ready through the same handler the server
					// notification would use.
					PtcG2CNtf_PowerAccept task = new PtcG2CNtf_PowerAccept();
                    task.m_wTaskID = 1;
					task.m_ntaskstatus = ECurTaskStatus.TASKMSGSTATUS_CANACCEPT;
					RoleTask.Instance.OnMsgServerPowerAcceptMainTask(task);
                }
            }
            else
            {
                Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);

                m_SceneManager.ChangeMap((ushort)Singleton<Local>.singleton.MapId);
                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Main);

                ResetCharacters();
                PlayerRole.Instance.ShowHp = false;
                PlayerRole.Instance.ShowHeadInfo = true;
            }
        }
        
        public void StartLogin()
        {
            m_Log.DebugFormat("[IOS-DEBUG]StartLogin");
            Game.Logic.Login.Instance.Start();
        }

        private void InitLog()
        {
            bool success = false;
            try
            {
                // The log4net XML config is loaded from Resources, with a mobile-specific file on
                // Android and iOS. If the asset is missing or fails to parse, success stays false
                // and the error goes only to MyDebuger.
                string filePathInRes = "log/logudp";
                if (RuntimePlatform.Android == Application.platform || RuntimePlatform.IPhonePlayer == Application.platform)
                {
                    filePathInRes = "log/logmobile";
                }

                TextAsset logConfigFile = (TextAsset)Resources.Load(
                    filePathInRes,
                    typeof(TextAsset));
                if (null != logConfigFile)
                {
                    System.IO.MemoryStream ms = new MemoryStream(logConfigFile.bytes);
                    log4net.Config.XmlConfigurator.Configure(ms);
                    success = true;
                }
            }
            catch (System.Exception e)
            {
                MyDebuger.LogError("Failed to config log4net:"+e.Message);
            }

            // The device-info header is written only on non-mobile platforms, and only when
            // configuration succeeded.
            if (success && RuntimePlatform.Android != Application.platform && RuntimePlatform.IPhonePlayer != Application.platform)
            {
                m_Log.Info("====================New Client Log Begins====================");
                m_Log.InfoFormat("Device Model: {0}, Name: {1}", SystemInfo.deviceModel, SystemInfo.deviceName);
                m_Log.InfoFormat("Operating System: {0}", SystemInfo.operatingSystem);
                m_Log.InfoFormat("Processor: {0} #{1}. Memory: {2}", SystemInfo.processorType, SystemInfo.processorCount, SystemInfo.systemMemorySize);
                m_Log.InfoFormat("Graphics Device: {0}, ID:{1}, Memory: {2}", SystemInfo.graphicsDeviceName, SystemInfo.graphicsDeviceID, SystemInfo.graphicsMemorySize);
                m_Log.InfoFormat("Unity Version: {0}", Application.unityVersion);
            }
        }

        private void InitPlatform()
        {
            m_Log.InfoFormat("Init Platform: {0}", Application.platform.ToString());
            Game.Platform.Interface.Instance.Init();
        }

        private void InitSettings()
        {
            m_Log.InfoFormat("Init Settings Start");

            // An exception in Local.Load skips GameConfig.Init; it is logged and start-up
            // continues.
            try
            {
                Singleton<Game.Data.Local>.singleton.Load();
                GameConfig.Instance.Init();
            }
            catch (Exception e)
            {
                string info = string.Format("InitSettings Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }

            m_Log.InfoFormat("Init Settings End.");
        }

        private void InitData()
        {
            m_Log.InfoFormat("Init Data Start");

            // These loaders run in order inside one try block, so an exception in any of them
            // skips the rest. For example, a failing LoadCSV leaves strings, user config, history
            // and localization unloaded, while start-up continues.
            try
            {
                Singleton<LogicData>.singleton.LoadCSV();
                ResourceManager.Instance.LoadSFXTexDependenceData();
                LocalString.Instance.Init();
                UserConfig.Instance.LoadUserConfig();
                UserHistory.Instance.Read();
                UILocalization.Instance.Init();
            }
            catch (Exception e)
            {
                string info = string.Format("InitData Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }

            m_Log.InfoFormat("Init Data End!");
        }
       
        private void InitCamera()
        {
            m_CameraManager.Init();
        }

        /// <summary>
        /// One shot: shows the splash dialog once if it is not already visible, then clears the
        /// request.
        /// </summary>
        private void RefreshSplash()
        {
            if ( m_NeedShowSplash)
            {
                if (!DlgBase<DlgLogoNew, DlgLogoNewBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgLogoNew, DlgLogoNewBehaviour>.singleton.SetVisible(true);
                }
                m_NeedShowSplash = false;
            }
        }

        /// <summary>
        /// One shot: starts the logo video once and restarts the logo timer, so the logo duration
        /// is measured from the moment the video begins.
        /// </summary>
        private void RefreshLogo()
        {
            if (m_NeedPlayLogoMP4)
            {
                m_Log.Info("Playing MP4 Video... Platform = " + Game.Platform.Interface.Instance.GetSDKPlatform());
                SceneManager.Instance.PlayVideo("galdero_studio.mp4");

                m_NeedPlayLogoMP4 = false;
                m_fStartShowLogoTime = UnityEngine.Time.time;
            }
        }
        
 
        /// <summary>
        /// Maps the platform's launcher state onto the install dialog's text, progress and sprite
        /// flag. Unknown values fall to the default branch and leave the dialog as it is.
        /// </summary>
        private void RefreshLauncherInfo()
        {
            ELauncherState launcherState = (ELauncherState)(Game.Platform.Interface.Instance.GetCurrentState());

            switch (launcherState)
            {
                case ELauncherState.Prepared:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = true;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 100;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_Prepared");
                }
                break;
                case ELauncherState.UNZIPPING:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = true;
                    // The shown value is the larger of two numbers. One is the SDK progress,
                    // raised to at least minProgress. The other is a fake creep of one unit per
                    // second of frame time that only grows while the bar is below
                    // maxZipSimulateProgress. For example, an SDK value of 1 with the bar at 10
                    // shows about 10.03.
                    float sdkProgress = Game.Platform.Interface.Instance.GetProgress();
                    if (sdkProgress < minProgress)
                    {
                        sdkProgress = minProgress;
                    }
                    
                    if (DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress < maxZipSimulateProgress)
                    {
                        DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress += (float)(Time.deltaTime * 1);
                    }
                    
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = System.Math.Max(sdkProgress, DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress);
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_Unzip");
                }
                break;
                case ELauncherState.UNZIP_FINISH:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 100;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_UnzipFinish");
                }
                break;
                case ELauncherState.DOWNLOAD_UPDATE:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = true;
                    // In the download states the bar follows the SDK's progress directly, only
                    // raised to minProgress, and is not allowed to creep.
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = Game.Platform.Interface.Instance.GetProgress();
                    if (DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress < minProgress)
                    {
                        DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = minProgress;
                    }
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadUpdate");
                }
                break;
                case ELauncherState.DOWNLOAD_UPDATE_FINISH:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 100;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadUpdateFinish");
                }
                break;
                case ELauncherState.DOWNLOAD_UPDATE_FAILED:
                {
                    // Failed states change only the text; the bar stays where it was.
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadUpdateFailed");
                }
                break;
                case ELauncherState.DOWNLOAD_PATCH:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = true;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = Game.Platform.Interface.Instance.GetProgress();
                    if (DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress < minProgress)
                    {
                        DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = minProgress;
                    }
                    // The localized patch text is a format string filled with the platform's
                    // update tip.
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = string.Format(LauncherString.Instance.Get("DlgInstall_DownloadPatch"),
                                                             Game.Platform.Interface.Instance.GetUpdateTip());
                }
                break;
                case ELauncherState.DOWNLOAD_PATCH_FINISH:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = true;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 100;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadPatchFinish");
                }
                break;
                case ELauncherState.DOWNLOAD_PATCH_FAILED:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadPatchFailed");
                }
                break;
                case ELauncherState.DOWNLOAD_SERVERLIST:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.bUpdateGameSprite = true;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = Game.Platform.Interface.Instance.GetProgress();
                    if (DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress < minProgress)
                    {
                        DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = minProgress;
                    }
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadServerList");
                }
                break;
                case ELauncherState.DOWNLOAD_SERVERLIST_FINISH:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress = 100;
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadServerListFinish");
                }
                break;
                case ELauncherState.DOWNLOAD_SERVERLIST_FAILED:
                {
                    DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Text = LauncherString.Instance.Get("DlgInstall_DownloadServerListFailed");
                }
                break;
                default:
                {
                }
                break;
            }
        }
        /// <summary>
        /// Network messages are handled first so that scene, character and logic updates see this
        /// frame's server state. UI runs after game logic, then audio. Profiling stats are gathered
        /// only when ShowFPS is on.
        /// </summary>
        private void UpdateMainLoop()
        {
            UpdateMsg();
            m_SceneManager.Update();
            m_CharManager.Update();
            LogicManager.Instance.Update();
            ResourceManager.Instance.Update();
            FlyingWeaponManager.Instance.Update();
            StoryManager.Instance.Update();
            RoleSignIn.Instance.Update();

            Singleton<UIManager>.singleton.Update();

            AudioManager.Instance.Update();
            if (GameConfig.Instance.ShowFPS == true)
            {
                ProfileStats.Instance.Update();
            }
        }

        private void UpdateMsg()
        {
            // Network exceptions are caught here so they do not skip the rest of UpdateMainLoop
            // for this frame.
            try
            {
                Network.ProcessMsg();
            }
            catch (Exception e)
            {
                string info = string.Format("Client UpdateMsg Exception: {0}", e.ToString());
                MyDebuger.LogError(info);
                m_Log.Error(info);
            }
        }

        /// <summary>
        /// Startup states in numeric order. m_State stores these as int.
        /// </summary>
        private enum EClientState
        {
            State_Init = 0,
            State_InitSDK,
            State_Logo,
            State_Login,
            State_Update,
            State_Start,
            State_Game,
            State_PlayGame,
        }

        /// <summary>
        /// Created during static initialization of Client, which also runs the manager field
        /// initializers above.
        /// </summary>
        private static readonly Client m_Instance = new Client();

        /// <summary>
        /// Ignores the button result and data, and always switches account through Login.
        /// </summary>
        void ReLoginHandle(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            Login.Instance.ChangeAccount();
        }

    }
}
