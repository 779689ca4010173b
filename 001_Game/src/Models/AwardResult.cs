using System.Collections.Generic;

// An exploration's award as the award dialog reads it: one entry per kind of award (find, event
// bonus, equipment, ...), each with its resources, star count and per-ship experience.
namespace Models
{
    public class AwardResult
    {
        public List<AwardEntry> m_proc = new List<AwardEntry>();
    }

    public class AwardEntry
    {
        public byte procType;
        public uint publicId;
        public uint publicSubId;
        public uint pointId;
        public uint grade;
        public uint formatId;
        public int rank;
        public int times;
        public int money;
        public int debrisAward;
        public int troopsAward;
        public int power;
        public int shipClassReward;
        public int extraReward;
        public List<AwardItem> presents = new List<AwardItem>();
    }

    // The experience one ship gained.
    public class AwardItem
    {
        public uint dockShipId;
        public int exp;
    }
}
