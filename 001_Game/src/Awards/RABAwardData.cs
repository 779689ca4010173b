/*
 * Guild battle rank awards by rank band (type 1: rank 1, 2: rank 2, 3: ranks 3-4, 4: ranks 5-8), read from
 * the main guild battle reward table (RewardPool through Game.Logic.GuildBattleManager, gold group, all-members
 * award of the band's first rank); awardId is the first shown item.
 */
using System.Collections.Generic;

namespace Awards
{
    public class RABAwardData
    {
        public int awardType;
        public int awardId;
    }

    public class RABAwardDataManager
    {
        private static readonly RABAwardDataManager s_Instance = new RABAwardDataManager();
        private static readonly int[] s_BandFirstRank = { 0, 1, 2, 3, 5 };

        public static RABAwardDataManager GetInstance()
        {
            return s_Instance;
        }

        public RABAwardData GetRABAwardDataByType(int awardType)
        {
            if (awardType < 1 || awardType >= s_BandFirstRank.Length)
            {
                return null;
            }
            Game.DataReward reward = Game.Logic.GuildBattleManager.Instance.GetBattleAwardAll(
                client.protocol.EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD, s_BandFirstRank[awardType]);
            List<int> items = reward != null ? reward.ShowItem1 : null;
            if (items == null || items.Count == 0)
            {
                return null;
            }
            return new RABAwardData { awardType = awardType, awardId = items[0] };
        }
    }
}
