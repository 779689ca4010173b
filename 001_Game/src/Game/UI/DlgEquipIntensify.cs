/*
 * Drives the enhancing panel. The player picks a gear slot from an attack row or a defence row,
 * and the panel shows that slot's enhancement level, success rate, attribute values, cost, gem and
 * rune needs, and a grid of matching bag items. _tabIndex and the two rows' selections together
 * choose a position in _equip_list, which gives the slot id used for every lookup. Selection and
 * tab handlers set _tabIndex and call Refresh, while OnRefresh reads the rules for the current and
 * the next level and updates the labels. The confirm button re-checks gem counts and, when the
 * rune option is on, rune counts, opening the shop on a shortage and otherwise sending the enhance
 * request.
 */
using App.Configuration;
using App.Tiles;
using Catalog;
using Core;
using f;
using Flags;
using Game.UI.UICommon;
using Gameplay;
using Localization;
using Platform;

namespace Game.UI
{
    using UnityEngine;

    public class DlgEquipIntensify : DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>
    {
        /// <summary>
        /// Maps list positions to slot ids. Positions 0 to 5 belong to the attack row's cells 0 to
        /// 5, and positions 6 to 11 to the defence row's cells 0 to 5. The final entry holds the
        /// same 0xff value that _GetEquipIndex and _GetSelectEquip return for no selection.
        /// </summary>
        private byte[] _equip_list = new byte[] { 
            0, 3, 4, 7, 6, 10, 1, 2, 5, 8, 9, 0xff
         };
        /// <summary>
        /// 0 means the attack row's selection is current and 1 means the defence row's; any other
        /// value makes _GetEquipIndex report no selection.
        /// </summary>
        private int _tabIndex;
        private const int ConstOnce = 6;
        /// <summary>
        /// Whether the rune option is on. It survives hiding and reshowing, because OnShow only
        /// sets the checkbox when the flag is true and never clears the flag. _SetRuneSuite may
        /// turn it on; only unchecking the box turns it off.
        /// </summary>
        private bool suite_checked;
        // Set by RoleEquip when a boost succeeds; DelayShowResult plays the success effect for it.
        public bool m_bBoostSuccess;
        // Material item of the shown rule, read by RoleEquip to offer it in the shop.
        public int m_iMatItemID;

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2413();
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
            // A panel without its layout (development mode) has no fixed icon rows; each gets the row OnRefresh fills.
            for (int i = base.GetBehaviour().m_List_Material.Count; i < 1; i++) base.GetBehaviour().m_List_Material.AddListItem();
            for (int i = base.GetBehaviour().m_List_EquipOld.Count; i < 1; i++) base.GetBehaviour().m_List_EquipOld.AddListItem();
            // The attack and defence rows, each a list of the six part cells _GetEquipIndex selects from.
            for (int i = base.GetBehaviour().m_EquipList.Count; i < 2; i++)
            {
                IXUIList parts = base.GetBehaviour().m_EquipList.AddListItem().GetUIObject("List_Part") as IXUIList;
                for (int j = 0; null != parts && j < ConstOnce; j++) parts.AddListItem();
            }
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Button_Ok.RegisterClickEventHandler(new ButtonClickEventHandler(this._OnSweepConfirmed));
            // Row 0 of m_EquipList is the attack row and row 1 the defence row. Each holds a
            // nested list whose selection handler switches _tabIndex.
            IXUIListItem attackRow = base.GetBehaviour().m_EquipList.GetItemByIndex(0);
            if ((attackRow != null) && (attackRow.Lists.Count > 0))
            {
                attackRow.Lists[0].RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this._OnPart1Select));
            }
            IXUIListItem defenceRow = base.GetBehaviour().m_EquipList.GetItemByIndex(1);
            if ((defenceRow != null) && (defenceRow.Lists.Count > 0))
            {
                defenceRow.Lists[0].RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this._OnPart2Select));
            }
            // Material rows that exist when events are registered get the shared compact click
            // handler on their nested list.
            for (int i = 0; i < base.GetBehaviour().m_MaterialList.Count; i++)
            {
                IXUIListItem materialRow = base.GetBehaviour().m_MaterialList.GetItemByIndex(i);
                if ((materialRow != null) && (materialRow.Lists.Count != 0))
                {
                    materialRow.Lists[0].RegisterListOnClickEventHandler(new ListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTipsWithoutButtons));
                }
            }
            base.GetBehaviour().m_Button_Information.RegisterClickEventHandler(new ButtonClickEventHandler(this._OnSelectHelpInfo));
            // These handlers ignore bChecked. Attack and defence switch rows on any check change,
            // and the rune handler copies the box's state into suite_checked.
            base.GetBehaviour().m_Checkbox_Attack.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnAttackCheckboxChecked));
            base.GetBehaviour().m_Checkbox_Defence.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnDefenseCheckboxChecked));
            base.GetBehaviour().m_Checkbox_Rune.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this._OnRuneCheckboxChecked));
        }

        public override void Reset()
        {
        }

        private bool _OnAttackCheckboxChecked(IXUICheckBox checkbox)
        {
            // Scrolls the equip list to the attack row immediately before switching the tab, so
            // the row being refreshed is the one in view.
            base.GetBehaviour().m_EquipList.RecenterOnListItemQuickly(0);
            this._tabIndex = 0;
            this.Refresh();
            return true;
        }

        private bool _OnDefenseCheckboxChecked(IXUICheckBox checkbox)
        {
            base.GetBehaviour().m_EquipList.RecenterOnListItemQuickly(1);
            this._tabIndex = 1;
            this.Refresh();
            return true;
        }

        private bool _OnPart1Select(IXUIListItem item)
        {
            this._tabIndex = 0;
            this.Refresh();
            return true;
        }

        private bool _OnPart2Select(IXUIListItem item)
        {
            this._tabIndex = 1;
            this.Refresh();
            return true;
        }

        private bool _OnRuneCheckboxChecked(IXUICheckBox checkbox)
        {
            // Only records the choice; nothing is redrawn, and the flag is read when the enhance
            // is confirmed.
            this.suite_checked = checkbox.bChecked;
            return true;
        }

        private bool _OnSelectHelpInfo(IXUIButton button)
        {
            // The help text is keyed by the panel's own fileName string.
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(this.fileName);
            return true;
        }

        /// <summary>
        /// Gems are checked before runes, and each shortage opens the shop on the first id of that
        /// item's table and stops, so at most one shop prompt appears per press. For example, a
        /// rule needing 3 gems while the bag holds 2 opens the gem shop and sends nothing. When the
        /// selected slot has no equip data, both helpers report need 0 and has 0, so no shortage is
        /// found and the request is still sent.
        /// </summary>
        private bool _OnSweepConfirmed(IXUIButton button)
        {
            byte equip = this._GetSelectEquip();
            int need = 0;
            int has = 0;
            this._GetEquipGemInfo(out need, out has);
            if (need > has)
            {
                DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.SetItem(AttributeFormatter.ItemGemTableID[0]);
                return true;
            }
            // Runes matter only when the rune option is on; otherwise their count is never
            // checked.
            if (this.suite_checked)
            {
                int runeNeed = 0;
                int runeHas = 0;
                this._GetEquipRuneInfo(out runeNeed, out runeHas);
                if (runeNeed > runeHas)
                {
                    DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.SetItem(AttributeFormatter.EquipRuneTableID[0]);
                    return true;
                }
            }
            // The request carries the slot id from _equip_list and the rune flag.
            this.m_bBoostSuccess = false;
            EquipManager.GetInstance().SendIntensify(equip, this.suite_checked);
            return true;
        }

        public void RefreshMaterialInfo()
        {
            if (!Game.Logic.RoleEquip.Instance.m_bDelayShow)
            {
                this.Refresh();
            }
        }

        public void DelayShowResult()
        {
            this.Refresh();
            if (this.m_bBoostSuccess)
            {
                EffectManager.Instance.PlayOpSuccessEffect();
                EffectManager.Instance.PlayStrengthSucceedVoiceEffect();
            }
        }

        protected override void OnShow()
        {
            // Each show starts on the attack row with the first cell of both rows selected, so the
            // previous slot choice is not kept.
            this._tabIndex = 0;
            IXUIListItem attackRow = base.GetBehaviour().m_EquipList.GetItemByIndex(0);
            if ((attackRow != null) && (attackRow.Lists.Count > 0))
            {
                attackRow.Lists[0].SetSelectedIndex(0);
            }
            IXUIListItem defenceRow = base.GetBehaviour().m_EquipList.GetItemByIndex(1);
            if ((defenceRow != null) && (defenceRow.Lists.Count > 0))
            {
                defenceRow.Lists[0].SetSelectedIndex(0);
            }
            // Restores the checkbox for a flag kept from an earlier show; a false flag leaves the
            // box as it is.
            if (this.suite_checked)
            {
                base.GetBehaviour().m_Checkbox_Rune.bChecked = true;
            }
            this.Refresh();
        }

        protected override void OnRefresh()
        {
            // Runs first, so a forced rune activation is in place before anything else reads the
            // flag.
            this._SetRuneSuite();
            byte equip = this._GetSelectEquip();
            if (base.GetBehaviour().m_List_EquipOld != null)
            {
                // The old-equipment list only displays the icon; selection on it is turned off.
                base.GetBehaviour().m_List_EquipOld.SetEnableSelect(false);
                IXUIListItem oldItem = base.GetBehaviour().m_List_EquipOld.GetItemByIndex(0);
                if (oldItem != null)
                {
                    // The icon depends on both the slot id and the local player's job.
                    oldItem.SetIconTexture(AttributeFormatter.GetEquipIcon(equip, GameContext.GetInstance().GetJob()));
                }
            }
            EquipSlot equipData = EquipManager.GetInstance().GetItemByID(equip);
            // A slot without equip data is treated as level 0, so the level-0 rule still fills the
            // cost and rate labels while the level label keeps its previous text.
            int level = 0;
            if (equipData != null)
            {
                level = equipData.IntensifyLevel;
                base.GetBehaviour().m_Label_LevelOld.SetText(AttributeFormatter.GetLevelText(equipData.IntensifyLevel));
            }
            // Guards the SlotNames lookup; the 0xff value used for no selection fails this test
            // and skips the description.
            if (equip < 15)
            {
                string description = string.Format(StringTable.CachedString2414(), ElementTypes.SlotNames[equip]);
                base.GetBehaviour().m_Label_WhiteOldDes.SetText(TextLocalizer.Instance().Localize(description));
            }
            IntensifyRule current = IntensifyRuleTable.GetInstance().GetRecord(level);
            int gemNeed = 0;
            int runeNeed = 0;
            if (current != null)
            {
                gemNeed = current.GetGemCount();
                runeNeed = current.GetRuneCount();
                base.GetBehaviour().m_Label_SucPro.SetText(string.Format(StringTable.ResourceString191(), current.GetSuccessRate()));
                base.GetBehaviour().m_Label_WhiteOld.SetText(string.Format(StringTable.ResourceString191(), current.GetAttributeValue()));
                // When the cost exceeds PlayerData2's TierA value, the number is formatted with
                // CachedText620, the same piece the gem and rune labels below use for a shortage.
                // Otherwise the plain number is shown.
                if (current.GetCost() > PlayerData2.Instance().TierA())
                {
                    base.GetBehaviour().m_Label_Cost.SetText(string.Format(StringTable.CachedText636(), StringTable.CachedText620(), current.GetCost()));
                }
                else
                {
                    base.GetBehaviour().m_Label_Cost.SetText(current.GetCost().ToString());
                }
            }
            // Next-level labels start from a default string and are overwritten only when a rule
            // exists for level + 1, so at the last level in the table they keep the default. For
            // example, level 4 reads rules 4 and 5, and the new-level label shows level 5.
            base.GetBehaviour().m_Label_LevelNew.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_WhiteNew.SetText(StringTable.ResourceString8());
            IntensifyRule next = IntensifyRuleTable.GetInstance().GetRecord(level + 1);
            if (next != null)
            {
                byte nextLevel = (byte) (level + 1);
                base.GetBehaviour().m_Label_LevelNew.SetText(string.Format(StringTable.ResourceString36(), AttributeFormatter.GetLevelText(nextLevel)));
                base.GetBehaviour().m_Label_WhiteNew.SetText(string.Format(StringTable.ResourceString191(), next.GetAttributeValue()));
            }
            int gemHas = 0;
            // Gem and rune holdings add up the counts of every id in their tables, the same sums
            // that _GetEquipGemInfo and _GetEquipRuneInfo compute on confirm.
            foreach (int gemId in AttributeFormatter.ItemGemTableID)
            {
                gemHas += PlayerData2.Instance().CountItemsByDefinition(gemId);
            }
            // The material icon always comes from the first gem id.
            this.m_iMatItemID = AttributeFormatter.ItemGemTableID[0];
            global::Catalog.ItemData gemData = global::Catalog.ItemManager.Instance().Find(AttributeFormatter.ItemGemTableID[0]);
            if (gemData != null)
            {
                base.GetBehaviour().m_List_Material.GetItemByIndex(0).SetIconTexture(gemData.Source().GetIconPath());
            }
            int runeHas = 0;
            foreach (int runeId in AttributeFormatter.EquipRuneTableID)
            {
                runeHas += PlayerData2.Instance().CountItemsByDefinition(runeId);
            }
            // CachedText620 marks a shortage and ResourceString199 a sufficient count. For
            // example, a need of 3 with 5 held picks ResourceString199.
            if (gemNeed > gemHas)
            {
                base.GetBehaviour().m_Label_GemNumber.SetText(string.Format(StringTable.CachedString2415(), StringTable.CachedText620(), gemNeed, gemHas));
            }
            else
            {
                base.GetBehaviour().m_Label_GemNumber.SetText(string.Format(StringTable.CachedString2415(), StringTable.ResourceString199(), gemNeed, gemHas));
            }
            if (runeNeed > runeHas)
            {
                base.GetBehaviour().m_Label_RuneNumber.SetText(string.Format(StringTable.CachedString2415(), StringTable.CachedText620(), runeNeed, runeHas));
            }
            else
            {
                base.GetBehaviour().m_Label_RuneNumber.SetText(string.Format(StringTable.CachedString2415(), StringTable.ResourceString199(), runeNeed, runeHas));
            }
            // Star markers and the material grid are redrawn last, after the labels.
            this._UpdateAllEquipState();
            this._UpdateMaterialInfo();
        }

        /// <summary>
        /// Walks the six cell positions once, handling cell i of the attack row with _equip_list[i]
        /// and cell i of the defence row with _equip_list[i + 6]; for i = 2 that means positions 2
        /// and 8.
        /// </summary>
        private void _UpdateAllEquipState()
        {
            IXUIListItem attackRow = base.GetBehaviour().m_EquipList.GetItemByIndex(0);
            IXUIListItem defenceRow = base.GetBehaviour().m_EquipList.GetItemByIndex(1);
            for (int i = 0; i < 6; i++)
            {
                if ((attackRow != null) && (attackRow.Lists.Count > 0))
                {
                    int attackIndex = i;
                    if (attackIndex < this._equip_list.Length)
                    {
                        byte id = this._equip_list[attackIndex];
                        EquipSlot attackEquip = EquipManager.GetInstance().GetItemByID(id);
                        if (attackEquip != null)
                        {
                            IXUIListItem attackItem = attackRow.Lists[0].GetItemByIndex(i);
                            if (attackItem != null)
                            {
                                // Levels of 5 or more show a star string and lower levels clear
                                // the cell. A slot without equip data leaves its cell untouched.
                                if (attackEquip.IntensifyLevel >= 5)
                                {
                                    attackItem.SetText(0, string.Format(StringTable.CachedString2416(), AttributeFormatter.GetStarString(attackEquip.IntensifyLevel)));
                                }
                                else
                                {
                                    attackItem.Clear();
                                }
                            }
                        }
                    }
                }
                if ((defenceRow != null) && (defenceRow.Lists.Count > 0))
                {
                    // The offset of 6 matches the one _GetEquipIndex adds for the defence row.
                    int defenceIndex = i + 6;
                    if (defenceIndex < this._equip_list.Length)
                    {
                        byte defenceId = this._equip_list[defenceIndex];
                        EquipSlot defenceEquip = EquipManager.GetInstance().GetItemByID(defenceId);
                        if (defenceEquip != null)
                        {
                            IXUIListItem defenceItem = defenceRow.Lists[0].GetItemByIndex(i);
                            if (defenceItem != null)
                            {
                                if (defenceEquip.IntensifyLevel >= 5)
                                {
                                    defenceItem.SetText(0, string.Format(StringTable.CachedString2416(), AttributeFormatter.GetStarString(defenceEquip.IntensifyLevel)));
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
        /// Rebuilds the material grid from bag type 0, placing every item whose ItemData.IsFour()
        /// is true into rows of eight cells. The list is cleared and one row is added first, so
        /// there is always at least one row even when nothing matches.
        /// </summary>
        private void _UpdateMaterialInfo()
        {
            byte count = 0;
            byte bagType = 0;
            int row = 0;
            base.GetBehaviour().m_MaterialList.Clear();
            base.GetBehaviour().m_MaterialList.AddListItem();
            for (byte slot = 0; slot < PlayerData2.Instance().SlotCapacity(bagType); slot++)
            {
                EquipItem item = PlayerData2.Instance().GetSlotItem(bagType, slot);
                if (item != null)
                {
                    global::Catalog.ItemData itemData = global::Catalog.ItemManager.Instance().Find(item.Info.TableId);
                    if ((itemData != null) && itemData.IsFour())
                    {
                        // A new row is added when count reaches a multiple of eight. For example,
                        // ten matching items fill row 0 with items 0 to 7, open row 1 at count 8,
                        // and place items 8 and 9 in its cells 0 and 1.
                        if (count >= (8 * (row + 1)))
                        {
                            row++;
                            base.GetBehaviour().m_MaterialList.AddListItem();
                        }
                        IXUIListItem rowItem = base.GetBehaviour().m_MaterialList.GetItemByIndex(row);
                        if ((rowItem != null) && (rowItem.Lists.Count > 0))
                        {
                            IXUIList list = rowItem.Lists[0];
                            if (list != null)
                            {
                                int index = count % 8;
                                IXUIListItem cell = list.GetItemByIndex(index);
                                if (cell != null)
                                {
                                    // Attaches the bag item to the cell with DataType 2 and shows
                                    // its stack count, icon and quality.
                                    cell.DataType = 2;
                                    cell.Data = item;
                                    cell.SetText(0, item.Info.Count.ToString());
                                    cell.SetIconTexture(itemData.Source().GetIconPath());
                                    cell.SetQuality(itemData.Source().GetQualityInfo());
                                }
                            }
                        }
                        count++;
                    }
                }
            }
            // Clears the unused cells of the last row. With ten items that is cells 2 to 7 of row
            // 1, and with no items all eight cells of row 0. When count is an exact non-zero
            // multiple of eight, the last row is full and nothing is cleared.
            if (count < (8 * (row + 1)))
            {
                IXUIListItem lastRow = base.GetBehaviour().m_MaterialList.GetItemByIndex(row);
                if ((lastRow != null) && (lastRow.Lists.Count > 0))
                {
                    IXUIList lastList = lastRow.Lists[0];
                    if (lastList != null)
                    {
                        for (int i = count % 8; i < 8; i++)
                        {
                            IXUIListItem emptyCell = lastList.GetItemByIndex(i);
                            if (emptyCell != null)
                            {
                                emptyCell.Clear();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a flat position in _equip_list. The attack row's selected index 0 to 5 is
        /// returned as is, and the defence row's gets 6 added, giving 6 to 11. It returns 0xff when
        /// _tabIndex is neither 0 nor 1 or the needed row is missing.
        /// </summary>
        private byte _GetEquipIndex()
        {
            if (this._tabIndex == 0)
            {
                IXUIListItem item = base.GetBehaviour().m_EquipList.GetItemByIndex(0);
                if ((item != null) && (item.Lists.Count > 0))
                {
                    return (byte) item.Lists[0].GetSelectedIndex();
                }
            }
            else if (this._tabIndex == 1)
            {
                IXUIListItem defenceItem = base.GetBehaviour().m_EquipList.GetItemByIndex(1);
                if ((defenceItem != null) && (defenceItem.Lists.Count > 0))
                {
                    return (byte) (defenceItem.Lists[0].GetSelectedIndex() + 6);
                }
            }
            return 0xff;
        }

        private byte _GetSelectEquip()
        {
            byte index = this._GetEquipIndex();
            // Positions past the end of the table fall back to 0xff.
            if (index < this._equip_list.Length)
            {
                return this._equip_list[index];
            }
            return 0xff;
        }

        /// <summary>
        /// Takes a flat cell number across the material grid, not a row: the row is the number
        /// divided by eight and the cell is the remainder, so 13 gives row 1, cell 5. Returns null
        /// when that row is missing or has no nested list.
        /// </summary>
        private IXUIListItem _GetSingleGemItem(int row)
        {
            IXUIListItem item = null;
            int index = row / 8;
            item = base.GetBehaviour().m_MaterialList.GetItemByIndex(index);
            if ((item == null) || (item.Lists.Count == 0))
            {
                return null;
            }
            return item.Lists[0].GetItemByIndex(row - (index * 8));
        }

        /// <summary>
        /// Need comes from the rule for the slot's current level. Holdings are summed only when
        /// such a rule exists, so a missing slot or rule yields 0 and 0.
        /// </summary>
        private void _GetEquipGemInfo(out int need, out int has)
        {
            need = 0;
            has = 0;
            byte id = this._GetSelectEquip();
            EquipSlot equipData = EquipManager.GetInstance().GetItemByID(id);
            if (equipData != null)
            {
                int level = equipData.IntensifyLevel;
                IntensifyRule record = IntensifyRuleTable.GetInstance().GetRecord(level);
                if (record != null)
                {
                    need = record.GetGemCount();
                    int[] itemGemTableID = AttributeFormatter.ItemGemTableID;
                    for (int i = 0; i < itemGemTableID.Length; i++)
                    {
                        has += PlayerData2.Instance().CountItemsByDefinition(itemGemTableID[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Works like the gem lookup but uses the rule's rune count and the rune id table.
        /// </summary>
        private void _GetEquipRuneInfo(out int need, out int has)
        {
            need = 0;
            has = 0;
            byte id = this._GetSelectEquip();
            EquipSlot equipData = EquipManager.GetInstance().GetItemByID(id);
            if (equipData != null)
            {
                int level = equipData.IntensifyLevel;
                IntensifyRule record = IntensifyRuleTable.GetInstance().GetRecord(level);
                if (record != null)
                {
                    need = record.GetRuneCount();
                    int[] equipRuneTableID = AttributeFormatter.EquipRuneTableID;
                    for (int i = 0; i < equipRuneTableID.Length; i++)
                    {
                        has += PlayerData2.Instance().CountItemsByDefinition(equipRuneTableID[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Can only switch the rune option on. When it is off and the selected slot's level reaches
        /// the limit from ClientState.GetRows(), the flag and checkbox are set and a system message
        /// is shown. For example, with a limit of 10 a slot at level 10 forces the option on, while
        /// level 9 leaves it alone.
        /// </summary>
        private void _SetRuneSuite()
        {
            if (!this.suite_checked)
            {
                int limit = ClientState.GetInstance().GetRows();
                byte id = this._GetSelectEquip();
                EquipSlot equipData = EquipManager.GetInstance().GetItemByID(id);
                if (equipData != null)
                {
                    int level = equipData.IntensifyLevel;
                    if (level >= limit)
                    {
                        this.suite_checked = true;
                        base.GetBehaviour().m_Checkbox_Rune.bChecked = true;
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().Localize(StringTable.CachedString2417()));
                    }
                }
            }
        }
    }
}
