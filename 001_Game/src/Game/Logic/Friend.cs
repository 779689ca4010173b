// The friend list in the shape the reward conditions read (Msg.ClientRelation), taken from RoleRelation's friend list.
using System.Collections.Generic;

namespace Game.Logic
{
    class Friend
    {
        private static readonly Friend m_Instance = new Friend();
        public static Friend Instance { get { return m_Instance; } }

        public List<Msg.ClientRelation> GetFriends()
        {
            List<Msg.ClientRelation> friends = new List<Msg.ClientRelation>();
            foreach (RelationWrapper wrapper in RoleRelation.Instance.GetFriendList())
            {
                if (wrapper == null || wrapper.info == null)
                {
                    continue;
                }
                Msg.ClientRelation relation = new Msg.ClientRelation();
                relation.m_usLevel = wrapper.info.m_btlevel;
                relation.m_uiFightPower = wrapper.info.m_dwFightPower;
                friends.Add(relation);
            }
            return friends;
        }
    }
}
