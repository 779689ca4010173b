using System;
using Game;
using Game.Logic;
using client.protocol;
using log4net;
namespace App.Tiles
{
	/// <summary>
	/// The other lineage's session singleton, joined to the main Game.Logic.Login and Game.Session:
	/// login, logout, the role list and entering the world all go through Login's own path.
	/// </summary>
	internal sealed class GameSession
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(GameSession));
		private string accountName = string.Empty;
		private string password = string.Empty;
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
				return Login.Instance.Host;
			}
		}
		public int ServerPort
		{
			get
			{
				return Login.Instance.Port;
			}
		}
		public bool IsLoggedIn
		{
			get
			{
				return Client.Instance.Network.IsConnected() && Login.Instance.CharList != null;
			}
		}
		// The role list the server sent (Login's own copy).
		public PtcG2CNtf_RoleList CurrentStage
		{
			get
			{
				return Login.Instance.CharList;
			}
		}
		private GameSession()
		{
		}
		public bool TryLogin(string account, string password)
		{
			this.accountName = account;
			this.password = password;
			return Login.Instance.ConnectAndLoginToServer(account, password);
		}
		public void Leave()
		{
			this.Logout();
		}
		public void RestoreSession()
		{
			GameSession.Log.Info("RestoreSession");
			Client.Instance.Network.ManuallyReconnect();
		}
		public void Logout()
		{
			Login.Instance.ChangeAccount();
		}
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
		public float GetRemainingCooldown(int w)
		{
			return Login.Instance.GetDeleteLeftTime(w);
		}
		// Enters the world with the role at index w.
		public void RequestStageReward(int w)
		{
			Login.Instance.ReqEnterWorld(w);
		}
		// Cancels the delayed deletion of the role at index w.
		public void RequestStageSelect(int w)
		{
			Login.Instance.CancleDeleteCharacter(w);
		}
		public void RequestStageRemove(int w)
		{
			Login.Instance.DeleteCharacter(w);
		}
		public void RequestLineSwitch(int w)
		{
			Login.Instance.SendMsgChangeLine(w);
		}
		public void RequestHeartbeat()
		{
			Client.Instance.Network.Send(new PtcX2XNtf_HeartBeat());
		}
		private static readonly GameSession instance = new GameSession();
		public static GameSession Instance
		{
			get
			{
				return GameSession.instance;
			}
		}
		public bool CheckSystemMemory()
		{
			return Login.Instance.CheckDeviceCapability();
		}
	}
}
