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

        // The search dialog's names for the same values.
        public uint bib { get { return m_roleid; } }
        public byte[] bic { get { return m_rolename; } }
        public byte bid { get { return m_career; } }
        public byte bie { get { return m_sex; } }
        public ushort bif { get { return m_level; } }
        public byte B { get { return m_viplvl; } }
        public uint big { get { return m_fightvalue; } }
    }
}
