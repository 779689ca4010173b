/*
 * The combo counter dialog's panel; it binds no controls.
 */
public class DlgComboBehaviour : Game.UI.UICommon.XUIPanel
{
	public override void Init()
	{
		base.Init();
	}
}
