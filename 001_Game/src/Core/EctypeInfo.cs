using System.Collections.Generic;

// One activity/ectype row of Core.EctypeRegistry, read through the short getters the callers use
// (DlgActivity, DlgFAQ, DlgWorldMap). Field names give what the callers do with each value.
namespace Core
{
    public class EctypeInfo
    {
        public int Id;
        public string Name = string.Empty;
        public int Kind;
        public string Title = string.Empty;
        public int Priority;
        public int MinLevel;
        public int MaxLevel;
        public List<int> OpenDays = new List<int>();
        public float StartHour;
        public int DurationMinutes;
        public string Icon = string.Empty;
        public bool HasCount;
        public string Target = string.Empty;
        public bool TeamEnabled;
        public int ExpStars;
        public int GoldStars;
        public List<int> AwardItems = new List<int>();
        public List<int> ExtraAwardItems = new List<int>();
        public string Description = string.Empty;
        public bool SoonOpen;
        public string OpenTimeText = string.Empty;
        public int MapId;
        public int NeedCount;

        public int A() { return Id; }
        public string a() { return Name; }
        public int b() { return Kind; }
        public string c() { return Title; }
        public int C() { return Priority; }
        public int D() { return MinLevel; }
        public int d() { return MaxLevel; }
        public List<int> E() { return OpenDays; }
        public float e() { return StartHour; }
        public int F() { return DurationMinutes; }
        public string f() { return Icon; }
        public bool g() { return HasCount; }
        public string G() { return Target; }
        public bool H() { return TeamEnabled; }
        public int I() { return ExpStars; }
        public int i() { return GoldStars; }
        public List<int> j() { return AwardItems; }
        public List<int> K() { return ExtraAwardItems; }
        public string k() { return Description; }
        public bool n() { return SoonOpen; }
        public string O() { return OpenTimeText; }
        public int p() { return MapId; }
        public int L() { return NeedCount; }
    }
}
