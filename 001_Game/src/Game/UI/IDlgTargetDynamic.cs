namespace Game.UI
{
	// Target dialog in either layout (DlgTarget, DlgTargetPhone), reached through DlgTargetDynamic.
	public interface IDlgTargetDynamic : IDlgDynamic
	{
		void RefreshTarget();
		void SetHPBarNum(int nNum);
		void PreLoadTargetHeadTexture(string strHead);
	}
}
