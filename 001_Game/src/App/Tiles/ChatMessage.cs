/*
 * Plain data holder for a message: a channel, sender id, extra value, sender name, text and an item id
 * list.
 */
namespace App.Tiles
{
    public class ChatMessage
    {
        public byte Channel = 0;
        public uint SenderId = 0u;
        public uint Extra = 0u;
        public string SenderName = string.Empty;
        public string Message = string.Empty;
        public ulong[] ItemIds = new ulong[0];

        // The chat dialogs' names for the same fields: channel, sender id, sender name, text.
        public byte type { get { return Channel; } }
        public byte channel { get { return Channel; } }
        public uint roleID { get { return SenderId; } }
        public string roleName { get { return SenderName; } }
        public string strMsg { get { return Message; } }



    }
}
