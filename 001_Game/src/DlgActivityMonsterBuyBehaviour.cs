// The panel of the monster event's purchase dialog; it binds no widgets of its own.
using Game.UI.UICommon;

public class DlgActivityMonsterBuyBehaviour : XUIPanel
{
}
