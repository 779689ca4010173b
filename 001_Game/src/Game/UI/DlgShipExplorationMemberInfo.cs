/*
 * Shows a popup with the details of one exploration member. ShowMemberInfo stores the member data,
 * looks up its ship definition through ShipManager, and makes the dialog visible only when both
 * are found. OnShow empties the first item of the monster list, and OnUpdate fills it again
 * through UpdateGachaMemberInfo: name, rank, attack, HP, defense, experience with its progress
 * bar, equipment slot items, the ship picture and a bonus button. The bonus button's caption and
 * message come from the first entry of the member's total_bonus, through the bonus and
 * HighBonusItem properties. The OK button asks the gacha dialog to refresh its timers and costs,
 * then hides this one.
 */
namespace Game.UI
{
	using App.Tiles;
	using B;
	using c;
	using f;
	using Flags;
	using Localization;

	/// <summary>
	/// 船舰特殊寻访会员信息界面
	/// </summary>
	public class DlgShipExplorationMemberInfo : DlgBase<DlgShipExplorationMemberInfo, DlgShipExplorationMemberInfoBehaviour>
	{
		/// <summary>
		/// Set by ShowMemberInfo and read by OnUpdate and by the bonus property.
		/// </summary>
		private ExplorationMemberData mGachaShipData;
		// 选中的船ex表项
		private ShipDefinition mSelectedShipEx;

		/// <summary>
		/// UI文件名
		/// </summary>
		public override string fileName { get { return StringTable.MemberInfoFilePath(); } }

		/// <summary>
		/// UI层级
		/// </summary>
		public override int layer { get { return 1; } }

		/// <summary>
		/// 注册事件
		/// </summary>
		public override void RegisterEvent()
		{
			// Only the OK button is wired here; the bonus button is wired per item while the item
			// is being filled.
			GetBehaviour().m_Button_OK.RegisterClickEventHandler(OnButtonOKClicked);
		}

		/// <summary>
		/// 显示会员信息对话框
		/// </summary>
		public void ShowMemberInfo(ExplorationMemberData GachaShipData)
		{
			// Stored before the null check, so passing null also clears the data OnUpdate would
			// use.
			mGachaShipData = GachaShipData;
			if (mGachaShipData == null)
			{
				return;
			}
			// Looked up by pos_id and shipex_id. If no definition is found, the dialog stays
			// hidden, but mGachaShipData keeps the new value.
			mSelectedShipEx = ShipManager.Instance().GetShipExItem((int)mGachaShipData.pos_id, (int)mGachaShipData.shipex_id);
			
			if(mSelectedShipEx == null)
			{
				return;
			}
			SetVisible(true);
		}

		/// <summary>
		/// 清空对话框
		/// </summary>
		protected override void OnShow()
		{
			Clear();
		}

		// Empties the member entry; OnUpdate fills it again.
		private void Clear()
		{
			// Only item 0 is cleared, because the dialog shows exactly one member.
			Game.UI.UICommon.IXUIListItem pListItem = GetBehaviour().m_List_Monster.GetItemByIndex(0);
			if (pListItem != null) pListItem.Clear();
		}

		/// <summary>
		/// 更新对话框
		/// </summary>
		protected override void OnUpdate()
		{
			// Both checks keep OnUpdate from drawing when ShowMemberInfo returned early.
			if (mGachaShipData == null || mSelectedShipEx == null)
			{
				return;
			}

			Game.UI.UICommon.IXUIListItem pListItem = GetBehaviour().m_List_Monster.GetItemByIndex(0);
			if (pListItem == null)
			{
				return;
			}

			UpdateGachaMemberInfo(mGachaShipData, pListItem);
		}

		/// <summary>
		/// 根据卡片数据更新成员信息
		/// </summary>
		private void UpdateGachaMemberInfo(ExplorationMemberData pGachaShipData, Game.UI.UICommon.IXUIListItem pListItem)
		{
			if (pListItem == null)
			{
				return;
			}
			
			if (pGachaShipData != null)
			{
                // set ship name
                ShipDefinition tShipEx = ShipManager.Instance().GetShipExItem((int)pGachaShipData.pos_id, (int)pGachaShipData.shipex_id);
                // The definition is looked up again from the passed data rather than from
                // mSelectedShipEx; without it nothing is written to the item.
                if (tShipEx == null)
                {
                    return;
                }
                pListItem.SetText(StringTable.NameLabelKey(), ShipManager.Instance().GetShipExName(tShipEx));

                // set ship rank
                if (tShipEx.RankType() == 0) {
                    // Rank type 0 empties the label. Types 1 and 2 fill it from the same format
                    // with their own prefix and a text fetched by key from NetworkManager. Any
                    // other value leaves the label's earlier text in place.
                    pListItem.SetText(StringTable.RankLabelKey(), "");
                }
                else if (tShipEx.RankType() == 1) {
                    pListItem.SetText(StringTable.RankLabelKey(), string.Format(StringTable.RankFormat(), StringTable.ResourceString201(), NetworkManager.Instance().GetText(StringTable.RankTitleKey1())));
                }
                else if (tShipEx.RankType() == 2) {
                    pListItem.SetText(StringTable.RankLabelKey(), string.Format(StringTable.RankFormat(), StringTable.RankPrefix2(), NetworkManager.Instance().GetText(StringTable.RankTitleKey2())));
                }
                // set ship attributes
                int tAtk = ShipManager.Instance().GetShipAttributeValueWithoutEquipment(pGachaShipData, ExplorationStat.ATK);
                // Stat values come from ShipManager without equipment, so they are base values for
                // this member.
                pListItem.SetText(StringTable.AttackLabelKey(), tAtk.ToString());
                int tHP = ShipManager.Instance().GetShipAttributeValueWithoutEquipment(pGachaShipData, ExplorationStat.HP);
                pListItem.SetText(StringTable.HpLabelKey(), tHP.ToString());
                int tDef = ShipManager.Instance().GetShipAttributeValueWithoutEquipment(pGachaShipData, ExplorationStat.DEF);
                pListItem.SetText(StringTable.DefenseLabelKey(), tDef.ToString());

                // set xp
                pListItem.SetText(StringTable.ExpLabelKey(), string.Format(StringTable.ExpFormat(), pGachaShipData.exp, ShipManager.Instance().GetShipExLevelUpExp(tShipEx)));
                // The cast to float keeps the fraction; for example, exp 150 with a level-up cost
                // of 600 sets the bar to 0.25.
                if (pListItem.Progresss.Count >= 1)
                {
                    pListItem.Progresss[0].value = (float)pGachaShipData.exp / ShipManager.Instance().GetShipExLevelUpExp(tShipEx);
                }

                // equipment slots
                foreach (Game.UI.UICommon.IXUIList ctlList in pListItem.Lists)
                {
                    // Every sub-list is emptied first so that repeated updates do not pile up slot
                    // items.
                    ctlList.Clear();
                }
                // The slot list index must point inside the item's Lists and be at least 1. Then
                // shipex_id minus one slot items are added: shipex_id 3 gives 2 items, and 1 or
                // less gives none.
                if (tShipEx.SlotListIndex() < pListItem.Lists.Count && tShipEx.SlotListIndex() >= 1)
                {
                    if (pGachaShipData.shipex_id > 1)
                    {
                        for (int i = 0; i < pGachaShipData.shipex_id - 1; i++)
                        {
                            pListItem.Lists[tShipEx.SlotListIndex()].AddListItem();
                        }
                    }
                    
                }

                // ship image
                if (pListItem.Pictures.Count > 0)
                {
                    // Only the first picture slot is used for the ship texture.
                    pListItem.Pictures[0].SetTexture(tShipEx.Texture());
                }

                // bonus
                if (mGachaShipData.total_bonus.Count > 0)
                {
                    // With any bonus, the first button is shown, wired, and captioned from the
                    // bonus type string, HighBonusItem.Times() and the bonus value; with none, it
                    // is hidden.
                    if (pListItem.Buttons.Count > 0)
                    {
                        pListItem.Buttons[0].SetVisible(true);
                        pListItem.Buttons[0].RegisterClickEventHandler(OnBonusButtonClicked);
                        if (HighBonusItem != null)
                        {
                            pListItem.Buttons[0].SetCaption(string.Format(StringTable.BonusCaptionFormat(), ShipManager.Instance().GetFindBonusString(HighBonusItem.FindBonusType()), HighBonusItem.Times(), bonus.bonus_value));
                        }
                        
                    }
                }
                else
                {
                    if (pListItem.Buttons.Count > 0)
                    {
                        pListItem.Buttons[0].SetVisible(false);
                    }
                }
			}
		}

		/// <summary>
		/// 船舰BONUS-详细信息按钮点击回调 
		/// </summary>
		private bool OnBonusInfoButtonClicked(Game.UI.UICommon.IXUIListItem ctl)
		{
			if (ctl == null)
			{
				return false;
			}
			// The item's Data must be a BattleMemberData, or the click is refused by returning
			// false.
			BattleMemberData BonusInfo = ctl.Data as BattleMemberData;
			if (BonusInfo == null)
			{
				return false;
			}
			Dlg_MessageBox.singleton.Show(BonusInfo.GetDescription(), string.Empty, Dlg_MessageBox.MessageBoxType.m_Ok, null, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.m_Cancel, null);
			return true;
		}

        // 获取船只的bonus信息
        private BattleMemberData HighBonusItem
        {
            get
            {
                // Resolves the first bonus entry's type and value to a bonus item; with no bonus
                // entry this returns null.
                if (bonus != null)
                {
                    return ShipManager.Instance().GetFindBonusItem(bonus.bonus_type, bonus.bonus_value);
                }
                return null;
            }
        }

        // 获取首个bonus项
        private ExplorationEntry bonus
        {
            get
            {
                // Only the first total_bonus entry is ever used, even when the member has several.
                if (mGachaShipData != null && mGachaShipData.total_bonus.Count > 0)
                {
                    return mGachaShipData.total_bonus[0];
                }
                return null;
            }
        }
		/// <summary>
		/// 船舰BONUS按钮点击回调 
		/// </summary>
		private bool OnBonusButtonClicked(Game.UI.UICommon.IXUIButton ctl)
		{
			// If no bonus item resolves, no message box opens, but the click still reports as
			// handled.
			if (HighBonusItem != null)
			{
				Dlg_MessageBox.singleton.Show(HighBonusItem.Description, string.Empty, Dlg_MessageBox.MessageBoxType.m_Ok, null, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.m_Cancel, null);
			}
			return true;
		}

        /// <summary>
        ///  确定案件点击回调
        /// </summary>
        private bool OnButtonOKClicked(Game.UI.UICommon.IXUIButton btn)
        {
            // The gacha dialog is refreshed before this popup hides.
            DlgShipExplorationGacha.singleton.UpdateTimerAndCost();
            SetVisible(false);
            return true;
        }
    }
}
