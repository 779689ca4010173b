// The card flip after a dungeon: the ectype's preview cards are the reward pool, a click asks for a draw (the server,
// or SingleEctype for a client-run ectype, or the old award-card request outside an ectype) and each drawn card
// becomes the AwardInfo that the flip reveals under the clicked card.
namespace Game.UI
{
    using System.Collections.Generic;
    using client.protocol;
    using Game.Logic;
    using Game.Msg;
    using Game.Data;

    public partial class DlgAwardCard
    {
        private const uint EctypeCardPool = 0;

        public List<ClientDrawCard> m_ServerDrawCardInfo = new List<ClientDrawCard>();
        private int m_ShownDrawCount;
        private int m_EctypeID;
        private List<AwardCardInfo> m_PreViewCardInfo = new List<AwardCardInfo>();
        private MsgServerAckAwardCard m_CardResult;

        // Set once the server reports that every card has been drawn.
        public bool InShowCardAwardState { get; set; }

        public MsgServerAckAwardCard CardResult
        {
            get { return m_CardResult; }
            set
            {
                m_CardResult = value;
                this.AwardInfo = (value != null) ? new AwardInfo(value.m_uiItemID, value.m_uiLibID) : null;
            }
        }

        public void SetEctypeInfo(int ectypeId)
        {
            m_EctypeID = ectypeId;
        }

        public void InitPreViewCardInfo(List<AwardCardInfo> cards)
        {
            m_PreViewCardInfo = new List<AwardCardInfo>(cards);
            List<RewardEntry> entries = new List<RewardEntry>();
            foreach (AwardCardInfo card in m_PreViewCardInfo)
            {
                entries.Add(new RewardEntry(CardItem(card.m_dwItemID, card.m_dwGold, card.m_dwMoney), card.m_dwItemID != 0 ? card.m_dwItemNum : card.m_dwGold + card.m_dwMoney + card.m_dwExp, false));
            }
            RewardPool.Instance().SetEntries((int)EctypeCardPool, entries);
        }

        // The draw is over: with no card picked there is nothing to reveal, so the dialog closes.
        public void OnMsgServerNotifyFinishDraw(PtcG2CNtf_EndDrawCard msg)
        {
            this.InShowCardAwardState = true;
            if (this._state == ShowState.Idle)
            {
                this.SetVisible(false);
            }
        }

        // Clears the last run's draw; the preview cards stay, as they come with the ectype's start.
        public override void Reset()
        {
            m_ServerDrawCardInfo.Clear();
            m_ShownDrawCount = 0;
            m_EctypeID = 0;
            m_CardResult = null;
            this.InShowCardAwardState = false;
            this.AwardInfo = null;
            this._choice_index = -1;
            this._state = ShowState.Idle;
        }

        // A card of gold, money or exp shows as the item that stands for it.
        private static uint CardItem(uint itemId, uint gold, uint money)
        {
            return (uint)(itemId != 0 ? (int)itemId : gold != 0 ? Define.DiamondItemID : money != 0 ? Define.MoneyItemID : Define.ExpItemID);
        }

        private void ReqDrawCard(int index)
        {
            if (m_EctypeID == 0)
            {
                SimpleLogics.Instance.ReqAwardCard();
                return;
            }
            if (Ectype.Instance.m_bSingleEctype)
            {
                SingleEctype.Instance.ClientDrawOneCard();
                return;
            }
            PtcC2GReq_DrawCard req = new PtcC2GReq_DrawCard();
            req.m_dwCardID = (uint)index;
            Client.Instance.Network.Send(req);
        }

        // A drawn card that arrived for the picked card starts its flip.
        private void UpdateServerDraw()
        {
            if (this._state == ShowState.Selecting && m_ShownDrawCount < m_ServerDrawCardInfo.Count)
            {
                ClientDrawCard card = m_ServerDrawCardInfo[m_ShownDrawCount++];
                this.AwardInfo = new AwardInfo(CardItem(card.m_dwItemID, card.m_dwGold, card.m_dwMoney), EctypeCardPool);
                this.SetState(ShowState.Flipping);
            }
        }
    }
}
