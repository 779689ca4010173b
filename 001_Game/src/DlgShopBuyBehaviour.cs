public class DlgShopBuyBehaviour : Game.UI.UICommon.XUIPanel
{
}
