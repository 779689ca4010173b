// Result of deleting one mail: the mail id and its EDeleteMailResult code.
namespace Game.Msg
{
    public class MailDeleteResult : IDynamicData
    {
        public uint m_uiID;
        public byte m_ebtResult;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
            packet.Write(m_ebtResult);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
            packet.Read(out m_ebtResult);
        }
    }
}
