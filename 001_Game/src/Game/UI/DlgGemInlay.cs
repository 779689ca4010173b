/*
 * Drives the gem inlay dialog. The player picks an equipment slot from two rows of six positions,
 * stages bag gems into that slot's four holes, then confirms or removes gems. m_EquipNewIndex
 * holds the chosen row position, and GetNewEquipIndex turns it into the equipment index through
 * m_IndexMap; every refresh, request and compatibility check uses that mapped value. Handlers only
 * change staged state (m_EquipNewIndex and the Data of the hole items) and then call Refresh,
 * whose OnRefresh redraws the holes, gem pages, cost and slot labels. Hole states come from
 * EquipManager, and inlay or removal goes to the server as RoleEquip's request without touching
 * local state.
 */
using UnityEngine;
using Localization;
using Catalog;
using Core;
using Platform;
using Gameplay;
using Gameplay2;
using Records;
using Flags;
using App.Configuration;
using App.Tiles;

namespace Game.UI
{
	public class DlgGemInlay : DlgBase<DlgGemInlay, DlgGemInlayBehaviour>
	{
		// Unique id of the gem a tip asked to inlay; kept for the next show.
		public ulong m_iInitGemGUID;

		public void NotifyGemsChanged()
		{
			this.Refresh();
		}

		public override string fileName
		{
			get
			{
				return StringTable.CachedString2500();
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
			// A panel without its layout (development mode) has no page template; it gets one holding the inner list of
			// the m_MaxItemPerList slots each page is filled through (RePopulateMaterialList adds pages from it).
			XUIList pages = behaviour.m_MaterialList as XUIList;
			if (null != pages && null == pages.m_prefabListItem)
			{
				pages.m_prefabListItem = new GameObject("Page", typeof(XUIListItem));
				pages.m_prefabListItem.transform.parent = pages.transform;
				pages.m_prefabListItem.SetActive(false);
				XUIList slots = new GameObject("List_0", typeof(XUIList)).GetComponent<XUIList>();
				slots.transform.parent = pages.m_prefabListItem.transform;
				for (int i = 0; i < m_MaxItemPerList; i++) slots.AddListItem().SetText(0, string.Empty);
			}
			// Likewise the four gem holes, each with its three labels and its remove button.
			for (int i = behaviour.m_List_Gem.Count; i < 4; i++)
			{
				UICommon.IXUIListItem hole = behaviour.m_List_Gem.AddListItem();
				hole.SetText(2, string.Empty);
				hole.GetUIObject("Button_0");
			}
		}
		
		public override void Reset()
		{
		}
		
		/// <summary>
		/// Hooks handlers onto the list items that exist when this runs; material pages created
		/// later by RePopulateMaterialList get their click handler registered there instead.
		/// </summary>
		public override void RegisterEvent()
		{
			behaviour.m_Button_Ok.RegisterClickEventHandler( new UICommon.ButtonClickEventHandler( OnOk ) );
			behaviour.m_List_Gem.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(OnGemSelected));

			// Each gem hole's first button removes the gem in that hole; OnUnInlay finds the hole
			// through the button's parent item.
			for (int i = 0; i < behaviour.m_List_Gem.Count; ++i)
			{
				UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
				if (item != null && (item.Buttons != null && item.Buttons.Count > 0))
				{
					item.Buttons[0].RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(OnUnInlay));
				}
			}

			// Each row of the equipment list holds its own inner list, and that list's select
			// event changes the chosen slot.
			for (int i = 0; i < behaviour.m_EquipList.Count; ++i)
			{
				UICommon.IXUIListItem item = behaviour.m_EquipList.GetItemByIndex(i);
				if (item != null && (item.Lists.Count > 0))
				{
					item.Lists[0].RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(OnEquipSelected));
					item.Lists[0].RegisterListOnSelectEventHandler(new UICommon.ListOnSelectEventHandler(OnListSelected));
				}
			}

			for (int i = 0; i < behaviour.m_MaterialList.Count; ++i)
			{
				UICommon.IXUIListItem item = behaviour.m_MaterialList.GetItemByIndex(i);
				if (item != null && (item.Lists.Count > 0))
				{
					item.Lists[0].RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(OnMaterialClick));
				}
			}

			behaviour.m_Button_Information.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(OnInformation));
			behaviour.m_Checkbox_Attack.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(OnAttack));
			behaviour.m_Checkbox_Defence.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(OnDefence));
		}

		/// <summary>
		/// Sends the program's inlay request (RoleEquip's) for every hole that EquipManager reports
		/// as open and that carries a staged bag gem (DataType 2): the gem's bag slot and the worn
		/// equipment of the current index.
		/// </summary>
		private bool OnOk(UICommon.IXUIButton button)
		{
			byte equipNewIndex = this.GetNewEquipIndex();
			client.protocol.CItemData equip = Game.Logic.RoleEquip.Instance.GetEquip(equipNewIndex);
			for (int i = 0; i < 4 && equip != null; i++)
			{
				if (EquipManager.GetInstance().IsGemInlayEnable(equipNewIndex, (byte)i))
				{
					UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
					if (item != null && item.Data != null && 2 == item.DataType)
					{
						EquipItem pkt = item.Data as EquipItem;

						// Nothing is sent when no gem is staged, so pressing OK with empty holes does nothing.
						if (pkt != null)
						{
							Game.Logic.RoleEquip.Instance.SendMsgGemInsert(pkt.bag_obj.Slot, equip.m_oItemBase.m_qwUniqID, false);
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// The selected item's parent is the inner list and its grandparent is the row item, so row
		/// index times m_MaxPerList plus the selection gives the position; for example row 1 with
		/// selection 3 gives 9, which m_IndexMap turns into equipment index 4.
		/// </summary>
		private bool OnListSelected(UICommon.IXUIListItem sender)
		{
			UICommon.IXUIList equipList = sender.parent as UICommon.IXUIList;
			UICommon.IXUIListItem equipListItem = sender.parent.parent as UICommon.IXUIListItem;
			if (equipList == null || equipListItem == null)
			{
				return false;
			}

			int equipListIndex = equipListItem.Index;

			m_EquipNewIndex = (byte)(equipListIndex * m_MaxPerList + equipList.GetSelectedIndex());

			// clear gem list
			for (int i = 0; i < 4; i++)
			{
				// Staged gems belonged to the previous equipment slot; leaving them would let OnOk
				// send them against the new one.
				UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
				if (item != null)
				{
					item.Clear();
				}
			}
			behaviour.m_List_Gem.SetSelectedIndex(0);

			Refresh();

			return true;
		}

		private bool OnEquipSelected(UICommon.IXUIListItem sender)
		{
			return true;
		}
		
		/// <summary>
		/// Clicking an open hole that holds staged data clears it, undoing that pick before OK;
		/// holes that EquipManager does not report open ignore the click.
		/// </summary>
		private bool OnGemSelected(UICommon.IXUIListItem sender)
		{
			if (sender != null && sender.Data != null)
			{
				byte equipNewIndex = this.GetNewEquipIndex();
				if (EquipManager.GetInstance().IsGemInlayEnable(equipNewIndex, (byte)sender.Index))
				{
					sender.Clear();

					Refresh();
				}
			}

			return true;
		}

		/// <summary>
		/// Opens the shared tip for the clicked bag gem with one extra button from OnTipsBtnShow;
		/// that button calls OnGemInlaySelect, which reads the clicked item back through
		/// CurrentItem.
		/// </summary>
		private bool OnMaterialClick(UICommon.IXUIListItem sender)
		{
			if (sender != null)
			{
				Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(sender, null, new UICommon.AppendButtons(OnTipsBtnShow));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Places the gem shown in the open tip into the first free open hole. A bag entry whose
		/// stack count is below 2 is refused if any hole already holds the same bag object, so a
		/// single gem cannot be staged twice; stacks of 2 or more skip that check.
		/// </summary>
		private bool OnGemInlaySelect(UICommon.IXUIButton sender)
		{
			UICommon.IXUIListItem curTipListItem = Game.Common.Singleton<Game.TipManager>.singleton.UIListItem;
			if (curTipListItem != null && curTipListItem.Data != null && 2 == curTipListItem.DataType)
			{
				EquipItem pkt = curTipListItem.Data as EquipItem;
				for( int i = 0; i < 4; i++)
				{
					UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
					if (item != null && item.Data != null)
					{
						EquipItem curPkt = item.Data as EquipItem;
						if( pkt != null && curPkt != null && pkt.bag_obj.id == curPkt.bag_obj.id && pkt.bag_obj.stack_cnt < 2)
						{
							DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo( TextLocalizer.GetInstance().GetString( StringTable.CachedString2501() ) );
							Game.Common.Singleton<Game.TipManager>.singleton.ShowTip( false );

							return false;
						}
					}
				}

				// GetInlayTargetItem shows its own message when the gem does not fit this
				// equipment, and returns null when every open hole is taken; in both cases nothing
				// is staged.
				UICommon.IXUIListItem newitem = GetInlayTargetItem( pkt );
				if( newitem != null && newitem.Data == null )
				{
					newitem.DataType = curTipListItem.DataType;
					newitem.Data = curTipListItem.Data;

					Refresh();
				}
			}

			Game.Common.Singleton<Game.TipManager>.singleton.ShowTip( false );

			return true;
		}

		private bool OnTipsBtnShow(UICommon.IXUIListItem spTipsUIObj, out System.Collections.Generic.List<TipEntry> vListTips)
		{
			vListTips = new System.Collections.Generic.List<TipEntry>();
			
			TipEntry tmpTip = new TipEntry();
			tmpTip.m_Name = TextLocalizer.GetInstance().GetString(StringTable.CachedString2502());
			tmpTip.m_Handler = new UICommon.ButtonClickEventHandler(OnGemInlaySelect);
			vListTips.Add(tmpTip);

			return true;
		}

		/// <summary>
		/// Returns the first hole, checked from 0 to 3, that EquipManager reports open and that
		/// has no staged Data, after IsInlayEnable confirms the gem's table id may go into the
		/// current equipment.
		/// </summary>
		private UICommon.IXUIListItem GetInlayTargetItem( EquipItem pkt )
		{
			if (pkt == null)
			{
				return null;
			}

			byte equipNewIndex = GetNewEquipIndex();
			if (!IsInlayEnable((int)pkt.bag_obj.equip_tab_id, (Status)equipNewIndex))
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo( TextLocalizer.GetInstance().GetString( StringTable.CachedString2503() ) );
				return null;
			}

			for (int i = 0; i < 4; i++)
			{
				UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
				if ( EquipManager.GetInstance().IsGemInlayEnable( equipNewIndex, (byte)i ) && (item != null && (item.Data == null)) )
				{
					return item;
				}
			}

			// 无可镶嵌位置
			return null;
		}

		/// <summary>
		/// Sends the program's removal (RoleEquip's) of the gem in the hole of the button's parent
		/// item; nothing local changes here, and the hole is drawn again from EquipManager status on
		/// the next refresh.
		/// </summary>
		private bool OnUnInlay(UICommon.IXUIButton button)
		{
			UICommon.IXUIListItem item = button.parent as UICommon.IXUIListItem;
			if (item != null)
			{
				byte equipNewIndex = this.GetNewEquipIndex();
				InlaySlot hole = EquipManager.GetInstance().GetGemInlayStatus(equipNewIndex, (byte)item.Index);
				if (hole != null && hole.subtype == 2)
				{
					Game.Logic.RoleEquip.Instance.SendMsgGemPickOff(hole.itemtype, Game.Logic.RoleEquip.Instance.GetEquip(equipNewIndex).m_oItemBase.m_qwUniqID, false);
				}
			}
			return true;
		}

		/// <summary>
		/// Scrolls to row 0 and takes that row's current selection as the position, giving 0 to 5;
		/// without an inner list it falls back to position 0.
		/// </summary>
		private bool OnAttack(UICommon.IXUICheckBox sender)
		{
			behaviour.m_EquipList.RecenterOnListItemQuickly(0);
			UICommon.IXUIListItem item = behaviour.m_EquipList.GetItemByIndex(0);
			if (item != null && item.Lists.Count > 0)
			{
				m_EquipNewIndex = (byte)item.Lists[0].GetSelectedIndex();
			}
			else
			{
				m_EquipNewIndex = 0;
			}
			for (int i = 0; i < 4; i++)
			{
				UICommon.IXUIListItem gemItem = behaviour.m_List_Gem.GetItemByIndex(i);
				if (gemItem != null)
				{
					gemItem.Clear();
				}
			}
			Refresh();
			return true;
		}

		/// <summary>
		/// Works like OnAttack for row 1, adding m_MaxPerList so the position lands in 6 to 11; for
		/// example selection 2 gives 8, which m_IndexMap turns into equipment index 2.
		/// </summary>
		private bool OnDefence(UICommon.IXUICheckBox sender)
		{
			behaviour.m_EquipList.RecenterOnListItemQuickly(1);
			UICommon.IXUIListItem item = behaviour.m_EquipList.GetItemByIndex(1);
			if (item != null && item.Lists.Count > 0)
			{
				m_EquipNewIndex = (byte)(item.Lists[0].GetSelectedIndex() + m_MaxPerList);
			}
			else
			{
				m_EquipNewIndex = m_MaxPerList;
			}
			for (int i = 0; i < 4; i++)
			{
				UICommon.IXUIListItem gemItem = behaviour.m_List_Gem.GetItemByIndex(i);
				if (gemItem != null)
				{
					gemItem.Clear();
				}
			}
			Refresh();
			return true;
		}

		private bool OnInformation(UICommon.IXUIButton button)
		{
			DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(fileName);
			return true;
		}
		
		/// <summary>
		/// Every opening starts from position 0 with both rows' selections reset, so the shown slot
		/// and the row highlights agree.
		/// </summary>
		protected override void OnShow()
		{
			m_EquipNewIndex = 0;
			UICommon.IXUIListItem item = behaviour.m_EquipList.GetItemByIndex(0);
			if (item != null && item.Lists.Count > 0)
			{
				item.Lists[0].SetSelectedIndex(0);
			}
			UICommon.IXUIListItem item2 = behaviour.m_EquipList.GetItemByIndex(1);
			if (item2 != null && item2.Lists.Count > 0)
			{
				item2.Lists[0].SetSelectedIndex(0);
			}

			Refresh();
		}

		/// <summary>
		/// Each step reads GetNewEquipIndex itself, so handlers only need to set m_EquipNewIndex or
		/// hole Data before calling Refresh.
		/// </summary>
		protected override void OnRefresh()
		{
			RePopulateEquipList();
			RePopulateMaterialList();
			RePopulateCalculation();
			RePopulateButtons();
		}
		
		/// <summary>
		/// Draws the chosen equipment icon for the player's profession, then each of the four holes
		/// from its EquipManager status.
		/// </summary>
		private void RePopulateEquipList()
		{
			byte equipNewIndex = this.GetNewEquipIndex();

			if (behaviour.m_Group_EquipNew != null)
			{
				behaviour.m_Group_EquipNew.SetEnableSelect( false );
				UICommon.IXUIListItem item = behaviour.m_Group_EquipNew.GetItemByIndex(0);
				if (item != null)
				{
					item.SetIconTexture(AttributeFormatter.GetEquipIconPath( equipNewIndex, GameContext.GetInstance().GetProfession() ));
				}
			}
			for (byte i = 0; i < 4; i++)
			{
				UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
				if (item != null)
				{
					if ( (item.Buttons != null) && (item.Buttons.Count > 0) )
					{
						// The remove button is hidden first and shown again only for holes whose
						// status subtype is 2.
						item.Buttons[0].SetVisible(false);
					}
					InlaySlot enable = EquipManager.GetInstance().GetGemInlayStatus( equipNewIndex, i );
					// Subtype 0 makes the hole unselectable with a fixed icon and a text formatted
					// with the hole number; subtype 2 shows the gem whose table id is in itemtype;
					// subtype 1 or no status counts as open and shows the staged gem, if any.
					// Other subtypes leave the item as it was.
					if (enable != null && enable.subtype != 1)
					{
						switch (enable.subtype)
						{
						case 0:
							{
								item.Clear();
								if ((item.Labels != null) && (item.Labels.Count >= 3))
								{
									item.Labels[0].SetText(StringTable.ResourceString8());
									item.Labels[1].SetText(StringTable.ResourceString8());
									item.Labels[2].SetText( TextLocalizer.GetInstance().GetString(string.Format( StringTable.CachedString2504(), i )) );
								}
								item.SetIconTexture(StringTable.ResourceString211());
								item.SetEnableSelect(false);
							}
							break;
						case 2:
							{
								item.Clear();
								item.SetEnableSelect(true);
								Assignment info = global::Catalog.ItemManager.Instance().FindTask((int)enable.itemtype);
								if (info != null)
								{
									item.SetIconTexture(info.equip().icon());
									item.SetQuality(info.equip().quality());
									if ((item.Labels != null) && (item.Labels.Count >= 3))
									{
										item.Labels[0].SetText(info.equip().name());
										item.Labels[1].SetText(info.Value().level());
										item.Labels[2].SetText(StringTable.ResourceString8());
									}
								}
								if ((item.Buttons != null) && (item.Buttons.Count > 0))
								{
									item.Buttons[0].SetVisible(true);
								}
							}
							break;
						}
					}
					else
					{
						item.SetEnableSelect(true);
						// An open hole shows its staged bag gem, or blank labels when nothing is
						// staged.
						if (item.Data != null && 2 == item.DataType)
						{
							EquipItem pkt = item.Data as EquipItem;

							if (pkt != null)
							{
								Assignment info = global::Catalog.ItemManager.Instance().FindTask((int)pkt.bag_obj.equip_tab_id);
								if (info != null)
								{
									item.SetIconTexture(info.equip().icon());
									item.SetQuality(info.equip().quality());
									if ((item.Labels != null) && (item.Labels.Count >= 3))
									{
										item.Labels[0].SetText( info.equip().name() );
										item.Labels[1].SetText( info.Value().level() );
										item.Labels[2].SetText( StringTable.ResourceString8() );
									}
								}
							}
						}
						else
						{
							item.Clear();
							if ((item.Labels != null) && (item.Labels.Count >= 3))
							{
								item.Labels[0].SetText(StringTable.ResourceString8());
								item.Labels[1].SetText(StringTable.ResourceString8());
								item.Labels[2].SetText(StringTable.ResourceString8());
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Lists every item in bag slot list 0 whose ItemData passes IsFive and that fits the
		/// current equipment, in pages of m_MaxItemPerList. One page always exists, and a new one
		/// is added when num reaches a full page; for example, 10 matching gems fill page 0 with 8
		/// and put gems 9 and 10 at entries 0 and 1 of page 1.
		/// </summary>
		private void RePopulateMaterialList()
		{
			byte equipNewIndex = this.GetNewEquipIndex();

			// populate material list
			int num = 0;
			byte listIndex = 0;
			int maxListIndex = 0;
			// Clearing rebuilds the pages, so every page made here needs its click handler
			// registered again.
			behaviour.m_MaterialList.Clear();
			UICommon.IXUIListItem initItem = behaviour.m_MaterialList.AddListItem();
			if (initItem != null)
			{
				initItem.Lists[0].RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(OnMaterialClick));
			}
			for (byte i = 0; i < PlayerData2.Instance().SlotCapacity( listIndex ); i++)
			{
				EquipItem data = PlayerData2.Instance().GetSlotItem( listIndex, i );
				if( data != null )
				{
					ItemData info = global::Catalog.ItemManager.Instance().Find( data.bag_obj.equip_tab_id );
					if (info != null && info.IsFive() && IsInlayEnable( (int)data.bag_obj.equip_tab_id, (Status)equipNewIndex ))
					{
						if (num >= m_MaxItemPerList * (maxListIndex + 1))
						{
							maxListIndex++;
							UICommon.IXUIListItem newItem = behaviour.m_MaterialList.AddListItem();
							if (newItem != null)
							{
								newItem.Lists[0].RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(OnMaterialClick));
							}
						}
						UICommon.IXUIListItem item = behaviour.m_MaterialList.GetItemByIndex( maxListIndex );
						if (item != null && (item.Lists.Count > 0))
						{
							UICommon.IXUIList list = item.Lists[0];
							if (list != null)
							{
								int index = num % m_MaxItemPerList;
								UICommon.IXUIListItem listItem = list.GetItemByIndex(index);
								if (listItem != null)
								{
									listItem.Id = (int)data.bag_obj.equip_tab_id;
									listItem.DataType = 2;
									listItem.Data = data;
									listItem.SetText(0, data.bag_obj.stack_cnt.ToString());
									listItem.SetIconTexture(info.Source().icon());
									listItem.SetQuality(info.Source().quality());
								}
							}
						}
						num++;
					}
				}
			}

			// Blanks the unused tail of the last page: with 10 gems, entries 2 to 7 of page 1 are
			// cleared; with none, all 8 entries of page 0; with exactly 16, the last page is full
			// and nothing is cleared.
			if (num < m_MaxItemPerList * (maxListIndex + 1))
			{
				UICommon.IXUIListItem item = behaviour.m_MaterialList.GetItemByIndex(maxListIndex);
				if (item != null && (item.Lists.Count > 0))
				{
					UICommon.IXUIList list = item.Lists[0];
					if (list != null)
					{
						for (int i = (num % m_MaxItemPerList); i < m_MaxItemPerList; i++)
						{
							UICommon.IXUIListItem listItem = list.GetItemByIndex(i);
							if (listItem != null)
							{
								listItem.Clear();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sums the cost of every staged gem in an open hole by looking up its item level in
		/// GemPowerTable. The placeholder text is set first so that the early return leaves it
		/// showing.
		/// </summary>
		private void RePopulateCalculation()
		{
			behaviour.m_Label_Cost.SetText(StringTable.ResourceString8());

			byte equipNewIndex = this.GetNewEquipIndex();
			// Equipment index 15 or more, including the 255 that GetNewEquipIndex can return,
			// skips the sum.
			if (equipNewIndex >= 15)
			{
				return;
			}

			int totalCost = 0;
			for (int i = 0; i < 4; i++)
			{
				if (EquipManager.GetInstance().IsGemInlayEnable(equipNewIndex, (byte)i))
				{
					UICommon.IXUIListItem item = behaviour.m_List_Gem.GetItemByIndex(i);
					if (item != null && item.Data != null && 2 == item.DataType)
					{
						EquipItem pkt = item.Data as EquipItem;
						if (pkt != null)
						{
							Assignment info = global::Catalog.ItemManager.Instance().FindTask((int)pkt.bag_obj.equip_tab_id);
							if (info != null)
							{
								GemPower costInfo = GemPowerTable.GetInstance().GetByLevel( info.Value().itemLevel() );
								if (costInfo != null)
								{
									totalCost += costInfo.cost();
								}
							}
						}
					}
				}
			}
			behaviour.m_Label_Cost.SetText(totalCost.ToString());
		}

		/// <summary>
		/// Labels each of the six positions in both rows from the type status of its mapped
		/// equipment index: a tabid of 5 or more shows the formatted tier, and a lower one clears
		/// the entry. Positions past the end of m_IndexMap are skipped.
		/// </summary>
		private void RePopulateButtons()
		{
			UICommon.IXUIListItem item = behaviour.m_EquipList.GetItemByIndex(0);
			UICommon.IXUIListItem item2 = behaviour.m_EquipList.GetItemByIndex(1);
			for (int i = 0; i < m_MaxPerList; i++)
			{
				if (item != null && item.Lists.Count > 0)
				{
					int index = i;
					if (index < m_IndexMap.Length)
					{
						int equipIndex = m_IndexMap[index];
						EquipSlot enable = EquipManager.GetInstance().GetGemInlayTypeStatus((byte)equipIndex);
						if (enable != null)
						{
							UICommon.IXUIListItem attackItem = item.Lists[0].GetItemByIndex(i);
							if (attackItem != null)
							{
								if (enable.tabid >= 5)
								{
									attackItem.SetText(0, string.Format(StringTable.CachedString2416(), AttributeFormatter.FormatTier(enable.tabid)));
								}
								else
								{
									attackItem.Clear();
								}
							}
						}
					}
				}
				if (item2 != null && item2.Lists.Count > 0)
				{
					int index = i + m_MaxPerList;
					if (index < m_IndexMap.Length)
					{
						int equipIndex = m_IndexMap[index];
						EquipSlot enable = EquipManager.GetInstance().GetGemInlayTypeStatus((byte)equipIndex);
						if (enable != null)
						{
							UICommon.IXUIListItem defenceItem = item2.Lists[0].GetItemByIndex(i);
							if (defenceItem != null)
							{
								if (enable.tabid >= 5)
								{
									defenceItem.SetText(0, string.Format(StringTable.CachedString2416(), AttributeFormatter.FormatTier(enable.tabid)));
								}
								else
								{
									defenceItem.Clear();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps the row position to an equipment index; position 11 and any position from 12 up
		/// give 255, which IsInlayEnable rejects and RePopulateCalculation skips.
		/// </summary>
		private byte GetNewEquipIndex()
		{
			byte equipNewIndex = this.m_EquipNewIndex;
			if (equipNewIndex < m_IndexMap.Length)
			{
				return m_IndexMap[equipNewIndex];
			}
			else
			{
				return 255;
			}
		}

		/// <summary>
		/// The first argument is the item table id passed by callers and looked up with FindTask;
		/// the equipment index, cast to Status, picks which of that item's suit, weapon, clothes or
		/// amulet flags allows the inlay. Any value without a case, or an unknown item, returns
		/// false.
		/// </summary>
		private bool IsInlayEnable(int gemLevel, Status equipNewIndex)
		{
			Assignment info = global::Catalog.ItemManager.Instance().FindTask(gemLevel);
			if (info == null)
			{
				return false;
			}

			switch (equipNewIndex)
			{
			case Status.Value0:
				return info.Value().suit();
			case Status.Value1:
				return info.Value().suit2();
			case Status.Value2:
				return info.Value().suit3();
			case Status.Value3:
				return info.Value().weapon();
			case Status.Value4:
				return info.Value().weapon2();
			case Status.Value5:
				return info.Value().weapon3();
			case Status.Value6:
				return info.Value().clothes();
			case Status.Value7:
				return info.Value().clothes2();
			case Status.Value8:
				return info.Value().clothes3();
			case Status.Value9:
				return info.Value().amulet();
			case Status.Value10:
				return info.Value().amulet2();
			case Status.Value11:
				return info.Value().amulet3();
			default:
				return false;
			}
		}
		
		/// <summary>
		/// Positions per row; two rows of six match the twelve entries of m_IndexMap.
		/// </summary>
		byte m_MaxPerList = 6;

		/// <summary>
		/// Row position of the chosen equipment, not the equipment index; it is turned into one
		/// only through GetNewEquipIndex.
		/// </summary>
		byte m_EquipNewIndex = 0;

		/// <summary>
		/// Gem entries per material page.
		/// </summary>
		const int m_MaxItemPerList = 8;

		/// <summary>
		/// Row position to equipment index; the last entry is 255.
		/// </summary>
		byte[] m_IndexMap = new byte[] { 0, 7, 8, 6, 9, 10, 1, 3, 2, 4, 5, 255 };
	}
}
