namespace Game
{
    // A skill placed in a skill-bar slot of a profession (slots are 1-based). The callers read the same two
    // values under several names.
    public class EquippedSkill
    {
        public int SkillID { get; set; }
        public int Index { get; set; }

        public int GetSkillID() { return SkillID; }
        public int GetSlot() { return Index; }
    }
}
