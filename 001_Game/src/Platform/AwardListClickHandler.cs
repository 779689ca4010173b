/*
 * Drives a single item tooltip. One of the Set methods stores a data-type code and a payload, then
 * ShowTip(true) rebuilds the header (Title, Subtitle, IsPinned, IsOpen) and makes the tip dialog
 * visible, after which the public Build and Emit methods stream body lines, buttons or equipment
 * records through caller-supplied callbacks. Every builder switches on the stored code and casts
 * the stored payload to the type that code implies, so the two must always be set together. When a
 * comparison applies, PrepareCompare stores the equipped piece in a second slot that the compare
 * builders read later. Button handlers open other dialogs or send item requests, then hide the
 * tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Core;
using Catalog;
using Gameplay;
using Gameplay2;
using Session;
using Localization;
using Records;
using App.Configuration;
using App.Tiles;
using Flags;
using B;
using a;
using f;

namespace Platform {
	/// <summary>
	/// Holds the state of the one tip on screen. Every Set method overwrites the same fields, so a
	/// new Set call replaces the previous tip's data, including the payload that a pending
	/// message-box callback will read when it fires.
	/// </summary>
	public class AwardListClickHandler : ServiceLocator<AwardListClickHandler> {
        /// <summary>
        /// Optional caller-supplied line appender. Only Bind assigns it and only ClearData resets
        /// it, so a later Set call made while the tip is still visible keeps the earlier appender.
        /// BuildButtons(Action&lt;string&gt;) calls it with the current list item.
        /// </summary>
        private AppendTips _dtp_Appends = null;

        /// <summary>
        /// Optional caller-supplied button appender. When it is non-null,
        /// BuildButtons(Action&lt;TipEntry&gt;) uses only its entries and adds no built-in buttons.
        /// Like the line appender, it is assigned by Bind and reset only by ClearData.
        /// </summary>
        private AppendButtons _dtp_AppendButtons = null;

        /// <summary>
        /// 数据类型
        /// </summary>
        private int _dt_Type;
        
        /// <summary>
        /// 数据
        /// </summary>
        private System.Object _o_Data = null;

        /// <summary>
        /// The list item behind the tip. The list-item setters and Bind set it, while SetTypedData
        /// and ClearData null it. SetTarget and SetData leave it as it was. It is handed to both
        /// custom appenders and to DlgEquipSoul.TryAssignItem.
        /// </summary>
        private Game.UI.UICommon.IXUIListItem _xli_Data = null;
        /// <summary>
        /// Records whether this class showed the tip dialog. ShowTip(false) only clears data and
        /// hides the dialog while this is true, so repeated hide calls do nothing.
        /// </summary>
        private bool _mb_Visibled = false;
        /// <summary>
        /// Comparison target, always an EquipItemInfo or null. Every Set method nulls it and only
        /// PrepareCompare fills it. As a result, BuildCompareTips, EmitFeedInfo,
        /// BuildCompareEquipData and EmitTradeTotals produce nothing unless ShowTip(true) has run a
        /// successful PrepareCompare for the current payload.
        /// </summary>
        private System.Object _o_Data1 = null;

        //用来判断是从哪个对话框里添加的信息
        public enum TipMode { None, Item, Slot };

        /// <summary>
        /// Records which setter filled the tip. The list-item setters give Item, SetTarget and
        /// SetData give Slot, and SetTypedData gives None. ClearData does not reset it.
        /// </summary>
        public TipMode Mode { get; private set; }

        public Vector2 Position { get; set; }

        public Vector2 Size { get; set; }

        /// <summary>
        /// SetData does nothing until this is non-null. SetTarget sets it and nothing in this class
        /// clears it, so once set it stays available for later SetData calls.
        /// </summary>
        public GameObject Target { get; set; }

        /// <summary>
        /// Set by SetTypedData to the dialog object passed in. It is not cleared when the tip
        /// hides.
        /// </summary>
        public Game.UI.UICommon.IXUIObject Owner { get; set; }

        /// <summary>
        /// Built by ApplyItemHeader and possibly wrapped or extended by RefreshHeader.
        /// OnShowLinkClicked embeds it in the chat link, so it must still hold the header when that
        /// handler runs.
        /// </summary>
        public string Title { get; private set; }

        public Color TextColor { get; private set; }

        /// <summary>
        /// Empty for IsOne items. For other items shown as ItemInfo, equippack, mail, auction or
        /// template tips, ApplyItemHeader sets it to the item's DisplayName.
        /// </summary>
        public string Subtitle { get; private set; }

        /// <summary>
        /// True only for CharEquipInfo tips. RefreshHeader resets it to false on every refresh.
        /// </summary>
        public bool IsPinned { get; private set; }

        public Game.UI.UICommon.IXUIListItem CurrentItem {
            get { return _xli_Data; }
        }

        /// <summary>
        /// Header text for the compared piece, written only by PrepareCompare. RefreshHeader does
        /// not reset it; only ClearData does, so it keeps the last comparison's text until the tip
        /// hides.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Reset to false on each refresh. ApplyItemHeader sets it from the category's IsZero for
        /// IsOne items. For ItemInfo, mail, auction, equippack and InitEquipInfo tips,
        /// RefreshHeader then overwrites it with whether a comparison was prepared and is
        /// available.
        /// </summary>
        public bool IsOpen { get; private set; }

        public bool IsCompareAvailable {
            get {
                // && binds tighter than ||, so this holds when the property and bag dialogs are
                // open without the auction dialog, or when DlgSeePlayer or DlgAuctionBuy is
                // visible by itself. Example: property, bag and auction all visible gives false
                // unless DlgSeePlayer or DlgAuctionBuy is also visible. Either way, a comparison
                // target must already be stored.
                if (DlgBaseProperty.singleton.IsVisible() && DlgBag.singleton.IsVisible() && !DlgAuction.singleton.IsVisible() || (DlgSeePlayer.singleton.IsVisible() || DlgAuctionBuy.singleton.IsVisible())) {
                    if (null == _o_Data1) {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// SetListItem sets it to true. SetListItemCompact, SetTarget and SetData set it to false,
        /// and SetTypedData copies its b_show_func_btn argument.
        /// </summary>
        public bool IsDirty { get; private set; }

        /// <summary>
        /// Resets the appenders, list item and header text. It leaves the type code, payload,
        /// comparison target, Mode, Owner and Target untouched. The message-box callbacks depend on
        /// the payload surviving the hide that follows their button click.
        /// </summary>
        void ClearData() {
            _xli_Data = null;
            _dtp_Appends = null;
            _dtp_AppendButtons = null;
            Title = string.Empty;
            TextColor = UnityEngine.Color.white;
            Subtitle = string.Empty;
            Description = string.Empty;
        }

        /// <summary>
        /// 显示特定类型的TIP
        /// </summary>
        public bool Bind(Game.UI.UICommon.IXUIListItem listitem, AppendTips t, AppendButtons bt) {
            // The appenders are stored before SetListItem shows the tip. Bind returns true even
            // when listitem is null and SetListItem rejects it, and the appenders are stored in
            // that case too.
            _dtp_Appends = t;
            _dtp_AppendButtons = bt;
            this.SetListItem(listitem);
            return true;
        }

        /// <summary>
        /// 显示特定类型的TIP
        /// </summary>
		public bool SetListItem(Game.UI.UICommon.IXUIListItem data) {
			// A null item leaves the current tip and its visibility unchanged.
			if(null == data)
				return false;
            Mode = TipMode.Item;
            _xli_Data = data;
            _dt_Type = data.DataType;
            _o_Data = data.Data;
            // Clears any earlier comparison target so it cannot carry over. RefreshHeader fills it
            // again when this type supports comparison.
            _o_Data1 = null;
            IsDirty = true;
            // A data type of 0 hides the tip instead of showing it. Any other value refreshes the
            // header and shows the dialog, including types RefreshHeader has no case for.
            this.ShowTip((0 != _dt_Type) ? true : false);
			
			return true;
		}

        /// <summary>
        /// 显示特定类型的TIP
        /// </summary>
        public bool SetListItemCompact(Game.UI.UICommon.IXUIListItem data) {
            // Same as SetListItem, except that IsDirty ends up false.
            if (null == data)
                return false;
            Mode = TipMode.Item;
            _xli_Data = data;
            _dt_Type = data.DataType;
            _o_Data = data.Data;
            _o_Data1 = null;
            IsDirty = false;
            this.ShowTip((0 != _dt_Type) ? true : false);
            return true;
        }

        /// <summary>
        /// 显示特定类型的TIP
        /// </summary>
        public void SetTarget(int dt_type_t, object o_data, UnityEngine.GameObject go_tm, UnityEngine.Vector2 tm_Sca, UnityEngine.Vector2 tm_Pos) {
            // Without a target object the call is ignored and the previous tip state stays.
            if (null == go_tm) {
                return;
            }
            Mode = TipMode.Slot;
            this._dt_Type = dt_type_t;
            this._o_Data = o_data;
            this._o_Data1 = null;
            this.IsDirty = false;
            this.Target = go_tm;
            this.Position = tm_Pos;
            this.Size = tm_Sca;
            this.ShowTip((0 != _dt_Type) ? true : false);
        }

        /// <summary>
        /// 显示特定类型的TIP
        /// </summary>
        public void SetData(int dt_type_t, object o_data) {
            // Only works after SetTarget has supplied a target. It reuses that target together
            // with its stored Position and Size, and swaps in new data.
            if (null == this.Target) {
                return;
            }
            Mode = TipMode.Slot;
            this._dt_Type = dt_type_t;
            this._o_Data = o_data;
            this._o_Data1 = null;
            this.IsDirty = false;
            this.ShowTip((0 != _dt_Type) ? true : false);
        }

        /// <summary>
        /// 显示特定类型的TIP(要先给推送框的数据赋值，要不然推送框数据是空的)
        /// </summary>
        /// <param name="dt_type_t"></param>
        /// <param name="o_data"></param>
        public void SetTypedData(Game.UI.UICommon.enumDataType dt_type_t, object o_data, Game.UI.UICommon.IXUIObject dlg) {
            // Forwards with b_show_func_btn false, so IsDirty ends up false.
            this.SetTypedData(dt_type_t, o_data, dlg, false);
        }

        public void SetTypedData(Game.UI.UICommon.enumDataType dt_type_t, object o_data, Game.UI.UICommon.IXUIObject dlg, bool b_show_func_btn) {
            Mode = TipMode.None;
            // The list item is cleared, so custom appenders and DlgEquipSoul.TryAssignItem receive
            // null for tips opened this way.
            _xli_Data = null;
            this._dt_Type = (int)dt_type_t;
            this._o_Data = o_data;
            this.Owner = dlg;
            this._o_Data1 = null;
            this.IsDirty = b_show_func_btn;
            this.ShowTip((0 != _dt_Type) ? true : false);
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bIsVisible"></param>
		public void ShowTip(bool bIsVisible) {
			// Hiding when the tip is already hidden does nothing, so ClearData runs once per shown
			// tip.
			if (!bIsVisible) {
				if (true == this._mb_Visibled) {
					this._mb_Visibled = false;
                    ClearData();
					
					DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetVisible(false);
					return;
				}
			} else {
				// Showing always rebuilds the header, even when the tip is already visible. A Set
				// call on an open tip therefore redraws it in place.
				this._mb_Visibled = true;

				// The header is rebuilt before the dialog is made visible, so Title, IsOpen,
				// Description and the comparison target are already set when it appears. The
				// result of RefreshHeader is ignored, and the dialog is shown even when the
				// payload did not match its type.
				this.RefreshHeader();

				DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetVisible(true);
				return;
			}
		}

        /// <summary>
        /// Turns the stored payload into header state. It returns false only when the payload is
        /// missing or of the wrong type for its code. In every other case it returns true, even for
        /// codes it does not handle.
        /// </summary>
        private bool RefreshHeader() {
            this.IsPinned = false;
            this.IsOpen = false;

            // Payload types by code: templateInfo carries an ItemData; ItemInfo, mail and the
            // auction types carry an EquipItem; equippack carries a boxed long item id;
            // CharEquipInfo and InitEquipInfo carry an SCharEquipData; Achievement carries a
            // TextPair; GuildStoreBuyInfo carries an Offer.
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.templateInfo:
                    {
                        // Template tips only get the item header. A null ItemData makes
                        // ApplyItemHeader return without touching Title.
                        global::Catalog.ItemData GD = this._o_Data as global::Catalog.ItemData;
                        this.ApplyItemHeader(GD);
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.ItemInfo:
                case (int)Game.UI.UICommon.enumDataType.mail:
                case (int)Game.UI.UICommon.enumDataType.auction_client:
                case (int)Game.UI.UICommon.enumDataType.auction:
                    {
                        EquipItem tmP = this._o_Data as EquipItem;//格子类
                        if (null == tmP) {
                            return false;
                        }

                        global::Catalog.ItemData tm = global::Catalog.ItemManager.Instance().Find(tmP.Entry.ItemId);
                        this.ApplyItemHeader(tm);
                        // A complete gem set wraps the title built so far in a new format that
                        // also carries the item name and a localized text. The earlier title is
                        // passed as the third argument, so ApplyItemHeader must run first.
                        if (this.IsGemSetComplete(tmP)) {
                            this.Title = string.Format(StringTable.CachedString3317(), AttributeFormatter.GetItemName(tm), NetworkManager.GetInstance().GetText(StringTable.CachedString3318()), this.Title);
                        }

                        // PrepareCompare is always called first, and it may store a target and
                        // Description even when the visibility check then fails. It only succeeds
                        // for ItemInfo among these four codes, so mail and auction tips always end
                        // with IsOpen false.
                        this.IsOpen = this.PrepareCompare() && this.IsCompareAvailable;
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.equippack:
                    {
                        // The payload must be a boxed long here for the unboxing cast to succeed.
                        // The item is then searched for across the bags.
                        EquipItem tmP = PlayerData2.Instance().FindItemInAnyBag((long)this._o_Data);
                        if (null == tmP) {
                            return false;
                        }

                        global::Catalog.ItemData tm = global::Catalog.ItemManager.Instance().Find(tmP.Entry.ItemId);
                        this.ApplyItemHeader(tm);
                        if (this.IsGemSetComplete(tmP)) {
                            this.Title = string.Format(StringTable.CachedString3317(), AttributeFormatter.GetItemName(tm), NetworkManager.GetInstance().GetText(StringTable.CachedString3318()), this.Title);
                        }

                        // The code here is equippack, so PrepareCompare returns false and IsOpen
                        // is always false for these tips.
                        this.IsOpen = this.PrepareCompare() && this.IsCompareAvailable;
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo: {
                        Game.UI.SCharEquipData sCar = this._o_Data as Game.UI.SCharEquipData;
                        if (null == sCar) {
                            return false;
                        }
                        global::Catalog.ItemData tm = global::Catalog.ItemManager.Instance().Find(sCar.CharEquipData.cacheData.Entry.ItemId);
                        this.ApplyItemHeader(tm);
                        if (this.IsGemSetComplete(sCar.CharEquipData.cacheData)) {
                            this.Title = string.Format(StringTable.CachedString3317(), AttributeFormatter.GetItemName(tm), NetworkManager.GetInstance().GetText(StringTable.CachedString3318()), this.Title);
                        }
                        // CharEquipInfo tips are pinned and skip the comparison, so IsOpen keeps
                        // the value ApplyItemHeader gave it. ApplyItemHeader has already appended
                        // the intensify suffix before the gem-set wrap above.
                        this.IsPinned = true;
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.InitEquipInfo: {
                        Game.UI.SCharEquipData sCar = this._o_Data as Game.UI.SCharEquipData;
                        if (null == sCar) {
                            return false;
                        }
                        global::Catalog.ItemData tm = global::Catalog.ItemManager.Instance().Find(sCar.CharEquipData.cacheData.Entry.ItemId);
                        this.ApplyItemHeader(tm);
                        if (this.IsGemSetComplete(sCar.CharEquipData.cacheData)) {
                            this.Title = string.Format(StringTable.CachedString3317(), AttributeFormatter.GetItemName(tm), NetworkManager.GetInstance().GetText(StringTable.CachedString3318()), this.Title);
                        }
                        // InitEquipInfo gets its intensify suffix here, after the gem-set wrap,
                        // whereas CharEquipInfo gets it inside ApplyItemHeader, before the wrap.
                        // The two orders give different title layouts.
                        if (sCar.equipData.IntensifyId != 0) {
                            this.Title = this.Title + string.Format(StringTable.CachedString3319(), AttributeFormatter.GetItemName(tm), AttributeFormatter.GetIntensifyName(sCar.equipData.IntensifyId));
                        }
                        // The comparison for InitEquipInfo uses the piece that EquipManager
                        // reports for the same category value.
                        this.IsOpen = this.PrepareCompare() && this.IsCompareAvailable;
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.Achievement:{
                    TextPair sData = this._o_Data as TextPair;
                    // A missing or wrong payload leaves Title as it was but still returns true.
                    if (null != sData) {
                        this.Title = sData.GetTitle();
                    }
                }
                    break;
                case (int)Game.UI.UICommon.enumDataType.GuildStoreBuyInfo:
                {
                    Offer bdata = this._o_Data as Offer;
                    if (null == bdata) {
                        return false;
                    }
                    // Offers only get the item header and never a comparison, so IsOpen stays
                    // false.
                    global::Catalog.ItemData tm = global::Catalog.ItemManager.Instance().Find(bdata.Item.Entry.ItemId);
                    this.ApplyItemHeader(tm);
                }
                    break;
                default:
                    break;
            }
            return true;
        }

		/// <summary>
		/// True only when at least one gem slot is filled and every filled gem exists in ItemTable
		/// with a level that is a multiple of 5. Example: ids {0, 12} where row 12 has level 10
		/// gives true. Level 7, or an id missing from the table, gives false. Ids {0, 0} give
		/// false.
		/// </summary>
		private bool IsGemSetComplete(EquipItem _cmd) {
			if(null == _cmd) {
				return false;
			}

			EquipmentData nqlitem_param = _cmd.Extra.Payload as EquipmentData;
			if(null == nqlitem_param || null == nqlitem_param.GemIds) {
				return false;
			}
			
			// The sum of the ids only detects whether any slot is filled. Ushort ids cannot be
			// negative, so the sum is zero exactly when every slot is empty.
			int iSumGemTotal = 0;
			foreach(ushort dat in nqlitem_param.GemIds) {
				iSumGemTotal = iSumGemTotal + dat;
				if(0 != dat) {
					ItemRow _dataTm = ItemTable.GetInstance().Find((int)dat);
					if(null == _dataTm ||  0 != _dataTm.GetLevel() % 5) {
						return false;
					}
				}
			}

			if(0 == iSumGemTotal) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool ApplyItemHeader(global::Catalog.ItemData data) {
			// A null item, which happens when the id is not in ItemManager, returns false and
			// leaves Title and Subtitle unchanged. Otherwise Title is rebuilt from the name and
			// quality and Subtitle is always reset.
			if (null == data) {
				return false;
			}
			string nameControl = AttributeFormatter.GetItemName(data);
            this.Title = System.String.Format(StringTable.CachedText636(), nameControl, data.Source().GetQuality());
            this.Subtitle = string.Empty;
		
			switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.templateInfo:
                case (int)Game.UI.UICommon.enumDataType.ItemInfo:
                case (int)Game.UI.UICommon.enumDataType.equippack:
                case (int)Game.UI.UICommon.enumDataType.mail:
                case (int)Game.UI.UICommon.enumDataType.auction_client:
                case (int)Game.UI.UICommon.enumDataType.auction: {
                        // IsOne items take IsOpen from their category's IsZero flag. Other items
                        // show their DisplayName as the subtitle instead.
                        if (data.IsOne()) {
                            ItemCategory weaponData = data as ItemCategory;
                            if (null != weaponData)
                                this.IsOpen = weaponData.IsZero();
                        } else {
                            this.Subtitle = data.DisplayName();
                        }
					}
					break;
				case (int)Game.UI.UICommon.enumDataType.CharEquipInfo: {
						if (data.IsOne()) {
							ItemCategory weaponData = data as ItemCategory;
                            if (null != weaponData) {
                                this.IsOpen = weaponData.IsZero();//刷新待选列表时的Tip
                                Game.UI.SCharEquipData tCharEquipData = this._o_Data as Game.UI.SCharEquipData;
                                // This reads the payload as SCharEquipData, which the
                                // CharEquipInfo code always carries. A non-zero intensify id
                                // appends the intensify name to Title.
                                if (tCharEquipData.equipData.IntensifyId != 0) {
                                    this.Title = this.Title + string.Format(StringTable.CachedString3319(), nameControl, AttributeFormatter.GetIntensifyName(tCharEquipData.equipData.IntensifyId));
                                }
                            }
						}
					}
					break;
			}
			return true;
		}

        /// <summary>
        /// 追加Tips信息
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        public bool BuildButtons(System.Action<string> act) {
            // Emits body text lines through act. The built-in lines for the current type come
            // first, then any lines from the custom appender. Always returns true.
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.templateInfo:
                    this.AppendTemplateTips(act);
                    break;
                case (int)Game.UI.UICommon.enumDataType.ItemInfo:
                case (int)Game.UI.UICommon.enumDataType.mail:
                case (int)Game.UI.UICommon.enumDataType.auction_client:
                case (int)Game.UI.UICommon.enumDataType.auction:
                    this.AppendItemTips(act);
                    break;
                case (int)Game.UI.UICommon.enumDataType.equippack:
                    this.AppendUidItemTips(act);
                    break;
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo:
                case (int)Game.UI.UICommon.enumDataType.InitEquipInfo:
                    this.AppendEquipTips(act);
                    break;
                case (int)Game.UI.UICommon.enumDataType.FriendPack:
                    this.AppendFriendTips(act);
                    break;
				case (int)Game.UI.UICommon.enumDataType.Achievement: {
					this.AppendAchievementTips(act);
				}
					break;
				case (int)Game.UI.UICommon.enumDataType.GuildStoreBuyInfo: {
                    this.AppendOfferTips(act);
                }
                    break;
                default:
                    break;
            }

            // The custom appender runs for every type, including types with no built-in lines, and
            // its lines come last. When it returns false, its list is ignored.
            if (null != this._dtp_Appends) {
                List<string> ls_stringRet = null;
                if (this._dtp_Appends(this._xli_Data, out ls_stringRet)) {
                    foreach (string tmString in ls_stringRet) {
                        act(tmString);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the equipped piece sharing the viewed item's category and stores it as the
        /// comparison target. It also writes the piece's name, a gem-set text when its gems are
        /// complete, and its quality into Description. Only ItemInfo and InitEquipInfo tips can
        /// succeed; any other type or failed lookup returns false and leaves _o_Data1 unchanged.
        /// </summary>
        private bool PrepareCompare() {
            //如果是背包类型的Tip
            if (this._dt_Type == (int)Game.UI.UICommon.enumDataType.ItemInfo && null != this._o_Data) {
                EquipItem tmBases = this._o_Data as EquipItem;
                if (null == tmBases) {
                    return false;
                }
                global::Catalog.ItemData tm = global::Catalog.ItemManager.Instance().Find(tmBases.Entry.ItemId);
                // Only IsOne items have a category to compare, so other items return false.
                if (null == tm || !tm.IsOne()) {
                    return false;
                }
                ItemCategory category = global::Catalog.ItemManager.Instance().FindPlan(tm.Source().GetItemId());
                if (null == category) {
                    return false;
                }
                EquipItemInfo equipInfo = EquipManager.GetInstance().GetEquipInfo(category.Value);
                if (null == equipInfo || null == equipInfo.cacheData) {
                    return false;
                }
                global::Catalog.ItemData equipped = global::Catalog.ItemManager.Instance().Find(equipInfo.cacheData.Entry.ItemId);
                string bindText = string.Empty;
                if (this.IsGemSetComplete(equipInfo.cacheData)) {
                    bindText = NetworkManager.GetInstance().GetText(StringTable.CachedString3318());
                }
                // Unlike the title wrap in RefreshHeader, the third argument here is the equipped
                // item's quality rather than an earlier text.
                this.Description = string.Format(StringTable.CachedString3317(), AttributeFormatter.GetItemName(equipped), bindText, equipped.Source().GetQuality());
                this._o_Data1 = equipInfo;
                return true;
            }
            //如果是装备类型的Tip
            if (this._dt_Type == (int)Game.UI.UICommon.enumDataType.InitEquipInfo && null != this._o_Data) {
                Game.UI.SCharEquipData sCar = this._o_Data as Game.UI.SCharEquipData;
                if (null == sCar) {
                    return false;
                }
                // InitEquipInfo looks up the category directly by the payload's item id, while
                // ItemInfo goes through the template's GetItemId.
                ItemCategory category = global::Catalog.ItemManager.Instance().FindPlan((int)sCar.CharEquipData.cacheData.Entry.ItemId);
                if (null == category) {
                    return false;
                }
                EquipItemInfo equipInfo = EquipManager.GetInstance().GetEquipInfo(category.Value);
                if (null == equipInfo || null == equipInfo.cacheData) {
                    return false;
                }
                global::Catalog.ItemData equipped = global::Catalog.ItemManager.Instance().Find(equipInfo.cacheData.Entry.ItemId);
                string bindText = string.Empty;
                if (this.IsGemSetComplete(equipInfo.cacheData)) {
                    bindText = NetworkManager.GetInstance().GetText(StringTable.CachedString3318());
                }
                string itemName = AttributeFormatter.GetItemName(equipped);
                this.Description = string.Format(StringTable.CachedString3317(), itemName, bindText, equipped.Source().GetQuality());
                // InitEquipInfo also appends the intensify name of the slot that EquipManager
                // reports for the same category value.
                EquipSlot slot = EquipManager.GetInstance().GetEquipSlot(category.Value);
                if (null != slot && 0 != slot.IntensifyId) {
                    this.Description = this.Description + string.Format(StringTable.CachedString3319(), itemName, AttributeFormatter.GetIntensifyName(slot.IntensifyId));
                }
                this._o_Data1 = equipInfo;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the comparison panel body for the stored target. It re-derives the target's
        /// category and asks EquipManager again for the piece in that category. That piece is used
        /// for the requirement and skill lines, while the stored target is used for gems.
        /// Requirement lines go to the dialog's SetBody with isCompare true, so they carry no score
        /// difference. Returns false when there is no target or its item is unknown.
        /// </summary>
        public bool BuildCompareTips(System.Action<string> act) {
            EquipItemInfo compareInfo = this._o_Data1 as EquipItemInfo;
            if (null == compareInfo || null == compareInfo.cacheData) {
                return false;
            }
            global::Catalog.ItemData tmItem = global::Catalog.ItemManager.Instance().Find(compareInfo.cacheData.Entry.ItemId);
            if (null == tmItem) {
                return false;
            }
            if (tmItem.IsOne()) {
                ItemCategory category = global::Catalog.ItemManager.Instance().FindPlan(tmItem.Source().GetItemId());
                if (null == category) {
                    return false;
                }
                EquipItemInfo equipInfo = EquipManager.GetInstance().GetEquipInfo(category.Value);
                if (null != equipInfo && null != equipInfo.cacheData) {
                    this.AppendRequirements(equipInfo.cacheData, DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetBody, true);
                    this.AppendProperties(category, act);
                    this.AppendGems(compareInfo.cacheData, act, false);
                    this.AppendSpecialProperties(category, act);
                    this.AppendLimits(category, act);
                    this.AppendSkillRequirement(equipInfo.cacheData, act, true);
                    // For categories that CanShowIntensify accepts, this pass calls Hide on the
                    // tip dialog. AppendEquipTips calls Show for the same test.
                    if (this.CanShowIntensify(category)) {
                        DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.Hide();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Offer tips start with seller and price lines, then follow the same order as
        /// AppendItemTips. Requirement lines go to the dialog's SetTitle rather than to act.
        /// </summary>
        private bool AppendOfferTips(System.Action<string> act) {
            Offer bdata = this._o_Data as Offer;
            if (null == bdata) {
                return false;
            }
            EquipItem tmP = bdata.Item;
            if (null == tmP) {
                return false;
            }
            global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find(bdata.Item.Entry.ItemId);
            if (null == _info) {
                return false;
            }
            act(string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString3320()), bdata.Seller));
            act(string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString3321()), bdata.Price.ToString()));
            this.AppendRequirements(tmP, DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetTitle, false);
            this.AppendUsage(_info, act);
            this.AppendItemGems(tmP, act);
            this.AppendSpecialProperties(_info, act);
            this.AppendLimits(_info, act);
            this.AppendLastUseTime(tmP, act);
            this.AppendSkillRequirement(tmP, act, false);
            return true;
        }

        /// <summary>
        /// Template tips have no item instance, so only table data is shown: level limit, usage,
        /// special properties and limits. There are no gems, bind state, score or last-use time.
        /// </summary>
        private bool AppendTemplateTips(System.Action<string> act) {
            global::Catalog.ItemData _info = this._o_Data as global::Catalog.ItemData;
            if (null == _info) {
                return false;
            }
            this.AppendLevelLimit(_info, act);
            this.AppendUsage(_info, act);
            this.AppendSpecialProperties(_info, act);
            this.AppendLimits(_info, act);
            return true;
        }

        /// <summary>
        /// Fixed order for bag, mail and auction items. Requirements use isCompare false, so the
        /// score line includes the difference against any stored comparison target.
        /// </summary>
        private bool AppendItemTips(System.Action<string> act) {
            EquipItem tmP = this._o_Data as EquipItem;
            if (null == tmP) {
                return false;
            }
            global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find(tmP.Entry.ItemId);
            if (null == _info) {
                return false;
            }
            this.AppendRequirements(tmP, DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetTitle, false);
            this.AppendUsage(_info, act);
            this.AppendItemGems(tmP, act);
            this.AppendSpecialProperties(_info, act);
            this.AppendLimits(_info, act);
            this.AppendLastUseTime(tmP, act);
            this.AppendSkillRequirement(tmP, act, false);
            return true;
        }

        /// <summary>
        /// Same order as AppendItemTips, but the instance is found by the long id stored as the
        /// payload.
        /// </summary>
        private bool AppendUidItemTips(System.Action<string> act) {
            EquipItem tmP = PlayerData2.Instance().FindItemInAnyBag((long)this._o_Data);
            if (null == tmP) {
                return false;
            }
            global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find(tmP.Entry.ItemId);
            if (null == _info) {
                return false;
            }
            this.AppendRequirements(tmP, DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetTitle, false);
            this.AppendUsage(_info, act);
            this.AppendItemGems(tmP, act);
            this.AppendSpecialProperties(_info, act);
            this.AppendLimits(_info, act);
            this.AppendLastUseTime(tmP, act);
            this.AppendSkillRequirement(tmP, act, false);
            return true;
        }

        /// <summary>
        /// Equipped pieces always list their properties and gems, calling AppendGems directly
        /// without the Kind check in AppendItemGems, and they show the full skill-level table.
        /// InitEquipInfo reads the skill level through DlgSeePlayer, and CharEquipInfo reads it
        /// through EquipManager.
        /// </summary>
        private bool AppendEquipTips(System.Action<string> act) {
            Game.UI.SCharEquipData sCar = this._o_Data as Game.UI.SCharEquipData;
            if (null == sCar) {
                return false;
            }
            ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)sCar.CharEquipData.cacheData.Entry.ItemId);
            if (null == _info) {
                return false;
            }
            this.AppendRequirements(sCar.CharEquipData.cacheData, DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.SetTitle, false);
            this.AppendProperties(_info, act);
            this.AppendGems(sCar.CharEquipData.cacheData, act, true);
            this.AppendSpecialProperties(_info, act);
            this.AppendLimits(_info, act);
            this.AppendLastUseTime(sCar.CharEquipData.cacheData, act);
            if (this._dt_Type == (int)Game.UI.UICommon.enumDataType.InitEquipInfo) {
                this.AppendSkillRequirement(sCar.CharEquipData.cacheData, act, true, true);
            } else {
                this.AppendSkillRequirement(sCar.CharEquipData.cacheData, act, true);
            }
            if (this.CanShowIntensify(_info)) {
                DlgDynamicBase<DlgTipDynamic, IDlgTipDynamic>.Instance.Show();
            }
            return true;
        }

        /// <summary>
        /// Writes the bind state line, then either level, job and score lines for IsOne items or a
        /// level line for other items. Each requirement line pairs a prefix with a text, and the
        /// prefix is ResourceString199 when the player meets the requirement and CachedText620 when
        /// not. Returns false if the item or its category is unknown.
        /// </summary>
        private bool AppendRequirements(EquipItem _cmd, System.Action<string> t, bool isCompare) {
            if (null == _cmd) {
                return false;
            }
            global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find((int)_cmd.Entry.ItemId);
            if (null == _info) {
                return false;
            }
            int strfcta;
            // An item counts as unbound only when its template is tradable and bit value 2 of
            // BindFlags is clear. Example: BindFlags 1 on a tradable item gives strfcta 1.
            // BindFlags 3 gives 0, as does any non-tradable item.
            if (_info.Source().IsTradable()) {
                if ((_cmd.Entry.BindFlags & 2) != 0) {
                    strfcta = 0;
                } else {
                    strfcta = 1;
                }
            } else {
                strfcta = 0;
            }
            bool saveManger = (strfcta == 0 ? false : true);
            if (saveManger) {
                t(string.Format(StringTable.CachedText636(), StringTable.CachedString3322(), NetworkManager.GetInstance().GetText(StringTable.CachedString3323())));
            } else {
                t(string.Format(StringTable.CachedText636(), StringTable.CachedString3322(), NetworkManager.GetInstance().GetText(StringTable.CachedString3324())));
            }

            if (_info.IsOne()) {
                ItemCategory equipInfo = global::Catalog.ItemManager.Instance().FindPlan((int)_cmd.Entry.ItemId);
                if (null == equipInfo) {
                    return false;
                }
                string levelText = string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString3325()), equipInfo.Source().GetEquipLevel());
                // The player's level must reach the equip level, and an equal level passes.
                if (((EntityBase)Flags.GameContext.GetInstance()).GetLevel() >= equipInfo.Source().GetEquipLevel()) {
                    t(string.Format(StringTable.CachedText636(), StringTable.ResourceString199(), levelText));
                } else {
                    t(string.Format(StringTable.CachedText636(), StringTable.CachedText620(), levelText));
                }

                string jobText = string.Empty;
                // Job values 1, 2 and 3 pick a job name. Any other value leaves jobText empty, and
                // that empty text is still written with a met or unmet prefix.
                switch (equipInfo.Source().GetJob()) {
                    case 1:
                        jobText = string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString3326()), NetworkManager.GetInstance().GetText(StringTable.CachedString2307()));
                        break;
                    case 2:
                        jobText = string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString3326()), NetworkManager.GetInstance().GetText(StringTable.CachedString2308()));
                        break;
                    case 3:
                        jobText = string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString3326()), NetworkManager.GetInstance().GetText(StringTable.CachedString2309()));
                        break;
                }
                if (((EntityBase)Flags.GameContext.GetInstance()).GetJob() == equipInfo.Source().GetJob()) {
                    t(string.Format(StringTable.CachedText636(), StringTable.ResourceString199(), jobText));
                } else {
                    t(string.Format(StringTable.CachedText636(), StringTable.CachedText620(), jobText));
                }

                // The difference is taken against the stored comparison target. Example: score 120
                // against 100 gives 20 in the positive format, and 80 against 100 gives -20,
                // written as 20 in the negative format. Equal scores or no target give no
                // difference text, and isCompare true suppresses it entirely.
                int score = global::Catalog.ItemManager.Instance().ComputeScore(_cmd);
                int scoreDiff = 0;
                if (null != this._o_Data1) {
                    int compareScore = global::Catalog.ItemManager.Instance().ComputeScore((this._o_Data1 as EquipItemInfo).cacheData);
                    scoreDiff = score - compareScore;
                }
                string diffText = string.Empty;
                if (!isCompare) {
                    if (scoreDiff > 0) {
                        diffText = string.Format(StringTable.CachedString3327(), StringTable.ResourceString200(), TextLocalizer.GetInstance().GetText(StringTable.CachedString3328()), scoreDiff);
                    } else if (scoreDiff < 0) {
                        diffText = string.Format(StringTable.CachedString3329(), StringTable.CachedText620(), TextLocalizer.GetInstance().GetText(StringTable.CachedString3330()), -scoreDiff);
                    }
                }
                // The score line is always written for IsOne items, with diffText empty when there
                // is no difference to show.
                t(string.Format(StringTable.CachedString3331(), StringTable.CachedString3322(), NetworkManager.GetInstance().GetText(StringTable.CachedString3332()), score, diffText));
            } else if (_info.Source().GetRequiredLevel() > 1) {
                string nNumber = string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString3333()), _info.Source().GetRequiredLevel());
                if (((EntityBase)Flags.GameContext.GetInstance()).GetLevel() >= _info.Source().GetRequiredLevel()) {
                    t(string.Format(StringTable.CachedText636(), StringTable.ResourceString199(), nNumber));
                } else {
                    t(string.Format(StringTable.CachedText636(), StringTable.CachedText620(), nNumber));
                }
            }
            return true;
        }

        private bool AppendLevelLimit(global::Catalog.ItemData _info, System.Action<string> t) {
            // Same level line as the non-IsOne branch of AppendRequirements, for template items
            // that have no instance.
            if (_info.Source().GetRequiredLevel() > 1) {
                string nNumber = string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString3333()), _info.Source().GetRequiredLevel());
                if (((EntityBase)Flags.GameContext.GetInstance()).GetLevel() >= _info.Source().GetRequiredLevel()) {
                    t(string.Format(StringTable.CachedText636(), StringTable.ResourceString199(), nNumber));
                } else {
                    t(string.Format(StringTable.CachedText636(), StringTable.CachedText620(), nNumber));
                }
            }

            return true;
        }

        private bool AppendUsage(global::Catalog.ItemData _info, System.Action<string> t) {
            // Value 1 items list their properties here and their use-limit text later in
            // AppendLimits. All other items show the use-limit text here and not in AppendLimits,
            // so it appears exactly once either way.
            byte tmByte = _info.Value();
            if (tmByte == (byte)1) {
                this.AppendProperties(_info, t);
            } else {
                t(_info.Source().GetUseLimitText());
            }

            return true;
        }

        private bool AppendItemGems(EquipItem _cmd, System.Action<string> t) {
            // Gem lines are only written when the instance's extra data Kind is 1.
            byte tmByte = _cmd.Extra.Kind;
            if (tmByte == (byte)1) {
                this.AppendGems(_cmd, t, false);
            }
            return true;
        }

        /// <summary>
        /// 追加物品属性
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool AppendProperties(global::Catalog.ItemData _info, System.Action<string> t) {
            // Only ItemCategory items have properties. Anything else writes nothing and still
            // returns true.
            ItemCategory equipData = _info as ItemCategory;
            if (null != equipData) {
                string strAllProperty = string.Empty;

                //力量
                if (equipData.Source().GetStrength() > 0) {
                    strAllProperty = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrName(AttrType.Strength), equipData.Source().GetStrength());
                    t(strAllProperty);
                }
                //耐力
                if (equipData.Source().GetStamina() > 0) {
                    strAllProperty = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrName(AttrType.Stamina), equipData.Source().GetStamina());
                    t(strAllProperty);
                }
                //敏捷
                if (equipData.Source().GetAgility() > 0) {
                    strAllProperty = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrName(AttrType.Agility), equipData.Source().GetAgility());
                    t(strAllProperty);
                }
                //智力
                if (equipData.Source().GetIntelligence() > 0) {
                    strAllProperty = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrName(AttrType.Intelligence), equipData.Source().GetIntelligence());
                    t(strAllProperty);
                }
                //精神
                if (equipData.Source().GetSpirit() > 0) {
                    strAllProperty = string.Format(StringTable.ResourceString192(), AttributeFormatter.GetAttrName(AttrType.Spirit), equipData.Source().GetSpirit());
                    t(strAllProperty);
                }

                // Generic attributes are paired by index up to the shorter of the key and value
                // lists. The key equal to GetString1062 is skipped because AppendSpecialProperties
                // renders it, and non-positive values are skipped too.
                for (int i = 0; i < equipData.Source().GetAttrKeys().Count && i < equipData.Source().GetAttrValues().Count; i++) {
                    if (equipData.Source().GetAttrKeys()[i] == StringTable.GetString1062())
                        continue;
                    if (equipData.Source().GetAttrValues()[i] > 0) {
                        string txtSuffix = string.Empty;
                        float SValue = equipData.Source().GetAttrValues()[i];
                        txtSuffix = SValue.ToString();

                        string nameStr = AttributeFormatter.GetAttributeName(equipData.Source().GetAttrKeys()[i]);
                        // FormatValue may change SValue in place, but only percent keys show the
                        // changed value. Other keys keep the raw text set above; for example, a
                        // raw 5 on a non-percent key prints 5 whatever FormatValue does.
                        AttributeFormatter.FormatValue(equipData.Source().GetAttrKeys()[i], ref SValue);

                        if (AttributeFormatter.IsPercent(equipData.Source().GetAttrKeys()[i])) {
                            txtSuffix = string.Format(StringTable.ResourceString191(), SValue);
                        }
                        strAllProperty = string.Format(StringTable.CachedString3334(), StringTable.CachedText640(), nameStr, txtSuffix);
                        t(strAllProperty);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one line per filled gem slot whose id exists in ItemTable, and skips unknown ids
        /// silently. Gems whose level is a multiple of 5 use the format with an extra localized
        /// text. Other gems get ResourceString200 when the item's category is bound and
        /// ResourceString201 otherwise, including when the category lookup fails.
        /// </summary>
        private bool AppendGems(EquipItem _cmd, System.Action<string> t, bool withIntensify) {
            EquipmentData gemData = _cmd.Extra.Payload as EquipmentData;
            ItemCategory equipInfo = global::Catalog.ItemManager.Instance().FindPlan((int)_cmd.Entry.ItemId);
            if (null != gemData && null != gemData.GemIds) {
                string strAllProperty = string.Empty;
                foreach (ushort dat in gemData.GemIds) {
                    if (0 != dat) {
                        ItemRow _dataTm = ItemTable.GetInstance().Find((int)dat);
                        if (null != _dataTm) {
                            if (_dataTm.GetLevel() % 5 == 0) {
                                strAllProperty = string.Format(StringTable.CachedString3335(), StringTable.ResourceString202(), _dataTm.GetName(), _dataTm.GetEffect(), NetworkManager.GetInstance().GetText(StringTable.CachedString3336()));
                            } else if (null != equipInfo && equipInfo.Source().IsBound()) {
                                strAllProperty = string.Format(StringTable.CachedString3337(), StringTable.ResourceString200(), _dataTm.GetName(), _dataTm.GetEffect());
                            } else {
                                strAllProperty = string.Format(StringTable.CachedString3337(), StringTable.ResourceString201(), _dataTm.GetName(), _dataTm.GetEffect());
                            }
                            t(strAllProperty);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 追加物品特殊属性名称
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool AppendSpecialProperties(global::Catalog.ItemData _info, System.Action<string> t) {
            // Only the attribute keyed by GetString1062 produces a line. Its value becomes a
            // GridCoordinates record whose data text is shown, and a null item or non-category
            // item returns false.
            if (null == _info) {
                return false;
            }
            ItemCategory equipData = _info as ItemCategory;
            if (null == equipData) {
                return false;
            }
            string strAllProperty = string.Empty;
            for (int i = 0; i < equipData.Source().GetAttrKeys().Count && i < equipData.Source().GetAttrValues().Count; i++) {
                if (equipData.Source().GetAttrValues()[i] > 0) {
                    string txtSuffix = string.Empty;
                    float SValue = equipData.Source().GetAttrValues()[i];
                    string strKey = equipData.Source().GetAttrKeys()[i];
                    //特殊属性是否显示
                    if (null != strKey && strKey == StringTable.GetString1062()) {
                        // The float value is truncated to an int, so 3.7 calls Create(3, 1). Other
                        // keys, non-positive values or a null record leave txtSuffix empty and
                        // write nothing.
                        int pitemHole = (int)SValue;
                        GridCoordinates _record = CoordinateFactory.GetInstance().Create(pitemHole, 1);
                        if (null != _record) {
                            txtSuffix = _record.GetData().GetText();
                        }
                    }
                    if (txtSuffix != string.Empty) {
                        strAllProperty = string.Format(StringTable.CachedText636(), StringTable.ResourceString200(), txtSuffix);
                        t(strAllProperty);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 追加物品的限制值
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool AppendLimits(global::Catalog.ItemData _info, System.Action<string> t) {
            string strAllProperty;
            // Writes the use-limit text for Value 1 items, whose properties AppendUsage wrote
            // instead. Items that are not tradable also get a fixed localized line.
            byte tmByte = _info.Value();
            if (tmByte == (byte)1) {
                t(_info.Source().GetUseLimitText());
            }

            strAllProperty = string.Empty;
            if (!_info.Source().IsTradable()) {
                strAllProperty = TextLocalizer.GetInstance().GetText(StringTable.CachedString3338());
                t(strAllProperty);
            }

            return true;
        }

        /// <summary>
        /// Forwards with other_player_belongings false, so skill levels come from EquipManager.
        /// </summary>
        private bool AppendSkillRequirement(EquipItem _cmd, System.Action<string> t, bool show_in_guild_storage) {
            return AppendSkillRequirement(_cmd, t, show_in_guild_storage, false);
        }
        /// <summary>
        /// Returns false with no output when the item has no category or its skill id is not in
        /// SkillRegistry. With show_in_guild_storage true, it writes the skill name with its
        /// current and maximum level, then one line per skill-level row. Otherwise only the skill
        /// name line is written.
        /// </summary>
        private bool AppendSkillRequirement(EquipItem _cmd, System.Action<string> t, bool show_in_guild_storage, bool other_player_belongings) {
            if (null == _cmd) {
                return false;
            }

            ItemCategory info = global::Catalog.ItemManager.Instance().FindPlan((int)_cmd.Entry.ItemId);
            if (null == info) {
                return false;
            }
            SkillInfo tmEquipType = SkillRegistry.GetInstance().Find(info.Source().GetSkillId());
            if (null == tmEquipType) {
                return false;
            }

            if (show_in_guild_storage) {
                int num = 0;
                if (other_player_belongings) {
                    num = DlgSeePlayer.singleton.OpenForPlayer(info.Source().GetSkillId());
                } else {
                    num = EquipManager.GetInstance().GetSkillLevel(info.Source().GetSkillId());
                }
                t(string.Format(StringTable.CachedString3339(), new System.Object[] { StringTable.ResourceString200(), tmEquipType.GetName(), num, tmEquipType.GetMaxLevel() }));
                List<SkillLevel> vipValues = SkillLevelRegistry.GetInstance().FindLevels(info.Source().GetSkillId());
                foreach (SkillLevel vipData in vipValues) {
                    float valueTmp = vipData.GetValue();
                    string valueString = vipData.GetValue().ToString();
                    // Same percent handling as AppendProperties: the value changed by FormatValue
                    // is shown only for percent keys.
                    AttributeFormatter.FormatValue(vipData.GetKey(), ref valueTmp);
                    if (AttributeFormatter.IsPercent(vipData.GetKey())) {
                        valueString = string.Format(StringTable.ResourceString191(), valueTmp);
                    }
                    // A row counts as reached when the current level is at least its required
                    // level. Example: level 3 marks rows requiring 1 to 3 with ResourceString200
                    // and rows requiring 4 or more with CachedString3242.
                    if (num >= vipData.GetRequiredLevel()) {
                        t(string.Format(StringTable.CachedString3340(), StringTable.ResourceString200(), AttributeFormatter.GetAttributeName(vipData.GetKey()), valueString));
                    } else {
                        t(string.Format(StringTable.CachedString3340(), StringTable.CachedString3242(), AttributeFormatter.GetAttributeName(vipData.GetKey()), valueString));
                    }
                }
            } else {
                t(string.Format(StringTable.CachedString3250(), StringTable.ResourceString200(), tmEquipType.GetName()));
            }

            return true;
        }

        /// <summary>
        /// 追加物品的最近使用时间
        /// </summary>
        /// <param name="_cmd"></param>
        /// <param name="t"></param>
        private void AppendLastUseTime(EquipItem _cmd, System.Action<string> t) {
            // LastUseTime is read as seconds after the epoch built below, and zero means never
            // used, so nothing is written. Example: 90 means one minute thirty seconds past the
            // epoch before conversion.
            if (_cmd != null && _cmd.Entry.LastUseTime > 0) {
                DateTime date;

                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified);
                DateTime dt = startTime.AddSeconds(_cmd.Entry.LastUseTime);
                // ToLocalTime treats the Unspecified kind as UTC, so the year-to-minute fields are
                // in the player's local time.
                date = dt.ToLocalTime();
                string str = string.Format(TextLocalizer.GetInstance().GetText(StringTable.CachedString3341()), date.Year, date.Month, date.Day, date.Hour, date.Minute);
                t(string.Format(StringTable.CachedText636(), StringTable.ResourceString200(), str));
            }
        }

		private bool AppendFriendTips(System.Action<string> t) {
			return false;
		}

        /// <summary>
        /// 成就的描述追加器
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
		private bool AppendAchievementTips(System.Action<string> act) {
			// Writes one line only when the TextPair has exactly two values. Any other count
			// writes nothing but still returns true.
			if(null == this._o_Data) {
				return false;
			}
			TextPair tmMethod = this._o_Data as TextPair;
			if(null == tmMethod) {
			   return false;
			}

			if(tmMethod.GetValues().Count == 2) {
				act(string.Format(StringTable.CachedString3342(), tmMethod.GetValues()[0], tmMethod.GetValues()[1]));
			}

			return true;
		}

        /// <summary>
        /// 追加跳转按钮面板
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        public bool BuildButtons(System.Action<TipEntry> act) {
            // A custom button appender, when present, replaces every built-in button. The method
            // returns true even if the appender produced none or returned false.
            if (this._dtp_AppendButtons != null) {
                List<TipEntry> data = null;
                if (this._dtp_AppendButtons(this._xli_Data, out data)) {
                    foreach (TipEntry tmData in data) {
                        act(tmData);
                    }
                }
                return true;
            }

            // Built-in buttons exist only for item, offer and CharEquipInfo codes. InitEquipInfo,
            // templates and every other code get none.
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.ItemInfo:
                case (int)Game.UI.UICommon.enumDataType.mail:
                case (int)Game.UI.UICommon.enumDataType.auction_client:
                case (int)Game.UI.UICommon.enumDataType.auction:
                    return this.AppendItemButtons(act);
                case (int)Game.UI.UICommon.enumDataType.GuildStoreBuyInfo:
                    return this.AppendOfferButtons(act);
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo:
                    return this.AppendEquipButtons(act);
                case (int)Game.UI.UICommon.enumDataType.templateInfo:
                default:
                    return false;
            }			
        }

        private bool AppendOfferButtons(System.Action<TipEntry> act) {
            // Buttons only appear while DlgGuildStorehouse is visible, and repurchase also needs
            // GuildBattleManager to allow it. One TipEntry variable is reused, so each act call
            // sees only the label and callback set just before it.
            Offer tmOffer = this._o_Data as Offer;
            if (null == tmOffer) {
                return false;
            }
            global::Catalog.ItemData info = global::Catalog.ItemManager.Instance().Find(tmOffer.Item.Entry.ItemId);
            if (null == info) {
                return false;
            }
            TipEntry fs = new TipEntry();
            if (DlgGuildStorehouse.singleton.IsVisible() && this._dt_Type == (int)Game.UI.UICommon.enumDataType.GuildStoreBuyInfo) {
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3343());
                fs.callbackUI = this.OnGuildBuyClicked;
                act(fs);
                if (GuildBattleManager.GetInstance().CanRepurchase()) {
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3344());
                    fs.callbackUI = this.OnRepurchaseClicked;
                    act(fs);
                }
            }

            return true;
        }
        /// <summary>
        /// The first matching context decides the buttons: auction shortcut confirm and cancel,
        /// nothing with mail list and bag open, storage take-out, a single use for auction_client,
        /// auction sell and query, and capsule take-out. Storage deposit and guild sell add a
        /// button and fall through. Early exits return true, the full list returns false.
        /// </summary>
        private bool AppendItemButtons(System.Action<TipEntry> act) {
            EquipItem _dataTm = this._o_Data as EquipItem;
            if (null == _dataTm) {
                return false;
            }
            global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find(_dataTm.Entry.ItemId);
            if (null == _info) {
                return false;
            }

            TipEntry fs = new TipEntry();
            // The auction code offers confirm and cancel for the shortcut dialog, with different
            // labels for IsOne items.
            if(this._dt_Type == (int)Game.UI.UICommon.enumDataType.auction) {
               fs.Label = _info.IsOne() ? TextLocalizer.GetInstance().GetText(StringTable.CachedString3346()) : TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
               fs.callbackUI = this.OnShortcutConfirmClicked;
               act(fs);
               fs.Label = _info.IsOne() ? TextLocalizer.GetInstance().GetText(StringTable.CachedString3348()) : TextLocalizer.GetInstance().GetText(StringTable.CachedString3347());
               fs.callbackUI = this.OnShortcutCancelClicked;
               act(fs);

               return true;
            }
           
            // With both the mail list and the bag open, bag items get no buttons at all.
            if(DlgMailList.singleton.IsVisible() && DlgBag.singleton.IsVisible() && this._dt_Type==(int)Game.UI.UICommon.enumDataType.ItemInfo) {
                return true;
            }
            if (DlgStorage.singleton.IsVisible() && this._dt_Type == (int)Game.UI.UICommon.enumDataType.mail) {//从仓库列表查看物品
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3349());
                fs.callbackUI = this.OnStoreOutClicked;
                act(fs);

                return true;
            }
            if (this._dt_Type == (int)Game.UI.UICommon.enumDataType.auction_client) {
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                fs.callbackUI = this.OnUseClicked;
                act(fs);
                return true;
            }
            if (DlgAuction.singleton.IsVisible() && DlgBag.singleton.IsVisible()) {//从拍卖列表查看物品
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3350());
                fs.callbackUI = this.OnAuctionSellClicked;
                act(fs);
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3351());
                fs.callbackUI = this.OnAuctionQueryClicked;
                act(fs);

                return true;
            }
            // Storage deposit and guild sell do not return, so the item's per-kind and common
            // buttons follow them.
            if (DlgStorage.singleton.IsVisible() && DlgBag.singleton.IsVisible() && this._dt_Type == (int)Game.UI.UICommon.enumDataType.ItemInfo) {//从仓库列表查看物品
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3352());
                fs.callbackUI = this.OnStoreInClicked;
                act(fs);
            }
            if (DlgGuildStorehouse.singleton.IsVisible() && DlgBag.singleton.IsVisible() && this._dt_Type == (int)Game.UI.UICommon.enumDataType.ItemInfo) {//从公会仓库列表查看物品 
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3353());
                fs.callbackUI = this.OnGuildSellClicked;
                act(fs);
            }

            //从扭蛋界面列表查看物品
            if (DlgCapsuleBag.singleton.IsVisible() && this._dt_Type == (int)Game.UI.UICommon.enumDataType.ItemInfo)
            {
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3349());
                fs.callbackUI = this.OnCapsuleOutClicked;
                act(fs);
                return true;
            }
            //给不同类型的物品追加不同的字符串
            switch (_info.Value())
            {
                case (byte)4:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3354());
                    fs.callbackUI = this.OnIntensifyClicked;
                    act(fs);
                    break;
                case (byte)5:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString2502());
                    fs.callbackUI = this.OnGemInlayClicked;
                    act(fs);
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3355());
                    fs.callbackUI = this.OnMagicBoxClicked;
                    act(fs);
                    break;
                case (byte)1:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3346());
                    fs.callbackUI = this.OnUseClicked;
                    act(fs);

                    ItemCategory epInfo = global::Catalog.ItemManager.Instance().FindPlan(_info.Source().GetItemId());
                    if (null != epInfo) {
                        // For Value 1 items, the category's Value picks one extra button.
                        // Status.Value0 to Value9 add the soul button, Value11 to Value13 the
                        // magic-box button, and anything else adds nothing.
                        switch ((Status)epInfo.Value)
                        {
                            case Status.Value0:
                            case Status.Value1:
                            case Status.Value2:
                            case Status.Value3:
                            case Status.Value4:
                            case Status.Value5:
                            case Status.Value6:
                            case Status.Value7:
                            case Status.Value8:
                            case Status.Value9:
                                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3356());
                                fs.callbackUI = this.OnEquipSoulClicked;
                                act(fs);
                                break;
                            case Status.Value11:
                            case Status.Value12:
                            case Status.Value13:
                                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3355());
                                fs.callbackUI = this.OnMagicBoxClicked;
                                act(fs);
                                break;
                        }
                    }
                    break;
                case (byte)3:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnUseClicked;
                    act(fs);
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3357());
                    fs.callbackUI = this.OnRestoreClicked;
                    act(fs);
                    break;
                case (byte)0:
                case (byte)2:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnUseClicked;
                    act(fs);
                    break;
                case (byte)8:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnVipClicked;
                    act(fs);
                    break;
                case (byte)7:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnUseClicked;
                    act(fs);
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3355());
                    fs.callbackUI = this.OnMagicBoxClicked;
                    act(fs);
                    break;
                case (byte)6:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnPetItemClicked;
                    act(fs);
                    break;
                case (byte)9:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnPetSkillClicked;
                    act(fs);
                    break;
                case (byte)10:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3345());
                    fs.callbackUI = this.OnUseClicked;
                    act(fs);
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3358());
                    fs.callbackUI = this.OnPetStarClicked;
                    act(fs);
                    break;
            }

            // Every kind except 2 can be sold. The link button is always added, the shop button
            // only with a positive shop id, and the protection button only when the template has
            // protection.
            if(_info.Value() != (byte)2) {
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3359());
                fs.callbackUI = this.OnSellClicked;
                act(fs);
            }
            fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3360());
            fs.callbackUI = this.OnShowLinkClicked;
            act(fs);
            if (_info.Source().GetShopId()>0) {
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3361());
                fs.callbackUI = this.OnOfficialShopClicked;
                act(fs);
            }
            if (_info.Source().HasProtection()) {
                fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3362());
                fs.callbackUI = this.OnProtectTimeClicked;
                act(fs);
            }

            return false;
        }

        private bool AppendEquipButtons(System.Action<TipEntry> act) {
            // Equipped pieces get the soul button for Status.Value0 to Value9 and always a
            // take-off button, which uses a fresh TipEntry. Always returns false after writing.
            Game.UI.SCharEquipData CData = this._o_Data as Game.UI.SCharEquipData;
            if (null == CData) {
                return false;
            }
            ItemCategory tmItem = global::Catalog.ItemManager.Instance().FindPlan((int)CData.CharEquipData.cacheData.Entry.ItemId);
            if (null == tmItem) {
                return false;
            }

            TipEntry fs = new TipEntry();
            switch ((Status)tmItem.Value) {
                case Status.Value0:
                case Status.Value1:
                case Status.Value2:
                case Status.Value3:
                case Status.Value4:
                case Status.Value5:
                case Status.Value6:
                case Status.Value7:
                case Status.Value8:
                case Status.Value9:
                    fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3363());
                    fs.callbackUI = this.OnEquipSoulClicked;
                    act(fs);
                    break;
            }

            fs = new TipEntry();
            fs.Label = TextLocalizer.GetInstance().GetText(StringTable.CachedString3364());
            fs.callbackUI = this.OnTakeOffClicked;
            act(fs);

            return false;
        }

        private bool OnMagicBoxClicked(Game.UI.UICommon.IXUIButton handle) {
            // Grail items hide the main dialog and open DlgHolyGrail. Other items open the magic
            // case page with the item's guid placed in the magic box slot. A non-EquipItem payload
            // returns false and the tip stays open.
            EquipItem _data = this._o_Data as EquipItem;
            if (null == _data) {
                return false;
            }

            if (DlgHolyGrail.IsGrailItem((int)_data.Entry.ItemId)) {
                DlgMain.singleton.SetVisible(false);
                DlgHolyGrail.singleton.SetVisible(true);
            } else {
                DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.MagicCase);
                DlgMagicBox.singleton.AddItemToSlot((ulong)_data.Entry.Guid);
            }

            this.ShowTip(false);
            return true;
        }

        private bool OnUseClicked(Game.UI.UICommon.IXUIButton handle) {
            // Item id 291 opens DlgZodiacMain in Ticket mode and hides the main dialog instead of
            // sending a use request. All other items are used from their bag type and slot.
            EquipItem _data = this._o_Data as EquipItem;
            if (null == _data) {
                return false;
            }
            
            //黄道十二宫相关
            if (_data.Entry.ItemId == 291u) {
                //打开黄道十二宫的主界面
                DlgZodiacMain.singleton.Show(DlgZodiacMain.ShowType.Ticket);
                //如果当前主界面是开着的那么需要关闭掉
                if (DlgMain.singleton.IsVisible()) {
                    DlgMain.singleton.SetVisible(false);
                }
            } else {
                PlayerData2.Instance().UseItem(_data.Entry.BagType, _data.Entry.Slot);
            }
            this.ShowTip(false);

            return true;
        }

        private bool OnTakeOffClicked(Game.UI.UICommon.IXUIButton handle) {
            //卸下装备（背包已满提示）
            if (PlayerData2.Instance().CountEmptyInFirstBag() <= 0) {
                DlgFlyText.singleton.ShowSystemInfo(NetworkManager.GetInstance().GetText(StringTable.ResourceString59()));
                return false;
            }

            Game.UI.SCharEquipData _data = this._o_Data as Game.UI.SCharEquipData;
            if (null != _data && null != _data.equipData) {
                EquipManager.GetInstance().TakeOff(_data.equipData.ItemGuid);
                this.ShowTip(false);
                return true;
            }

            return false;
        }

        private bool OnSellClicked(Game.UI.UICommon.IXUIButton handle) {
            // Opens the sell dialog for the entry behind either payload type. Any other code does
            // nothing, leaves the tip open and returns true.
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.ItemInfo: {
                        EquipItem _data = this._o_Data as EquipItem;
                        if (null == _data) {
                            return false;
                        }

                        DlgShopSell.singleton.OpenForEntry(_data.Entry);
                        this.ShowTip(false);
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo: {
                        Game.UI.SCharEquipData _data = this._o_Data as Game.UI.SCharEquipData;
                        if (null == _data) {
                            return false;
                        }

                        DlgShopSell.singleton.OpenForEntry(_data.CharEquipData.cacheData.Entry);
                        this.ShowTip(false);
                    }
                    break;
            }
            
            return true;
        }

        private bool OnIntensifyClicked(Game.UI.UICommon.IXUIButton handle) {
            // Both payload types open the same intensify page, so the payload only has to be of
            // the type its code expects.
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.ItemInfo: {
                        EquipItem _data = this._o_Data as EquipItem;
                        if (null == _data) {
                            return false;
                        }

                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.Intensify);
                        this.ShowTip(false);
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo: {
                        Game.UI.SCharEquipData _data = this._o_Data as Game.UI.SCharEquipData;
                        if (null == _data) {
                            return false;
                        }

                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.Intensify);
                        this.ShowTip(false);
                    }
                    break;
            }
            
            return true;
        }

        private bool OnGemInlayClicked(Game.UI.UICommon.IXUIButton handle) {
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.ItemInfo: {
                        EquipItem _data = this._o_Data as EquipItem;
                        if (null == _data) {
                            return false;
                        }

                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.GemInlay);
                        this.ShowTip(false);
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo: {
                        Game.UI.SCharEquipData _data = this._o_Data as Game.UI.SCharEquipData;
                        if (null == _data) {
                            return false;
                        }

                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.GemInlay);
                        this.ShowTip(false);
                    }
                    break;
            }
            
            return true;
        }

        private bool OnEquipSoulClicked(Game.UI.UICommon.IXUIButton handle) {
            // Bag items reach the soul dialog as the list item, which is null for tips opened
            // through SetTypedData. For equipped items, the guid is recorded as pending first and
            // the take-off request follows.
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.ItemInfo: {
                        EquipItem _data = this._o_Data as EquipItem;
                        if (null == _data) {
                            return false;
                        }

                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.EquipSoul);
                        DlgEquipSoul.singleton.TryAssignItem(this._xli_Data);
                        this.ShowTip(false);
                    }
                    break;
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo: {
                        Game.UI.SCharEquipData _data = this._o_Data as Game.UI.SCharEquipData;
                        if (null == _data) {
                            return false;
                        }

                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.EquipSoul);
                        DlgEquipSoul.singleton.SetPendingItemUid(_data.CharEquipData.cacheData.Entry.Guid);
                        EquipManager.GetInstance().TakeOff(_data.equipData.ItemGuid);
                        this.ShowTip(false);
                    }
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// 还原物品
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        private bool OnRestoreClicked(Game.UI.UICommon.IXUIButton handle) {
            // Stores the item id in the user config for a restore. A missing payload still returns
            // true and leaves the tip open.
            EquipItem _data = this._o_Data as EquipItem;
            if (null == _data) {
                return true;
            }

            Game.UserConfig.Instance.RestoreItemId = _data.Entry.ItemId;
            this.ShowTip(false);

            return true;
        }

        private bool OnVipClicked(Game.UI.UICommon.IXUIButton handle) {
            // Opens the VIP dialog whatever the item is.
            DlgVip.singleton.Show(DlgVip.DlgVipShowType.Up);
            this.ShowTip(false);
            return true;
        }

        /// <summary>
        /// 显示宠物的功能界面
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        private bool OnPetSkillClicked(Game.UI.UICommon.IXUIButton handle) {
            DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Skill);
            this.ShowTip(false);
            return true;
        }

        private bool OnPetItemClicked(Game.UI.UICommon.IXUIButton handle) {
            // The item's tier picks the pet page: Starting and Junior go to Intensify, JuniorPlus
            // and Senior to Skill, and SeniorPlus to Rebirth. Other tiers only hide the tip, which
            // is hidden before switching in every case.
            EquipItem _data = this._o_Data as EquipItem;
            if (null == _data) {
                return false;
            }
            Course _info = (object)global::Catalog.ItemManager.Instance().Find(_data.Entry.ItemId) as Course;
            if (null == _info) {
                return false;
            }
            this.ShowTip(false);
            switch ((Course.Tier)_info.Value().GetTier()) {
                case Course.Tier.Starting:
                case Course.Tier.Junior:
                    DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Intensify);
                    break;
                case Course.Tier.JuniorPlus:
                case Course.Tier.Senior:
                    DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Skill);
                    break;
                case Course.Tier.SeniorPlus:
                    DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Rebirth);
                    break;
            }

            return true;
        }

        private bool OnPetStarClicked(Game.UI.UICommon.IXUIButton handle) {
            DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Star);
            this.ShowTip(false);
            return true;
        }

        private bool OnShowLinkClicked(Game.UI.UICommon.IXUIButton handle) {
            // The link is built from the current Title, so this must run before ShowTip(false),
            // which empties Title through ClearData.
            EquipItem _data = this._o_Data as EquipItem;
            string _info = ServiceLocator<LinkFormatter>.GetInstance().BuildItemLink(((EntityBase)Flags.GameContext.GetInstance()).GetRoleId(), (ulong)_data.Entry.Guid, this.Title);
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.AppendText(_info);
            this.ShowTip(false);
            return true;
        }

        /// <summary>
        /// Runs after the message box closes, when the tip is already hidden. It reads _o_Data
        /// then, and ClearData leaves that in place, so it buys the offer that was shown unless a
        /// later Set call replaced the payload.
        /// </summary>
        private void OnRepurchaseConfirmed(Game.UI.Dlg_MessageBox.MessageBoxReturn arg, object data) {
            if (arg == Game.UI.Dlg_MessageBox.MessageBoxReturn.enumOk) {
                Offer _data = this._o_Data as Offer;
                if (null != _data) {
                    DropService.GetInstance().BuyGuildItem(_data.Item.Entry.Guid);
                }
            }
        }

        //回购
        private bool OnRepurchaseClicked(Game.UI.UICommon.IXUIButton handle) {
            // This only asks for confirmation; OnRepurchaseConfirmed performs the purchase.
            Game.UI.Dlg_MessageBox.singleton.Show(TextLocalizer.GetInstance().GetText(StringTable.CachedString3365()), TextLocalizer.GetInstance().GetText(StringTable.CachedString3366()), 0f, new Game.UI.Dlg_MessageBox.CallBackEventHandler(this.OnRepurchaseConfirmed));
            this.ShowTip(false);
            return true;
        }

        private bool OnGuildBuyClicked(Game.UI.UICommon.IXUIButton handle) {
            // Opens the buy dialog with the offer. The tip hides even if the payload is not an
            // Offer.
            Offer itemInfo = this._o_Data as Offer;
            if (null != itemInfo) {
                DlgGuildStoreBuy.singleton.Open(itemInfo);
            }
            this.ShowTip(false);
            return true;
        }

        private bool OnGuildSellClicked(Game.UI.UICommon.IXUIButton handle) {
            EquipItem itemInfo = this._o_Data as EquipItem;
            if (null != itemInfo) {
                DlgGuildStoreSell.singleton.Open(itemInfo);
            }
            this.ShowTip(false);
            return true;
        }

        private bool OnStoreInClicked(Game.UI.UICommon.IXUIButton handle) {
            // Moves the item from the active bag to bag type 2, the type that OnStoreOutClicked
            // moves back from.
            PlayerData2.Instance().SendItemMove(this._o_Data as EquipItem, PlayerData2.Instance().ActiveBagType(), (byte)2);
            this.ShowTip(false);
            return true;
        }

        private bool OnStoreOutClicked(Game.UI.UICommon.IXUIButton handle) {
            PlayerData2.Instance().SendItemMove(this._o_Data as EquipItem, (byte)2, PlayerData2.Instance().ActiveBagType());
            this.ShowTip(false);
            return true;
        }
        private bool OnCapsuleOutClicked(Game.UI.UICommon.IXUIButton handle) {
            // Capsule items move from bag type 3 into the active bag.
            PlayerData2.Instance().SendItemMove(this._o_Data as EquipItem, (byte)3, PlayerData2.Instance().ActiveBagType());
            this.ShowTip(false);
            return true;
        }
        /// <summary>
        /// 上拍卖的交涉栏
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        private bool OnAuctionSellClicked(Game.UI.UICommon.IXUIButton handle) {
            DlgAuctionSell.singleton.Open(this._o_Data as EquipItem);
            if(DlgMain.singleton.IsVisible()){
                DlgMain.singleton.SetVisible(false);
            }
            this.ShowTip(false);
            return true;
        }

        private bool OnAuctionQueryClicked(Game.UI.UICommon.IXUIButton handle) {
            // Queries the auction by template id, not by this instance.
            EquipItem tmItem = this._o_Data as EquipItem;
            if (null != tmItem) {
                AuctionManager.GetInstance().QueryItem(tmItem.Entry.ItemId);
            }
            if(DlgMain.singleton.IsVisible()){
                DlgMain.singleton.SetVisible(false);
            }
            this.ShowTip(false);
            return true;
        }

		private bool OnShortcutConfirmClicked(Game.UI.UICommon.IXUIButton handle) {
			// Tells the shortcut dialog to accept the equip. The cancel handler below passes
			// false.
			DlgDynamicBase<DlgShortcutButtonDynamic, IDlgShortcutButtonDynamic>.Instance.ConfirmEquip(true);
			this.ShowTip(false);
			return true;
		}

		private bool OnShortcutCancelClicked(Game.UI.UICommon.IXUIButton handle) {
			DlgDynamicBase<DlgShortcutButtonDynamic, IDlgShortcutButtonDynamic>.Instance.ConfirmEquip(false);
			this.ShowTip(false);
			return true;
		}

        private bool OnOfficialShopClicked(Game.UI.UICommon.IXUIButton handle) {
            // Rechecks the payload type and the shop id. The tip hides whether or not a shop
            // opens.
            if (null == _o_Data || !(_o_Data is EquipItem)) {
                return false;
            }

            global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find(((EquipItem)_o_Data).Entry.ItemId);

            if (null != _info && 0 < _info.Source().GetShopId()) {
                DlgShopNPC.singleton.Open((uint)_info.Source().GetShopId());
            }

            this.ShowTip(false);
            return true;
        }

        /// <summary>
        /// 追加查看保护时间操作
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        private bool OnProtectTimeClicked(Game.UI.UICommon.IXUIButton handle) {
            // This only asks for confirmation; OnProtectTimeConfirmed does the work after the tip
            // has hidden.
            Game.UI.Dlg_MessageBox.singleton.Show(TextLocalizer.GetInstance().GetText(StringTable.CachedString3367()), string.Empty, 0.0f, new Game.UI.Dlg_MessageBox.CallBackEventHandler(this.OnProtectTimeConfirmed));
            this.ShowTip(false);
            return true;
        }
        /// <summary>
        /// Rechecks the payload and the template's protection flag at confirm time, then sends a
        /// slot swap for the item's bag and slot.
        /// </summary>
        private void OnProtectTimeConfirmed(Game.UI.Dlg_MessageBox.MessageBoxReturn arg, object data) {
            if (arg == Game.UI.Dlg_MessageBox.MessageBoxReturn.enumOk) {
                if (null == _o_Data) {
                    return;
                }
                EquipItem tmItem = this._o_Data as EquipItem;
                if (null == tmItem) {
                    return;
                }
                global::Catalog.ItemData _info = global::Catalog.ItemManager.Instance().Find(tmItem.Entry.ItemId);
                if (null != _info && _info.Source().HasProtection()){
                    PlayerData2.Instance().SendSlotSwap(tmItem.Entry.BagType, tmItem.Entry.Slot);
                }
            }
        }
		
		/// <summary>
		/// Indexes ElementTypes.Names with the category's Value and rejects the three names listed,
		/// as well as a null category. Every other category allows intensify output.
		/// </summary>
		private bool CanShowIntensify(ItemCategory bInfo) {
			if (null == bInfo) {
				return false;
			}
			
			string _name = ElementTypes.Names[(int)bInfo.Value()];
			if(_name.Equals(StringTable.GetString1075()) || _name.Equals(StringTable.GetString1076()) ||_name.Equals(StringTable.GetString1074())) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// For the payload's own intensify rule, writes one line per positive base stat with the
		/// bonus that the rule's percent adds. Returns false when the payload is not
		/// SCharEquipData, the category fails CanShowIntensify, or the rule is missing or its
		/// percent is not positive.
		/// </summary>
		public bool EmitEnhanceInfo(System.Action<string> t) {
			int battles = 0;
			string txtSuffix = string.Empty;
			string keyName = string.Empty;
			int addValue = 0;
			Game.UI.SCharEquipData CData = this._o_Data as Game.UI.SCharEquipData;
			if(null == CData) {
				return false;
			}
			ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)CData.CharEquipData.cacheData.Entry.ItemId);
			if(null == _info || !this.CanShowIntensify(_info)) {
				return false;
			}
			
			IntensifyRule _equipData = IntensifyRuleTable.GetInstance().Find((int)CData.equipData.IntensifyId);
			if(null == _equipData) {
				return false;
			}
			battles = _equipData.GetPercent();
			if(_equipData.GetPercent() <= 0) {
				return false;
			}
			txtSuffix = string.Format(StringTable.CachedString3368(),battles);

			ItemCategory equipData = _info;
			if (equipData != null) {
				string strAllProperty = string.Empty;

				//力量
				if (equipData.Source().GetStrength() > 0) {
					if(battles > 0) {
						// The bonus is the stat times the percent over 100, rounded to the nearest
						// integer. Example: percent 12 with strength 30 gives 3.6, shown as 4, and
						// percent 15 with strength 40 gives 6.
						addValue = (int)Math.Round((battles * equipData.Source().GetStrength() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Strength),keyName,txtSuffix);
					t(strAllProperty);
				}
				//耐力
				if (equipData.Source().GetStamina() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipData.Source().GetStamina() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Stamina),keyName,txtSuffix);
					t(strAllProperty);
				}
				//敏捷
				if (equipData.Source().GetAgility() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipData.Source().GetAgility() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Agility),keyName,txtSuffix);
					t(strAllProperty);
				}
				//智力
				if (equipData.Source().GetIntelligence() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipData.Source().GetIntelligence() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Intelligence),keyName,txtSuffix);
					t(strAllProperty);
				}
				//精神
				if (equipData.Source().GetSpirit() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipData.Source().GetSpirit() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Spirit),keyName,txtSuffix);
					t(strAllProperty);
				}
			}

			return true;
		}
		
		/// <summary>
		/// Hands the payload back to the caller for CharEquipInfo and InitEquipInfo tips whose
		/// category passes CanShowIntensify. In every other case nothing is called.
		/// </summary>
		public void BuildButtons(System.Action<Game.UI.SCharEquipData> t) {
			Game.UI.SCharEquipData CData = this._o_Data as Game.UI.SCharEquipData;
			if(null == CData) {
				return;
			}
			ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)CData.CharEquipData.cacheData.Entry.ItemId);
			if(null == _info || !this.CanShowIntensify(_info)) {
				return;
			}
			switch (this._dt_Type) {
				case (int)Game.UI.UICommon.enumDataType.CharEquipInfo:
				case (int)Game.UI.UICommon.enumDataType.InitEquipInfo:{
					if(CData != null ) {
						t(CData);
					}
					break;
				}
			}
		}
        
		/// <summary>
		/// Totals the ResourceString165 attribute from the item template, each gem in the payload,
		/// and the level stats for a level. It then writes one line per inlay slot with the slot
		/// text and that total. Example: template 5, one gem 3 and level stats 10 give 18 on every
		/// line.
		/// </summary>
		public void EmitGemTotals(System.Action<string> t){
			Game.UI.SCharEquipData CData = this._o_Data as Game.UI.SCharEquipData;
			if(null == CData) {
				return;
			}
			ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)CData.CharEquipData.cacheData.Entry.ItemId);
			if(null == _info || !this.CanShowIntensify(_info)) {
				return;
			}
			
			float extraValue = 0f;

			//物品属性
			for (int i = 0; i < _info.Source().GetAttrKeys().Count && i < _info.Source().GetAttrValues().Count; i++) {
				// Only the attribute keyed by ResourceString165 is summed; all other keys are
				// ignored.
				if (_info.Source().GetAttrKeys()[i] == StringTable.ResourceString165()) {
					extraValue += _info.Source().GetAttrValues()[i];
				}
			}

			//圣杯属性
			EquipmentData tHolyGrailData = CData.CharEquipData.cacheData.Extra.Payload as EquipmentData;
			if(null != tHolyGrailData) {
				foreach(ushort dat in tHolyGrailData.GemIds) {
					if(dat != 0) {
						ItemRow _tmTable = ItemTable.GetInstance().Find((int)dat);
						if(null != _tmTable) {
							for (int i = 0; i < _tmTable.GetAttrKeys().Count && i < _tmTable.GetAttrValues().Count; i++) {
								if (_tmTable.GetAttrKeys()[i] == StringTable.ResourceString165()) {
									extraValue += _tmTable.GetAttrValues()[i];
								}
							}
						}
					}
				}
			}


            // CharEquipInfo reads the level from EquipManager and InitEquipInfo from
            // DlgSeePlayer. Other codes leave it at 0.
            int needLevel = 0;
            //角色属性
            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo:
                    needLevel = EquipManager.GetInstance().GetLevel();
                    break;
                case (int)Game.UI.UICommon.enumDataType.InitEquipInfo:
                    needLevel = DlgSeePlayer.singleton.GetStrengthLevel();
                    break;
            }
			
			StatSet _equipData = EquipManager.GetInstance().GetLevelStats(needLevel);
			if(null != _equipData) {
				for (int i = 0; i < _equipData.GetKeys().Count; i++) {
					if (_equipData.GetKeys()[i] == StringTable.ResourceString165()) {
						extraValue += _equipData.GetValues()[i];
					}
				}
			}

            switch (this._dt_Type) {
                case (int)Game.UI.UICommon.enumDataType.CharEquipInfo:
                case (int)Game.UI.UICommon.enumDataType.InitEquipInfo:{
                    if(CData != null && null != CData.equipData) {
                        // Every inlay slot gets the same total. Only the slot's own text differs.
                        foreach(InlaySlot tm in CData.equipData.InlaySlots){
                            string comTxt = string.Format(StringTable.CachedText697(),tm.Text,extraValue);
                            t(comTxt);
                        }
                    }
                }
                 break;
            }
		}
        
		/// <summary>
		/// Writes the same bonus lines as EmitEnhanceInfo, but for the comparison target, using the
		/// intensify rule of the slot that EquipManager reports at its SlotIndex. Only
		/// InitEquipInfo tips qualify, and only after PrepareCompare has stored a target.
		/// </summary>
		public bool EmitFeedInfo(System.Action<string> t) {
			int battles = 0;
			string txtSuffix = string.Empty;
			string keyName = string.Empty;
			int addValue = 0;
			if(this._dt_Type != (int)Game.UI.UICommon.enumDataType.InitEquipInfo) {
				return false;
			}
			EquipItemInfo equipDataBaseInfo = this._o_Data1 as EquipItemInfo;
			if(null == equipDataBaseInfo) {
				return false;
			}
			EquipSlot equipData = EquipManager.GetInstance().GetEquipSlot(equipDataBaseInfo.SlotIndex);
			if(null == equipData) {
				return false;
			}
			
			ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)equipDataBaseInfo.cacheData.Entry.ItemId);
			if(null == _info || !this.CanShowIntensify(_info)) {
				return false;
			}
			IntensifyRule _dataTable = IntensifyRuleTable.GetInstance().Find((int)equipData.IntensifyId);
			if(null == _dataTable) {
				return false;
			}
			battles = _dataTable.GetPercent();
			if(_dataTable.GetPercent() <= 0) {
				return false;
			}
			txtSuffix = string.Format(StringTable.CachedString3368(),battles);

			ItemCategory equipInfo = _info;
			if (equipInfo != null) {
				string strAllProperty = string.Empty;

				//力量
				if (equipInfo.Source().GetStrength() > 0) {
					if(battles > 0) {
						// Example: percent 20 with strength 17 gives 3.4, shown as 3.
						addValue = (int)Math.Round((battles * equipInfo.Source().GetStrength() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Strength),keyName,txtSuffix);
					t(strAllProperty);
				}
				//耐力
				if (equipInfo.Source().GetStamina() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipInfo.Source().GetStamina() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Stamina),keyName,txtSuffix);
					t(strAllProperty);
				}
				//敏捷
				if (equipInfo.Source().GetAgility() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipInfo.Source().GetAgility() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Agility),keyName,txtSuffix);
					t(strAllProperty);
				}
				//智力
				if (equipInfo.Source().GetIntelligence() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipInfo.Source().GetIntelligence() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Intelligence),keyName,txtSuffix);
					t(strAllProperty);
				}
				//精神
				if (equipInfo.Source().GetSpirit() > 0) {
					if(battles > 0) {
						addValue = (int)Math.Round((battles * equipInfo.Source().GetSpirit() * 0.01f));
						keyName = string.Format(StringTable.CachedString2416(),addValue);
					}
					strAllProperty = string.Format(StringTable.CachedString3369(),AttributeFormatter.GetAttrName(AttrType.Spirit),keyName,txtSuffix);
					t(strAllProperty);
				}
			}

			return true;
		}
		
		/// <summary>
		/// 追加装备属性的数据
		/// </summary>
		/// <param name="t"></param>
		public void BuildCompareEquipData(System.Action<Game.UI.SCharEquipData> t) {
			// Wraps the comparison target and its EquipManager slot in a new SCharEquipData for
			// the caller. Nothing is passed when either is missing or the category fails
			// CanShowIntensify.
			EquipItemInfo equipDataBaseInfo = this._o_Data1 as EquipItemInfo;
			if(null == equipDataBaseInfo) {
				return;
			}
			EquipSlot equipData = EquipManager.GetInstance().GetEquipSlot(equipDataBaseInfo.SlotIndex);
			if(null == equipData) {
				return;
			}
			Game.UI.SCharEquipData _beforeData = new Game.UI.SCharEquipData();
			_beforeData.CharEquipData = equipDataBaseInfo;
			_beforeData.equipData = equipData;
			ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)_beforeData.CharEquipData.cacheData.Entry.ItemId);
			if(null == _info || !this.CanShowIntensify(_info)) {
				return;
			}
			
			if(_beforeData != null ) {
				t(_beforeData);
			}
		}
		
		/// <summary>
		/// Computes the same total as EmitGemTotals for the comparison target, with the level
		/// always taken from EquipManager. It writes one line per inlay slot of the target's slot.
		/// </summary>
		public void EmitTradeTotals(System.Action<string> t) {
			EquipItemInfo equipDataBaseInfo = this._o_Data1 as EquipItemInfo;
			if(null == equipDataBaseInfo) {
				return;
			}
			
			ItemCategory _info = global::Catalog.ItemManager.Instance().FindPlan((int)equipDataBaseInfo.cacheData.Entry.ItemId);
			if(null == _info || !this.CanShowIntensify(_info)) {
				return;
			}
			
			EquipSlot equipInfo = EquipManager.GetInstance().GetEquipSlot(equipDataBaseInfo.SlotIndex);
			if(null == equipInfo) {
				return;
			}
			
			float extraValue = 0f;

			//物品属性
			for (int i = 0; i < _info.Source().GetAttrKeys().Count && i < _info.Source().GetAttrValues().Count; i++) {
				if (_info.Source().GetAttrKeys()[i] == StringTable.ResourceString165()) {
					extraValue += _info.Source().GetAttrValues()[i];
				}
			}

			//圣杯属性
			EquipmentData tHolyGrailData = equipDataBaseInfo.cacheData.Extra.Payload as EquipmentData;
			if(null != tHolyGrailData) {
				foreach(ushort dat in tHolyGrailData.GemIds) {
					if(dat != 0) {
						ItemRow _tmTable = ItemTable.GetInstance().Find((int)dat);
						if(null != _tmTable) {
							for (int i = 0; i < _tmTable.GetAttrKeys().Count && i < _tmTable.GetAttrValues().Count; i++) {
								if (_tmTable.GetAttrKeys()[i] == StringTable.ResourceString165()) {
									extraValue += _tmTable.GetAttrValues()[i];
								}
							}
						}
					}
				}
			}

			// Unlike EmitGemTotals, the level never comes from DlgSeePlayer here.
			int nEquipedVipLevel = EquipManager.GetInstance().GetLevel();
			StatSet _equipData = EquipManager.GetInstance().GetLevelStats(nEquipedVipLevel);
			if(null != _equipData) {
				for (int i = 0; i < _equipData.GetKeys().Count; i++) {
					if (_equipData.GetKeys()[i] == StringTable.ResourceString165()) {
						extraValue += _equipData.GetValues()[i];
					}
				}
			}
			
			foreach(InlaySlot tm in equipInfo.InlaySlots){
				string comTxt = string.Format(StringTable.CachedText697(),tm.Text,extraValue);
				t(comTxt);
			}
		}
	}
}
