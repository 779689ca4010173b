using System.Collections.Generic;
using Game;

// A friend-reward row (DataFriendReward) as DlgFriendReward reads it, and the rows by category.
namespace App.Tiles
{
	internal sealed class RewardInfo
	{
		public readonly DataFriendReward Row;

		public RewardInfo(DataFriendReward row) { Row = row; }

		public int GetID() { return Row.ID; }
		public int GetValueType() { return Row.AchieveClass; }
		public int GetParam() { return Row.Condition; }
		public int GetValue() { return Row.Count; }
		public string GetName() { return Row.Name; }
		public int GetItem() { return Row.ItemId; }
		public int GetRewardNum() { return Row.ItemNum; }
		public int GetRoleId() { return Row.ItemId; }
		public int GetFriendValue() { return Row.ItemNum; }
	}

	internal sealed class RewardManager
	{
		private static readonly RewardManager instance = new RewardManager();

		public static RewardManager Instance() { return instance; }

		// A new list each call: the caller may append another category to it.
		public List<RewardInfo> GetRewardListByType(int category)
		{
			List<RewardInfo> list = new List<RewardInfo>();
			foreach (DataFriendReward row in DataFriendRewardManager.Instance.DataList)
			{
				if (row.AchieveClass == category)
				{
					list.Add(new RewardInfo(row));
				}
			}
			return list;
		}
	}
}
