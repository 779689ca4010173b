public class DlgEctypeDieBehaviour : Game.UI.UICommon.XUIPanel
{
}
