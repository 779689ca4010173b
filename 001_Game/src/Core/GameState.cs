/*
 * The platform facade of the App/Flags-era code: channel, account, device and version come from
 * the client's SDK layer (Game.Platform.Interface, one implementation per platform); the game-side
 * values it is told (player info, reported progress, login notice) are kept here. Pay goes to the
 * platform's pay call and grants nothing: the server decides what a payment gives.
 */
using System;
using System.Collections.Generic;
using log4net;
using UnityEngine;

namespace Core
{
    public class GameState
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(GameState));
        private static GameState instance;

        private readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        private readonly Dictionary<int, int> values = new Dictionary<int, int>();
        private string notice = string.Empty;
        private string playerId = string.Empty;
        private string playerName = string.Empty;
        private string playerLevel = string.Empty;
        private string serverName = string.Empty;
        private string accountName = string.Empty;
        private bool inGame;
        private int stateId;
        private int previousStateId;

        public static GameState r()
        {
            if (instance == null)
            {
                instance = new Flags.DefaultSession();
            }
            return instance;
        }

        public static GameState Instance() { return r(); }
        public static GameState Current { get { return r(); } }
        public static GameState GetPlatform() { return r(); }
        public static GameState MainPlayer() { return r(); }

        private static Game.Platform.Interface Sdk
        {
            get
            {
                if (Game.Platform.Interface.Instance == null)
                {
                    Game.Platform.Interface.Create();
                }
                return Game.Platform.Interface.Instance;
            }
        }

        // Device id (UDID) and the device id sent at login.
        public string u() { return Sdk.GetUDID(); }
        public string H() { return Sdk.GetUDID(); }

        // Channel id.
        public int GetChannelId() { return Sdk.GetChannelId(); }
        public int GetAccountType() { return Sdk.GetChannelId(); }
        public int GetSubChannel() { return Sdk.GetLoginPlatform(); }

        // A third-party (SDK) account: its token goes with the login.
        public bool U() { return Sdk.IsThird(); }

        public string g() { return Sdk.GetUserName(); }
        public long F() { return Sdk.GetUserId(); }
        public string G() { return Sdk.GetToken(); }

        public long f()
        {
            long key;
            return long.TryParse(Sdk.GetToken(), out key) ? key : 0L;
        }

        // Nonzero when the platform still holds a logged-in session to restore.
        public int e() { return Sdk.GetLoginStatus(); }
        public bool IsLoggedIn() { return Sdk.GetLoginStatus() != 0; }
        public bool CheckReady() { return Sdk.IsSDKFinished(); }

        public int t() { return (int)Sdk.GetCurrentVersion(); }
        public int E() { return (int)Sdk.GetUpdateVersion(); }

        public bool HasValidIosAccount()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer && !string.IsNullOrEmpty(Sdk.GetUserName());
        }

        // Hands the order to the platform's pay call; nothing is granted here.
        public void Pay(string orderId, int productId, string desc)
        {
            Log.InfoFormat("Pay order {0} product {1}", orderId, productId);
            Sdk.Pay(orderId, productId, desc);
        }

        public void shareFaceBook() { Sdk.Share(string.Empty, string.Empty); }
        public void shareMail() { Sdk.Share(string.Empty, string.Empty); }
        public void shareMessage() { Sdk.SendSMS(string.Empty, string.Empty); }

        // The login notice: c(text) sets it, C() tells whether one is pending, c() clears it.
        public void c(string text) { notice = text ?? string.Empty; }
        public bool C() { return !string.IsNullOrEmpty(notice); }
        public void c() { notice = string.Empty; }

        // Progress values by label, and numbered values (currency, attributes) reported to the platform.
        public void A(long value, string label) { A((double)value, label); }

        public void A(double value, string label)
        {
            progress[label ?? string.Empty] = value;
        }

        public void A(int key, int value)
        {
            values[key] = value;
        }

        public void SetPlayerInfo(string id, string name, string level, string server, string account)
        {
            playerId = id;
            playerName = name;
            playerLevel = level;
            serverName = server;
            accountName = account;
        }

        public int Level()
        {
            int level;
            return int.TryParse(playerLevel, out level) ? level : 0;
        }

        public void SetInGame(bool value)
        {
            if (inGame && !value)
            {
                Sdk.OnExitWorld();
            }
            inGame = value;
        }

        public int GetStateId() { return stateId; }

        public void ReturnToPrevious()
        {
            stateId = previousStateId;
        }

        public int GetMapId() { return Game.SceneManager.Instance.MapId; }
        public int SceneId { get { return GetMapId(); } }
        // The auction dialogs of both versions test the same 505 here (DlgAuction reads it as SceneId).
        public int GetCurrentGuideStep() { return SceneId; }

        // No script engine runs in this client: the command is logged.
        public void RunScript(string name)
        {
            Log.WarnFormat("RunScript {0}: no script engine", name);
        }

        public void Restart()
        {
            Game.Client.Instance.Restart();
        }
    }
}
