using Game.UI.UICommon;

namespace Game.UI
{
	// The shop of one NPC (or shop id), opened from the mall, the arena and an item's source. It keeps
	// the shop id it was opened for; the rows of an NPC shop come from no table in the tree.
	public class DlgShopNPC : DlgBase<DlgShopNPC, DlgShopNPCBehaviour>
	{
		private uint m_ShopId;

		public uint ShopId { get { return m_ShopId; } }

		public override string fileName
		{
			get { return Util.GetUIPath("Shopping/DlgShopNPC"); }
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
		}

		public void Open(uint shopId)
		{
			m_ShopId = shopId;
			if (IsVisible())
			{
				Refresh();
			}
			else
			{
				SetVisible(true);
			}
		}

		public void SetShowData(uint shopId)
		{
			Open(shopId);
		}

		private bool OnClickClose(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
