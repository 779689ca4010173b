using System.Collections.Generic;

namespace Game.UI
{
    // One face a reward card can show: an item and its count; a guaranteed entry is always among the shown cards.
    public class RewardEntry
    {
        private readonly uint m_Id;
        private readonly uint m_Count;
        private readonly bool m_Guaranteed;

        public RewardEntry(uint id, uint count, bool guaranteed)
        {
            m_Id = id;
            m_Count = count;
            m_Guaranteed = guaranteed;
        }

        public uint Id() { return m_Id; }
        public uint Count() { return m_Count; }
        public bool IsGuaranteed() { return m_Guaranteed; }
    }

    // The card faces of each reward pool, filled by whoever learns them (the ectype's preview cards).
    public class RewardPool
    {
        private static readonly RewardPool s_Instance = new RewardPool();
        private readonly Dictionary<int, List<RewardEntry>> m_Pools = new Dictionary<int, List<RewardEntry>>();

        public static RewardPool Instance() { return s_Instance; }

        public void SetEntries(int poolType, List<RewardEntry> entries)
        {
            m_Pools[poolType] = new List<RewardEntry>(entries);
        }

        // A copy: the caller takes entries out of it.
        public List<RewardEntry> GetEntries(int poolType)
        {
            List<RewardEntry> entries;
            return m_Pools.TryGetValue(poolType, out entries) ? new List<RewardEntry>(entries) : new List<RewardEntry>();
        }
    }
}
