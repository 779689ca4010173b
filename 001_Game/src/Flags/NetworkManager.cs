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

        private NetworkManager()
        {
        }

        public static NetworkManager a()
        {
            return singleton;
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

        public NetworkConnection A()
        {
            return connection;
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
