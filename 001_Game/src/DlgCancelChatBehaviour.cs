/*
 * The quick-chat cancel tip's panel; it binds no controls.
 */
public class DlgCancelChatBehaviour : Game.UI.UICommon.XUIPanel
{
	public override void Init()
	{
		base.Init();
	}
}
