public class DlgMailReceiveBehaviour : Game.UI.UICommon.XUIPanel
{
}
