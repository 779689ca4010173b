/*
 * ReqInfo carries four public player fields, and RelationWrapper pairs a protocol RelationInfo
 * with extra status fields. Neither type has methods or validation.
 */
using client.protocol;

namespace Game.Logic
{
    public class ReqInfo
    {
        public uint unLevel;
        public string strName;
        public uint unPlayerId;
        public uint unProfession;
    }

    public class RelationWrapper
    {
        public client.protocol.RelationInfo info;
        public RelationChangeStatus flag;
        public ulong priority;
        public string decl;
        public string name;
        /// <summary>
        /// Starts at -1, while every other field starts at its type default.
        /// </summary>
        public int post = -1;
        public uint m_unExpireTime;
        public bool GuildMemeber;
        public bool bGaged;
    }
}
