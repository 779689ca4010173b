/*
 * The buy-more-slots dialog's panel; it binds no controls.
 */
public class DlgBuyBagBehaviour : Game.UI.UICommon.XUIPanel
{
	public override void Init()
	{
		base.Init();
	}
}
