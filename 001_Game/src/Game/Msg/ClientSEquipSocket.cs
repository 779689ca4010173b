/*
 * One equipment socket record holding a status byte, a uint for the gem, an attribute type and
 * value, and m_btFlare, written and read in declaration order through IDynamicData. Serialize and
 * Deserialize must keep the same order and field types, or every later value is misread.
 */
namespace Game.Msg
{
    public class ClientSEquipSocket : IDynamicData
    {
        public byte m_btStatus;
        public uint m_uiGem;
        public byte m_btAttrType;
        public ushort m_ussAttrValue;
        public byte m_btFlare;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btStatus);
            packet.Write(m_uiGem);
            packet.Write(m_btAttrType);
            packet.Write(m_ussAttrValue);
            packet.Write(m_btFlare);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btStatus);
            packet.Read(out m_uiGem);
            packet.Read(out m_btAttrType);
            packet.Read(out m_ussAttrValue);
            packet.Read(out m_btFlare);
        }
    };
}
