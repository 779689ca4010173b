/*
 * Drives a four-mode training screen for holy equipment (recast, boost, enchant and star-up), with
 * m_TrainType choosing which panel and which refresh routine run. OpenDlg stores the target item,
 * the mode and the bag flag and then makes the dialog visible. OnShow ticks the matching tab,
 * whose handler goes through ShowFunction into RefreshItemDragList and RefreshShowInfo, and
 * RefreshShowInfo dispatches to the refresh method for that mode. Action buttons only send
 * requests through RoleHolyEquip. Results come back through RefreshHolyEquip, which swaps in
 * updated item data when the GUID matches, and through OnMsgServerResRecastHolyEquip, which starts
 * a timed bar animation that Update advances each frame. Nearly every refresh method returns early
 * unless m_SelectedItemData is set, its detail is an ItemDetail_HolyEquip and a holy-equip table
 * row exists for its item ID.
 */
namespace Game.UI {
    using Game.Common;
    using Game.Data;
    using Game.Logic;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using client.protocol;

    /// <summary>
    /// All four modes share m_SelectedItemData, m_bInBag and m_TrainType. Only the recast mode
    /// keeps extra per-frame state: the previous and current growth ratios and m_StartChangeTime.
    /// </summary>
    public class DlgHolyMain : DlgBase<DlgHolyMain, DlgHolyMainBehaviour> {
        /// <summary>
        /// Length in seconds of the recast result animation. UpdateRecast divides the elapsed time
        /// by it, so 0.25 s after the reply arrives the bars stand at 25% of their target.
        /// </summary>
        private const float ChangeInterval = 1f;
        /// <summary>
        /// Toggled by OnClickSeeRange. When true, RefreshGrowUpInfo shows min–max ranges with empty
        /// bars for the current and next star. When false, it shows the actual values and their
        /// projected next-star values.
        /// </summary>
        private bool m_bShowRange = false;
        /// <summary>
        /// Clip range of the imbue panel, captured once on the first OnShow.
        /// RefreshCurrentStarUpInfo writes it back so the panel returns to its first-shown geometry
        /// each time the star-up view is redrawn.
        /// </summary>
        private Vector4 m_PanelImbueClipArea;
        /// <summary>
        /// Local position of the imbue panel, captured and restored together with
        /// m_PanelImbueClipArea.
        /// </summary>
        private Vector3 m_PanelImbuePos;
        /// <summary>
        /// Unique ID of the skill book chosen in OnClickButtonEnchant. It is held until
        /// OnClickEnchantOK sends it with the enchant request.
        /// </summary>
        private ulong m_bookGUID = 0UL;
        /// <summary>
        /// Current mode. ShowFunction sets it from the tabs, and OpenDlg sets it before showing.
        /// SetDragItemInfo, RefreshShowInfo and Update all branch on it.
        /// </summary>
        private HolyTrainType m_TrainType;
        /// <summary>
        /// Equipment being trained. A null value makes OnShow show the no-equipment label and the
        /// rift button, and makes ShowFunction hide every function panel.
        /// </summary>
        private CItemData m_SelectedItemData = null;
        /// <summary>
        /// True when the item came from the bag rather than an equipped part. It is passed with
        /// every request, and it makes RefreshItemDragList show only this one item instead of all
        /// equipped parts.
        /// </summary>
        private bool m_bInBag = false;
        /// <summary>
        /// Guards the one-time capture of the imbue panel geometry in OnShow.
        /// </summary>
        private bool m_bInited = false;
        /// <summary>
        /// Growth ratios of the four attributes before a recast, taken in SetCurrentInfo.
        /// UpdateRecast compares them with the m_fCurrRatio values to choose the arrow sprites.
        /// </summary>
        private float m_fPrevRatio1;
        private float m_fPrevRatio2;
        private float m_fPrevRatio3;
        private float m_fPrevRatio4;
        /// <summary>
        /// Mean of the four previous ratios as a percentage rounded to one decimal. For example,
        /// ratios 0.5, 0.6, 0.7 and 0.8 give 0.65, which becomes 65.0.
        /// </summary>
        private float m_fPrevPerfectValue;
        /// <summary>
        /// Growth ratios of the recast result, computed in OnMsgServerResRecastHolyEquip. They are
        /// the targets that UpdateRecast animates the right-hand bars toward.
        /// </summary>
        private float m_fCurrRatio1;
        private float m_fCurrRatio2;
        private float m_fCurrRatio3;
        private float m_fCurrRatio4;
        /// <summary>
        /// Perfect percentage of the recast result, computed the same way as m_fPrevPerfectValue.
        /// </summary>
        private float m_fCurrPerfectValue;
        /// <summary>
        /// Time.time at which the recast animation began. Zero means no animation is running.
        /// UpdateRecast resets it to zero at the end, and the recast confirm and cancel buttons
        /// ignore clicks while it is non-zero.
        /// </summary>
        private float m_StartChangeTime = 0;

        /// <summary>
        /// Wires the boost button and the boost cost list. The cost list shares OnClickListExpend
        /// with the other cost lists.
        /// </summary>
        private void RegisterEventBoost() {
            this.uiBehaviour.m_Button_Intensify.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonBoost));
            this.uiBehaviour.m_List_Expend_G2.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnClickListExpend));
        }

        /// <summary>
        /// Fills the boost view with a left column for the current boost level and a right column
        /// for level + 1. Every shown attribute value is (int)(GrowthRate of that level × stored
        /// random attribute). If no row exists for the next level, the right side switches to the
        /// R2 group and the costs show "--". Costs are always read from the current level's row,
        /// not the next one.
        /// </summary>
        public void RefreshCurrentBoostInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            ItemDetail_HolyEquip holyEquipDetail = this.m_SelectedItemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null) {
                return;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            string attrString = string.Empty;
            // Joins the localized attribute names with a blank line between them. The value
            // strings below use the same "\n\n" separator so names and values line up row by row.
            for (int i = 0; i < itemCsv.Holyequip.Attr_Type.Count; ++i) {
                if (!string.IsNullOrEmpty(attrString)) {
                    attrString += "\n\n";
                }

                attrString += Define.GetAttrLocalName(itemCsv.Holyequip.Attr_Type[i]);
            }

            // If there is no boost table row for the current level, oldRatio stays 0. The grow
            // label then reads 0% and every value reads +0.
            int oldLevel = holyEquipDetail.m_btBoostLvl;
            float oldRatio = 0;
            var oldLevelCsv = DataHolyboostManager.Instance.GetDataByBoostLv(oldLevel);
            if (oldLevelCsv != null) {
                oldRatio = oldLevelCsv.GrowthRate;
            }

            // GrowthRate is a fraction, so it is multiplied by 100 for display. For example, a
            // rate of 1.5 is shown as "150%".
            this.uiBehaviour.m_Label_GrowChangeValue.SetText(string.Format("{0}%", oldRatio * 100));
            this.uiBehaviour.m_Label_AllProperty_G2.SetText(attrString);
            string attrValueString = string.Empty;
            // Always reads four attributes, indexes 0–3 of both m_oVecRandAttrs and Attr_Type. The
            // int cast truncates: a rate of 1.25 on a stored value of 101 gives 126.25, shown as
            // +126.
            for (int i = 0; i < 4; ++i) {
                if (!string.IsNullOrEmpty(attrValueString)) {
                    attrValueString += "\n\n";
                }

                int value = (int)(oldRatio * holyEquipDetail.m_oVecRandAttrs[i]);
                attrValueString += "+";
                attrValueString += Function.GetAttrValueString(itemCsv.Holyequip.Attr_Type[i], value);
            }

            this.uiBehaviour.m_Label_AllPropertyValue_G2.SetText(attrValueString);

            this.uiBehaviour.m_Label_AllProperty_G2.SetText(attrString);
            this.uiBehaviour.m_Label_EquipLvValue.SetText(oldLevel.ToString());

            // Preview level. Its table row decides whether the right column shows a next level at
            // all.
            int newLevel = oldLevel + 1;
            var newLevelCsv = DataHolyboostManager.Instance.GetDataByBoostLv(newLevel);
            if (newLevelCsv != null) {
                this.uiBehaviour.m_Label_GrowChangeValue_R.SetText(string.Format("{0}%", newLevelCsv.GrowthRate * 100));
                this.uiBehaviour.m_Label_AllProperty_G2_R.SetText(attrString);
                string newAttrValueString = string.Empty;
                for (int i = 0; i < 4; ++i) {
                    if (!string.IsNullOrEmpty(newAttrValueString)) {
                        newAttrValueString += "\n\n";
                    }

                    // Same truncating formula as the left column, but using the next level's rate.
                    // For example, a rate of 1.5 on a stored value of 101 gives 151.
                    int value = (int)(newLevelCsv.GrowthRate * holyEquipDetail.m_oVecRandAttrs[i]);
                    newAttrValueString += "+";
                    newAttrValueString += Function.GetAttrValueString(itemCsv.Holyequip.Attr_Type[i], value);
                }

                this.uiBehaviour.m_Label_AllPropertyValue_G2_R.SetText(newAttrValueString);
                this.uiBehaviour.m_Label_EquipLvValue_R.SetText((oldLevel + 1).ToString());

                // R1 holds the next-level preview. R2 is shown instead when no row exists for the
                // next level.
                this.uiBehaviour.m_Group_R1.gameObject.SetActive(true);
                this.uiBehaviour.m_Group_R2.gameObject.SetActive(false);
            }
            else {
                this.uiBehaviour.m_Group_R1.gameObject.SetActive(false);
                this.uiBehaviour.m_Group_R2.gameObject.SetActive(true);
            }

            // The cost widgets are refreshed only when the current level has a table row.
            // Otherwise they keep whatever they last showed.
            if (oldLevelCsv != null) {
                //金钱
                string colorMoney = string.Format("{0}/{1}", Logic.RoleBag.Instance.Money, oldLevelCsv.CostMoney);
                // Money is shown as owned/required and recolored when the owned amount is below
                // the cost. The label itself becomes "--" when there is no next level.
                if (Logic.RoleBag.Instance.Money < (ulong)oldLevelCsv.CostMoney) {
                    colorMoney = Function.GetColoredString(colorMoney, "ff6363");
                }
                this.uiBehaviour.m_Label_Money_G2.SetText(newLevelCsv != null ? colorMoney : "--");

                //第一个消耗道具
                var per = this.uiBehaviour.m_List_Expend_G2.GetItemByIndex(0);
                if (per != null) {
                    // A cost entry counts only as a two-element [item ID, count] pair with both
                    // parts non-zero. Otherwise the list slot is hidden, so a row with no second
                    // cost item shows one slot.
                    if (oldLevelCsv.CostItem1.Count == 2 && oldLevelCsv.CostItem1[0] != 0 && oldLevelCsv.CostItem1[1] != 0) {
                        per.gameObject.SetActive(true);
                        Function.SetListItemCsvInfo(per, oldLevelCsv.CostItem1[0]);
                        if (newLevelCsv != null) {
                            per.SetText("LabelBox", Function.GetItemCountInfo(oldLevelCsv.CostItem1[0], oldLevelCsv.CostItem1[1]));
                        }
                        else {
                            per.SetText("LabelBox", "--");
                        }

                    }
                    else {
                        per.gameObject.SetActive(false);
                    }
                }

                var per1 = this.uiBehaviour.m_List_Expend_G2.GetItemByIndex(1);
                if (per1 != null) {
                    if (oldLevelCsv.CostItem2.Count == 2 && oldLevelCsv.CostItem2[0] != 0 && oldLevelCsv.CostItem2[1] != 0) {
                        per1.gameObject.SetActive(true);
                        Function.SetListItemCsvInfo(per1, oldLevelCsv.CostItem2[0]);

                        if (newLevelCsv != null) {
                            per1.SetText("LabelBox", Function.GetItemCountInfo(oldLevelCsv.CostItem2[0], oldLevelCsv.CostItem2[1]));
                        }
                        else {
                            per1.SetText("LabelBox", "--");
                        }
                    }
                    else {
                        per1.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the boost request for the selected item with its bag flag. No money or material
        /// check is made here, and this handler does not redraw anything itself.
        /// </summary>
        private bool OnClickButtonBoost(UICommon.IXUIButton iXUIButton) {
            if (this.m_SelectedItemData != null) {
                RoleHolyEquip.Instance.SendMsgReqBoostHolyEquip(this.m_SelectedItemData.m_oItemBase.m_qwUniqID, this.m_bInBag);
            }

            return true;
        }

        /// <summary>
        /// Wires the star-up button, the range toggle and the star-up cost list.
        /// </summary>
        public void RegisterEventStarUp() {
            this.uiBehaviour.m_Button_Break.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonBreak));
            this.uiBehaviour.m_Button_SeeRange.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickSeeRange));
            this.uiBehaviour.m_List_Expend_G4.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnClickListExpend));
        }

        /// <summary>
        /// Flips between range display and value display, then redraws only the growth-bar section,
        /// leaving stars, skills and costs as they are.
        /// </summary>
        private bool OnClickSeeRange(UICommon.IXUIButton iXUIButton) {
            m_bShowRange = !m_bShowRange;
            RefreshGrowUpInfo();

            return true;
        }

        /// <summary>
        /// Sends the star-up request for the selected item with its bag flag. As with boost, there
        /// is no local validation or redraw here.
        /// </summary>
        private bool OnClickButtonBreak(UICommon.IXUIButton iXUIButton) {
            if (this.m_SelectedItemData != null) {
                RoleHolyEquip.Instance.SendMsgReqStarUpHolyEquip(this.m_SelectedItemData.m_oItemBase.m_qwUniqID, this.m_bInBag);
            }

            return true;
        }

        /// <summary>
        /// Fills the star-up view with the current star on the left and, on the right, the item
        /// that NextStarItemID points to. A NextStarItemID of 0 means no further star, and the
        /// BreakMax group replaces the right side. Each star row shows sprites 1..Star, so Star = 3
        /// lights stars 1–3 and hides 4–8.
        /// </summary>
        public void RefreshCurrentStarUpInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            ItemDetail_HolyEquip holyEquipDetail = this.m_SelectedItemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null) {
                return;
            }

            var curHolyEquip = itemCsv.Holyequip;
            this.uiBehaviour.m_LeftStar1.gameObject.SetActive(curHolyEquip.Star >= 1);
            this.uiBehaviour.m_LeftStar2.gameObject.SetActive(curHolyEquip.Star >= 2);
            this.uiBehaviour.m_LeftStar3.gameObject.SetActive(curHolyEquip.Star >= 3);
            this.uiBehaviour.m_LeftStar4.gameObject.SetActive(curHolyEquip.Star >= 4);
            this.uiBehaviour.m_LeftStar5.gameObject.SetActive(curHolyEquip.Star >= 5);
            this.uiBehaviour.m_LeftStar6.gameObject.SetActive(curHolyEquip.Star >= 6);
            this.uiBehaviour.m_LeftStar7.gameObject.SetActive(curHolyEquip.Star >= 7);
            this.uiBehaviour.m_LeftStar8.gameObject.SetActive(curHolyEquip.Star >= 8);

            // Always labels four attributes, so Attr_Type must hold at least four entries.
            this.uiBehaviour.m_Label_AllProperty1_L.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(curHolyEquip.Attr_Type[0])));
            this.uiBehaviour.m_Label_AllProperty2_L.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(curHolyEquip.Attr_Type[1])));
            this.uiBehaviour.m_Label_AllProperty3_L.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(curHolyEquip.Attr_Type[2])));
            this.uiBehaviour.m_Label_AllProperty4_L.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(curHolyEquip.Attr_Type[3])));

            // The boost level text is built once and reused for both columns, so the preview shows
            // the same boost level as the current item.
            string oldBoostLevel = string.Format(LocalString.Instance.Get("HolyEquip_BoostLvlInfo"), holyEquipDetail.m_btBoostLvl);
            this.uiBehaviour.m_Label_EquipLevel_L.SetText(oldBoostLevel);

            string strBornSkillInfo = RoleHolyEquip.Instance.GetHolySkillInfo((int)holyEquipDetail.m_dwBornSkillID);
            this.uiBehaviour.m_Label_BornSkillText_L.SetText(Function.GetColoredString(strBornSkillInfo, "00bfff"));
            string strExchangeSkillInfo = string.Empty;
            // Lists one skill line per enchant slot, joined by newlines. Empty slots are included
            // because every entry is passed to GetSkillInfoByBookId.
            for (int i = 0; i < holyEquipDetail.m_oVecHolySkillBooks.Count; ++i) {
                if (!string.IsNullOrEmpty(strExchangeSkillInfo)) {
                    strExchangeSkillInfo += "\n";
                }

                strExchangeSkillInfo += RoleHolyEquip.Instance.GetSkillInfoByBookId((int)holyEquipDetail.m_oVecHolySkillBooks[i]);
            }
            this.uiBehaviour.m_Label_ImbueSkillText_L.SetText(Function.GetColoredString(strExchangeSkillInfo, "00ff00"));

            if (curHolyEquip.NextStarItemID != 0) {
                this.uiBehaviour.m_Group_R.gameObject.SetActive(true);
                this.uiBehaviour.m_Group_BreakMax.gameObject.SetActive(false);
                this.uiBehaviour.m_Group_Right_Action4.gameObject.SetActive(true);

                // If the next star item has no table row, the method returns here. That skips the
                // cost list, RefreshGrowUpInfo and the panel reset at the end.
                var nextItemCsv = ItemManager.Instance.GetHolyEquip(curHolyEquip.NextStarItemID);
                if (nextItemCsv == null) {
                    return;
                }
                var nextHolyEquip = nextItemCsv.Holyequip;
                this.uiBehaviour.m_RightStar1.gameObject.SetActive(nextHolyEquip.Star >= 1);
                this.uiBehaviour.m_RightStar2.gameObject.SetActive(nextHolyEquip.Star >= 2);
                this.uiBehaviour.m_RightStar3.gameObject.SetActive(nextHolyEquip.Star >= 3);
                this.uiBehaviour.m_RightStar4.gameObject.SetActive(nextHolyEquip.Star >= 4);
                this.uiBehaviour.m_RightStar5.gameObject.SetActive(nextHolyEquip.Star >= 5);
                this.uiBehaviour.m_RightStar6.gameObject.SetActive(nextHolyEquip.Star >= 6);
                this.uiBehaviour.m_RightStar7.gameObject.SetActive(nextHolyEquip.Star >= 7);
                this.uiBehaviour.m_RightStar8.gameObject.SetActive(nextHolyEquip.Star >= 8);

                this.uiBehaviour.m_Label_EquipLevel_R.SetText(oldBoostLevel);
                this.uiBehaviour.m_Label_BornSkillText_R_G4.SetText(Function.GetColoredString(strBornSkillInfo, "00bfff"));

                // Reuses the left skill list and appends one empty-slot line for each slot the
                // next star adds. For example, SlotNum 2 going to 3 adds one line. If the next
                // star has fewer or equal slots, nothing is appended.
                for (int i = 0; i < nextHolyEquip.SlotNum - curHolyEquip.SlotNum; ++i) {
                    if (!string.IsNullOrEmpty(strExchangeSkillInfo)) {
                        strExchangeSkillInfo += "\n";
                    }

                    strExchangeSkillInfo += LocalString.Instance.Get("HolyEquip_EmptySkillSlot");
                }
                this.uiBehaviour.m_Label_ImbueSkillText_R.SetText(Function.GetColoredString(strExchangeSkillInfo, "00ff00"));

                //需要消耗的道具
                if (curHolyEquip.StarUpCostItem.Count == 2) {
                    var per = this.uiBehaviour.m_List_Expend_G4.GetItemByIndex(0);
                    if (per != null) {
                        Function.SetListItemCsvInfo(per, curHolyEquip.StarUpCostItem[0]);
                        per.SetText("LabelBox", Function.GetItemCountInfo(curHolyEquip.StarUpCostItem[0], curHolyEquip.StarUpCostItem[1]));
                    }
                }
            }
            else {
                this.uiBehaviour.m_Group_R.gameObject.SetActive(false);
                this.uiBehaviour.m_Group_BreakMax.gameObject.SetActive(true);

                // At max star the right skill label is cleared, because the right group is hidden.
                this.uiBehaviour.m_Label_ImbueSkillText_R.SetText(string.Empty);

                this.uiBehaviour.m_Group_Right_Action4.gameObject.SetActive(false);
            }

            // Runs in both the max and non-max branches, so the growth bars always reflect the
            // current m_bShowRange.
            RefreshGrowUpInfo();

            this.uiBehaviour.m_Panel_Imbue.SetPanelClipRange(m_PanelImbueClipArea.x, m_PanelImbueClipArea.y, m_PanelImbueClipArea.z, m_PanelImbueClipArea.w);
            this.uiBehaviour.m_Panel_Imbue.gameObject.transform.localPosition = m_PanelImbuePos;
        }

        /// <summary>
        /// Draws the four growth bars for the current and next star. Range mode shows min–max text
        /// with empty bars. Value mode shows the stored values and projects each next-star value at
        /// the same ratio: next = min + ratio × (max − min). For example, a ratio of 0.4 with a
        /// next range of 100–200 gives 140.
        /// </summary>
        private void RefreshGrowUpInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            ItemDetail_HolyEquip holyEquipDetail = this.m_SelectedItemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null) {
                return;
            }

            var curHolyEquip = itemCsv.Holyequip;
            // Both branches write the left side before looking up the next star item. A missing
            // next row therefore leaves the right bars and labels as they were.
            if (m_bShowRange) {
                //立即刷新UI
                this.uiBehaviour.m_Completeness1_G4.value = 0;
                this.uiBehaviour.m_Completeness2_G4.value = 0;
                this.uiBehaviour.m_Completeness3_G4.value = 0;
                this.uiBehaviour.m_Completeness4_G4.value = 0;

                this.uiBehaviour.m_Label_Completeness1_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), curHolyEquip.Attr_GrowthMin[0], curHolyEquip.Attr_GrowthMax[0]));
                this.uiBehaviour.m_Label_Completeness2_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), curHolyEquip.Attr_GrowthMin[1], curHolyEquip.Attr_GrowthMax[1]));
                this.uiBehaviour.m_Label_Completeness3_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), curHolyEquip.Attr_GrowthMin[2], curHolyEquip.Attr_GrowthMax[2]));
                this.uiBehaviour.m_Label_Completeness4_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), curHolyEquip.Attr_GrowthMin[3], curHolyEquip.Attr_GrowthMax[3]));

                var nextItemCsv = ItemManager.Instance.GetHolyEquip(curHolyEquip.NextStarItemID);
                if (nextItemCsv == null) {
                    return;
                }

                var nextHolyEquip = nextItemCsv.Holyequip;
                this.uiBehaviour.m_Completeness1_R_G4.value = 0;
                this.uiBehaviour.m_Completeness2_R_G4.value = 0;
                this.uiBehaviour.m_Completeness3_R_G4.value = 0;
                this.uiBehaviour.m_Completeness4_R_G4.value = 0;
                this.uiBehaviour.m_Label_Completeness1_R_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), nextHolyEquip.Attr_GrowthMin[0], nextHolyEquip.Attr_GrowthMax[0]));
                this.uiBehaviour.m_Label_Completeness2_R_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), nextHolyEquip.Attr_GrowthMin[1], nextHolyEquip.Attr_GrowthMax[1]));
                this.uiBehaviour.m_Label_Completeness3_R_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), nextHolyEquip.Attr_GrowthMin[2], nextHolyEquip.Attr_GrowthMax[2]));
                this.uiBehaviour.m_Label_Completeness4_R_G4.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), nextHolyEquip.Attr_GrowthMin[3], nextHolyEquip.Attr_GrowthMax[3]));
            }
            else {
                //立即刷新UI
                var oldActualValue1 = holyEquipDetail.m_oVecRandAttrs[0];
                var oldActualValue2 = holyEquipDetail.m_oVecRandAttrs[1];
                var oldActualValue3 = holyEquipDetail.m_oVecRandAttrs[2];
                var oldActualValue4 = holyEquipDetail.m_oVecRandAttrs[3];
                this.uiBehaviour.m_Label_Completeness1_G4.SetText(oldActualValue1.ToString());
                this.uiBehaviour.m_Label_Completeness2_G4.SetText(oldActualValue2.ToString());
                this.uiBehaviour.m_Label_Completeness3_G4.SetText(oldActualValue3.ToString());
                this.uiBehaviour.m_Label_Completeness4_G4.SetText(oldActualValue4.ToString());

                // Uses the overload that takes a raw attribute value. The resulting ratio becomes
                // both the slider value and the factor for the projection below.
                var oldRatio1 = RoleHolyEquip.Instance.GetGrowUpRatio((int)oldActualValue1, itemCsv, 0);
                var oldRatio2 = RoleHolyEquip.Instance.GetGrowUpRatio((int)oldActualValue2, itemCsv, 1);
                var oldRatio3 = RoleHolyEquip.Instance.GetGrowUpRatio((int)oldActualValue3, itemCsv, 2);
                var oldRatio4 = RoleHolyEquip.Instance.GetGrowUpRatio((int)oldActualValue4, itemCsv, 3);
                this.uiBehaviour.m_Completeness1_G4.value = oldRatio1;
                this.uiBehaviour.m_Completeness2_G4.value = oldRatio2;
                this.uiBehaviour.m_Completeness3_G4.value = oldRatio3;
                this.uiBehaviour.m_Completeness4_G4.value = oldRatio4;

                var nextItemCsv = ItemManager.Instance.GetHolyEquip(curHolyEquip.NextStarItemID);
                if (nextItemCsv == null) {
                    return;
                }

                var nextHolyEquip = nextItemCsv.Holyequip;
                // The int cast truncates toward zero. With min 100, max 201 and a ratio of 0.5,
                // the result is 150.5, shown as 150.
                int nextActualValue1 = (int)(nextHolyEquip.Attr_GrowthMin[0] + oldRatio1 * (nextHolyEquip.Attr_GrowthMax[0] - nextHolyEquip.Attr_GrowthMin[0]));
                int nextActualValue2 = (int)(nextHolyEquip.Attr_GrowthMin[1] + oldRatio2 * (nextHolyEquip.Attr_GrowthMax[1] - nextHolyEquip.Attr_GrowthMin[1]));
                int nextActualValue3 = (int)(nextHolyEquip.Attr_GrowthMin[2] + oldRatio3 * (nextHolyEquip.Attr_GrowthMax[2] - nextHolyEquip.Attr_GrowthMin[2]));
                int nextActualValue4 = (int)(nextHolyEquip.Attr_GrowthMin[3] + oldRatio4 * (nextHolyEquip.Attr_GrowthMax[3] - nextHolyEquip.Attr_GrowthMin[3]));
                this.uiBehaviour.m_Label_Completeness1_R_G4.SetText(nextActualValue1.ToString());
                this.uiBehaviour.m_Label_Completeness2_R_G4.SetText(nextActualValue2.ToString());
                this.uiBehaviour.m_Label_Completeness3_R_G4.SetText(nextActualValue3.ToString());
                this.uiBehaviour.m_Label_Completeness4_R_G4.SetText(nextActualValue4.ToString());
                // The right bars reuse the left ratios, because the projection keeps each
                // attribute at the same relative position within its range.
                this.uiBehaviour.m_Completeness1_R_G4.value = oldRatio1;
                this.uiBehaviour.m_Completeness2_R_G4.value = oldRatio2;
                this.uiBehaviour.m_Completeness3_R_G4.value = oldRatio3;
                this.uiBehaviour.m_Completeness4_R_G4.value = oldRatio4;
            }
        }

        /// <summary>
        /// Wires the imbue button, the book list and the confirm box. In the confirm box,
        /// m_Button_NoSend is bound to OnClickEnchantOK, which sends the request, and m_Button_Send
        /// is bound to OnClickEnchantCancel.
        /// </summary>
        public void RegisterEventEnchant() {
            this.uiBehaviour.m_Button_Imbue.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonEnchant));
            this.uiBehaviour.m_List_Equip_Bag.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnClickListEquipBag));
            this.uiBehaviour.m_Button_NoSend.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickEnchantOK));
            this.uiBehaviour.m_Button_Send.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickEnchantCancel));
        }

        /// <summary>
        /// Fills the enchant view in three steps. First, one slot row per entry of
        /// m_oVecHolySkillBooks. Second, a bag list of skill books allowed on this equipment part.
        /// Third, a restored book selection that also refreshes the book description label.
        /// </summary>
        public void RefreshCurrentEnchantInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            ItemDetail_HolyEquip holyEquipDetail = this.m_SelectedItemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null) {
                return;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            var curHolyEquip = itemCsv.Holyequip;
            var count = holyEquipDetail.m_oVecHolySkillBooks.Count;
            for (int i = 0; i < count; ++i) {
                // Rows are reused by index and added only when the list is too short. Surplus rows
                // are hidden afterwards instead of being removed.
                UICommon.IXUIListItem per = this.uiBehaviour.m_List_Equip_ImbueHole.GetItemByIndex(i);
                if (per == null) {
                    per = this.uiBehaviour.m_List_Equip_ImbueHole.AddListItem();
                }

                per.gameObject.SetActive(true);
                int nBookId = (int)holyEquipDetail.m_oVecHolySkillBooks[i];
                // The slot row keeps its book ID, with 0 meaning empty. OnClickButtonEnchant reads
                // it back to show which skill would be replaced.
                per.DataType = nBookId;
                UICommon.IXUISprite sprBG = per.GetUIObject("Sprite_BG") as UICommon.IXUISprite;
                // A filled slot shows the book name and skill. An empty slot is either locked or
                // open, depending on the boost level.
                if (nBookId != 0) {
                    per.SetText("Label_BornSkillText_G3", GetHolyBookInfo(nBookId));
                    if (sprBG != null) {
                        sprBG.gameObject.SetActive(false);
                    }
                    per.SetText("Label_BornSkillShape_G3", LocalString.Instance.Get("HolyEquip_EnchantState_Already"));
                }
                else {
                    // An empty slot is locked while the boost level is below that slot's
                    // Slot_BoostLv entry. For example, at boost 3 a slot needing 5 shows the
                    // requirement text and its background sprite. Slot_BoostLv must have an entry
                    // for every slot index.
                    if (holyEquipDetail.m_btBoostLvl < curHolyEquip.Slot_BoostLv[i]) {
                        per.SetText("Label_BornSkillText_G3", string.Format(LocalString.Instance.Get("HolyEquip_Enchant_NeedBoostLvl"), curHolyEquip.Slot_BoostLv[i]));
                        if (sprBG != null) {
                            sprBG.gameObject.SetActive(true);
                        }

                        per.SetText("Label_BornSkillShape_G3", string.Empty);
                    }
                    else {
                        per.SetText("Label_BornSkillText_G3", LocalString.Instance.Get("HolyEquip_Enchant_Empty"));
                        if (sprBG != null) {
                            sprBG.gameObject.SetActive(false);
                        }

                        per.SetText("Label_BornSkillShape_G3", LocalString.Instance.Get("HolyEquip_EnchantState_Empty"));
                    }
                    
                }
            }

            // Hides rows left over from a previously shown item that had more slots.
            for (int i = count; i < this.uiBehaviour.m_List_Equip_ImbueHole.Count; ++i) {
                var listItem = this.uiBehaviour.m_List_Equip_ImbueHole.GetItemByIndex(i);
                if (listItem != null) {
                    listItem.gameObject.SetActive(false);
                }
            }
            this.uiBehaviour.m_List_Equip_ImbueHole.Refresh();

            // The part index is raised by one before it is compared with PosLimit values. A part
            // result of 0 therefore matches a PosLimit entry of 1.
            int nPos = ItemManager.Instance.GetHolyEquipPartById((int)m_SelectedItemData.m_oItemBase.m_dwItemID);
            ++nPos;

            //过滤类别为H
            var pItems = RoleBag.Instance.GetItemByType(EItemType.WM_ITEM_TYPE_HOLYSKILLBOOK);
            
            //过滤可以装备部位相同的
            var showItem = new List<CItemData>();
            // Keeps only bag skill books whose PosLimit contains this part. The break adds each
            // book at most once even if PosLimit repeats the part, and books with no table row are
            // dropped.
            for (int i = 0; i < pItems.Count; ++i) {
                var skillItemCsv = ItemManager.Instance.GetHolySkillBook((int)(pItems[i].m_oItemBase.m_dwItemID));
                if (skillItemCsv != null) {
                    for (int j = 0; j < skillItemCsv.Holyskillbook.PosLimit.Count; ++j) {
                        if (skillItemCsv.Holyskillbook.PosLimit[j] == nPos) {
                            showItem.Add(pItems[i]);
                            break;
                        }
                    }
                }
            }

            for (int i = 0; i < showItem.Count; ++i) {
                UICommon.IXUIListItem per = this.uiBehaviour.m_List_Equip_Bag.GetItemByIndex(i);
                if (per == null) {
                    per = this.uiBehaviour.m_List_Equip_Bag.AddListItem();
                }

                per.gameObject.SetActive(true);
                // The row carries the bag CItemData. OnClickListEquipBag and OnClickButtonEnchant
                // read it to get the book's item ID and unique ID.
                per.Data = showItem[i];
                var itemCsv1 = ItemManager.Instance.GetHolySkillBook((int)(showItem[i].m_oItemBase.m_dwItemID));
                if (itemCsv1 != null) {
                    per.SetQuality(itemCsv1.Base.Quality);
                    per.SetIconTexture(itemCsv1.Base.IconFile);
                    per.SetText("Label_Info1", Singleton<TipManager>.singleton.GetNameByItemCsv(itemCsv1));
                }

                per.SetText("Label_Num", showItem[i].m_oItemBase.m_wItemCount.ToString());
            }

            for (int i = showItem.Count; i < this.uiBehaviour.m_List_Equip_Bag.Count; ++i) {
                var listItem = this.uiBehaviour.m_List_Equip_Bag.GetItemByIndex(i);
                if (listItem != null) {
                    listItem.gameObject.SetActive(false);
                }
            }
            this.uiBehaviour.m_List_Equip_Bag.Refresh();

            //保持之前的选择
            int nSelected = this.uiBehaviour.m_List_Equip_Bag.GetSelectedIndex();
            if (nSelected >= showItem.Count) {
                nSelected = -1;
            }
            this.uiBehaviour.m_List_Equip_Bag.SetSelectedIndex(nSelected);
            this.OnClickListEquipBag(this.uiBehaviour.m_List_Equip_Bag.GetSelectedItem());
        }

        /// <summary>
        /// Returns the book's display name, a newline, and the formatted skill name and info. The
        /// skill part is empty when the skill row is missing, and the whole result is empty when
        /// the book row is missing.
        /// </summary>
        private string GetHolyBookInfo(int bookID) {
            var skillItemCsv = ItemManager.Instance.GetHolySkillBook(bookID);
            if (skillItemCsv != null) {
                string skillInfo = string.Empty;
                var csv = DataHolyskillManager.Instance.GetDataByHolySkillID(skillItemCsv.Holyskillbook.HolySkillID);
                if (csv != null) {
                    skillInfo = string.Format(LocalString.Instance.Get("HolyEquip_Enchant_BookSkillInfo"), csv.HolySkillName, csv.Info);
                }
                return Singleton<TipManager>.singleton.GetNameByItemCsv(skillItemCsv) + "\n" + skillInfo;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetHolyBookInfo, but only the formatted skill text. It returns empty if
        /// either the book row or the skill row is missing.
        /// </summary>
        private string GetHolyBookSkillInfo(int bookID) {
            var skillItemCsv = ItemManager.Instance.GetHolySkillBook(bookID);
            if (skillItemCsv != null) {
                var csv = DataHolyskillManager.Instance.GetDataByHolySkillID(skillItemCsv.Holyskillbook.HolySkillID);
                if (csv != null) {
                    return string.Format(LocalString.Instance.Get("HolyEquip_Enchant_BookSkillInfo"), csv.HolySkillName, csv.Info);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows the skill of the clicked bag book. A null row is also accepted, from
        /// RefreshCurrentEnchantInfo when nothing is selected, and clears the label.
        /// </summary>
        private bool OnClickListEquipBag(UICommon.IXUIListItem listItem) {
            if (listItem == null) {
                this.uiBehaviour.m_Label_BornSkillText_G3.SetText(string.Empty);
                return true;
            }
            CItemData itemData = listItem.Data as CItemData;
            if (itemData != null) {
                this.uiBehaviour.m_Label_BornSkillText_G3.SetText(GetHolyBookSkillInfo((int)itemData.m_oItemBase.m_dwItemID));
            }
            return true;
        }

        /// <summary>
        /// Slot index stored when the confirm box opens and sent by OnClickEnchantOK. It is -1
        /// until the first successful OnClickButtonEnchant.
        /// </summary>
        private int m_iSlotIndex = -1;
        /// <summary>
        /// Checks that a slot and a book are both selected, in that order. Only the first two
        /// failures show a message; the later null checks return silently. It stores the slot index
        /// and book GUID for OnClickEnchantOK, then opens the confirm box with the skill being
        /// replaced and the skill being added.
        /// </summary>
        private bool OnClickButtonEnchant(UICommon.IXUIButton iXUIButton) {
            int slot = this.uiBehaviour.m_List_Equip_ImbueHole.GetSelectedIndex();
            if (slot == -1) {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Enchant_SelectSlotFirst"));
                return true;
            }

            UICommon.IXUIListItem curListItem = this.uiBehaviour.m_List_Equip_Bag.GetSelectedItem();
            if (curListItem == null) {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Enchant_SelectBookFirst"));
                return true;
            }

            var curSlotItem = this.uiBehaviour.m_List_Equip_ImbueHole.GetSelectedItem();
            if (curSlotItem == null) {
                return true;
            }

            CItemData itemData = curListItem.Data as CItemData;
            if (itemData == null) {
                return true;
            }

            m_iSlotIndex = slot;
            m_bookGUID = itemData.m_oItemBase.m_qwUniqID;
            // A DataType of 0 means the chosen slot is empty, so the old-skill line shows the
            // no-skill text instead of a book lookup.
            if (curSlotItem.DataType != 0) {
                this.uiBehaviour.m_Label_DelImbueText_G3.SetText(GetHolyBookSkillInfo(curSlotItem.DataType));
            }
            else {
                this.uiBehaviour.m_Label_DelImbueText_G3.SetText(LocalString.Instance.Get("HolyEquip_NoneSkill"));
            }
            this.uiBehaviour.m_Label_AddImbueText_G3.SetText(GetHolyBookSkillInfo((int)itemData.m_oItemBase.m_dwItemID));
            this.uiBehaviour.m_Panel_ImbueConfirmBox.gameObject.SetActive(true);
            return true;
        }

        /// <summary>
        /// Sends the enchant request with the slot and book stored when the box opened, not the
        /// current list selection. The box closes even when no item is selected.
        /// </summary>
        private bool OnClickEnchantOK(UICommon.IXUIButton iXUIButton) {
            if (this.m_SelectedItemData != null) {
                RoleHolyEquip.Instance.SendMsgReqEnchantHolyEquip(this.m_SelectedItemData.m_oItemBase.m_qwUniqID, m_bookGUID, m_bInBag, m_iSlotIndex);
            }
            this.uiBehaviour.m_Panel_ImbueConfirmBox.gameObject.SetActive(false);
            return true;
        }

        private bool OnClickEnchantCancel(UICommon.IXUIButton iXUIButton) {
            this.uiBehaviour.m_Panel_ImbueConfirmBox.gameObject.SetActive(false);
            return true;
        }

        /// <summary>
        /// Layout name that this dialog supplies to its DlgBase parent.
        /// </summary>
        public override string fileName {
            get {
                return "DlgHolyMain.UI";
            }
        }

        public override void Init() {
        }

        public override void Reset() {
        }

        /// <summary>
        /// Wires the four mode tabs and the shared buttons, then the handlers for each mode.
        /// </summary>
        public override void RegisterEvent() {
            this.uiBehaviour.m_Checkbox_Deft1.RegisterOnClickEventHandler(new UICommon.CheckBoxOnClickEventHandler(this.OnClickCheckboxRecast));
            this.uiBehaviour.m_Checkbox_Intensify1.RegisterOnClickEventHandler(new UICommon.CheckBoxOnClickEventHandler(this.OnClickCheckboxBoost));
            this.uiBehaviour.m_Checkbox_Imbue1.RegisterOnClickEventHandler(new UICommon.CheckBoxOnClickEventHandler(this.OnClickCheckboxInchant));
            this.uiBehaviour.m_Checkbox_Break1.RegisterOnClickEventHandler(new UICommon.CheckBoxOnClickEventHandler(this.OnClickCheckboxStarUp));
            this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonClose));
            this.uiBehaviour.m_Item_Drag_G1.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnClickItemDrag));
            this.uiBehaviour.m_Button_State.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonState));
            this.uiBehaviour.m_Button_GoRift.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonGoRift));
            this.RegisterEventRecast();
            this.RegisterEventBoost();
            this.RegisterEventEnchant();
            this.RegisterEventStarUp();
        }

        /// <summary>
        /// Only the recast mode needs per-frame work. In any other mode, a running recast animation
        /// is not advanced.
        /// </summary>
        public override void Update() {
            HolyTrainType trainType = m_TrainType;
            if (trainType != HolyTrainType.Recast) {
                return;
            }
            this.UpdateRecast();
        }

        /// <summary>
        /// The first show records the imbue panel geometry. Each show then ticks the tab for
        /// m_TrainType and calls its handler directly with null, which every tab handler ignores.
        /// That runs ShowFunction and the refresh for the chosen mode.
        /// </summary>
        protected override void OnShow() {
            if (!m_bInited) {
                m_bInited = true;

                m_PanelImbuePos = this.uiBehaviour.m_Panel_Imbue.gameObject.transform.localPosition;
                m_PanelImbueClipArea = this.uiBehaviour.m_Panel_Imbue.GetPanelClipRange();
            }

            switch (m_TrainType) {
            case HolyTrainType.Recast:
                this.uiBehaviour.m_Checkbox_Deft1.bChecked = true;
                OnClickCheckboxRecast(null);
                break;
            case HolyTrainType.Boost:
                this.uiBehaviour.m_Checkbox_Intensify1.bChecked = true;
                OnClickCheckboxBoost(null);
                break;
            case HolyTrainType.Enchant:
                this.uiBehaviour.m_Checkbox_Imbue1.bChecked = true;
                OnClickCheckboxInchant(null);
                break;
            case HolyTrainType.StarUp:
                this.uiBehaviour.m_Checkbox_Break1.bChecked = true;
                OnClickCheckboxStarUp(null);
                break;
            default:
                break;
            }

            // Unticks the advanced-recast box on every show, so each opening starts with normal
            // recast text.
            HolyEquipRecastOnShow();
            RefreshItemDragList();

            // With no selected item, only the no-equipment label and the rift button are shown,
            // and both frames are hidden.
            this.uiBehaviour.m_Label_NoEquip.gameObject.SetActive(m_SelectedItemData == null);
            this.uiBehaviour.m_Button_GoRift.gameObject.SetActive(m_SelectedItemData == null);
            this.uiBehaviour.m_Sprite_frame01.gameObject.SetActive(m_SelectedItemData != null);
            this.uiBehaviour.m_Sprite_frame02.gameObject.SetActive(m_SelectedItemData != null);
        }

        /// <summary>
        /// Equipped mode lists every non-null entry of HolyEquipParts, skipping the gaps, and finds
        /// the selected row by GUID. For example, parts [A, null, B] with B selected give rows A
        /// and B and select index 1. Bag mode shows a single row for the selected item. The method
        /// returns early unless the dialog is visible and prepared.
        /// </summary>
        public void RefreshItemDragList() {
            if (!this.IsVisible() || !this.Prepared) {
                return;
            }

            int selectedIndex = -1;
            int shownCount = 0;
            if (!this.m_bInBag) {
                for (int i = 0; i < RoleHolyEquip.Instance.HolyEquipParts.Length; i++) {
                    var itemData = RoleHolyEquip.Instance.HolyEquipParts[i];
                    if (itemData != null) {
                        if (this.m_SelectedItemData != null && itemData.m_oItemBase.m_qwUniqID == this.m_SelectedItemData.m_oItemBase.m_qwUniqID) {
                            selectedIndex = shownCount;
                        }
                        var per = this.uiBehaviour.m_Item_Drag_G1.GetItemByIndex(shownCount);
                        if (per == null) {
                            per = this.uiBehaviour.m_Item_Drag_G1.AddListItem();
                        }
                        per.gameObject.SetActive(true);
                        SetDragItemInfo(per, itemData, false);
                        shownCount++;
                    }
                }
            }
            else {
                var per2 = this.uiBehaviour.m_Item_Drag_G1.GetItemByIndex(shownCount);
                if (per2 == null) {
                    per2 = this.uiBehaviour.m_Item_Drag_G1.AddListItem();
                }
                per2.gameObject.SetActive(true);
                SetDragItemInfo(per2, this.m_SelectedItemData, true);
                selectedIndex = 0;
                shownCount++;
            }


            for (int i = shownCount; i < this.uiBehaviour.m_Item_Drag_G1.Count; i++) {
                var listItem = this.uiBehaviour.m_Item_Drag_G1.GetItemByIndex(i);
                if (listItem != null) {
                    listItem.gameObject.SetActive(false);
                }
            }
            // The index stays -1 when the selected item is not among the equipped parts.
            this.uiBehaviour.m_Item_Drag_G1.SetSelectedIndex(selectedIndex);
        }

        /// <summary>
        /// Fills one drag-list row. The second info line depends on the current mode, so the list
        /// is rebuilt whenever the mode changes. The row's Data is set to the item for
        /// OnClickItemDrag. A null item returns before anything on the row is touched.
        /// </summary>
        public void SetDragItemInfo(UICommon.IXUIListItem listItem, CItemData itemData, bool bInBag) {
            if (itemData == null) {
                return;
            }

            listItem.SetText("Label_Info1_G1", Logic.RoleHolyEquip.Instance.GetItemName(itemData));

            var groupLevel = listItem.GetUIObject("Group_LeftStar") as UICommon.IXUIGroup;
            if (groupLevel != null) {
                // The star group is visible only in star-up mode. The StarUp case below lights its
                // sprites.
                groupLevel.gameObject.SetActive((m_TrainType == HolyTrainType.StarUp));
            }

            switch (m_TrainType) {
            case HolyTrainType.Recast:
                listItem.SetText("Label_Info2_G1", Logic.RoleHolyEquip.Instance.GetPerfectRatioStr(itemData));
                break;
            case HolyTrainType.Boost:
                listItem.SetText("Label_Info2_G1", Logic.RoleHolyEquip.Instance.GetBoostInfo(itemData));
                break;
            case HolyTrainType.Enchant:
                string info = string.Empty;
                var detail = itemData.m_oItemDetail as client.protocol.ItemDetail_HolyEquip;
                if (detail != null) {
                    // Appends one state word per enchant slot, with no separator. An item with
                    // three slots, one of them filled, yields three words.
                    for (int i = 0; i < detail.m_oVecHolySkillBooks.Count; ++i) {
                        if (detail.m_oVecHolySkillBooks[i] != 0) {
                            info += LocalString.Instance.Get("HolyEquip_EnchantState_Already");
                        }
                        else {
                            info += LocalString.Instance.Get("HolyEquip_EnchantState_Empty");
                        }
                    }
                }

                listItem.SetText("Label_Info2_G1", info);
                break;
            case HolyTrainType.StarUp:
                listItem.SetText("Label_Info2_G1", string.Empty);
                var itemCsv = ItemManager.Instance.GetHolyEquip((int)(itemData.m_oItemBase.m_dwItemID));
                if (itemCsv != null) {
                    // Looks up sprites named LeftStar1..LeftStar8 and lights those up to the
                    // item's Star value. Missing sprites are skipped.
                    for (int i = 1; i <= 8; ++i) {
                        var star = listItem.GetUIObject(string.Format("LeftStar{0}", i)) as UICommon.IXUISprite;
                        if (star != null) {
                            star.gameObject.SetActive(itemCsv.Holyequip.Star >= i);
                        }
                    }
                }
                break;
            default:
                break;

            }

            listItem.SetQuality(Logic.RoleHolyEquip.Instance.GetQuality(itemData));
            listItem.SetIconTexture(Logic.RoleHolyEquip.Instance.GetIconTexture(itemData));
            listItem.Data = itemData;

            // The equipped tag is hidden for bag items and shown for equipped parts.
            var group = listItem.GetUIObject("Group_EquipTag") as UICommon.IXUIGroup;
            if (group != null) {
                group.gameObject.SetActive(!bInBag);
            }

            var label = listItem.GetUIObject("Label_Equip") as UICommon.IXUILabel;
            if (label != null) {
                label.SetText(LocalString.Instance.Get("LocalName_Label_AlreadyEquiped"));
            }
        }

        /// <summary>
        /// Each tab handler only switches the mode. The checkbox argument is unused, which is why
        /// OnShow can pass null.
        /// </summary>
        private bool OnClickCheckboxRecast(UICommon.IXUICheckBox checkbox) {
            this.ShowFunction(HolyTrainType.Recast);

            return true;
        }

        private bool OnClickCheckboxBoost(UICommon.IXUICheckBox checkbox) {
            this.ShowFunction(HolyTrainType.Boost);

            return true;
        }

        private bool OnClickCheckboxInchant(UICommon.IXUICheckBox checkbox) {
            this.ShowFunction(HolyTrainType.Enchant);

            return true;
        }

        private bool OnClickCheckboxStarUp(UICommon.IXUICheckBox checkbox) {
            this.ShowFunction(HolyTrainType.StarUp);

            return true;
        }

        /// <summary>
        /// Opens the shared info dialog with the localized rule title and text.
        /// </summary>
        private bool OnClickButtonState(UICommon.IXUIButton iXUIButton) {
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("HolyEquip_RuleTitle"), LocalString.Instance.Get("HolyEquip_RuleContent"));
            return true;
        }

        /// <summary>
        /// Sets the mode and shows only the function panel that matches it, and only when an item
        /// is selected. It then rebuilds the drag list, because its info line depends on the mode,
        /// and redraws the panel content.
        /// </summary>
        private void ShowFunction(HolyTrainType type) {
            this.m_TrainType = type;
            this.uiBehaviour.m_Function1.gameObject.SetActive(m_TrainType == HolyTrainType.Recast && this.m_SelectedItemData != null);
            this.uiBehaviour.m_Function2.gameObject.SetActive(m_TrainType == HolyTrainType.Boost && this.m_SelectedItemData != null);
            this.uiBehaviour.m_Function3.gameObject.SetActive(m_TrainType == HolyTrainType.Enchant && this.m_SelectedItemData != null);
            this.uiBehaviour.m_Function4.gameObject.SetActive(m_TrainType == HolyTrainType.StarUp && this.m_SelectedItemData != null);
            RefreshItemDragList();
            RefreshShowInfo();
        }

        /// <summary>
        /// Dispatches to the refresh method for the current mode. It does nothing while the dialog
        /// is hidden or not prepared.
        /// </summary>
        public void RefreshShowInfo() {
            if (!IsVisible() || !Prepared) {
                return;
            }

            switch (m_TrainType) {
            case HolyTrainType.Recast:
                RefreshCurrentRecastInfo();
                break;
            case HolyTrainType.Boost:
                RefreshCurrentBoostInfo();
                break;
            case HolyTrainType.Enchant:
                RefreshCurrentEnchantInfo();
                break;
            case HolyTrainType.StarUp:
                RefreshCurrentStarUpInfo();
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Switches the trained item only when one is already selected and the clicked row holds a
        /// different GUID. With no selection, clicks are ignored. The drag list itself is not
        /// rebuilt here.
        /// </summary>
        private bool OnClickItemDrag(UICommon.IXUIListItem listItem) {
            var itemData = listItem.Data as CItemData;
            if (this.m_SelectedItemData != null && itemData != null &&
                itemData.m_oItemBase.m_qwUniqID != this.m_SelectedItemData.m_oItemBase.m_qwUniqID) {
                this.m_SelectedItemData = itemData;
                this.RefreshShowInfo();
            }

            return true;
        }

        private bool OnClickButtonClose(UICommon.IXUIButton iXUIButton) {
            this.SetVisible(false);

            return true;
        }

        /// <summary>
        /// Accepts fresh data only for the item already shown, matched by GUID, and replaces the
        /// stored object. Updates for any other item are ignored, as they are while the dialog is
        /// hidden.
        /// </summary>
        public void RefreshHolyEquip(CItemData itemData) {
            if (!this.IsVisible() || !this.Prepared) {
                return;
            }

            if (this.m_SelectedItemData != null && itemData != null &&
                this.m_SelectedItemData.m_oItemBase.m_qwUniqID == itemData.m_oItemBase.m_qwUniqID) {
                this.m_SelectedItemData = itemData;
                this.RefreshItemDragList();
                this.RefreshShowInfo();
            }
        }

        /// <summary>
        /// Returns without opening if the system gate check fails. OnShow reads m_SelectedItemData,
        /// m_TrainType and m_bInBag, so all three are assigned before the dialog is made visible.
        /// </summary>
        public void OpenDlg(CItemData itemData, HolyTrainType trainType, bool bInBag) {
            if (!SystemOpening.Instance.TrySystemOpenWithTip(18)) {
                return;
            }

            this.m_SelectedItemData = itemData;
            this.m_TrainType = trainType;
            this.m_bInBag = bInBag;
            this.SetVisible(true);
        }

        /// <summary>
        /// Opens on the first non-null equipped part. If no part is equipped, the selection stays
        /// null and OnShow shows the no-equipment state.
        /// </summary>
        public void OpenDlg(HolyTrainType trainType) {
            if (!SystemOpening.Instance.TrySystemOpenWithTip(18)) {
                return;
            }

            this.m_SelectedItemData = null;
            for (int i = 0; i < RoleHolyEquip.Instance.HolyEquipParts.Length; ++i) {
                if (RoleHolyEquip.Instance.HolyEquipParts[i] != null) {
                    this.m_SelectedItemData = RoleHolyEquip.Instance.HolyEquipParts[i];
                    break;
                }
            }

            this.m_TrainType = trainType;
            this.m_bInBag = false;
            this.SetVisible(true);
        }

        /// <summary>
        /// Shows an item tip without action buttons for the clicked cost row. All three cost lists
        /// use this handler.
        /// </summary>
        private bool OnClickListExpend(UICommon.IXUIListItem listItem) {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        /// <summary>
        /// Opens the rift through Cleft and then closes this dialog, reusing the close handler.
        /// </summary>
        private bool OnClickButtonGoRift(UICommon.IXUIButton iXUIButton) {
            Game.Logic.Cleft.Instance.OpenCleft();
            OnClickButtonClose(null);
            return true;
        }

        #region HolyEquipRecast
        /// <summary>
        /// Wires the recast controls: skill pool view, advanced toggle, recast button, result
        /// confirm and cancel buttons, cost list, and the background sprite that closes the skill
        /// pool.
        /// </summary>
        public void RegisterEventRecast() {
            this.uiBehaviour.m_Button_SeeBornSkill.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickSeeBornSkill));
            this.uiBehaviour.m_Checkbox_Draw.RegisterOnClickEventHandler(new UICommon.CheckBoxOnClickEventHandler(this.OnClickCheckboxDraw));
            this.uiBehaviour.m_Button_Deft.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonRecast));
            this.uiBehaviour.m_Button_Ok_G1.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonOkG1));
            this.uiBehaviour.m_Button_No_G1.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.OnClickButtonNoG1));
            this.uiBehaviour.m_List_Expend_G1.RegisterListOnClickEventHandler(new UICommon.ListOnClickEventHandler(this.OnClickListExpend));
            this.uiBehaviour.m_Sprite_BGStretch.RegisterSpriteClickEventHandler(new UICommon.SpriteClickEventHandler(this.OnClickSpriteBG));
        }

        /// <summary>
        /// Resets the advanced-recast box to unchecked and updates the button and tip text to
        /// match.
        /// </summary>
        public void HolyEquipRecastOnShow() {
            this.uiBehaviour.m_Checkbox_Draw.bChecked = false;
            this.SetRecastTipInfo();
        }

        /// <summary>
        /// Resets the recast view to its pre-result state. The left side shows current values, the
        /// right side shows range placeholders, costs are refreshed and the locked controls are
        /// re-enabled. The cancel button uses it to discard a shown result.
        /// </summary>
        public void RefreshCurrentRecastInfo() {
            if (!this.IsVisible() || !this.Prepared) {
                return;
            }

            this.SetCurrentInfo();
            this.SetRangeInfo();
            this.RefreshRecastItemInfo();
            this.EnableChangeItem(true);
        }

        /// <summary>
        /// Draws the left recast column from the stored item. It also records m_fPrevRatio1..4 and
        /// m_fPrevPerfectValue, which the next recast result is compared against.
        /// </summary>
        public void SetCurrentInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            ItemDetail_HolyEquip holyEquipDetail = this.m_SelectedItemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null) {
                return;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            //得到属性名字
            this.uiBehaviour.m_Label_AllProperty1_L1.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"),
                Define.GetAttrLocalName(itemCsv.Holyequip.Attr_Type[0])));
            this.uiBehaviour.m_Label_AllProperty2_L1.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"),
                Define.GetAttrLocalName(itemCsv.Holyequip.Attr_Type[1])));
            this.uiBehaviour.m_Label_AllProperty3_L1.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"),
                Define.GetAttrLocalName(itemCsv.Holyequip.Attr_Type[2])));
            this.uiBehaviour.m_Label_AllProperty4_L1.SetText(string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"),
                Define.GetAttrLocalName(itemCsv.Holyequip.Attr_Type[3])));

            this.m_fPrevRatio1 = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquipDetail, itemCsv, 0);
            this.m_fPrevRatio2 = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquipDetail, itemCsv, 1);
            this.m_fPrevRatio3 = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquipDetail, itemCsv, 2);
            this.m_fPrevRatio4 = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquipDetail, itemCsv, 3);
            // Perfect value is the mean ratio × 100. Ratios 0.2, 0.4, 0.6 and 0.9 give 0.525, then
            // 52.5.
            this.m_fPrevPerfectValue = (this.m_fPrevRatio1 + this.m_fPrevRatio2 + this.m_fPrevRatio3 + this.m_fPrevRatio4) / 4;
            this.m_fPrevPerfectValue *= 100;

            // Rounds to one decimal so the label and the later arrow comparison use the same
            // value.
            this.m_fPrevPerfectValue = (float)System.Math.Round(m_fPrevPerfectValue, 1);
            this.uiBehaviour.m_Label_Perfect.SetText(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), this.m_fPrevPerfectValue));
            this.uiBehaviour.m_Completeness1.value = this.m_fPrevRatio1;
            this.uiBehaviour.m_Completeness2.value = this.m_fPrevRatio2;
            this.uiBehaviour.m_Completeness3.value = this.m_fPrevRatio3;
            this.uiBehaviour.m_Completeness4.value = this.m_fPrevRatio4;

            this.uiBehaviour.m_Label_Completeness1.SetText(holyEquipDetail.m_oVecRandAttrs[0].ToString());
            this.uiBehaviour.m_Label_Completeness2.SetText(holyEquipDetail.m_oVecRandAttrs[1].ToString());
            this.uiBehaviour.m_Label_Completeness3.SetText(holyEquipDetail.m_oVecRandAttrs[2].ToString());
            this.uiBehaviour.m_Label_Completeness4.SetText(holyEquipDetail.m_oVecRandAttrs[3].ToString());

            // A born skill ID of 0 means no skill. A non-zero ID with no table row leaves the
            // label unchanged.
            if (holyEquipDetail.m_dwBornSkillID == 0) {
                this.uiBehaviour.m_Label_BornSkillText.SetText(Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00bfff"));
            }
            else {
                var skillCsv = DataHolyskillManager.Instance.GetDataByHolySkillID((int)holyEquipDetail.m_dwBornSkillID);
                if (skillCsv != null) {
                    string info = string.Format(LocalString.Instance.Get("HolyEquip_SkillInfo"), skillCsv.HolySkillName, skillCsv.Info);
                    this.uiBehaviour.m_Label_BornSkillText.SetText(Function.GetColoredString(info, "00bfff"));
                }
            }
        }

        /// <summary>
        /// Shows the recast money as owned/required and fills three cost slots: the two normal
        /// recast items and, in the third slot, the advanced-recast item.
        /// </summary>
        public void RefreshRecastItemInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            //item
            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            string money = string.Format("{0}/{1}", RoleBag.Instance.Money, itemCsv.Holyequip.RecastCostMoney.ToString());
            // The money text is recolored when the owned amount is below the recast cost.
            if (RoleBag.Instance.Money < (ulong)itemCsv.Holyequip.RecastCostMoney) {
                money = Function.GetColoredString(money, "ff6363");
            }
            this.uiBehaviour.m_Label_Money_G1.SetText(money);

            var per1 = this.uiBehaviour.m_List_Expend_G1.GetItemByIndex(0);
            if (per1 != null) {
                SetRecastListItemInfo(per1, itemCsv.Holyequip.RecastCostItem1);
            }

            var per2 = this.uiBehaviour.m_List_Expend_G1.GetItemByIndex(1);
            if (per2 != null) {
                SetRecastListItemInfo(per2, itemCsv.Holyequip.RecastCostItem2);
            }

            var per3 = this.uiBehaviour.m_List_Expend_G1.GetItemByIndex(2);
            if (per3 != null) {
                SetRecastListItemInfo(per3, itemCsv.Holyequip.AdvanceRecastCostItem);
            }
        }

        /// <summary>
        /// Shows a cost slot only for a two-element [item ID, count] list with both values
        /// non-zero. Anything else, including an empty list, hides the slot.
        /// </summary>
        public void SetRecastListItemInfo(UICommon.IXUIListItem listItem, List<int> costItem) {
            //2个值大于0才是有效的
            if (costItem.Count == 2 && costItem[0] != 0 && costItem[1] != 0) {
                listItem.gameObject.SetActive(true);
                Function.SetListItemCsvInfo(listItem, costItem[0]);
                listItem.SetText("LabelBox", Function.GetItemCountInfo(costItem[0], costItem[1]));
            }
            else {
                listItem.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Switches the recast button caption and tip between the advanced and normal texts, based
        /// on the checkbox.
        /// </summary>
        public void SetRecastTipInfo() {
            if (this.uiBehaviour.m_Checkbox_Draw.bChecked) {
                this.uiBehaviour.m_Label_Deft.SetText(LocalString.Instance.Get("HolyEquip_AdvanceRecast"));
                this.uiBehaviour.m_Label_Tip_G1.SetText(LocalString.Instance.Get("HolyEquip_AdvanceRecastTip"));
            }
            else {
                this.uiBehaviour.m_Label_Deft.SetText(LocalString.Instance.Get("HolyEquip_NormalRecast"));
                this.uiBehaviour.m_Label_Tip_G1.SetText(LocalString.Instance.Get("HolyEquip_NormalRecastTip"));
            }
        }

        /// <summary>
        /// Puts the right recast column into its waiting state: "??" for the perfect value, min–max
        /// range text, hidden value labels, empty bars and no arrows. It shows SmallRight1 and
        /// Action1 and hides SmallRight2 and Action2, which is the reverse of what the recast reply
        /// sets.
        /// </summary>
        public void SetRangeInfo() {
            if (this.m_SelectedItemData == null) {
                return;
            }

            //item
            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            this.uiBehaviour.m_Label_Perfect_R.SetText(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), "??"));
            this.uiBehaviour.m_Label_Completeness1_R2.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), itemCsv.Holyequip.Attr_GrowthMin[0], itemCsv.Holyequip.Attr_GrowthMax[0]));
            this.uiBehaviour.m_Label_Completeness2_R2.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), itemCsv.Holyequip.Attr_GrowthMin[1], itemCsv.Holyequip.Attr_GrowthMax[1]));
            this.uiBehaviour.m_Label_Completeness3_R2.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), itemCsv.Holyequip.Attr_GrowthMin[2], itemCsv.Holyequip.Attr_GrowthMax[2]));
            this.uiBehaviour.m_Label_Completeness4_R2.SetText(string.Format(LocalString.Instance.Get("HolyEquip_AttrRange"), itemCsv.Holyequip.Attr_GrowthMin[3], itemCsv.Holyequip.Attr_GrowthMax[3]));
            this.uiBehaviour.m_Label_Completeness1_R.gameObject.SetActive(false);
            this.uiBehaviour.m_Label_Completeness2_R.gameObject.SetActive(false);
            this.uiBehaviour.m_Label_Completeness3_R.gameObject.SetActive(false);
            this.uiBehaviour.m_Label_Completeness4_R.gameObject.SetActive(false);
            this.uiBehaviour.m_Completeness1_R.value = 0;
            this.uiBehaviour.m_Completeness2_R.value = 0;
            this.uiBehaviour.m_Completeness3_R.value = 0;
            this.uiBehaviour.m_Completeness4_R.value = 0;
            this.uiBehaviour.m_Sprite_Arrows0.gameObject.SetActive(false);
            this.uiBehaviour.m_Sprite_Arrows1.gameObject.SetActive(false);
            this.uiBehaviour.m_Sprite_Arrows2.gameObject.SetActive(false);
            this.uiBehaviour.m_Sprite_Arrows3.gameObject.SetActive(false);
            this.uiBehaviour.m_Sprite_Arrows4.gameObject.SetActive(false);
            this.uiBehaviour.m_Group_SmallRight1.gameObject.SetActive(true);
            this.uiBehaviour.m_Group_SmallRight2.gameObject.SetActive(false);
            this.uiBehaviour.m_Group_Right_Action1.gameObject.SetActive(true);
            this.uiBehaviour.m_Group_Right_Action2.gameObject.SetActive(false);
        }

        /// <summary>
        /// Clears and rebuilds the skill pool list from the rows for this item's SkillLibID on
        /// every click, then shows the pool group. OnClickSpriteBG hides it again.
        /// </summary>
        private bool OnClickSeeBornSkill(UICommon.IXUIButton iXUIButton) {
            if (this.m_SelectedItemData == null) {
                return true;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return true;
            }

            var vec = DataBornskilllibManager.Instance.GetDataListByLibID(itemCsv.Holyequip.SkillLibID);
            this.uiBehaviour.m_List_Label_Content_SkillPool.Clear();
            for (int i = 0; i < vec.Count; ++i) {
                var listItem = this.uiBehaviour.m_List_Label_Content_SkillPool.AddListItem();
                listItem.SetText("Label_SkillPool", RoleHolyEquip.Instance.GetHolySkillInfo(vec[i].HolySkillID));
            }
            this.uiBehaviour.m_Group_SkillPool.gameObject.SetActive(true);
            return true;
        }

        private bool OnClickCheckboxDraw(UICommon.IXUICheckBox checkbox) {
            this.SetRecastTipInfo();

            return true;
        }

        private bool OnClickSpriteBG(UICommon.IXUISprite sprite) {
            this.uiBehaviour.m_Group_SkillPool.gameObject.SetActive(false);

            return true;
        }

        /// <summary>
        /// Sends the recast request, with the advanced-recast box state as the mode flag.
        /// </summary>
        private bool OnClickButtonRecast(UICommon.IXUIButton iXUIButton) {
            if (this.m_SelectedItemData != null) {
                RoleHolyEquip.Instance.SendMsgReqRecastHolyEquip(this.m_SelectedItemData.m_oItemBase.m_qwUniqID, m_bInBag, this.uiBehaviour.m_Checkbox_Draw.bChecked);
            }

            return true;
        }

        /// <summary>
        /// Handles a recast result. It ignores the reply when the dialog is hidden, nothing is
        /// selected or the GUID differs, logging only the GUID case. It fills the right column from
        /// the message, computes the target ratios, shows the confirm actions, then starts the
        /// animation and locks mode and item switching. m_SelectedItemData is not changed, so the
        /// stored item still holds the pre-recast values.
        /// </summary>
        public void OnMsgServerResRecastHolyEquip(PtcG2CRes_RecastHolyEquip msg) {
            if (!this.IsVisible() || !this.Prepared) {
                return;
            }

            if (this.m_SelectedItemData == null) {
                return;
            }

            if (msg.m_qwGuid != this.m_SelectedItemData.m_oItemBase.m_qwUniqID) {
                MyDebuger.Log("msg.m_qwGuid != m_SelectedItemData.m_oItemBase.m_qwUniqID");
                return;
            }

            var itemCsv = ItemManager.Instance.GetHolyEquip((int)(this.m_SelectedItemData.m_oItemBase.m_dwItemID));
            if (itemCsv == null) {
                return;
            }

            this.uiBehaviour.m_Label_Completeness1_R.gameObject.SetActive(true);
            this.uiBehaviour.m_Label_Completeness2_R.gameObject.SetActive(true);
            this.uiBehaviour.m_Label_Completeness3_R.gameObject.SetActive(true);
            this.uiBehaviour.m_Label_Completeness4_R.gameObject.SetActive(true);

            this.uiBehaviour.m_Label_Completeness1_R.SetValue(0, (int)msg.m_oVecRandomAttrs[0], 1);
            this.uiBehaviour.m_Label_Completeness2_R.SetValue(0, (int)msg.m_oVecRandomAttrs[1], 1);
            this.uiBehaviour.m_Label_Completeness3_R.SetValue(0, (int)msg.m_oVecRandomAttrs[2], 1);
            this.uiBehaviour.m_Label_Completeness4_R.SetValue(0, (int)msg.m_oVecRandomAttrs[3], 1);

            // The range text is cleared because the value labels now show the rolled numbers.
            this.uiBehaviour.m_Label_Completeness1_R2.SetText(string.Empty);
            this.uiBehaviour.m_Label_Completeness2_R2.SetText(string.Empty);
            this.uiBehaviour.m_Label_Completeness3_R2.SetText(string.Empty);
            this.uiBehaviour.m_Label_Completeness4_R2.SetText(string.Empty);
            this.uiBehaviour.m_Group_SmallRight1.gameObject.SetActive(false);
            this.uiBehaviour.m_Group_SmallRight2.gameObject.SetActive(true);

            this.uiBehaviour.m_Label_BornSkillText_R.SetText(Function.GetColoredString(RoleHolyEquip.Instance.GetHolySkillInfo((int)msg.m_dwBornSkillID), "00bfff"));

            // Target ratios come from the rolled values in the message, using the current item's
            // table row for the ranges.
            this.m_fCurrRatio1 = RoleHolyEquip.Instance.GetGrowUpRatio((int)msg.m_oVecRandomAttrs[0], itemCsv, 0);
            this.m_fCurrRatio2 = RoleHolyEquip.Instance.GetGrowUpRatio((int)msg.m_oVecRandomAttrs[1], itemCsv, 1);
            this.m_fCurrRatio3 = RoleHolyEquip.Instance.GetGrowUpRatio((int)msg.m_oVecRandomAttrs[2], itemCsv, 2);
            this.m_fCurrRatio4 = RoleHolyEquip.Instance.GetGrowUpRatio((int)msg.m_oVecRandomAttrs[3], itemCsv, 3);
            this.m_fCurrPerfectValue = (this.m_fCurrRatio1 + this.m_fCurrRatio2 + this.m_fCurrRatio3 + this.m_fCurrRatio4) / 4;
            this.m_fCurrPerfectValue *= 100;
            this.m_fCurrPerfectValue = (float)System.Math.Round(m_fCurrPerfectValue, 1);
            // The perfect label starts at 0. UpdateRecast raises it toward m_fCurrPerfectValue
            // over ChangeInterval.
            this.uiBehaviour.m_Label_Perfect_R.SetText(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), 0));

            //右边
            this.uiBehaviour.m_Group_Right_Action1.gameObject.SetActive(false);
            this.uiBehaviour.m_Group_Right_Action2.gameObject.SetActive(true);

            // Stamping the start time is what makes UpdateRecast begin animating and the confirm
            // and cancel handlers start ignoring clicks.
            m_StartChangeTime = Time.time;
            this.EnableChangeItem(false);
        }

        /// <summary>
        /// Turns on or off the colliders of the four mode tabs and every drag-list row, so the mode
        /// and the item cannot change while a recast result is pending. Tabs without a BoxCollider
        /// are skipped.
        /// </summary>
        private void EnableChangeItem(bool bEnable) {
            var box = this.uiBehaviour.m_Checkbox_Deft1.gameObject.GetComponent<BoxCollider>();
            if (box != null) {
                box.enabled = bEnable;
            }

            box = this.uiBehaviour.m_Checkbox_Intensify1.gameObject.GetComponent<BoxCollider>();
            if (box != null) {
                box.enabled = bEnable;
            }

            box = this.uiBehaviour.m_Checkbox_Imbue1.gameObject.GetComponent<BoxCollider>();
            if (box != null) {
                box.enabled = bEnable;
            }

            box = this.uiBehaviour.m_Checkbox_Break1.gameObject.GetComponent<BoxCollider>();
            if (box != null) {
                box.enabled = bEnable;
            }

            for (int i = 0; i < this.uiBehaviour.m_Item_Drag_G1.Count; i++) {
                var listItem = this.uiBehaviour.m_Item_Drag_G1.GetItemByIndex(i);
                if (listItem != null) {
                    listItem.SetEnable(bEnable);
                }
            }
        }

        /// <summary>
        /// While fewer than ChangeInterval seconds have passed, each bar is set to
        /// elapsed/ChangeInterval × its target. For example, 0.4 s gives 40%, and the perfect label
        /// gets the same fraction rounded to one decimal. Afterwards it sets the exact targets,
        /// clears m_StartChangeTime, picks the arrows and writes the final perfect value. Controls
        /// stay locked until RefreshCurrentRecastInfo runs.
        /// </summary>
        public void UpdateRecast() {
            if (m_StartChangeTime != 0) {
                if (Time.time - m_StartChangeTime < ChangeInterval) {
                    float fPersent = (Time.time - m_StartChangeTime) / ChangeInterval;

                    this.uiBehaviour.m_Completeness1_R.value = fPersent * m_fCurrRatio1;
                    this.uiBehaviour.m_Completeness2_R.value = fPersent * m_fCurrRatio2;
                    this.uiBehaviour.m_Completeness3_R.value = fPersent * m_fCurrRatio3;
                    this.uiBehaviour.m_Completeness4_R.value = fPersent * m_fCurrRatio4;

                    float value = fPersent * m_fCurrPerfectValue;
                    value = (float)System.Math.Round(value, 1);

                    this.uiBehaviour.m_Label_Perfect_R.SetText(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), value));
                }
                else {
                    this.m_StartChangeTime = 0;
                    this.uiBehaviour.m_Completeness1_R.value = this.m_fCurrRatio1;
                    this.uiBehaviour.m_Completeness2_R.value = this.m_fCurrRatio2;
                    this.uiBehaviour.m_Completeness3_R.value = this.m_fCurrRatio3;
                    this.uiBehaviour.m_Completeness4_R.value = this.m_fCurrRatio4;

                    // A higher ratio than before gets sprite "Arrow9" and a lower one gets
                    // "Arrow8". An equal ratio, compared exactly, hides the arrow and leaves its
                    // sprite unchanged.
                    if (this.m_fCurrRatio1 > this.m_fPrevRatio1) {
                        this.uiBehaviour.m_Sprite_Arrows1.SetSprite("Arrow9");
                    }
                    else if (this.m_fCurrRatio1 < this.m_fPrevRatio1) {
                        this.uiBehaviour.m_Sprite_Arrows1.SetSprite("Arrow8");
                    }
                    this.uiBehaviour.m_Sprite_Arrows1.gameObject.SetActive(this.m_fCurrRatio1 != this.m_fPrevRatio1); 

                    if (this.m_fCurrRatio2 > this.m_fPrevRatio2) {
                        this.uiBehaviour.m_Sprite_Arrows2.SetSprite("Arrow9");
                    }
                    else if (this.m_fCurrRatio2 < this.m_fPrevRatio2) {
                        this.uiBehaviour.m_Sprite_Arrows2.SetSprite("Arrow8");
                    }
                    this.uiBehaviour.m_Sprite_Arrows2.gameObject.SetActive(this.m_fCurrRatio2 != this.m_fPrevRatio2);

                    if (this.m_fCurrRatio3 > this.m_fPrevRatio3) {
                        this.uiBehaviour.m_Sprite_Arrows3.SetSprite("Arrow9");
                    }
                    else if (this.m_fCurrRatio3 < this.m_fPrevRatio3) {
                        this.uiBehaviour.m_Sprite_Arrows3.SetSprite("Arrow8");
                    }
                    this.uiBehaviour.m_Sprite_Arrows3.gameObject.SetActive(this.m_fCurrRatio3 != this.m_fPrevRatio3);

                    if (this.m_fCurrRatio4 > this.m_fPrevRatio4) {
                        this.uiBehaviour.m_Sprite_Arrows4.SetSprite("Arrow9");
                    }
                    else if (this.m_fCurrRatio4 < this.m_fPrevRatio4) {
                        this.uiBehaviour.m_Sprite_Arrows4.SetSprite("Arrow8");
                    }
                    this.uiBehaviour.m_Sprite_Arrows4.gameObject.SetActive(this.m_fCurrRatio4 != this.m_fPrevRatio4);

                    // Both perfect values were rounded to one decimal, so results that differ by
                    // less than the rounding step count as equal and hide the arrow.
                    if (this.m_fCurrPerfectValue > this.m_fPrevPerfectValue) {
                        this.uiBehaviour.m_Sprite_Arrows0.SetSprite("Arrow9");
                    }
                    else if (this.m_fCurrPerfectValue < this.m_fPrevPerfectValue) {
                        this.uiBehaviour.m_Sprite_Arrows0.SetSprite("Arrow8");
                    }
                    this.uiBehaviour.m_Sprite_Arrows0.gameObject.SetActive(this.m_fCurrPerfectValue != this.m_fPrevPerfectValue);

                    this.uiBehaviour.m_Label_Perfect_R.SetText(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), this.m_fCurrPerfectValue));
                }
            }
        }

        /// <summary>
        /// Ignored while the result animation runs. Otherwise it sends the request that keeps the
        /// recast result. This handler does not redraw or unlock anything itself.
        /// </summary>
        private bool OnClickButtonOkG1(UICommon.IXUIButton iXUIButton) {
            if (this.m_StartChangeTime != 0) {
                return true;
            }

            if (this.m_SelectedItemData != null) {
                RoleHolyEquip.Instance.SendMsgReqSureRecastHolyEquip(this.m_SelectedItemData.m_oItemBase.m_qwUniqID, m_bInBag);
            }

            return true;
        }

        /// <summary>
        /// Ignored while the animation runs. Otherwise it discards the shown result by redrawing
        /// from the unchanged stored item, which also re-enables the locked tabs and drag rows.
        /// </summary>
        private bool OnClickButtonNoG1(UICommon.IXUIButton iXUIButton) {
            if (this.m_StartChangeTime != 0) {
                return true;
            }

            this.RefreshCurrentRecastInfo();

            return true;
        }

        #endregion
    }
}
