// Panel of the gamepad cursor dialog: no controls of its own.
using Game.UI.UICommon;

public class DlgCursorBehaviour : XUIPanel
{
}
