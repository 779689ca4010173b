namespace Game.UI
{
	// Target dialog in either layout (DlgTarget, DlgTargetPhone), reached through DlgTargetDynamic.
	public interface IDlgTargetDynamic : IDlgDynamic
	{
	}
}
