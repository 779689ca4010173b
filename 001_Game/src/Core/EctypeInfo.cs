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

        public int GetId() { return Id; }
        public string GetName() { return Name; }
        public int GetKind() { return Kind; }
        public string GetTitle() { return Title; }
        public int GetPriority() { return Priority; }
        public int GetMinLevel() { return MinLevel; }
        public int GetMaxLevel() { return MaxLevel; }
        public List<int> GetOpenDays() { return OpenDays; }
        public float GetStartHour() { return StartHour; }
        public int GetDurationMinutes() { return DurationMinutes; }
        public string GetIcon() { return Icon; }
        public bool GetHasCount() { return HasCount; }
        public string GetTarget() { return Target; }
        public bool IsTeamEnabled() { return TeamEnabled; }
        public int GetExpStars() { return ExpStars; }
        public int GetGoldStars() { return GoldStars; }
        public List<int> GetAwardItems() { return AwardItems; }
        public List<int> GetExtraAwardItems() { return ExtraAwardItems; }
        public string GetDescription() { return Description; }
        public bool IsSoonOpen() { return SoonOpen; }
        public string GetOpenTimeText() { return OpenTimeText; }
        public int GetMapId() { return MapId; }
        public int GetNeedCount() { return NeedCount; }
    }
}
