/*
 * Groups a RelationWrapper, VIP level, title id, guild name and two fixed-size item arrays. The
 * array slots start as null.
 */
using client.protocol;

namespace Game.Logic
{
    public class WatchInfo
    {
        public RelationWrapper wrapper = new RelationWrapper();
        public uint vipLevel;
        public CItemData[] m_WatchedPlayerCItems = new CItemData[9];
        public CItemData[] m_HolyEquipItems = new CItemData[4];
        public int nTitleID;
        public string strGuildName = string.Empty;
    }
}
