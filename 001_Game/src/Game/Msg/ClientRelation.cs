// One friend of the relation list, as the friend rewards count them.
namespace Game.Msg
{
    public class ClientRelation : IDynamicData
    {
        public byte m_btVIPLevel;
        public ushort m_usLevel;
        public uint m_uiFightPower;
        public uint m_uiHelpPoint;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btVIPLevel);
            packet.Write(m_usLevel);
            packet.Write(m_uiFightPower);
            packet.Write(m_uiHelpPoint);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btVIPLevel);
            packet.Read(out m_usLevel);
            packet.Read(out m_uiFightPower);
            packet.Read(out m_uiHelpPoint);
        }
    }
}
