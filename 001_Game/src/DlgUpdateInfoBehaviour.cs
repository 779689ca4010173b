public class DlgUpdateInfoBehaviour : Game.UI.UICommon.XUIPanel
{
}
