// Panel of the connecting notice: no controls of its own.
using Game.UI.UICommon;

public class DlgConnectBehaviour : XUIPanel
{
}
