// Text keys the chat and storage dialogs hand to the localizer; each key is its own name.
namespace Game.UI
{
    public static class StringDefine
    {
        public const string Empty = "";
        public const string None = "";
        public const string ChatNear = "ChatNear";
        public const string ChatWorld = "ChatWorld";
        public const string ChatBang = "ChatBang";
        public const string ChatTeam = "ChatTeam";
        public const string ChatFriend = "ChatFriend";
        public const string ChatInputBihuimeitemanchangbudanongtianzhijiada = "ChatInputBihuimeitemanchangbudanongtianzhijiada";
        public const string ChatWhisperYouToOther = "ChatWhisperYouToOther";
        public const string ChatWhisperOtherToYou = "ChatWhisperOtherToYou";
        public const string ChatNearMessage = "ChatNearMessage";
        public const string ChatSystemMessage = "ChatSystemMessage";
        public const string ChatTeamMessage = "ChatTeamMessage";
        public const string ChatWorldMessage = "ChatWorldMessage";
        public const string ChatBangMessage = "ChatBangMessage";
    }

    public static class XStringDefine
    {
        public const string STORAGE_NOMONEYTOSTORE = "STORAGE_NOMONEYTOSTORE";
        public const string STORAGE_NOMONEYTOGET = "STORAGE_NOMONEYTOGET";
        public const string STORAGE_ENOUGH_BAG_MONEY = "STORAGE_ENOUGH_BAG_MONEY";
        public const string STORAGE_NOT_ENOUGH_WITHDRAW = "STORAGE_NOT_ENOUGH_WITHDRAW";
    }
}
