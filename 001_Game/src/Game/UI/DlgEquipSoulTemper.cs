/*
 * Drives the soul-temper dialog. The player places one equipment item in the first slot and a
 * second item in the second slot, and confirming sends a SoulEquipRequest carrying both items'
 * Guids. Items arrive through TrySetItem, which fills the first slot and then the second, checking
 * that the second item differs from the first and shares its detail type; clicking a filled slot
 * clears it. An item offered before the panel is Prepared is remembered in pendingItemId, and
 * RefreshItems later loads it into the first slot. selectedUid mirrors the first slot's Guid, and
 * each SetSelectedItem call refreshes the bag dialog.
 */
using App.Configuration;
using App.Tiles;
using Catalog;
using Flags;
using Gameplay;
using J;
using Localization;
using System.Collections.Generic;
namespace Game.UI
{
	public class DlgEquipSoulTemper : DlgBase<DlgEquipSoulTemper, DlgEquipSoulTemperBehaviour>
	{
		/// <summary>
		/// Guid of an item to show in the first slot once the panel is ready; zero means none.
		/// </summary>
		private long pendingItemId;
		/// <summary>
		/// When true, releasing the pending item also removes it from player data.
		/// </summary>
		private bool isPendingItemTemporary;
		/// <summary>
		/// Guid of the first slot's item, or zero; SetSelectedItem resets it on every call.
		/// </summary>
		private long selectedUid;
		public long GetSelectedUid()
		{
			return this.selectedUid;
		}
		public override string fileName
		{
			get
			{
				return StringTable.Xt();
			}
		}
		public override void Init()
		{
		}
		public override void Reset()
		{
		}
		/// <summary>
		/// On hide, the pending item is released before the fields are zeroed, because
		/// ReleasePendingItem needs both the id and the flag to act.
		/// </summary>
		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);
			if (!visible)
			{
				this.ReleasePendingItem();
				this.pendingItemId = 0L;
				this.isPendingItemTemporary = false;
				this.selectedUid = 0L;
			}
		}
		public override void RegisterEvent()
		{
			base.GetBehaviour().m_List_FirstItem.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnFirstItemClick));
			base.GetBehaviour().m_List_ScondItem.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnSecondItemClick));
			base.GetBehaviour().m_ImageButton_ConFirm.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnConfirmClick));
			// Confirm and Inherit share one handler, so either button sends the same request.
			base.GetBehaviour().m_ImageButton_Inherit.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnConfirmClick));
			base.GetBehaviour().m_Button_Information.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnInformationClick));
		}
		/// <summary>
		/// Clicking the first slot empties both slots, since TrySetItem accepted the second item by
		/// comparing it with the first. It also releases any temporary pending item and clears the
		/// selection.
		/// </summary>
		private bool OnFirstItemClick(UICommon.IXUIListItem listItem)
		{
			if (listItem != null)
			{
				this.ReleasePendingItem();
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
		/// <summary>
		/// Clearing the second slot leaves the first slot and the selection unchanged.
		/// </summary>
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
		/// Returns false without sending when either slot is empty. If a slot holds data that is
		/// not an EquipItem, it returns true but sends nothing. ful takes the first slot's Guid and
		/// fun the second's, each cast to ulong.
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
				SoulEquipRequest soulEquipRequest = new SoulEquipRequest();
				soulEquipRequest.ful = (ulong)equipItem.Entry.Guid;
				soulEquipRequest.fun = (ulong)equipItem2.Entry.Guid;
				NetworkManager.GetInstance().GetConnection().SendMessage(soulEquipRequest);
			}
			return true;
		}
		/// <summary>
		/// Example: with the first slot empty, item A goes there, becomes selected, and the call
		/// returns true. Offering A again warns and returns false. Offering B of another detail
		/// type also warns and returns false, while B of the same type fills the second slot,
		/// replacing what was there. Items whose plan is missing or is not equipment are refused.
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
				// Before the panel is ready the Guid is only remembered, and the call still
				// reports false.
				if (!this.Prepared)
				{
					this.pendingItemId = equipItem.Entry.Guid;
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
						// If the first slot holds something other than an EquipItem, the duplicate
						// and type checks are skipped and the item goes to the second slot.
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
		/// <summary>
		/// Acts only for a temporary pending item while the panel is prepared and visible. An empty
		/// first slot receives the item from the bags with DataType 2 and is selected. A first slot
		/// holding a different equipment item releases the pending one instead. If the item is in
		/// no bag, nothing changes.
		/// </summary>
		public void RefreshPendingItem()
		{
			if (this.isPendingItemTemporary && this.Prepared && this.IsVisible() && 0L != this.pendingItemId)
			{
				EquipItem pendingItem = PlayerData2.Instance().FindItemInAnyBag(this.pendingItemId);
				UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
				if (pendingItem != null && itemByIndex != null)
				{
					if (itemByIndex.Data == null)
					{
						itemByIndex.Data = pendingItem;
						itemByIndex.DataType = 2;
						this.Refresh();
						this.SetSelectedItem(itemByIndex);
						return;
					}
					EquipItem equipItem = itemByIndex.Data as EquipItem;
					if (equipItem != null && equipItem.Entry.Guid != this.pendingItemId)
					{
						this.ReleasePendingItem();
					}
				}
			}
		}
		/// <summary>
		/// Shows a notice, removes the item from player data by its server id, then zeroes both
		/// fields so a repeat call does nothing.
		/// </summary>
		private void ReleasePendingItem()
		{
			if (this.isPendingItemTemporary && 0L != this.pendingItemId)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.XQ()));
				PlayerData2.Instance().RemoveItemByServerId(this.pendingItemId);
				this.pendingItemId = 0L;
				this.isPendingItemTemporary = false;
			}
		}
		/// <summary>
		/// Rebuilds both slots. The first slot is cleared and, when pendingItemId is set, refilled
		/// from the bags, with a notice if the item is no longer in any bag. The second slot is
		/// always cleared. Selection follows the first slot, so it becomes zero when that slot ends
		/// empty.
		/// </summary>
		protected override void RefreshItems()
		{
			UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_FirstItem.GetItemByIndex(0);
			if (itemByIndex != null)
			{
				itemByIndex.Clear();
				if (0L != this.pendingItemId)
				{
					EquipItem pendingItem = PlayerData2.Instance().FindItemInAnyBag(this.pendingItemId);
					if (pendingItem != null)
					{
						itemByIndex.Data = pendingItem;
						itemByIndex.DataType = 2;
					}
					else
					{
						DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.Xq()));
					}
				}
			}
			UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
			if (itemByIndex2 != null)
			{
				itemByIndex2.Clear();
			}
			this.Refresh();
			this.SetSelectedItem(itemByIndex);
		}
		protected override void RefreshView()
		{
			this.RefreshItemIcons();
			this.RefreshCostAndButtons();
		}
		/// <summary>
		/// For each slot holding an EquipItem, sets the icon and quality from its item catalog
		/// entry; a slot with no data is cleared.
		/// </summary>
		protected void RefreshItemIcons()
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
					}
				}
				else
				{
					itemByIndex.Clear();
				}
			}
			UICommon.IXUIListItem itemByIndex2 = base.GetBehaviour().m_List_ScondItem.GetItemByIndex(0);
			if (itemByIndex2 != null)
			{
				if (itemByIndex2.Data != null)
				{
					EquipItem equipItem2 = itemByIndex2.Data as EquipItem;
					if (equipItem2 != null)
					{
						ItemData itemData2 = global::Catalog.ItemManager.Instance().Find(equipItem2.Entry.ItemId);
						if (itemData2 != null)
						{
							itemByIndex2.SetIconTexture(itemData2.Source().d());
							itemByIndex2.SetQuality(itemData2.Source().cmc());
						}
					}
				}
				else
				{
					itemByIndex2.Clear();
				}
			}
		}
		/// <summary>
		/// Both labels start with the same placeholder resource string and are overwritten only
		/// when a fusion rule is found. With both rows present, a shared type id shows the enabled
		/// confirm button with the enhance rate and cost. A differing type id shows the inherit
		/// button with the inherit rate and cost. A missing row shows the inherit button only.
		/// </summary>
		private void RefreshCostAndButtons()
		{
			int num = 0;
			int num2 = 0;
			base.GetBehaviour().m_Label_SR.SetText(StringTable.ResourceString8());
			base.GetBehaviour().m_Label_Cost.SetText(StringTable.ResourceString8());
			if (num != 0 && num2 != 0)
			{
				ItemRow itemRow = ItemTable.Instance().Find(num);
				ItemRow itemRow2 = ItemTable.Instance().Find(num2);
				if (itemRow != null && itemRow2 != null)
				{
					List<FusionRule> list = FusionRuleTable.Instance().GetRulesByLevel(itemRow.GetLevel());
					FusionRule fusionRule = null;
					List<FusionRule> list2 = list;
					// The loop does not stop at the first match, so the last rule whose level
					// equals the second item's level wins.
					for (int i = 0; i < list2.Count; i++)
					{
						FusionRule fusionRule2 = list2[i];
						if (fusionRule2.GetLevel() == itemRow2.GetLevel())
						{
							fusionRule = fusionRule2;
						}
					}
					if (itemRow.GetTypeId() == itemRow2.GetTypeId())
					{
						base.GetBehaviour().m_ImageButton_ConFirm.SetVisible(true);
						base.GetBehaviour().m_ImageButton_ConFirm.SetEnable(true);
						base.GetBehaviour().m_ImageButton_Inherit.SetVisible(false);
						if (fusionRule != null)
						{
							// The rate is divided by 100 before formatting; for example, a stored
							// rate of 2500 is shown as 25.
							base.GetBehaviour().m_Label_SR.SetText(string.Format(StringTable.ResourceString191(), fusionRule.GetEnhanceRate() / 100));
							base.GetBehaviour().m_Label_Cost.SetText(fusionRule.GetEnhanceCost().ToString());
							return;
						}
					}
					else
					{
						base.GetBehaviour().m_ImageButton_ConFirm.SetVisible(false);
						base.GetBehaviour().m_ImageButton_Inherit.SetVisible(true);
						if (fusionRule != null)
						{
							base.GetBehaviour().m_Label_SR.SetText(string.Format(StringTable.ResourceString191(), fusionRule.GetInheritRate() / 100));
							base.GetBehaviour().m_Label_Cost.SetText(fusionRule.GetInheritCost().ToString());
						}
					}
				}
				else
				{
					base.GetBehaviour().m_ImageButton_ConFirm.SetVisible(false);
					base.GetBehaviour().m_ImageButton_Inherit.SetVisible(true);
				}
			}
			else
			{
				// With either id zero, confirm is shown but disabled and inherit is hidden.
				base.GetBehaviour().m_ImageButton_ConFirm.SetVisible(true);
				base.GetBehaviour().m_ImageButton_ConFirm.SetEnable(false);
				base.GetBehaviour().m_ImageButton_Inherit.SetVisible(false);
			}
		}
		/// <summary>
		/// Returns an empty string when the id has no row; otherwise it formats the row's name and
		/// value.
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
		/// <summary>
		/// Formats a change from the current row's name to the next row's name. With no next row,
		/// localized text takes the next name's place. The result is empty when the current row is
		/// missing.
		/// </summary>
		private string GetEffectChangeText(int effectId, int nextEffectId)
		{
			string result = string.Empty;
			ItemRow itemRow = ItemTable.Instance().Find(effectId);
			ItemRow itemRow2 = ItemTable.Instance().Find(nextEffectId);
			if (itemRow != null)
			{
				if (itemRow2 != null)
				{
					result = string.Format(StringTable.Xr(), itemRow.GetName(), StringTable.ResourceString200(), itemRow2.GetName());
				}
				else
				{
					result = string.Format(StringTable.Xr(), itemRow.GetName(), StringTable.fY(), TextLocalizer.GetInstance().GetText(StringTable.XS()));
				}
			}
			return result;
		}
		/// <summary>
		/// Among rows sharing the effect's type id, returns the id of the first row one level
		/// higher. For example, a level 3 effect yields the first level 4 row of its type. Returns
		/// 0 when there is none.
		/// </summary>
		private int GetNextLevelEffect(int effectId)
		{
			int result = 0;
			ItemRow itemRow = ItemTable.Instance().Find(effectId);
			if (itemRow != null)
			{
				List<ItemRow> list = ItemTable.Instance().GetRowsByType(itemRow.GetTypeId());
				if (list != null)
				{
					foreach (ItemRow current in list)
					{
						if (current != null && itemRow.GetLevel() + 1 == current.GetLevel())
						{
							result = current.GetId();
							break;
						}
					}
				}
			}
			return result;
		}
	}
}
