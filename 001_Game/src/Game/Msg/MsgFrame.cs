using System;
using client.protocol;

namespace Game.Msg
{
    // The Game.Msg family on the game server's socket: a protocol frame of id 0 (no Ptc message has it) whose body
    // is one message of this family in its own frame (SendMsgPacket), so the two families' type numbers stay apart.
    public sealed class MsgFrame : Protocol
    {
        public const uint Id = 0;

        public byte[] Frame = new byte[0];

        public MsgFrame() : base(Id)
        {
        }

        public MsgFrame(SendMsgPacket packet) : this()
        {
            Frame = packet.ToArray();
        }

        // The message of the frame: its type and body.
        public MsgDynamic ToMsg()
        {
            int length = BitConverter.ToInt32(Frame, 0);
            int bodyLength = length - SendMsgPacket.HeaderLength;
            byte[] body = new byte[bodyLength];
            Array.Copy(Frame, SendMsgPacket.HeaderLength, body, 0, bodyLength);
            return new MsgDynamic(BitConverter.ToUInt16(Frame, 4), body, bodyLength);
        }

        public override Protocol clone()
        {
            return new MsgFrame();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            return os.insert(os.size(), new Octets(Frame));
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int start = os.position();
            os.pop_data(uSize);
            Frame = new byte[uSize];
            Array.Copy(os.array(), start, Frame, 0, (int)uSize);
            return os;
        }

        public override void Proccess()
        {
            Session.Instance.OnRecvMsg(ToMsg());
        }
    }
}
