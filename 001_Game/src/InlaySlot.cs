// One gem hole as EquipManager reports it: subtype 0 locked, 1 open, 2 holds gem item itemtype.
public class InlaySlot
{
	public int subtype;
	public uint itemtype;
}
