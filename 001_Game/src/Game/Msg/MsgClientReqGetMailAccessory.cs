/*
 * Client request to claim the attachments of mail m_uiID, type 14*256+9 = 3593, carrying only that
 * uint as its body.
 */
namespace Game.Msg
{
    public class MsgClientReqGetMailAccessory : MsgMail
    {
        protected const byte SubType = 9;
        public const ushort Type = BaseType * 256 + SubType;

        public uint m_uiID;
        
        public MsgClientReqGetMailAccessory(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
        }
    }
}
