/*
 * Keeps one client's login session with a game server and the stage list (the gws array) that the
 * server sends. TryLogin picks a configured server and port and connects, or sends a logout when
 * already connected to that host. Replies come back through the Handle and On methods, which parse
 * an EquipSoulData payload into a message object, update cached state and drive dialogs.
 * OnLoginSucceeded or RestoreSession copies the player's identity from GameState, and SendLogin
 * later reuses it; without it, SendLogin sends the stored password. The stage methods act only
 * after HandleStageUpdate has stored a list and its arrival time.
 */
using System;
using System.Text;
using Platform;
using Flags;
using Core;
using Gameplay;
using Session;
using App.Configuration;
using Localization;
using Game.UI;
using log4net;
using UnityEngine;
namespace App.Tiles
{
	internal sealed class GameSession
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(GameSession));
		private string accountName = string.Empty;
		private string serverHost = string.Empty;
		public ulong UserId = 0u;
		public string AccountName
		{
			get
			{
				return this.accountName;
			}
		}
		public string ServerHost
		{
			get
			{
				return this.serverHost;
			}
		}
		public int ServerPort
		{
			get
			{
				return this.serverPort;
			}
		}
		public string Password
		{
			get
			{
				return this.password;
			}
		}
		public bool IsLoggedIn
		{
			get
			{
				return this.isLoggedIn;
			}
		}
		public long PlayerId
		{
			get
			{
				return this.playerId;
			}
		}
		public string Account
		{
			get
			{
				return this.account;
			}
		}
		public string DeviceId
		{
			get
			{
				return this.deviceId;
			}
		}
		/// <summary>
		/// Null until HandleStageUpdate stores a parsed list; every stage method checks for that
		/// before indexing.
		/// </summary>
		public global::L.k CurrentStage
		{
			get
			{
				return this.stageList;
			}
		}
		private int serverPort = 0;
		private bool isLoggedIn = false;
		private string password = string.Empty;
		/// <summary>
		/// channelId, playerId and sessionKey are written together with account and deviceId, and
		/// SendLogin echoes them back when isLoggedIn is set.
		/// </summary>
		private ushort channelId;
		private long playerId;
		private long sessionKey;
		private global::L.k stageList;
		/// <summary>
		/// Private, so outside code reaches the object only through the static Instance field.
		/// </summary>
		private GameSession()
		{
		}
		/// <summary>
		/// A configuration exception is logged to both the Unity console and log4net instead of
		/// being rethrown, and GameContext J runs whether or not that step failed.
		/// </summary>
		public void Bootstrap()
		{
			try
			{
				App.Configuration.T.B().b();
			}
			catch (Exception ex)
			{
				string text = string.Format(StringTable.GetString887(), ex.ToString());
				Debug.LogError(text);
				GameSession.Log.Error(text);
			}
			Session.GameContext.Instance().J();
		}
		/// <summary>
		/// Returns false when the configuration has no entry for the account. accountName is stored
		/// before the permission check, so it persists even when the attempt is refused.
		/// </summary>
		public bool TryLogin(string account, string password)
		{
			App.Configuration.r server = App.Configuration.T.B().a(account);
			if (server == null)
			{
				return false;
			}
			this.accountName = account;
			// An existing login is enough on its own. Otherwise the server entry's dfk flag must
			// be set and a non-empty password given, and that password is kept for later retries.
			bool canLogin = false;
			if (this.IsLoggedIn)
			{
				canLogin = true;
			}
			else
			{
				if (GameState.r().C())
				{
					GameState.r().c();
				}
				if (server != null && server.dfk && !string.IsNullOrEmpty(password))
				{
					canLogin = true;
					this.password = password;
				}
			}
			if (!canLogin)
			{
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString888()));
				return false;
			}
			ResourceLoader.Instance().ShowLoadingIndicator();
			string host = server.a;
			// Used when the server entry lists no ports.
			int port = 30000;
			if (server.dfj.Count > 0)
			{
				// Range(1, 100) yields 1 to 99, and the modulo folds that onto the list. With 3
				// ports, a roll of 47 gives 47 % 3 = 2, which picks the third port.
				int index = UnityEngine.Random.Range(1, 100) % server.dfj.Count;
				port = server.dfj[index];
			}
			// When already connected to the same host, only a logout is sent and the chosen port
			// is not used. A different host closes the old connection before connecting.
			if (NetworkManager.GetInstance().GetConnection().IsConnected())
			{
				if (this.ServerHost == server.a)
				{
					this.Logout();
				}
				else
				{
					NetworkManager.GetInstance().GetConnection().Close();
					this.Connect(host, port);
				}
			}
			else
			{
				this.Connect(host, port);
			}
			// True means a connection or logout was started, not that the login succeeded; the
			// outcome arrives later through the handlers.
			DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString889()));
			return true;
		}
		public void Leave()
		{
			this.Logout();
		}
		private string account = string.Empty;
		private string deviceId = string.Empty;
		/// <summary>
		/// Copies identity from GameState and logs it, with "***" filling the last slot. If the
		/// login dialog is still open and the channel id is not 501, it calls TryLogin again;
		/// because isLoggedIn is already true, that call skips the dfk and password check.
		/// </summary>
		public void OnLoginSucceeded()
		{
			this.isLoggedIn = true;
			this.channelId = (ushort)GameState.r().GetChannelId();
			this.account = GameState.r().g();
			this.deviceId = GameState.r().H();
			this.playerId = GameState.r().F();
			this.sessionKey = GameState.r().f();
			GameSession.Log.InfoFormat(StringTable.GetString890(), new object[]
			{
				this.account,
				this.deviceId,
				this.playerId,
				this.channelId,
				GameState.r().t(),
				"***"
			});
			if (DlgLoginNew.singleton.IsVisible())
			{
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString891()));
				if (GameState.r().GetChannelId() != 501)
				{
					if (string.IsNullOrEmpty(this.accountName))
					{
						// Falls back to whatever the dialog holds when no account was ever passed
						// to TryLogin.
						this.accountName = DlgLoginNew.singleton.GetAccount();
					}
					this.TryLogin(this.accountName, this.password);
				}
			}
		}
		public void OnDisconnectWarning()
		{
			GameSession.Log.Warn(StringTable.GetString892());
		}
		/// <summary>
		/// Unlike OnDisconnectWarning, this also clears the login flag and tells the user.
		/// </summary>
		public void OnDisconnected()
		{
			GameSession.Log.Warn(StringTable.GetString892());
			this.isLoggedIn = false;
			DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString893()));
		}
		/// <summary>
		/// Clears the login flag, shows a notice and runs GameContext J, except when the map id is
		/// 999.
		/// </summary>
		public void OnSessionClosed()
		{
			GameSession.Log.Info(StringTable.GetString894());
			this.isLoggedIn = false;
			DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString895()));
			if (999 != Session.GameContext.Instance().GetMapId())
			{
				Session.GameContext.Instance().J();
			}
		}
		public void OnConnectionLost()
		{
			GameSession.Log.Info(StringTable.GetString896());
			this.OnSessionClosed();
		}
		/// <summary>
		/// Clears only the flag, with no message and no context reset.
		/// </summary>
		public void OnDisconnect()
		{
			GameSession.Log.Info(StringTable.GetString897());
			this.isLoggedIn = false;
		}
		/// <summary>
		/// A nonzero result from GameState e counts as restored, and the same identity fields as
		/// OnLoginSucceeded are copied, without its log or dialog steps. On zero, nothing changes;
		/// the warning with the result code is skipped on the Windows editor and player.
		/// </summary>
		public void RestoreSession()
		{
			GameSession.Log.Info(StringTable.GetString898());
			int restoreResult = GameState.r().e();
			if (restoreResult != 0)
			{
				this.isLoggedIn = true;
				this.channelId = (ushort)GameState.r().GetChannelId();
				this.account = GameState.r().g();
				this.deviceId = GameState.r().H();
				this.playerId = GameState.r().F();
				this.sessionKey = GameState.r().f();
				return;
			}
			if (RuntimePlatform.WindowsEditor != Application.platform && RuntimePlatform.WindowsPlayer != Application.platform)
			{
				GameSession.Log.WarnFormat(StringTable.GetString899(), new object[]
				{
					restoreResult
				});
			}
		}
		public void Logout()
		{
			this.SendLogout();
		}
		/// <summary>
		/// Written by RequestStageReward from the stage's eom.B and by HandleSelectLine from the
		/// server's line reply.
		/// </summary>
		private int phase;
		public int Phase
		{
			get
			{
				return this.phase;
			}
			set
			{
				this.phase = value;
			}
		}
		/// <summary>
		/// Hides the loading indicator, then sends the login only when gxr equals the expected
		/// constant. On a mismatch, holding Left Control still sends it. Otherwise both values are
		/// shown, reconnecting is switched off and forbidden, and ApplyLoginNotice runs.
		/// </summary>
		public void OnLoginResponse(EquipSoulData w)
		{
			GameSession.Log.Debug(StringTable.GetString900());
			global::L.P response = new global::L.P();
			response.a(w);
			ResourceLoader.Instance().HideLoadingIndicator();
			if (response.gxr == 2016071301u)
			{
				this.SendLogin();
				return;
			}
			GameSession.Log.ErrorFormat(StringTable.GetString901(), new object[]
			{
				response.gxr,
				2016071301u
			});
			if (Input.GetKey(KeyCode.LeftControl))
			{
				this.SendLogin();
				return;
			}
			string text = string.Format(StringTable.GetString902(), response.gxr, 2016071301u);
			DlgFlyText.singleton.AddSystemInfo(text);
			DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString903()));
			NetworkManager.GetInstance().GetConnection().SetReconnect(false);
			NetworkManager.GetInstance().GetConnection().ForbidReconnect();
			this.ApplyLoginNotice();
		}
		/// <summary>
		/// Acts only for channel ids 100 and 106. When the build from E exceeds 10, it first looks
		/// up a key made of channel, t() and build, and falls back to the channel-and-t() key if
		/// that gives an empty result. A build of 12 tries both keys, while a build of 10 uses only
		/// the shorter one. The text, possibly empty, goes to GameState c.
		/// </summary>
		private void ApplyLoginNotice()
		{
			if (GameState.r().GetChannelId() == 100 || GameState.r().GetChannelId() == 106)
			{
				int channel = GameState.r().GetChannelId();
				int version = GameState.r().t();
				int build = GameState.r().E();
				string text = string.Empty;
				if (build > 10)
				{
					text = ClientState.A().e(string.Format(StringTable.GetString904(), channel, version, build));
					if (string.IsNullOrEmpty(text))
					{
						text = ClientState.A().e(string.Format(StringTable.GetString905(), channel, version));
					}
				}
				else
				{
					text = ClientState.A().e(string.Format(StringTable.GetString905(), channel, version));
				}
				GameState.r().c(text);
			}
		}
		/// <summary>
		/// Each gxe code from 0 to 6 shows its own message, and other codes are ignored. Code 1
		/// also hides the relogin dialog, and code 2 passes gxf to it.
		/// </summary>
		public void HandleReloginNotice(EquipSoulData w)
		{
			global::L.m notice = new global::L.m();
			notice.a(w);
			switch (notice.gxe)
			{
			case 0u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString907()));
				break;
			case 1u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString906()));
				if (DlgRelogin.singleton.IsVisible())
				{
					DlgRelogin.singleton.SetVisible(false);
				}
				break;
			case 2u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString908()));
				DlgRelogin.singleton.A((int)notice.gxf);
				break;
			case 3u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString909()));
				break;
			case 4u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString910()));
				// With isLoggedIn cleared, the retry below succeeds only if the server entry's dfk
				// is set and a password was stored earlier.
				this.isLoggedIn = false;
				if (999 != Session.GameContext.Instance().GetMapId())
				{
					Session.GameContext.Instance().J();
				}
				this.TryLogin(this.accountName, this.password);
				break;
			case 5u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString911()));
				break;
			case 6u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString912()));
				break;
			}
		}
		/// <summary>
		/// Only code 1 produces visible output; codes 0, 6, 9 and any other code fall through
		/// silently.
		/// </summary>
		public void HandleSyncNotice(EquipSoulData w)
		{
			global::L.n notice = new global::L.n();
			notice.a(w);
			switch (notice.gxj)
			{
			case 0u:
				break;
			case 1u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString913()));
				break;
			case 6u:
				break;
			case 9u:
				break;
			}
		}
		/// <summary>
		/// Returns 0 when there is no list, the index is out of range, the stage is null or eor is
		/// not positive. Otherwise it returns eoq minus the seconds since the list arrived. For
		/// example, eoq 60 with the list stored at time 100 and a current time of 130 gives 30. The
		/// result goes negative once more than eoq seconds have passed.
		/// </summary>
		public float GetRemainingCooldown(int w)
		{
			if (this.CurrentStage == null)
			{
				return 0f;
			}
			if (w < 0 || w >= this.CurrentStage.gws.Length)
			{
				return 0f;
			}
			Gameplay.n stage = GameSession.Instance.CurrentStage.gws[w];
			if (stage == null || stage.eor <= 0)
			{
				return 0f;
			}
			return (float)stage.eoq - (Time.time - this.stageListTime);
		}
		/// <summary>
		/// The list and its timestamp replace the old ones before any check, so even a list with a
		/// null gws clears the previous stages.
		/// </summary>
		public void HandleStageUpdate(EquipSoulData w)
		{
			global::L.k list = new global::L.k();
			list.a(w);
			this.stageList = list;
			this.stageListTime = Time.time;
			if (list.gws == null)
			{
				return;
			}
			if (list.gws.GetLength(0) > 0)
			{
				// isRecovering is set by RequestRecovery. The first non-empty list after that goes
				// straight to the Select screen and clears the flag.
				if (this.isRecovering)
				{
					NetworkManager.GetInstance().GetConnection().ForbidReconnect();
					ServiceLocator<UIFactory>.Instance().SetUIState(UIFactory.UIState.Select);
					this.isRecovering = false;
				}
				else
				{
					// Finds the entry with the largest B; ties keep the earliest. For B values 5,
					// 9, 9 the result is index 1, and if all are 0 it stays at index 0.
					int latestIndex = 0;
					uint latestTime = 0u;
					int index = 0;
					while (index < this.stageList.gws.Length)
					{
						if (this.stageList.gws[index].B > latestTime)
						{
							latestIndex = index;
							latestTime = this.stageList.gws[index].B;
						}
						index++;
					}
					// A chosen stage whose eor is 0 triggers a reward request instead of opening
					// the Select screen.
					if (this.stageList.gws[latestIndex].eor == 0)
					{
						this.RequestStageReward(latestIndex);
					}
					else
					{
						ServiceLocator<UIFactory>.Instance().SetUIState(UIFactory.UIState.Select);
					}
				}
			}
			else
			{
				// An empty array goes to GameContext j instead of the selection flow.
				Session.GameContext.Instance().j();
			}
		}
		/// <summary>
		/// Uses the same guards as GetRemainingCooldown, minus the eor test. The request always
		/// carries ghq 0 and the stage's eon. When eom is present, its B is sent and also stored in
		/// Phase.
		/// </summary>
		public void RequestStageReward(int w)
		{
			if (this.CurrentStage == null)
			{
				return;
			}
			if (w < 0 || w >= this.CurrentStage.gws.Length)
			{
				return;
			}
			Gameplay.n stage = GameSession.Instance.CurrentStage.gws[w];
			if (stage == null)
			{
				return;
			}
			global::K.i request = new global::K.i();
			request.ghq = 0;
			request.ghs = stage.eon;
			if (stage.eom != null)
			{
				request.ght = stage.eom.B;
				this.Phase = (int)request.ght;
			}
			// GameState's u() bytes are attached when U() is true, or on iPhone when the channel
			// id is 503, and only if that string is non-empty.
			if (GameState.r().U() || (RuntimePlatform.IPhonePlayer == Application.platform && 503 == GameState.r().GetChannelId()))
			{
				string text = GameState.r().u();
				if (!string.IsNullOrEmpty(text))
				{
					request.ghr = Encoding.UTF8.GetBytes(text);
				}
			}
			NetworkManager.GetInstance().GetConnection().SendMessage(request);
		}
		/// <summary>
		/// Code 0 with a gxa appends the new stage into an array one longer and requests its
		/// reward. With 2 stages, the new one lands at index 2. Code 0 without gxa does nothing,
		/// codes 1000 to 1004 show specific messages, and any other code shows a generic one.
		/// </summary>
		public void HandleStageResult(EquipSoulData w)
		{
			global::L.l result = new global::L.l();
			result.a(w);
			switch (result.gwz)
			{
			case 0u:
				if (result.gxa != null)
				{
					Gameplay.n[] array = this.stageList.gws;
					this.stageList.gws = new Gameplay.n[array.Length + 1];
					for (int i = 0; i < array.Length; i++)
					{
						this.stageList.gws[i] = array[i];
					}
					this.stageList.gws[array.Length] = result.gxa;
					this.RequestStageReward(array.Length);
					return;
				}
				break;
			case 1000u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString914()));
				return;
			case 1001u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString915()));
				return;
			case 1002u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString916()));
				return;
			case 1003u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString917()));
				return;
			case 1004u:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString918()));
				return;
			default:
				DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString919()));
				break;
			}
		}
		/// <summary>
		/// Forwards the parsed values to GameState's A, with gyp narrowed to int.
		/// </summary>
		public void HandleCurrencyUpdate(EquipSoulData w)
		{
			global::L.t update = new global::L.t();
			update.a(w);
			GameState.r().A(update.gyo, (int)update.gyp);
		}
		public void HandleAttributeUpdate(EquipSoulData w)
		{
			global::L.V update = new global::L.V();
			update.a(w);
			GameState.r().A(update.gyz, update.gza);
		}
		private float lastLoginTime = 0f;
		private float lastErrorReportTime = 0f;
		/// <summary>
		/// Throttled to one report per 5 seconds of real time, and calls inside the window are
		/// dropped, not queued. After a send at 10.0, a call at 14.9 is ignored and one at 15.1 is
		/// sent. Casting level to byte keeps only the low 8 bits, so 300 becomes 44.
		/// </summary>
		public void ReportClientError(string message, ushort level, byte category, uint code)
		{
			if (Time.realtimeSinceStartup > this.lastErrorReportTime + 5f)
			{
				this.lastErrorReportTime = Time.realtimeSinceStartup;
				global::L.L report = new global::L.L();
				report.B = 0;
				string text = AttributeFormatter.ToReportText(message);
				report.gww.emv = Encoding.UTF8.GetBytes(text);
				report.gww.emw = (byte)level;
				report.gww.emx = category;
				report.gww.enc = code;
				NetworkManager.GetInstance().GetConnection().SendMessage(report);
				GrailNetwork.egq().a(StringTable.GetString920());
			}
		}
		public void OnUpdate()
		{
		}
		/// <summary>
		/// Sends an empty heartbeat message on every call, with no throttling.
		/// </summary>
		public void RequestHeartbeat()
		{
			global::K.h heartbeat = new global::K.h();
			NetworkManager.GetInstance().GetConnection().SendMessage(heartbeat);
		}
		/// <summary>
		/// A null payload is ignored; otherwise the parsed line list fills the change-line dialog
		/// before it is shown.
		/// </summary>
		public void HandleChangeLine(EquipSoulData w)
		{
			if (w == null)
			{
				return;
			}
			global::K.I lines = new global::K.I();
			lines.a(w);
			DlgChangeLine.singleton.A(lines);
			DlgChangeLine.singleton.SetVisible(true);
		}
		/// <summary>
		/// The line number is cast to ushort before sending.
		/// </summary>
		public void RequestLineSwitch(int w)
		{
			global::L.K request = new global::L.K();
			request.gwn = (ushort)w;
			NetworkManager.GetInstance().GetConnection().SendMessage(request);
		}
		/// <summary>
		/// Only stages with a positive eor can be selected; anything else returns without sending.
		/// </summary>
		public void RequestStageSelect(int w)
		{
			if (this.CurrentStage == null)
			{
				return;
			}
			if (w < 0 || w >= this.CurrentStage.gws.Length)
			{
				return;
			}
			Gameplay.n stage = GameSession.Instance.CurrentStage.gws[w];
			if (stage == null || stage.eor <= 0)
			{
				return;
			}
			global::L.U request = new global::L.U();
			request.gys = stage.eon;
			NetworkManager.GetInstance().GetConnection().SendMessage(request);
		}
		/// <summary>
		/// On result 0, the first stage whose eon matches gyw gets eor 0 and the player-select
		/// dialog refreshes. Nonzero results are ignored.
		/// </summary>
		public void HandleStageRemove(EquipSoulData w)
		{
			if (w == null)
			{
				return;
			}
			if (this.CurrentStage == null)
			{
				return;
			}
			global::L.u result = new global::L.u();
			result.a(w);
			if (result.gyv == 0u)
			{
				Gameplay.n[] array = this.CurrentStage.gws;
				for (int i = 0; i < array.Length; i++)
				{
					Gameplay.n stage = array[i];
					if (stage != null && stage.eon == result.gyw)
					{
						stage.eor = 0;
						DlgPlayerSelect.singleton.Refresh();
						break;
					}
				}
			}
		}
		/// <summary>
		/// Sends the stage's eon; the local list changes only when HandleStageRemove receives the
		/// reply.
		/// </summary>
		public void RequestStageRemove(int w)
		{
			if (this.CurrentStage == null)
			{
				return;
			}
			if (w < 0 || w >= this.CurrentStage.gws.Length)
			{
				return;
			}
			Gameplay.n stage = GameSession.Instance.CurrentStage.gws[w];
			if (stage == null)
			{
				return;
			}
			global::L.q request = new global::L.q();
			request.gyc = stage.eon;
			NetworkManager.GetInstance().GetConnection().SendMessage(request);
		}
		/// <summary>
		/// On result 0, the matching stage gets eor 1 and eoq from gyh. GetRemainingCooldown still
		/// measures that eoq from stageListTime.
		/// </summary>
		public void HandleStageAdd(EquipSoulData w)
		{
			if (w == null)
			{
				return;
			}
			if (this.stageList == null || this.stageList.gws == null)
			{
				return;
			}
			global::L.R result = new global::L.R();
			result.a(w);
			if (result.gyf == 0u)
			{
				Gameplay.n[] array = this.stageList.gws;
				for (int i = 0; i < array.Length; i++)
				{
					Gameplay.n stage = array[i];
					if (result.gyg == stage.eon)
					{
						stage.eor = 1;
						stage.eoq = result.gyh;
						DlgPlayerSelect.singleton.Refresh();
						break;
					}
				}
			}
		}
		/// <summary>
		/// Sets isRecovering so that the next non-empty HandleStageUpdate opens the Select screen
		/// instead of picking a stage, then calls AutoFightManager E.
		/// </summary>
		public void RequestRecovery()
		{
			global::L.r request = new global::L.r();
			NetworkManager.GetInstance().GetConnection().SendMessage(request);
			this.isRecovering = true;
			AutoFightManager.Instance().E();
		}
		/// <summary>
		/// Host and port are recorded before connecting. TryLogin compares ServerHost against the
		/// next server to decide between logging out and reconnecting.
		/// </summary>
		private void Connect(string host, int port)
		{
			this.serverHost = host;
			this.serverPort = port;
			NetworkManager.GetInstance().GetConnection().Connect(host, port);
		}
		private bool isRecovering = false;
		private void SendLogout()
		{
			GameSession.Log.Info(StringTable.GetString921());
			global::L.o request = new global::L.o();
			NetworkManager.GetInstance().GetConnection().SendMessage(request);
		}
		private float stageListTime = 0f;
		/// <summary>
		/// Throttled to one request per 3 seconds of real time; calls inside the window send
		/// nothing.
		/// </summary>
		private void SendLogin()
		{
			if (Time.realtimeSinceStartup > this.lastLoginTime + 3f)
			{
				this.lastLoginTime = Time.realtimeSinceStartup;
				global::L.j request = new global::L.j();
				// A re-login sends the cached identity; account, device id and GameState G() are
				// encoded only when non-empty, and the log masks the last slot.
				if (this.isLoggedIn)
				{
					request.gwg = this.channelId;
					request.gwh = GameState.r().t();
					request.gwi = (ulong)this.playerId;
					if (!string.IsNullOrEmpty(this.account))
					{
						request.gwf = Encoding.UTF8.GetBytes(this.account);
					}
					if (!string.IsNullOrEmpty(this.deviceId))
					{
						request.gwj = Encoding.UTF8.GetBytes(this.deviceId);
					}
					string text = GameState.r().G();
					if (!string.IsNullOrEmpty(text))
					{
						request.b = Encoding.UTF8.GetBytes(text);
					}
					request.gwk = (ulong)this.sessionKey;
					GameSession.Log.InfoFormat(StringTable.GetString922(), new object[]
					{
						this.playerId,
						this.account,
						this.deviceId,
						"***"
					});
				}
				else
				{
					// A first login sends channel 0, player id 0, the stored password bytes in gwf
					// and a fixed string in gwj.
					request.gwg = 0;
					request.gwh = GameState.r().t();
					request.gwi = 0uL;
					request.gwf = Encoding.UTF8.GetBytes(this.password);
					request.gwj = Encoding.UTF8.GetBytes(StringTable.GetString923());
					GameSession.Log.InfoFormat(StringTable.GetString924(), new object[]
					{
						"***"
					});
				}
				// Both branches attach device details formatted from Unity's SystemInfo.
				request.B = Encoding.UTF8.GetBytes(string.Format(StringTable.GetString925(), new object[]
				{
					SystemInfo.deviceModel,
					SystemInfo.deviceName,
					SystemInfo.systemMemorySize,
					SystemInfo.operatingSystem,
					SystemInfo.processorType,
					SystemInfo.graphicsDeviceName
				}));
				NetworkManager.GetInstance().GetConnection().SendMessage(request);
			}
		}
		public void HandleSelectLine(EquipSoulData w)
		{
			if (w == null)
			{
				return;
			}
			global::L.O line = new global::L.O();
			line.a(w);
			this.Phase = (int)line.gxn;
		}
		/// <summary>
		/// Compares the configured dfu.A with the value kept by Catalog. When it is larger, the
		/// update dialog is shown and the new value is stored, so the dialog appears once per
		/// increase.
		/// </summary>
		public void CheckForUpdate()
		{
			if (App.Configuration.T.B().dfu.A > Catalog.b.C().B())
			{
				DlgUpdateInfo.singleton.SetVisible(true);
				Catalog.b.C().A(App.Configuration.T.B().dfu.A);
				Catalog.b.C().D();
			}
		}
		private static readonly GameSession instance = new GameSession();
		public static GameSession Instance
		{
			get
			{
				return GameSession.instance;
			}
		}
		/// <summary>
		/// Returns true off Android or when ClientState R() is false. A memory size of 0 or less is
		/// only logged and returns true. A size from 1 to 512 MB shows a message box and returns
		/// false, while 513 or more returns true.
		/// </summary>
		public bool CheckSystemMemory()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				if (!ClientState.A().R())
				{
					return true;
				}
				if (SystemInfo.systemMemorySize <= 0)
				{
					GameSession.Log.ErrorFormat(StringTable.GetString926(), new object[]
					{
						SystemInfo.systemMemorySize
					});
				}
				else if (SystemInfo.systemMemorySize <= 512)
				{
					string confirm = TextLocalizer.GetInstance().GetText(StringTable.GetString927());
					string text = string.Format(StringTable.GetString928(), TextLocalizer.GetInstance().GetText(StringTable.GetString929()), SystemInfo.systemMemorySize);
					Dlg_MessageBox.singleton.ShowMessageBox(TextLocalizer.GetInstance().GetText(StringTable.GetString930()), text, Dlg_MessageBox.MessageBoxType.A, confirm, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.B, null);
					return false;
				}
			}
			return true;
		}
	}
}
