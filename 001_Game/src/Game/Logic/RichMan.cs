using System.Collections.Generic;
using Game.Msg;
using Game.UI;

namespace Game.Logic
{
    // Rich-man board state as the server reports it, and the board requests.
    internal sealed class RichMan
    {
        // Squares of the board; the token walks 1..BoardSize and wraps back to 1.
        public const int BoardSize = 15;

        private static readonly RichMan m_Instance = new RichMan();

        public static RichMan Instance
        {
            get { return m_Instance; }
        }

        private readonly List<uint> m_Records = new List<uint>();

        // Rolls left.
        public int Point { get; private set; }
        public int Step { get; private set; }
        public uint CurGive { get; private set; }
        public bool MultipleAward { get; private set; }
        public int EnterTimes { get; private set; }
        public int BonusIndex { get; private set; }
        public bool AutoBuy { get; private set; }
        // Face of the last roll (0 before any roll): the squares the step moved.
        public int LastDice { get; private set; }
        public bool NotConsumePoint { get; private set; }
        public uint BonusItemId { get; private set; }

        // Items won by the rolls, oldest first.
        public List<uint> Records
        {
            get { return m_Records; }
        }

        // The board square of the server step: 0 is the start, then 1..BoardSize round and round.
        public int PointAt
        {
            get { return Step <= 0 ? 0 : (Step - 1) % BoardSize + 1; }
        }

        public void ReqRichManInfo()
        {
            Client.Instance.Network.Send(new MsgClientReqRichManInfo());
        }

        public void ReqDice()
        {
            Client.Instance.Network.Send(new MsgClientReqDice());
        }

        public void ReqDiceSpecial(ERichManBonusSelectType type)
        {
            MsgClientReqDiceSpecial msg = new MsgClientReqDiceSpecial();
            msg.m_ebtSelectType = (byte)type;
            Client.Instance.Network.Send(msg);
        }

        public void ReqRecharge(byte point)
        {
            MsgClientReqRichManRecharge msg = new MsgClientReqRichManRecharge();
            msg.m_btPoint = point;
            Client.Instance.Network.Send(msg);
        }

        public void ReqAutoBuy(bool set)
        {
            MsgClientReqRichManAutoBuy msg = new MsgClientReqRichManAutoBuy();
            msg.m_bSet = set;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckRichManInfo(RecvMsgPacket packet)
        {
            MsgServerAckRichManInfo msg = new MsgServerAckRichManInfo();
            msg.Deserialize(packet);
            Point = msg.m_btCurPoint;
            Step = msg.m_btCurStep;
            CurGive = msg.m_uiCurGive;
            MultipleAward = msg.m_bMultipleAward;
            EnterTimes = msg.m_btEnterTimes;
            BonusIndex = msg.m_btBonusIndex;
            AutoBuy = msg.m_bAutoBuy;
            DlgRich.singleton.Refresh();
        }

        public void OnMsgServerAckDice(RecvMsgPacket packet)
        {
            MsgServerAckDice msg = new MsgServerAckDice();
            msg.Deserialize(packet);
            int from = PointAt;
            Point = msg.m_btCurPoint;
            NotConsumePoint = msg.m_bNotConsumePoint;
            BonusItemId = msg.m_uiBonusItemId;
            CurGive = msg.m_uiCurGive;
            Step = msg.m_btCurStep;
            EnterTimes = msg.m_btEnterTimes;
            MultipleAward = msg.m_bMultipleAward;
            LastDice = PointAt > from ? PointAt - from : PointAt + BoardSize - from;
            if (BonusItemId != 0)
            {
                m_Records.Add(BonusItemId);
            }
            DlgRich.singleton.RequestRoll();
        }

        public void OnMsgServerAckDiceSpecial(RecvMsgPacket packet)
        {
            MsgServerAckDiceSpecial msg = new MsgServerAckDiceSpecial();
            msg.Deserialize(packet);
            if (msg.m_bSuccess)
            {
                BonusIndex = msg.m_btBonusIndex;
                MultipleAward = msg.m_bMultipleAward;
            }
            DlgRich.singleton.Refresh();
        }

        public void OnMsgServerAckRichManRecharge(RecvMsgPacket packet)
        {
            MsgServerAckRichManRecharge msg = new MsgServerAckRichManRecharge();
            msg.Deserialize(packet);
            Point = msg.m_btCurPoint;
            DlgRich.singleton.Refresh();
        }

        public void OnMsgServerAckRichManAutoBuy(RecvMsgPacket packet)
        {
            MsgServerAckRichManAutoBuy msg = new MsgServerAckRichManAutoBuy();
            msg.Deserialize(packet);
            AutoBuy = msg.m_bSet;
            DlgRichBuy.singleton.Refresh();
        }
    }
}
