/*
 * The Flags-era network manager. Callers use it for two things: its text lookups (the same
 * localizer as App.Configuration.TextLocalizer, so they read the client's string table) and its
 * connection, which is the client's one Game.Session under several accessor names.
 */
namespace Flags
{
    public sealed class NetworkManager
    {
        public static readonly NetworkManager singleton = new NetworkManager();

        // Callers write both NetworkManager.Instance() and NetworkManager.Instance.GetText(..).
        public delegate NetworkManager Accessor();

        public static readonly Accessor Instance = GetInstance;

        public static implicit operator NetworkManager(Accessor accessor)
        {
            return accessor();
        }

        private readonly NetworkConnection connection = new NetworkConnection();
        private readonly MessageChannel channel = new MessageChannel();
        private readonly StateQueue stateMachine = new StateQueue();
        private readonly FriendPool friendPool;
        private bool updateContinued;

        // The channel messages (code 5121) received since entering the world.
        public sealed class MessageChannel
        {
            private readonly System.Collections.Generic.List<byte[]> received = new System.Collections.Generic.List<byte[]>();

            public int Count { get { return received.Count; } }

            public void OnMessage5121(EquipSoulData data)
            {
                if (data != null)
                {
                    received.Add(data.GetBytes());
                }
            }

            public void Clear()
            {
                received.Clear();
            }
        }

        // The screen states appended by the dialogs, in order.
        public sealed class StateQueue
        {
            private readonly System.Collections.Generic.List<object> states = new System.Collections.Generic.List<object>();

            public int Count { get { return states.Count; } }

            public void AppendState(object state)
            {
                if (state != null)
                {
                    states.Add(state);
                }
            }
        }

        // Friend requests confirmed in the friend dialogs go to the server through the connection.
        public sealed class FriendPool
        {
            private readonly NetworkConnection connection;

            public FriendPool(NetworkConnection connection)
            {
                this.connection = connection;
            }

            public void FriendOperationRequest(global::App.Messages.FriendMessage msg)
            {
                connection.SendMessage(msg);
            }
        }

        private NetworkManager()
        {
            friendPool = new FriendPool(connection);
        }

        public MessageChannel GetChannel() { return channel; }
        public StateQueue GetStateMachine() { return stateMachine; }
        public FriendPool PlayerDataPool() { return friendPool; }

        // The low-storage prompt's Continue: the update goes on despite the warning.
        public bool UpdateContinued() { return updateContinued; }

        public void ContinueUpdate()
        {
            updateContinued = true;
        }

        public static NetworkManager GetInstance()
        {
            return singleton;
        }

        public static NetworkManager Get()
        {
            return singleton;
        }

        public static NetworkManager get()
        {
            return singleton;
        }

        public NetworkConnection GetConnection() { return connection; }
        public NetworkConnection Connection() { return connection; }
        public NetworkConnection GetSession() { return connection; }
        public NetworkConnection GetClient() { return connection; }
        public NetworkConnection GetSender() { return connection; }

        public string A(string key)
        {
            return Game.LocalString.Instance.Get(key);
        }

        public string GetText(string key) { return A(key); }
        public string Get(string key) { return A(key); }
        public string GetString(string key) { return A(key); }
        public string Translate(string key) { return A(key); }
        public string LocalizeText(string key) { return A(key); }
        public string GetDefineString(string key) { return A(key); }
        public string GetClientDictionaryString(string key) { return A(key); }
        public string GetDictionaryString(string key) { return A(key); }
        public string GetServerString(string key) { return A(key); }
        public string GetLanguage(string key) { return A(key); }
        public string GetLocalText(string key) { return A(key); }
        public string FilterBadWord(string key) { return A(key); }
        public string load(string key) { return A(key); }
    }

    // The members callers reach through NetworkManager.Instance without calling it.
    public static class NetworkManagerAccessor
    {
        public static string GetText(this NetworkManager.Accessor accessor, string key)
        {
            return accessor().GetText(key);
        }

        public static NetworkConnection GetConnection(this NetworkManager.Accessor accessor)
        {
            return accessor().GetConnection();
        }
    }
}
