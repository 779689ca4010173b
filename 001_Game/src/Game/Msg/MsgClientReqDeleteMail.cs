/*
 * Client request to delete one mail by m_uiID, type 14*256+3 = 3587; the body is that single uint,
 * written and read the same way.
 */
namespace Game.Msg
{
    public class MsgClientReqDeleteMail : MsgMail
    {
        protected const byte SubType = 3;
        public const ushort Type = BaseType * 256 + SubType;

        public uint m_uiID;
        
        public MsgClientReqDeleteMail(): base() 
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
