/*
 * A single reusable packet: each received dynamic message's bytes are copied into the inherited
 * memory stream, which is then rewound so reading starts at the beginning.
 */
using System;
using System.IO;
using client.protocol;

namespace Game.Msg
{
    public class RecvMsgPacket : DynamicPacket
    {
        private static readonly RecvMsgPacket m_Instance = new RecvMsgPacket();
        public static RecvMsgPacket Instance
        {
            get { return m_Instance; }
        }

        private RecvMsgPacket()
        {
        }

        public void Init(MsgDynamic msg)
        {
            // Truncating first discards the tail of any longer previous payload.
            memStream.SetLength(0);
            memStream.Write(msg.Buffer, 0, msg.GetDataLength());
            memStream.Seek(0, SeekOrigin.Begin);
        }
    }
}
