// A worn item of the other lineage's equipment manager (EquipManager): item, boost level, gem tier.
public class EquipSlot
{
	public uint ItemId;
	public ulong Guid;
	public int IntensifyLevel;
	public int enforceLvl { get { return IntensifyLevel; } set { IntensifyLevel = value; } }
	public int tabid;
	public byte part;
	// Boost level as a byte (the strength tips).
	public byte exc { get { return (byte)IntensifyLevel; } set { IntensifyLevel = value; } }
}
