/*
 * One link in a rich text list: what the link points at (type, object and player ids, extra id),
 * its text, and where it was drawn, so a click handler can place a popup beside it.
 */
namespace Game.UI.UICommon
{
    public class UrlData
    {
        public byte type;
        public ulong nOnlyId;
        public uint unPlayerId;
        public uint unExtID;
        public string strUrlText = string.Empty;
        public string strUrlTextFull = string.Empty;
        public int nOffsetX;
        public int nOffsetY;
        public int nWidth;
        public int nHeight;
    }
}
