/*
 * Drives the equipment-transfer dialog: a source item sits in the first slot, a target in the
 * second, and confirming sends an EquipTransRequest with both Guids. TrySetItem fills the slots
 * under the same rules as the soul-temper dialog, and clicking a slot clears it, with a first-slot
 * click clearing both. RefreshItemDetails draws each slot's icon, quality and up to five affix
 * lines into that slot's property list, and fills the cost label from one fixed catalog entry.
 * selectedUid tracks the first slot's Guid for the bag dialog.
 */
using App.Configuration;
using App.Tiles;
using Catalog;
using Flags;
using Gameplay;
using J;
using Localization;
namespace Game.UI
{
	public class DlgEquipTrans : DlgBase<DlgEquipTrans, DlgEquipTransBehaviour>
	{
		private long selectedUid;
		public long GetSelectedUid()
		{
			return this.selectedUid;
		}
		public override string fileName
		{
			get
			{
				return StringTable.XU();
			}
		}
		public override int layer
		{
			get
			{
				return -1;
			}
		}
		/// <summary>
		/// This dialog keeps no pending-item state, so an item offered before the panel is ready is
		/// simply refused.
		/// </summary>
		public override void Init()
		{
			this.selectedUid = 0L;
		}
		public override void Reset()
		{
		}
		/// <summary>
		/// Hiding zeroes the selection but leaves the slot contents as they are.
		/// </summary>
		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);
			if (!visible)
			{
				this.selectedUid = 0L;
			}
		}
		public override void RegisterEvent()
		{
			base.GetBehaviour().m_List_FirstItem.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnFirstItemClick));
			base.GetBehaviour().m_List_ScondItem.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnSecondItemClick));
			base.GetBehaviour().m_ImageButton_ConFirm.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnConfirmClick));
			base.GetBehaviour().m_Button_Information.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnInformationClick));
		}
		/// <summary>
		/// Clearing the first slot also clears the second slot and the selection, since the second
		/// item was accepted by comparison with the first.
		/// </summary>
		private bool OnFirstItemClick(UICommon.IXUIListItem listItem)
		{
			if (listItem != null)
			{
				listItem.Clear();
				UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
				if (itemByIndex != null)
				{
					itemByIndex.Clear();
				}
				this.Refresh();
				this.SetSelectedItem(null);
			}
			return true;
		}
		private bool OnSecondItemClick(UICommon.IXUIListItem listItem)
		{
			if (listItem != null)
			{
				listItem.Clear();
				this.Refresh();
			}
			return true;
		}
		private bool OnInformationClick(UICommon.IXUIButton button)
		{
			DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(this.fileName);
			return true;
		}
		/// <summary>
		/// Returns false when either slot is empty and true otherwise; fwt takes the first slot's
		/// Guid and fwu the second's.
		/// </summary>
		private bool OnConfirmClick(UICommon.IXUIButton button)
		{
			UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
			if (itemByIndex == null || itemByIndex.Data == null)
			{
				return false;
			}
			UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
			if (itemByIndex2 == null || itemByIndex2.Data == null)
			{
				return false;
			}
			EquipItem equipItem = itemByIndex.Data as EquipItem;
			EquipItem equipItem2 = itemByIndex2.Data as EquipItem;
			if (equipItem != null && equipItem2 != null)
			{
				EquipTransRequest equipTransRequest = new EquipTransRequest();
				equipTransRequest.fwt = (ulong)equipItem.Entry.Guid;
				equipTransRequest.fwu = (ulong)equipItem2.Entry.Guid;
				NetworkManager.GetInstance().GetConnection().SendMessage(equipTransRequest);
			}
			return true;
		}
		/// <summary>
		/// Refuses the item when the panel is not Prepared, when its plan is missing or not
		/// equipment, when it equals the first slot's item, or when its detail type differs from
		/// that item's. Otherwise an empty first slot takes the item and selects it; if the first
		/// slot is filled, the second slot takes it, replacing any item there.
		/// </summary>
		public bool TrySetItem(UICommon.IXUIListItem listItem)
		{
			if (listItem == null || listItem.Data == null)
			{
				return false;
			}
			EquipItem equipItem = null;
			if (listItem.Data is EquipItem)
			{
				equipItem = (listItem.Data as EquipItem);
			}
			if (equipItem != null)
			{
				if (!this.Prepared)
				{
					return false;
				}
				ItemCategory itemCategory = global::Catalog.ItemManager.Instance().FindPlan((int)equipItem.Entry.ItemId);
				if (itemCategory != null && itemCategory.IsEquipment())
				{
					UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
					if (itemByIndex != null)
					{
						if (itemByIndex.Data == null)
						{
							itemByIndex.Data = listItem.Data;
							itemByIndex.DataType = listItem.DataType;
							this.Refresh();
							this.SetSelectedItem(itemByIndex);
							return true;
						}
						EquipItem equipItem2 = itemByIndex.Data as EquipItem;
						if (equipItem2 != null)
						{
							if (equipItem2.Entry.Guid == equipItem.Entry.Guid)
							{
								DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.XP()));
								return false;
							}
							ItemCategory itemCategory2 = global::Catalog.ItemManager.Instance().FindPlan((int)equipItem2.Entry.ItemId);
							if (itemCategory2 != null && itemCategory2.GetDetailType() != itemCategory.GetDetailType())
							{
								DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.Xp()));
								return false;
							}
						}
					}
					UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
					if (itemByIndex2 != null)
					{
						itemByIndex2.Data = listItem.Data;
						itemByIndex2.DataType = listItem.DataType;
						this.Refresh();
						return true;
					}
				}
			}
			return false;
		}
		private void SetSelectedItem(UICommon.IXUIListItem listItem)
		{
			this.selectedUid = 0L;
			if (listItem != null)
			{
				EquipItem equipItem = listItem.Data as EquipItem;
				if (equipItem != null)
				{
					this.selectedUid = equipItem.Entry.Guid;
				}
			}
			DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
		}
		protected override void RefreshItems()
		{
			UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
			if (itemByIndex != null)
			{
				itemByIndex.Clear();
			}
			UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
			if (itemByIndex2 != null)
			{
				itemByIndex2.Clear();
			}
			this.Refresh();
		}
		protected override void RefreshView()
		{
			this.RefreshItemDetails();
		}
		protected void RefreshItemDetails()
		{
			UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
			if (itemByIndex != null)
			{
				if (itemByIndex.Data != null)
				{
					EquipItem equipItem = itemByIndex.Data as EquipItem;
					if (equipItem != null)
					{
						ItemData itemData = global::Catalog.ItemManager.Instance().Find(equipItem.Entry.ItemId);
						if (itemData != null)
						{
							itemByIndex.SetIconTexture(itemData.Source().d());
							itemByIndex.SetQuality(itemData.Source().cmc());
						}
						EquipmentData equipmentData = equipItem.Extra.Payload as EquipmentData;
						if (equipmentData != null)
						{
							for (int i = 0; i < equipmentData.AffixIds.Length; i++)
							{
								ushort effectId = equipmentData.AffixIds[i];
								UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_Group_PropertyText1.GetItemByIndex(i);
								if (itemByIndex2 != null)
								{
									itemByIndex2.SetText(0u, this.GetEffectText(effectId));
								}
							}
							// Clearing stops at a fixed five lines, so an item with five or more
							// affixes clears none.
							for (int i = equipmentData.AffixIds.Length; i < 5; i++)
							{
								UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_Group_PropertyText1.GetItemByIndex(i);
								if (itemByIndex2 != null)
								{
									itemByIndex2.Clear();
								}
							}
						}
					}
				}
				else
				{
					itemByIndex.Clear();
					for (int j = 0; j < 5; j++)
					{
						UICommon.IXUIListItem itemByIndex3 = base.GetBehaviour().m_Group_PropertyText1.GetItemByIndex(j);
						if (itemByIndex3 != null)
						{
							itemByIndex3.Clear();
						}
					}
				}
			}
			UICommon.IXUIListItem itemByIndex4 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
			if (itemByIndex4 != null)
			{
				if (itemByIndex4.Data != null)
				{
					EquipItem equipItem2 = itemByIndex4.Data as EquipItem;
					if (equipItem2 != null)
					{
						ItemData itemData2 = global::Catalog.ItemManager.Instance().Find(equipItem2.Entry.ItemId);
						if (itemData2 != null)
						{
							itemByIndex4.SetIconTexture(itemData2.Source().d());
							itemByIndex4.SetQuality(itemData2.Source().cmc());
						}
						EquipmentData equipmentData2 = equipItem2.Extra.Payload as EquipmentData;
						if (equipmentData2 != null)
						{
							for (int k = 0; k < equipmentData2.AffixIds.Length; k++)
							{
								ushort effectId = equipmentData2.AffixIds[k];
								UICommon.IXUIListItem itemByIndex5 = base.GetBehaviour().m_Group_PropetyText2.GetItemByIndex(k);
								if (itemByIndex5 != null)
								{
									itemByIndex5.SetText(0u, this.GetEffectText(effectId));
								}
							}
							for (int k = equipmentData2.AffixIds.Length; k < 5; k++)
							{
								UICommon.IXUIListItem itemByIndex5 = base.GetBehaviour().m_Group_PropetyText2.GetItemByIndex(k);
								if (itemByIndex5 != null)
								{
									itemByIndex5.Clear();
								}
							}
						}
					}
				}
				else
				{
					itemByIndex4.Clear();
					for (int l = 0; l < 5; l++)
					{
						UICommon.IXUIListItem itemByIndex6 = base.GetBehaviour().m_Group_PropetyText2.GetItemByIndex(l);
						if (itemByIndex6 != null)
						{
							itemByIndex6.Clear();
						}
					}
				}
			}
			// The cost comes from one fixed catalog entry and is the same for every pair of items.
			// When that entry is missing, the label keeps its old text.
			ItemData itemData3 = global::Catalog.ItemManager.Instance().Find(9023);
			if (itemData3 != null)
			{
				base.GetBehaviour().m_Label_Cost.SetText(itemData3.Source().c().ToString());
			}
		}
		/// <summary>
		/// Runs only while the panel is prepared and visible. It re-fetches the first slot's item
		/// from player data by bag type and Guid, so the slot holds the bag's current copy. It then
		/// clears the second slot and refreshes. First-slot data that is not an EquipItem is
		/// cleared instead.
		/// </summary>
		public void ReloadItems()
		{
			if (this.Prepared && this.IsVisible())
			{
				UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
				if (itemByIndex != null && itemByIndex.Data != null)
				{
					EquipItem equipItem = itemByIndex.Data as EquipItem;
					if (equipItem != null)
					{
						itemByIndex.Data = PlayerData2.Instance().FindItemByServerId(equipItem.Entry.BagType, equipItem.Entry.Guid);
					}
					else
					{
						itemByIndex.Clear();
					}
				}
				UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
				if (itemByIndex2 != null)
				{
					itemByIndex2.Clear();
				}
				this.Refresh();
			}
		}
		/// <summary>
		/// Returns an empty string when the effect id has no row; otherwise it formats the row's
		/// name and value.
		/// </summary>
		private string GetEffectText(ushort effectId)
		{
			string result = string.Empty;
			ItemRow itemRow = ItemTable.Instance().Find(effectId);
			if (itemRow != null)
			{
				result = string.Format(StringTable.XR(), itemRow.GetName(), itemRow.GetValue());
			}
			return result;
		}
	}
}
