using System.Collections.Generic;
using Codes;
using Game.UI;

// The VIP card service: membership is the local player's HeadState (NONE = no card), which only
// the server changes. Period gifts and VIP tasks are open to members only.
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

		private static bool IsMember()
		{
			Flags.Player player = Flags.GameContext.GetInstance();
			return player != null && player.GetHeadState() != HeadState.NONE;
		}

		public bool CanUseVipTask() { return IsMember(); }

		// Only a member may claim the period gifts.
		public bool CanGetDailyAward(PeriodActivityType type)
		{
			return IsMember();
		}

		public void RequestAwardPeriodActivity(PeriodActivityType type)
		{
			if (!CanGetDailyAward(type))
			{
				return;
			}
			// The client protocol has no period gift request; nothing is claimed without the server.
			m_Log.WarnFormat("[VIP] no request for period gift {0}", type);
		}

		// Buying a card is a payment: the membership only changes when the server reports it.
		public void RequestBuyVipMembership(HeadState cardType)
		{
			m_Log.WarnFormat("[VIP] no purchase request for card {0}; membership unchanged", cardType);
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
