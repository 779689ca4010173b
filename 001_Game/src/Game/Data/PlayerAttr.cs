namespace Game.Data
{
    // Attribute indexes for Player.GetAttr under the names the dungeon screens use.
    public static class PlayerAttr
    {
        public const int FightPower = (int)Player.Attribute.OffsetFightPower;
    }
}
