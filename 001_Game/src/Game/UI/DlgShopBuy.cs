using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgShopBuy : DlgBase<DlgShopBuy, DlgShopBuyBehaviour>
	{
	}
}
