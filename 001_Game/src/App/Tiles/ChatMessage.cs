/*
 * Plain data holder for a message: a bag index, item code, amount, title, text and an item id
 * list.
 */
namespace App.Tiles
{
    public class ChatMessage
    {
        public byte BagIndex = 0;
        public uint ItemCode = 0u;
        public uint Amount = 0u;
        public string Title = string.Empty;
        public string Message = string.Empty;
        public ulong[] ItemIds = new ulong[0];

        // The chat dialogs' names for the same fields: channel, sender id, sender name, text.
        public byte type { get { return BagIndex; } }
        public byte channel { get { return BagIndex; } }
        public uint roleID { get { return ItemCode; } }
        public string roleName { get { return Title; } }
        public string strMsg { get { return Message; } }



    }
}
