/*
 * Base of the messages the App/Flags-era code builds and sends. It is a Game.Msg message: the id
 * set by A(id) is its message type, and Game.Session sends it.
 */
namespace B
{
    public class NetMessage : Game.Msg.MsgBase
    {
        public void A(ushort id)
        {
            SetMsgType(id);
        }

        public ushort b()
        {
            return GetMsgType();
        }
    }
}
