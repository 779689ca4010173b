// The other lineage's award service, joined to the main Game.Logic.Award.
namespace App.Tiles
{
	internal sealed class AwardManager
	{
		private static readonly AwardManager instance = new AwardManager();

		private AwardManager()
		{
		}

		public static AwardManager Instance() { return instance; }

		public void Reset() { Game.Logic.Award.Instance.Reset(); }
		public void RefreshAwardState() { Game.Logic.Award.Instance.SetNeedCheckAward(); }
		// The first top-up is complete (its award may be drawn): the first-recharge state's recharge.
		public bool IsComplete() { return Game.Logic.Reward.Instance.HaveRecharge; }

		// Friend rewards (DlgFriendReward), kept by Game.Logic.Reward; values follow its enumFriendRewardType.
		public enum RewardCategory { TIMES = 0, VALUE = 1, LEVEL = 2, COUNT = 3, COMHEROWAR = 4 }
		public enum RewardState { UnCompleted, Take_Reward, Acquired }

		public static RewardState GetRewardState(RewardInfo info)
		{
			switch (Game.Logic.Reward.GetFriendRewardState(info.Row))
			{
				case Game.Logic.Reward.enumAwardState.Received: return RewardState.Acquired;
				case Game.Logic.Reward.enumAwardState.CanReceive: return RewardState.Take_Reward;
				default: return RewardState.UnCompleted;
			}
		}

		public static int RewardCountByType(RewardCategory category)
		{
			return Game.Logic.Reward.GetCanReceiveFriendRewardCountByType((Game.Logic.Reward.enumFriendRewardType)category);
		}

		// The reward for the first friend added (DlgFriendPush), or null when no row is loaded.
		public static RewardInfo GetAddedInfo()
		{
			Game.DataFriendReward row = Game.Logic.Reward.GetFriendPushReward();
			return row == null ? null : new RewardInfo(row);
		}

		// Friend rewards ready to be taken (the reward tab's badge).
		public static int GetNoAwardDailyActivityNum() { return Game.Logic.Reward.GetCanReceiveFriendRewardCount(); }

		public static int GetRewardValueByType(RewardCategory category, int param)
		{
			return Game.Logic.Reward.GetCurCounditionFriendCount((Game.Logic.Reward.enumFriendRewardType)category, param);
		}

		// The HUD award badge: awards waiting to be taken.
		public int AwardCount { get { return Game.Logic.Reward.Instance.AwardNum; } }
		public int GetIsFinishedCount() { return AwardCount; }
		public static int GetRewardNum() { return instance.AwardCount; }
		public static int GetFinishedCount() { return instance.AwardCount; }

		// First recharge: the bonus taken, or recharged with the bonus still waiting.
		public bool IsFirstBloodGained() { return Game.Logic.Reward.Instance.HaveGotBonus; }
		public bool IsFirstBloodAttention() { return Game.Logic.Reward.Instance.HaveRecharge && !Game.Logic.Reward.Instance.HaveGotBonus; }
		public void ShowFirstBlood() { Game.Logic.Reward.Instance.ReqOpenDlgFirstRecharge(); }

		// The all-server compensation; its info reply opens the compensation dialog.
		public bool IsCompensateAvailable() { return Game.Logic.Reward.Instance.HaveAllServerAward; }
		public void ShowCompensate() { Game.Logic.Reward.Instance.SendClientReqAllServerAwardInfo(); }

		// First recharge award: only the request; the server grants it, or refuses while nothing is paid.
		public void DrawChargeAward() { Game.Logic.Reward.Instance.GetFirstRechargeAward(); }

		// Invite code (DlgInvitation), kept by Game.Logic.RoleInviteCode from the server's last info.
		public uint getInviteSuccessNum()
		{
			client.protocol.PtcG2CRes_SelfInviteCardInfo info = Game.Logic.RoleInviteCode.singleton.AwardInfo;
			return info == null ? 0u : info.m_dwCurInviteNum;
		}

		public string getInviteCode()
		{
			client.protocol.PtcG2CRes_SelfInviteCardInfo info = Game.Logic.RoleInviteCode.singleton.AwardInfo;
			return info == null ? string.Empty : info.m_dwInviteCard.ToString();
		}

		public bool getIsRegisteredBySomeone()
		{
			client.protocol.PtcG2CRes_SelfInviteCardInfo info = Game.Logic.RoleInviteCode.singleton.AwardInfo;
			return info != null && info.m_bIsInvited;
		}

		// Sends a typed code for the server to check; text that is no code number is not sent.
		public void checkIfVaild(string code)
		{
			uint value;
			if (uint.TryParse(code, out value))
			{
				Game.Logic.RoleInviteCode.singleton.SendReqForInvited(value);
			}
		}
	}
}
