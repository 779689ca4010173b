// Stand-in of the game server: the player's shop, draw, gold-prayer, sign-in and reward state.
using System;
using System.Collections.Generic;
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public byte VipLevel;
        public byte FreeLotteryLeft = 1;
        public byte FreeRouletteLeft = 1;
        public uint PrayCount;
        public byte HitGoldCount;
        public byte WeekLogin;
        public DateTime WeekSignDay;
        public uint MonthLogin;
        public uint OnlineRewardId = 1;
        public DateTime OnlineSince = DateTime.Now;
        public readonly HashSet<ushort> Achieves = new HashSet<ushort>();
        public readonly HashSet<ushort> DailyTasks = new HashSet<ushort>();
        public bool GrowPlanBought;
        public uint InvitedBy;
        public readonly List<ulong> Orders = new List<ulong>();

        public uint CountItem(uint itemId)
        {
            uint n = 0;
            foreach (CItemData it in Pocket)
            {
                if (it != null && it.m_oItemBase.m_dwItemID == itemId) n += it.m_oItemBase.m_wItemCount;
            }
            return n;
        }

        // Takes count of the item from the pocket slots; returns the slots changed.
        public List<CItemData> TakeItem(uint itemId, uint count)
        {
            List<CItemData> changed = new List<CItemData>();
            for (byte i = 0; i < Pocket.Length && count > 0; i++)
            {
                CItemData it = GetPocketItem(i);
                if (it != null && it.m_oItemBase.m_dwItemID == itemId)
                {
                    ushort take = (ushort)Math.Min(count, it.m_oItemBase.m_wItemCount);
                    it.m_oItemBase.m_wItemCount -= take;
                    count -= take;
                    changed.Add(SlotView(i));
                }
            }
            return changed;
        }
    }
}
