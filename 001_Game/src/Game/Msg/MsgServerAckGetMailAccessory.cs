/*
 * Server reply to an attachment claim, type 14*256+10 = 3594, carrying the mail ID and then a
 * result byte. Both methods must keep the ID first so each value lands in the right field.
 */
namespace Game.Msg
{
    public class MsgServerAckGetMailAccessory : MsgMail
    {
        protected const byte SubType = 10;
        public const ushort Type = BaseType * 256 + SubType;

        public uint m_uiID;
        public byte m_ebtResult;
        
        public MsgServerAckGetMailAccessory(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
            packet.Read(out m_ebtResult);
        }
    }
}
