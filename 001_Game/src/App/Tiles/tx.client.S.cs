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



    }
}
