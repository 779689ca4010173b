using Game;

// One entry of a ship member's list (skill, bonus or scenic spot): its big and small type, skill id and level,
// and bonus type and value, as the exploration screens read it.
namespace App.Tiles
{
	public class ExplorationEntry : IDynamicData
	{
		public int TypeBig;
		public int TypeSmall;
		public int skillId;
		public int level;
		public int bonus_type;
		public int bonus_value;

		public void Serialize(DynamicPacket packet)
		{
			packet.Write(TypeBig);
			packet.Write(TypeSmall);
			packet.Write(level);
		}

		public void Deserialize(DynamicPacket packet)
		{
			packet.Read(out TypeBig);
			packet.Read(out TypeSmall);
			packet.Read(out level);
			skillId = TypeBig;
		}
	}

	// The stats of a ship member.
	public enum ExplorationStat
	{
		ATK,
		HP,
		DEF,
		Hit,
		Evasion,
		Critical,
	}
}
