public class DlgAttributeBehaviour : Game.UI.UICommon.XUIPanel
{
}
