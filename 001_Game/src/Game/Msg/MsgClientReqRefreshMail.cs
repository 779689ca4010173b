/*
 * Client request for the mail list, type 14*256+5 = 3589; it has no body, so Serialize and
 * Deserialize write and read nothing.
 */
namespace Game.Msg
{
    public class MsgClientReqRefreshMail : MsgMail
    {
        protected const byte SubType = 5;
        public const ushort Type = BaseType * 256 + SubType;

        public MsgClientReqRefreshMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }
}
