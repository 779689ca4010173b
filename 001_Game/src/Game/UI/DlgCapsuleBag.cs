// The capsule bag (bag type 3) opened from DlgCapsuleMain; PlayerData2 refreshes it when its slots change.
using App.Tiles;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgCapsuleBag : DlgBase<DlgCapsuleBag, DlgCapsuleBagBehaviour>
	{
		private const byte CapsuleBagType = 3;

		public override string fileName { get { return "DlgCapsuleBag.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow() { OnRefresh(); }

		protected override void OnRefresh()
		{
			IXUIList list = uiBehaviour.m_List_Item;
			int size = PlayerData2.Instance().SlotCapacity(CapsuleBagType);
			while (list.Count < size && null != list.AddListItem())
			{
			}
			for (int i = 0; i < list.Count; i++)
			{
				IXUIListItem item = list.GetItemByIndex(i);
				EquipItem equip = i > byte.MaxValue ? null : PlayerData2.Instance().GetCapsuleItem((byte)i);
				if (equip == null)
				{
					item.Clear();
					item.Data = null;
					continue;
				}
				item.Data = equip;
			}
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
