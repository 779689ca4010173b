using Game.Msg;

namespace Game.Logic
{
    // Rich-man board state the award count reads: the points the server reports.
    internal sealed class RichMan
    {
        private static readonly RichMan m_Instance = new RichMan();

        public static RichMan Instance
        {
            get { return m_Instance; }
        }

        public int Point { get; private set; }

        public void OnMsgServerAckRichManInfo(RecvMsgPacket packet)
        {
            MsgServerAckRichManInfo msg = new MsgServerAckRichManInfo();
            msg.Deserialize(packet);
            Point = msg.m_btCurPoint;
        }
    }
}
