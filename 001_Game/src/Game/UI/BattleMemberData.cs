using System.Collections.Generic;

// A ship-exploration entry (a skill or a scenic spot): id, name, description, cost and the
// attributes it adds, as the exploration dialogs show it.
namespace Game.UI
{
    public class BattleMemberData
    {
        public int Id;
        public string Name = string.Empty;
        public string Description = string.Empty;
        public int Cost;
        public List<string> AddAttribute = new List<string>();
        public List<float> AddAttributeValue = new List<float>();

        public int GetId() { return Id; }
        public string GetName() { return Name; }
        public string GetDescription() { return Description; }
        public int GetCost() { return Cost; }

        // A find bonus: its type and how many times it applies.
        public int BonusType;
        public int BonusTimes;
        public int FindBonusType() { return BonusType; }
        public int Times() { return BonusTimes; }
    }
}
