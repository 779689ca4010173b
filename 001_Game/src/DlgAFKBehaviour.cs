/*
 * The away-from-keyboard dialog's panel; it binds no controls.
 */
public class DlgAFKBehaviour : Game.UI.UICommon.XUIPanel
{
	public override void Init()
	{
		base.Init();
	}
}
