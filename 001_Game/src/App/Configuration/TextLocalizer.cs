/*
 * The text lookup of the App-era code under all the names it calls it by. It holds no strings of
 * its own: every lookup is the client's string table (Game.LocalString, config/string.string),
 * which gives back the key itself when it holds no text for it.
 */
namespace App.Configuration
{
    public sealed class TextLocalizer
    {
        public static readonly TextLocalizer instance = new TextLocalizer();

        // Callers write both TextLocalizer.Instance() and TextLocalizer.Instance.GetText(..): the
        // accessor is a delegate, so it can be called, converted to the localizer, or extended.
        public delegate TextLocalizer Accessor();

        public static readonly Accessor Instance = GetInstance;

        public static implicit operator TextLocalizer(Accessor accessor)
        {
            return accessor();
        }

        private TextLocalizer()
        {
        }

        public static TextLocalizer GetInstance()
        {
            return instance;
        }

        public static TextLocalizer Get()
        {
            return instance;
        }

        public static TextLocalizer GetSingleton()
        {
            return instance;
        }

        public static TextLocalizer singleton
        {
            get { return instance; }
        }

        public string GetText(string key)
        {
            return Game.LocalString.Instance.Get(key);
        }

        public string getText(string key) { return GetText(key); }
        public string Get(string key) { return GetText(key); }
        public string GetString(string key) { return GetText(key); }
        public string Translate(string key) { return GetText(key); }
        public string Localize(string key) { return GetText(key); }
        public string GetConvertText(string key) { return GetText(key); }
        public string GetDictString(string key) { return GetText(key); }
        public string GetFromDictionary(string key) { return GetText(key); }
        public string GetClientDictionaryString(string key) { return GetText(key); }
        public string GetLanguageByID(string key) { return GetText(key); }
        public string GetStringByID(string key) { return GetText(key); }
        public string GetLocalString(string key) { return GetText(key); }
        public string GetMessageString(string key) { return GetText(key); }
        public string GetContent(string key) { return GetText(key); }
        public string GetSystemValue(string key) { return GetText(key); }
        public string GetTipsContext(string key) { return GetText(key); }
    }

    // The members callers reach through TextLocalizer.Instance without calling it.
    public static class TextLocalizerAccessor
    {
        public static string GetText(this TextLocalizer.Accessor accessor, string key)
        {
            return accessor().GetText(key);
        }

        public static string GetTipsContext(this TextLocalizer.Accessor accessor, string key)
        {
            return accessor().GetTipsContext(key);
        }
    }
}
