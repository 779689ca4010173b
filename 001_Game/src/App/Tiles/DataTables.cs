using System.Collections.Generic;

// The other lineage's activity reward tables, read from the main Game data tables.
namespace App.Tiles
{
	internal sealed class DataTables
	{
		private static readonly DataTables instance = new DataTables();

		private DataTables()
		{
		}

		public static DataTables Instance() { return instance; }

		// The reward tiers of an activity state (Game.Logic.Reward.enumAwardType): the invitation's (6) are the invite
		// count rewards (invitecode\inviteaward.csv, the award window's invite page), one item each; the main tables keep
		// no item lists for the other states, so their callers hide their rows.
		public List<AwardGroup> getActStateData(int state)
		{
			List<AwardGroup> tiers = new List<AwardGroup>();
			if (state == (int)Game.Logic.Reward.enumAwardType.Invite)
			{
				foreach (Game.DataInviteaward row in Game.DataInviteawardManager.Instance.DataList)
				{
					tiers.Add(new AwardGroup(new int[] { row.ItemID }, new int[] { row.ItemNum }));
				}
			}
			return tiers;
		}

		// The gift of an activity; first recharge (8) reads the first-pay table as DlgFirstTopup does.
		public AwardGroup GetActiveGift(int type)
		{
			if (type != (int)Game.Logic.Reward.enumAwardType.FirstRecharge || Game.DataFirstpayawardManager.Instance.DataList.Count == 0)
			{
				return new AwardGroup(null, null);
			}
			Game.DataFirstpayaward data = Game.DataFirstpayawardManager.Instance.DataList[0];
			int prof = Game.PlayerRole.Instance.Profession;
			if (prof < 1 || prof > data.FirstPayAwardItemID1.Count || prof > data.FirstPayAwardItem1num.Count)
			{
				return new AwardGroup(null, null);
			}
			return new AwardGroup(
				new int[] { data.FirstPayAwardItemID2, data.FirstPayAwardItemID3, data.FirstPayAwardItemID4, data.FirstPayAwardItemID5, data.FirstPayAwardItemID1[prof - 1] },
				new int[] { data.FirstPayAwardItem2num, data.FirstPayAwardItem3num, data.FirstPayAwardItem4num, data.FirstPayAwardItem5num, data.FirstPayAwardItem1num[prof - 1] });
		}
	}
}
