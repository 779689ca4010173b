// One player shown by the friend dialogs (search results, pushed friends and team members); a role id of 0 marks an empty slot.
namespace B
{
    public class PlayerInfo
    {
        public uint m_roleid;
        public byte[] m_rolename;
        public byte m_career;
        public byte m_sex;
        public ushort m_level;
        public uint m_fightvalue;
        public byte m_viplvl;
    }
}
