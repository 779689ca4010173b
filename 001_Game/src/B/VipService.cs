using System.Collections.Generic;
using Codes;
using Game;
using Game.Msg;
using Game.UI;

// The VIP card service over the Game.Msg platform-VIP messages: the info (asked when the VIP window shows) tells the
// membership (a card's expiry still to come) and the period gifts taken (a bit per PeriodActivityType); a card is
// bought with MsgClientReqExtendPtVIPTime, a payment that only the server's info can turn into a membership.
namespace B
{
	internal sealed class VipService
	{
		private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(VipService));
		private static readonly VipService instance = new VipService();

		// VIP task counts by activity type, as the server reports them.
		private readonly Dictionary<int, VipRecord> taskCounts = new Dictionary<int, VipRecord>();

		private VipService()
		{
		}

		public static VipService Instance() { return instance; }
		public static VipService singleton { get { return instance; } }

		// The server's last info answer (null until the VIP window asked it).
		public MsgServerAckPtVIPInfo Info { get; private set; }

		public void RegisterHandlers()
		{
			MsgManager.Instance.Register(MsgServerAckPtVIPInfo.Type, OnMessage528);
			MsgManager.Instance.Register(MsgServerAckPtVIPAward.Type, OnMessage1040);
		}

		private bool IsMember()
		{
			return Info != null && Info.m_uiExpireTime > Game.Logic.Synchronization.Instance.GetServerTimeInSeconds();
		}

		public bool CanUseVipTask() { return IsMember(); }

		// Only a member may claim the period gifts, each once.
		public bool CanGetDailyAward(PeriodActivityType type)
		{
			return IsMember() && (Info.m_uiAwardInfo & (1u << (int)type)) == 0;
		}

		public void RequestInfo()
		{
			Client.Instance.Network.Send(new MsgClientReqPtVIPInfo());
		}

		public void RequestAwardPeriodActivity(PeriodActivityType type)
		{
			if (!CanGetDailyAward(type))
			{
				return;
			}
			Client.Instance.Network.Send(new MsgClientReqPtVIPAward { m_ebtPeriod = (byte)type });
		}

		// Buying a card is a payment: the membership only changes when the server's info reports it.
		public void RequestBuyVipMembership(HeadState cardType)
		{
			Client.Instance.Network.Send(new MsgClientReqExtendPtVIPTime { m_ebtLevel = (byte)cardType });
		}

		public void OnMessage528(RecvMsgPacket packet)
		{
			MsgServerAckPtVIPInfo ack = new MsgServerAckPtVIPInfo();
			ack.Deserialize(packet);
			Info = ack;
			Refresh();
		}

		// A period gift claimed (result 0) is marked taken; a refusal leaves the info as it is.
		public void OnMessage1040(RecvMsgPacket packet)
		{
			MsgServerAckPtVIPAward ack = new MsgServerAckPtVIPAward();
			ack.Deserialize(packet);
			if (ack.m_ebtResult != 0 || Info == null)
			{
				m_Log.WarnFormat("[VIP] period gift {0} refused: {1}", ack.m_ebtPeriod, ack.m_ebtResult);
				return;
			}
			Info.m_uiAwardInfo |= 1u << ack.m_ebtPeriod;
			Refresh();
		}

		private static void Refresh()
		{
			DlgVipReward.singleton.Refresh();
			DlgVipBuy.singleton.Refresh();
		}

		public VipRecord GetActivityCountData(int activityType)
		{
			VipRecord record;
			return taskCounts.TryGetValue(activityType, out record) ? record : null;
		}

		public void VipTaskReward(int activityType)
		{
			VipRecord record = GetActivityCountData(activityType);
			if (!CanUseVipTask() || record == null || record.RemainVipTaskTimes <= 0)
			{
				return;
			}
			// The client protocol has no VIP task reward request; the count stays as the server set it.
			m_Log.WarnFormat("[VIP] no request for task reward {0}", activityType);
		}
	}
}
