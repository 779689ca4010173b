/*
 * The friendly-degree tab's panel; it binds no controls.
 */
public class DlgFriendlyDegreeBehaviour : Game.UI.UICommon.XUIPanel
{
	public override void Init()
	{
		base.Init();
	}
}
