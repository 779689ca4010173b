/*
 * Drives the shop dialog: a title strip with optional sub-tabs picks a category, that category's
 * commodities are paged into one of two item grids, a hot list is filled from its own query, and a
 * preview tab shows a player model. Click handlers change m_selectedType, m_selectedSubType or
 * m_pageIndex and then call RefreshPage, which recomputes the page count, clamps the page index,
 * sets the arrow buttons and ends in RefreshItemList. Each filled slot carries its commodity id in
 * Id, which the buy and tip handlers pass to DlgShopBuy or use to look the commodity up again. The
 * preview model is created lazily, placed when its load callback fires and released when the
 * dialog hides.
 */
namespace Game.UI
{
	using global::System.Collections.Generic;
	using global::Gameplay;
	using global::Core;
	using global::App.Configuration;
	using global::App.Tiles;
	using global::Catalog;
	using global::f;
	using global::Flags;
	using Game.UI.UICommon;
	using global::Dispatch;
	using global::Platform;
    using global::UnityEngine;
    using global::Localization;
	using ItemData = global::Catalog.ItemData;
	using ItemManager = global::Catalog.ItemManager;

	public class DlgShop : DlgBase<DlgShop, DlgShopBehaviour>
	{
		/// <summary>
		/// Each value is used both as a title-list index and as a bit position: RefreshPage queries
		/// with 1 &lt;&lt; type, so Hot (2) asks for mask 4, and AppendTipButtons tests bit 32,
		/// which is 1 &lt;&lt; Preview.
		/// </summary>
		public enum enumCommodityType
		{
			Special = 0,
			Normal = 1,
			Hot = 2,
			Gems = 3,
			Equipment = 4,
			Preview = 5
		}
		/// <summary>
		/// Passed to DlgShopNPC.Open when the shop button is clicked.
		/// </summary>
		private const int ShopNpcId = 307;
		/// <summary>
		/// Index of the selected title tab, compared with 0 (Special) and 5 (Preview) to choose the
		/// grid and the preview view.
		/// </summary>
		private int m_selectedType;
		private int m_selectedSubType;
		/// <summary>
		/// Reloaded from ShopManager on every RefreshPage and RefreshItemList, so it always matches
		/// the current tab and sub-tab.
		/// </summary>
		private List<CommodityEntry> m_commodityList;
		private List<CommodityEntry> m_hotList;
		private int m_pageCount;
		/// <summary>
		/// Zero-based, clamped by RefreshPage into 0 to m_pageCount - 1; the arrow handlers change
		/// it without bounds and rely on that clamp.
		/// </summary>
		private int m_pageIndex;
		/// <summary>
		/// Set from the tip's list item in OnTipPreviewClick; UpdatePreviewModel reads it only once
		/// the model already exists.
		/// </summary>
		private int m_previewCommodityId;
		/// <summary>
		/// Null until UpdatePreviewModel first runs and set back to null when the dialog hides, so
		/// the next visit builds a new model.
		/// </summary>
		private Player m_previewModel;
		public override string fileName
		{
			get
			{
				return StringTable.aET();
			}
		}
		public override int layer
		{
			get
			{
				return -1;
			}
		}
		public override void Init()
		{
		}
		/// <summary>
		/// Stores the tab and sub-tab and then shows the dialog; ApplySelection later pushes these
		/// stored indices into the title list.
		/// </summary>
		public void Open(DlgShop.enumCommodityType type, int subIndex)
		{
			this.m_selectedType = (int)type;
			this.m_selectedSubType = subIndex;
			this.SetVisible(true);
		}
		/// <summary>
		/// Selects the stored title, then the stored index in that title's first sub-list if it has
		/// one, and finally calls Refresh.
		/// </summary>
		protected override void ApplySelection()
		{
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_List_Title.SetSelectedIndex(this.m_selectedType);
			IXUIListItem titleItem = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_List_Title.GetItemByIndex(this.m_selectedType);
			bool hasSubList = titleItem != null && 0 < titleItem.Lists.Count;
			if (hasSubList)
			{
				titleItem.Lists[0].SetSelectedIndex(this.m_selectedSubType);
			}
			this.Refresh();
		}
		/// <summary>
		/// Buy buttons are not wired here; RefreshHotList and RefreshItemList register OnBuyClick
		/// on each slot as they fill it.
		/// </summary>
		public override void RegisterEvent()
		{
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseClick));
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Shop.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnShopNpcClick));
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_BuyGold.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnBuyGoldClick));
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Left.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnPrevPageClick));
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Right.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnNextPageClick));
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListNormal.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnItemClick));
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListSpecial.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnItemClick));
			// Only hot entries that own a nested list get the item-click handler; the slot clicks
			// arrive through that nested list.
			for (int i = 0; i < DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemList_Hot.Count; i++)
			{
				IXUIListItem hotItem = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemList_Hot.GetItemByIndex(i);
				bool hasList = 0 < hotItem.Lists.Count;
				if (hasList)
				{
					IXUIList hotList = hotItem.Lists[0];
					hotList.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnItemClick));
				}
			}
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_List_Title.RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this.OnTitleSelect));
			for (int j = 0; j < DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_List_Title.Count; j++)
			{
				IXUIListItem titleItem = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_List_Title.GetItemByIndex(j);
				// Sub-tab lists are found by a named child object, and title entries without one
				// just get no sub-tab handler.
				IXUIList subList = titleItem.GetUIObject(StringTable.aEt()) as IXUIList;
				bool hasSubList = subList != null;
				if (hasSubList)
				{
					subList.RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this.OnSubTitleSelect));
				}
			}
		}
		/// <summary>
		/// Hiding also closes the buy dialog and releases the model under the key 8u, the same key
		/// CreateModel uses, so no preview model outlives the dialog.
		/// </summary>
		public override void SetVisible(bool bVisible)
		{
			base.SetVisible(bVisible);
			bool hidden = !bVisible;
			if (hidden)
			{
				DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.SetVisible(false);
				ActorRegistry.GetInstance().ReleaseModel(8u);
				this.m_previewModel = null;
			}
		}
		/// <summary>
		/// Fills the page, then the hot list, then the two currency labels from PlayerData2.
		/// </summary>
		protected override void RefreshContent()
		{
			this.RefreshPage();
			this.RefreshHotList();
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Label_OwnGold.SetText(PlayerData2.Instance().TierC().ToString());
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Label_OwnBundingGold.SetText(PlayerData2.Instance().TierD().ToString());
		}
		private bool OnShopNpcClick(IXUIButton button)
		{
			DlgBase<DlgShopNPC, DlgShopNPCBehaviour>.singleton.Open(ShopNpcId);
			this.SetVisible(false);
			return true;
		}
		/// <summary>
		/// The recharge dialog is shown only when its behaviour object converts to false; if
		/// recharging isn't allowed, a localized system message is shown instead and the shop stays
		/// open.
		/// </summary>
		private bool OnBuyGoldClick(IXUIButton button)
		{
			bool canRecharge = PlayerWallet.Instance.IsAbleToBeans();
			if (canRecharge)
			{
				this.SetVisible(false);
				bool rechargeHidden = !DlgBase<DlgRecharge, DlgRechargeBehaviour>.singleton.GetBehaviour();
				if (rechargeHidden)
				{
					DlgBase<DlgRecharge, DlgRechargeBehaviour>.singleton.SetVisible(true);
				}
			}
			else
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.wH()));
			}
			return true;
		}
		/// <summary>
		/// The page index may go below zero here; RefreshPage clamps it back to 0.
		/// </summary>
		private bool OnPrevPageClick(IXUIButton button)
		{
			this.m_pageIndex--;
			this.RefreshPage();
			return true;
		}
		private bool OnNextPageClick(IXUIButton button)
		{
			this.m_pageIndex++;
			this.RefreshPage();
			return true;
		}
		/// <summary>
		/// Picking a title keeps the sub-list's current selection; if none is selected (index below
		/// 0) the first sub-tab is selected so the query always gets a valid sub index, and titles
		/// without a sub-list use sub index 0.
		/// </summary>
		private bool OnTitleSelect(IXUIListItem item)
		{
			this.m_selectedType = item.Index;
			bool hasSubList = 0 < item.Lists.Count;
			if (hasSubList)
			{
				this.m_selectedSubType = item.Lists[0].GetSelectedIndex();
				bool noSelection = this.m_selectedSubType < 0;
				if (noSelection)
				{
					item.Lists[0].SetSelectedIndex(0);
					this.m_selectedSubType = 0;
				}
			}
			else
			{
				this.m_selectedSubType = 0;
			}
			this.RefreshPage();
			return true;
		}
		private bool OnSubTitleSelect(IXUIListItem item)
		{
			this.m_selectedSubType = item.Index;
			this.RefreshPage();
			return true;
		}
		/// <summary>
		/// The first call only creates and loads the model with the player's profession and
		/// equipment; later calls put the item of the commodity in m_previewCommodityId into
		/// preview part 11 and mark the model for reloading. A commodity id that ShopManager
		/// doesn't know is ignored.
		/// </summary>
		private void UpdatePreviewModel()
		{
			bool noModel = this.m_previewModel == null;
			if (noModel)
			{
				this.m_previewModel = (ActorRegistry.GetInstance().CreateModel(8u, 2, new EntityBase.ModelLoadCallback(this.OnPreviewModelLoaded)) as Player);
                m_previewModel.SetProfession(GameContext.GetInstance().K());
                m_previewModel.A(GameContext.GetInstance().k());
				this.m_previewModel.Refresh();
				this.m_previewModel.SetNeedLoadModel(true);
                m_previewModel.A(EquipManager.B().GetAllEquipInfo());
			}
			else
			{
				CommodityEntry commodity = ShopManager.Instance().GetCommodity((uint)this.m_previewCommodityId);
				bool hasCommodity = commodity != null;
				if (hasCommodity)
				{
					this.m_previewModel.SetPreviewPart(11, (int)commodity.ItemId);
					this.m_previewModel.SetNeedLoadModel(true);
				}
			}
		}
		/// <summary>
		/// Load results that arrive before the dialog is Prepared, or without a model object, are
		/// dropped.
		/// </summary>
		private void OnPreviewModelLoaded(EntityBase model)
		{
			bool notPrepared = !base.Prepared;
			if (!notPrepared)
			{
				bool noObject = model == null || model.F() == null;
				if (!noObject)
				{
					// The model shows only while the dialog is visible on the preview tab (5), in
					// case the dialog was hidden or the tab changed while the model was loading.
					model.F().SetActive(IsVisible() && 5 == this.m_selectedType);
					bool hasAnimation = model.e() != null;
					if (hasAnimation)
					{
						model.e().A(StringTable.ResourceString19(), ChatUtility.ChatChannel.c, WrapMode.Loop, false);
					}
					// The model takes its position from the preview texture and a scale from the
					// texture's x scale, and that scale is then applied evenly to all three axes.
					model.A(DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Texture_Preview.gameObject.transform.position);
					model.A(DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Texture_Preview.gameObject.transform.localScale.x);
					model.F().transform.localScale = new Vector3(model.GetScale(), model.GetScale(), model.GetScale());
					// Reads a vector from the model, lowers its z by one and writes it back.
					Vector3 vector = model.L();
					vector.z -= 1f;
					model.a(vector);
				}
			}
		}
		/// <summary>
		/// Fills the hot slots in order from one running commodity index across every nested list,
		/// so commodities flow from one hot group into the next.
		/// </summary>
		private void RefreshHotList()
		{
			this.m_hotList = ShopManager.Instance().GetHotCommodities();
			int commodityIndex = 0;
			for (int i = 0; i < DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemList_Hot.Count; i++)
			{
				IXUIListItem hotItem = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemList_Hot.GetItemByIndex(i);
				bool hasList = 0 < hotItem.Lists.Count;
				if (hasList)
				{
					IXUIList list = hotItem.Lists[0];
					int j = 0;
					// j advances only when a slot is filled or the commodities run out; a
					// commodity whose item data is missing is skipped while j stays put, so the
					// same slot takes the next commodity.
					while (j < list.Count)
					{
						IXUIListItem item = list.GetItemByIndex(j);
						item.SetVisible(true);
						bool hasCommodity = commodityIndex < this.m_hotList.Count;
						if (hasCommodity)
						{
							CommodityEntry commodity = this.m_hotList[commodityIndex];
							commodityIndex++;
							ItemData itemData = ItemManager.Instance().Find(commodity.ItemId);
							bool hasItemData = itemData != null;
							if (hasItemData)
							{
								item.Id = (int)commodity.Id;
								item.SetIconTexture(itemData.Source().d());
								item.SetQuality(itemData.Source().cmc());
								bool hasButton = 0 < item.Buttons.Count;
								if (hasButton)
								{
									item.Buttons[0].RegisterClickEventHandler(new ButtonClickEventHandler(this.OnBuyClick));
									item.Buttons[0].SetEnable(commodity.eyk);
								}
								// Rebate is a percentage and the product comes before the
								// division: Price 199 with Rebate 80 gives 15920 / 100 = 159, the
								// fraction dropped.
								uint price = commodity.Price * commodity.Rebate / 100u;
								IXUIGroup discountGroup = item.GetUIObject(StringTable.aEU()) as IXUIGroup;
								bool hasDiscountGroup = discountGroup != null;
								if (hasDiscountGroup)
								{
									bool discounted = commodity.Rebate < 100;
									if (discounted)
									{
										discountGroup.SetVisible(true);
										IXUILabel discountLabel = item.GetUIObject(StringTable.aEu()) as IXUILabel;
										bool hasDiscountLabel = discountLabel != null;
										if (hasDiscountLabel)
										{
											discountLabel.SetText(price.ToString());
										}
									}
									else
									{
										discountGroup.SetVisible(false);
									}
								}
								IXUILabel priceLabel = item.GetUIObject(StringTable.aCM()) as IXUILabel;
								bool hasPriceLabel = priceLabel != null;
								if (hasPriceLabel)
								{
									priceLabel.SetText(price.ToString());
								}
								IXUILabel nameLabel = item.GetUIObject(StringTable.un()) as IXUILabel;
								bool hasNameLabel = nameLabel != null;
								if (hasNameLabel)
								{
									nameLabel.SetText(itemData.Source().B());
								}
								IXUILabel descLabel = item.GetUIObject(StringTable.XW()) as IXUILabel;
								bool hasDescLabel = descLabel != null;
								if (hasDescLabel)
								{
									descLabel.SetText(itemData.Source().L());
								}
								IXUIObject limitMark = item.GetUIObject(StringTable.aEV());
								bool hasLimitMark = limitMark != null;
								if (hasLimitMark)
								{
									// The limit mark needs C above zero and eyk set; eyk also
									// enables the buy button above.
									bool showLimit = 0u < commodity.C && commodity.eyk;
									if (showLimit)
									{
										limitMark.SetVisible(true);
									}
									else
									{
										limitMark.SetVisible(false);
									}
								}
								IXUIObject hiddenMark = item.GetUIObject(StringTable.aEv());
								bool hasHiddenMark = hiddenMark != null;
								if (hasHiddenMark)
								{
									hiddenMark.SetVisible(false);
								}
								IXUIPicture currencyPicture = item.GetUIObject(StringTable.aEW()) as IXUIPicture;
								bool hasCurrencyPicture = currencyPicture != null;
								if (hasCurrencyPicture)
								{
									bool altCurrency = commodity.IsBindGold;
									if (altCurrency)
									{
										currencyPicture.SetTexture(StringTable.ResourceString206());
									}
									else
									{
										currencyPicture.SetTexture(StringTable.ResourceString207());
									}
								}
								// The slot keeps the item data beside the commodity id in Id,
								// which OnBuyClick and the tip handlers read.
								item.DataType = 1;
								item.Data = itemData;
								j++;
							}
						}
						else
						{
							j++;
							item.SetVisible(false);
						}
					}
				}
			}
		}
		/// <summary>
		/// Special (type 0) uses the special grid and every other type the normal grid, with the
		/// other grid hidden.
		/// </summary>
		private void RefreshItemList()
		{
			this.m_commodityList = ShopManager.Instance().GetCommodities(1 << this.m_selectedType, this.m_selectedSubType);
			IXUIList list = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListSpecial;
			bool isNormal = this.m_selectedType != 0;
			if (isNormal)
			{
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListSpecial.SetVisible(false);
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListNormal.SetVisible(true);
				list = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListNormal;
			}
			else
			{
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListSpecial.SetVisible(true);
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListNormal.SetVisible(false);
			}
			int index = 0;
			for (int i = 0; i < list.Count; i++)
			{
				IXUIListItem item = list.GetItemByIndex(i);
				item.SetVisible(true);
				// Slot i of page p shows commodity p * slots + i; with 8 slots, page index 1, slot
				// 3 shows commodity 11.
				index = this.m_pageIndex * list.Count + i;
				bool hasCommodity = index < this.m_commodityList.Count;
				if (hasCommodity)
				{
					CommodityEntry commodity = this.m_commodityList[index];
					index++;
					ItemData itemData = ItemManager.Instance().Find(commodity.ItemId);
					bool noItemData = itemData == null;
					if (noItemData)
					{
						// A commodity without item data leaves its slot cleared but still visible.
						item.Clear();
					}
					else
					{
						item.Id = (int)commodity.Id;
						item.SetIconTexture(itemData.Source().d());
						item.SetQuality(itemData.Source().cmc());
						bool hasButton = 0 < item.Buttons.Count;
						if (hasButton)
						{
							item.Buttons[0].RegisterClickEventHandler(new ButtonClickEventHandler(this.OnBuyClick));
							item.Buttons[0].SetEnable(commodity.eyk);
						}
						uint price = commodity.Price * commodity.Rebate / 100u;
						IXUIGroup discountGroup = item.GetUIObject(StringTable.aEU()) as IXUIGroup;
						bool hasDiscountGroup = discountGroup != null;
						if (hasDiscountGroup)
						{
							bool discounted = commodity.Rebate < 100;
							if (discounted)
							{
								discountGroup.SetVisible(true);
								IXUILabel discountLabel = item.GetUIObject(StringTable.aEu()) as IXUILabel;
								bool hasDiscountLabel = discountLabel != null;
								if (hasDiscountLabel)
								{
									discountLabel.SetText(price.ToString());
								}
							}
							else
							{
								discountGroup.SetVisible(false);
							}
						}
						IXUILabel priceLabel = item.GetUIObject(StringTable.aCM()) as IXUILabel;
						bool hasPriceLabel = priceLabel != null;
						if (hasPriceLabel)
						{
							// Unlike the hot list, this label shows the undiscounted Price; the
							// rebated price only appears in the discount label.
							priceLabel.SetText(commodity.Price.ToString());
						}
						IXUILabel nameLabel = item.GetUIObject(StringTable.un()) as IXUILabel;
						bool hasNameLabel = nameLabel != null;
						if (hasNameLabel)
						{
							nameLabel.SetText(itemData.Source().B());
						}
						IXUILabel descLabel = item.GetUIObject(StringTable.XW()) as IXUILabel;
						bool hasDescLabel = descLabel != null;
						if (hasDescLabel)
						{
							descLabel.SetText(itemData.Source().L());
						}
						IXUIObject limitMark = item.GetUIObject(StringTable.aEV());
						bool hasLimitMark = limitMark != null;
						if (hasLimitMark)
						{
							bool showLimit = 0u < commodity.C && commodity.eyk;
							if (showLimit)
							{
								limitMark.SetVisible(true);
							}
							else
							{
								limitMark.SetVisible(false);
							}
						}
						IXUIObject hiddenMark = item.GetUIObject(StringTable.aEv());
						bool hasHiddenMark = hiddenMark != null;
						if (hasHiddenMark)
						{
							hiddenMark.SetVisible(false);
						}
						IXUIPicture currencyPicture = item.GetUIObject(StringTable.aEW()) as IXUIPicture;
						bool hasCurrencyPicture = currencyPicture != null;
						if (hasCurrencyPicture)
						{
							bool altCurrency = commodity.IsBindGold;
							if (altCurrency)
							{
								currencyPicture.SetTexture(StringTable.ResourceString206());
							}
							else
							{
								currencyPicture.SetTexture(StringTable.ResourceString207());
							}
						}
						// This looks up the same child as the description label, so commodity.Note
						// replaces the item description set above.
						IXUILabel noteLabel = item.GetUIObject(StringTable.XW()) as IXUILabel;
						bool hasNoteLabel = noteLabel != null;
						if (hasNoteLabel)
						{
							noteLabel.SetText(commodity.Note);
						}
						item.DataType = 1;
						item.Data = itemData;
					}
				}
				else
				{
					// Slots past the end of the list are hidden, so the last page may be partly
					// empty.
					item.SetVisible(false);
				}
			}
			list.Refresh();
		}
		private void RefreshPage()
		{
			// On the preview tab the hot list gives way to the preview texture; UpdatePreviewModel
			// runs before the animation call so that m_previewModel exists on the first visit.
			bool isPreview = 5 == this.m_selectedType;
			if (isPreview)
			{
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Texture_Preview.SetVisible(true);
				bool hasModelObject = this.m_previewModel != null && null != m_previewModel.F();
				if (hasModelObject)
				{
                    m_previewModel.F().SetActive(true);
				}
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemList_Hot.SetVisible(false);
				this.UpdatePreviewModel();
				bool hasAnimation = m_previewModel.e() != null;
				if (hasAnimation)
				{
                    m_previewModel.e().A(StringTable.ResourceString19(), ChatUtility.ChatChannel.c, WrapMode.Loop, false);
				}
			}
			else
			{
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Texture_Preview.SetVisible(false);
				bool hasModelObject = this.m_previewModel != null && null != m_previewModel.F();
				if (hasModelObject)
				{
                    m_previewModel.F().SetActive(false);
				}
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemList_Hot.SetVisible(true);
			}
			this.m_commodityList = ShopManager.Instance().GetCommodities(1 << this.m_selectedType, this.m_selectedSubType);
			IXUIList list = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListSpecial;
			bool isNormal = this.m_selectedType != 0;
			if (isNormal)
			{
				list = DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_ItemListNormal;
			}
			bool hasList = list != null;
			if (hasList)
			{
				// A list with no slots counts as one slot per page so the division below can't
				// divide by zero.
				int pageSize = (0 < list.Count) ? list.Count : 1;
				// Rounds up: 13 commodities with 6 slots gives 12 / 6 + 1 = 3 pages, and 0
				// commodities gives -1 / 6 + 1 = 1 page, since integer division truncates toward
				// zero. Without a list the previous count is kept.
				this.m_pageCount = (this.m_commodityList.Count - 1) / pageSize + 1;
			}
			// Clamping to the last page comes before clamping to the first, so with one page any
			// index ends at 0, both arrows disabled.
			bool atLastPage = this.m_pageIndex >= this.m_pageCount - 1;
			if (atLastPage)
			{
				this.m_pageIndex = this.m_pageCount - 1;
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Right.SetEnable(false);
			}
			bool hasPrevious = 0 < this.m_pageIndex;
			if (hasPrevious)
			{
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Left.SetEnable(true);
			}
			bool atFirstPage = this.m_pageIndex <= 0;
			if (atFirstPage)
			{
				this.m_pageIndex = 0;
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Left.SetEnable(false);
			}
			bool hasNext = this.m_pageIndex < this.m_pageCount - 1;
			if (hasNext)
			{
				DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Button_Right.SetEnable(true);
			}
			// Shows the page as one-based: index 0 of 3 is displayed with 1 and 3.
			string text = string.Format(StringTable.uR(), this.m_pageIndex + 1, this.m_pageCount);
			DlgBase<DlgShop, DlgShopBehaviour>.singleton.GetBehaviour().m_Label_Page.SetText(text);
			this.RefreshItemList();
		}
		/// <summary>
		/// The slot's Id holds the commodity id set during refresh; a button whose parent isn't a
		/// list item returns false and does nothing.
		/// </summary>
		private bool OnBuyClick(IXUIButton button)
		{
			IXUIListItem item = button.parent as IXUIListItem;
			bool noItem = item == null;
			bool result;
			if (noItem)
			{
				result = false;
			}
			else
			{
				DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.ShowCommodity(item.Id);
				result = true;
			}
			return result;
		}
		private bool OnCloseClick(IXUIButton button)
		{
			this.SetVisible(false);
			return true;
		}
		/// <summary>
		/// Opens the tip for any clicked slot, with AppendTipButtons supplying its buttons; a null
		/// item is also reported as handled.
		/// </summary>
		private bool OnItemClick(IXUIListItem item)
		{
			bool noItem = item == null;
			bool result;
			if (noItem)
			{
				result = true;
			}
			else
			{
				Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item, null, new AppendButtons(this.AppendTipButtons));
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Both tip handlers read the list item the TipManager is showing rather than the button's
		/// parent, then close the tip.
		/// </summary>
		private bool OnTipBuyClick(IXUIButton button)
		{
			IXUIListItem item = Game.Common.Singleton<Game.TipManager>.singleton.UIListItem;
			bool noItem = item == null;
			bool result;
			if (noItem)
			{
				result = false;
			}
			else
			{
				DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.ShowCommodity(item.Id);
				Game.Common.Singleton<Game.TipManager>.singleton.ShowTip(false);
				result = true;
			}
			return result;
		}
		private bool OnTipPreviewClick(IXUIButton button)
		{
			IXUIListItem item = Game.Common.Singleton<Game.TipManager>.singleton.UIListItem;
			bool noItem = item == null;
			bool result;
			if (noItem)
			{
				result = false;
			}
			else
			{
				this.m_previewCommodityId = item.Id;
				this.UpdatePreviewModel();
				Game.Common.Singleton<Game.TipManager>.singleton.ShowTip(false);
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Always returns a list, empty and with false when there is no item or no matching
		/// commodity; otherwise it holds Buy, plus Preview when the commodity's TabMask has bit 32,
		/// the Preview tab's bit.
		/// </summary>
		private bool AppendTipButtons(IXUIListItem item, out List<TipEntry> buttons)
		{
			buttons = new List<TipEntry>();
			bool noItem = item == null;
			bool result;
			if (noItem)
			{
				result = false;
			}
			else
			{
				CommodityEntry commodity = ShopManager.Instance().GetCommodity((uint)item.Id);
				bool noCommodity = commodity == null;
				if (noCommodity)
				{
					result = false;
				}
				else
				{
					TipEntry buyEntry = new TipEntry();
					buyEntry.m_Name = TextLocalizer.GetInstance().GetText(StringTable.aEw());
					buyEntry.m_Handler = new ButtonClickEventHandler(this.OnTipBuyClick);
					buttons.Add(buyEntry);
					bool canPreview = 0 < (commodity.TabMask & 32);
					if (canPreview)
					{
						TipEntry previewEntry = new TipEntry();
						previewEntry.m_Name = TextLocalizer.GetInstance().GetText(StringTable.aEX());
						previewEntry.m_Handler = new ButtonClickEventHandler(this.OnTipPreviewClick);
						buttons.Add(previewEntry);
					}
					result = true;
				}
			}
			return result;
		}
	}
}
