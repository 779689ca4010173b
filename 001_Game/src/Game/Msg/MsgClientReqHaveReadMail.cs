/*
 * Client notice that mail m_uiID has been read, type 14*256+8 = 3592; the body is that single
 * uint, written and read in the same form.
 */
namespace Game.Msg
{
    public class MsgClientReqHaveReadMail : MsgMail
    {
        protected const byte SubType = 8;
        public const ushort Type = BaseType * 256 + SubType;

        public uint m_uiID;
        
        public MsgClientReqHaveReadMail(): base() 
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
