/*
 * Runs a compose dialog with two panels. The recipe panel places up to five ingredient stacks and
 * one rune into six slots and sends them to the server as one compose. The soul-jade panel gathers
 * units of one item in threes, from one or more stacks, and sends a batch compose. Player actions
 * (adding an item, quick matching, picking a recipe, clearing slots, toggling one/all) change the
 * slot and soul-jade fields and then call Refresh. RefreshPanels picks the visible panel from
 * those fields and redraws it from the current bag contents. Server answers arrive through
 * ShowResult, SetSoulJadeItem or ShowSoulJadeResult, and hiding the dialog resets all of this
 * state.
 */
namespace Game.UI
{
    using System;
    using System.Collections.Generic;
    using a;
    using App.Configuration;
    using App.Tiles;
    using Catalog;
    using Core;
    using D;
    using Gameplay;
    using Localization;
    using Platform;
    using UnityEngine;
    using ItemData = global::Catalog.ItemData;
    using ItemManager = global::Catalog.ItemManager;

    public class DlgMagicBox : DlgBase<DlgMagicBox, DlgMagicBoxBehaviour>
    {
        /// <summary>
        /// Number of entries Init makes sure the item list has, matching the six entries of slots:
        /// indexes 0 to 4 are ingredients and index 5 is the rune.
        /// </summary>
        private const int SlotCount = 6;
        private const int MaxCount = 200;
        private const int ItemIdBase = 0x4268;
        /// <summary>
        /// Recipe chosen through SelectRecipe and sent with MagicboxCompose; 0 means none. Any
        /// manual slot change (ClearSlot, AddItemToSlot) drops it back to 0.
        /// </summary>
        private uint curRecipeId;
        /// <summary>
        /// Bag code of the made item shown in the result list; 0 makes RefreshMagicPanel clear that
        /// list item.
        /// </summary>
        private ulong resultCode;
        /// <summary>
        /// One-shot request to play the recipe success effect; RefreshMagicPanel clears it as soon
        /// as it plays, so later refreshes do not replay it.
        /// </summary>
        private bool playSuccessEffect;
        /// <summary>
        /// Bag codes of the items in each slot, with 0 for empty. The same code may sit in several
        /// slots, one per unit of its stack Count.
        /// </summary>
        private ulong[] slots = new ulong[6];
        /// <summary>
        /// Parallel to soulJadeCounts: entry 0 is the selected stack, entries 1 and 2 are extra
        /// stacks drawn in to reach three units. Both arrays are rebuilt on every
        /// RefreshSoulJadePanel and sent as they stand by the batch compose.
        /// </summary>
        private ulong[] soulJadeCodes = new ulong[3];
        private uint[] soulJadeCounts = new uint[3];
        /// <summary>
        /// Looked up again from soulJadeCode on every RefreshPanels, so it follows bag changes and
        /// becomes null once that stack is gone.
        /// </summary>
        private EquipItem soulJadeItem;
        /// <summary>
        /// Code last passed to AddItemToSlot; Reset sets it to 0.
        /// </summary>
        private ulong soulJadeCode;
        /// <summary>
        /// Mirrors the "all" checkbox; in all mode every full group of three in the selected stack
        /// is used, otherwise at most one upgrade.
        /// </summary>
        private bool useAll;
        /// <summary>
        /// Number of batch upgrades computed by RefreshSoulJadePanel; OnStartClick sends nothing
        /// while it is 0.
        /// </summary>
        private int upgradeTimes;
        /// <summary>
        /// Keeps the soul-jade panel visible after ShowSoulJadeResult's Reset has cleared
        /// soulJadeCode, so the result stays on screen.
        /// </summary>
        private bool showingSoulJadeResult;

        public override string fileName
        {
            get
            {
                // The same string is used as the help key in OnInformationClick.
                return StringTable.aAx();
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
            // A panel without its layout (development mode) has no fixed slots: it gets the six slots (five items and the
            // rune), the made item's slot, and the effect objects that its two success groups play.
            for (int i = base.GetBehaviour().m_List_Item.Count; i < SlotCount; i++)
            {
                // Starts at the current count, so a list that already has six or more items gets
                // nothing added.
                base.GetBehaviour().m_List_Item.AddListItem();
            }
            if (base.GetBehaviour().m_List_Result.Count == 0)
            {
                base.GetBehaviour().m_List_Result.AddListItem();
            }
            foreach (Game.UI.UICommon.IXUIGroup group in new[] { base.GetBehaviour().m_Group_Success, base.GetBehaviour().m_Group_SoulJadeSuccess })
            {
                // The effect child is found by the same StringTable.xH() name in RefreshLayout,
                // RefreshMagicPanel and ShowSoulJadeResult, so creating it here gives those
                // lookups an object to find.
                if (group.gameObject.transform.FindChild(StringTable.xH()) == null)
                {
                    new UnityEngine.GameObject(StringTable.xH()).transform.parent = group.gameObject.transform;
                }
            }
        }

        protected override void RefreshLayout()
        {
            // The two checkboxes are set as exclusive opposites from useAll before Refresh,
            // because RefreshSoulJadePanel reads useAll back from m_Checkbox_All.
            base.GetBehaviour().m_Checkbox_One.bChecked = !this.useAll;
            base.GetBehaviour().m_Checkbox_All.bChecked = this.useAll;
            this.Refresh();
            // Both success effects start hidden after a layout refresh; they are switched on again
            // only when a result is shown.
            UnityEngine.GameObject successEffect = base.GetBehaviour().m_Group_Success.gameObject.transform.FindChild(StringTable.xH()).gameObject;
            if (successEffect != null)
            {
                successEffect.SetActive(false);
            }
            UnityEngine.GameObject soulJadeEffect = base.GetBehaviour().m_Group_SoulJadeSuccess.gameObject.transform.FindChild(StringTable.xH()).gameObject;
            if (soulJadeEffect != null)
            {
                soulJadeEffect.SetActive(false);
            }
        }

        public override void Reset()
        {
            // Clears slots, recipe, result and all soul-jade state. playSuccessEffect is left
            // alone, which lets SetSoulJadeItem and ShowResult set it after or without a reset.
            base.Reset();
            for (int i = 0; i < this.slots.Length; i++)
            {
                this.slots[i] = 0L;
            }
            this.curRecipeId = 0;
            this.resultCode = 0L;
            // Widgets are only touched once the panel exists; before that only the fields are
            // cleared.
            if (base.Prepared)
            {
                for (int j = 0; j < base.GetBehaviour().m_List_Item.Count; j++)
                {
                    Game.UI.UICommon.IXUIListItem listItem = base.GetBehaviour().m_List_Item.GetItemByIndex(j);
                    if (listItem != null)
                    {
                        listItem.Clear();
                    }
                }
                base.GetBehaviour().m_Label_CostMoney.SetText(StringTable.ResourceString8());
                base.GetBehaviour().m_Label_RuneHave.SetText(StringTable.ResourceString8());
                base.GetBehaviour().m_Label_RuneNeed.SetText(StringTable.ResourceString8());
            }
            this.soulJadeItem = null;
            // The arrays are left empty until RefreshSoulJadePanel rebuilds them with three
            // entries. Because upgradeTimes is also 0 here, OnStartClick cannot send these empty
            // arrays.
            this.soulJadeCodes = new ulong[0];
            this.soulJadeCounts = new uint[0];
            this.soulJadeCode = 0L;
            this.useAll = false;
            this.upgradeTimes = 0;
            this.showingSoulJadeResult = false;
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            // Hiding the dialog discards every placed item and result, so reopening it starts
            // empty.
            if (!visible)
            {
                this.Reset();
            }
        }

        protected override void RefreshPanels()
        {
            // A code of 0 or a stack no longer in the bags leaves soulJadeItem null, which falls
            // through to the recipe panel unless a batch result is being shown.
            this.soulJadeItem = PlayerData2.Instance().FindItemInAnyBag((long) this.soulJadeCode);
            if (this.IsSoulJade(this.soulJadeItem) || this.showingSoulJadeResult)
            {
                base.GetBehaviour().m_Group_Magic.SetVisible(false);
                base.GetBehaviour().m_Group_SoulJade.SetVisible(true);
                this.RefreshSoulJadePanel();
            }
            else
            {
                base.GetBehaviour().m_Group_Magic.SetVisible(true);
                base.GetBehaviour().m_Group_SoulJade.SetVisible(false);
                this.RefreshMagicPanel();
            }
        }

        private void RefreshMagicPanel()
        {
            // Nothing is drawn until the panel is prepared and visible; the fields still hold the
            // state for the next refresh.
            if (base.Prepared && base.IsVisible())
            {
                bool hasItem = false;
                int costMoney = 0;
                // With curRecipeId 0 or an unknown id the recipe is null. Then the rune labels are
                // not updated and empty slots keep their current look.
                GrailConfig recipe = MagicRecipeTable.a().A((int) this.curRecipeId);
                string emptyIcon = StringTable.ResourceString8();
                int ingredientSlots = 0;
                if (recipe != null)
                {
                    // Empty ingredient slots take the icon of the first id in the recipe's slot
                    // list as a placeholder.
                    if (recipe.GetSlotItemIds().Count > 0)
                    {
                        ItemData ingredient = ItemManager.Instance().Find(recipe.GetSlotItemIds()[0]);
                        if (ingredient != null)
                        {
                            emptyIcon = ingredient.Source().d();
                        }
                    }
                    ingredientSlots = recipe.GetSlotCount();
                    // List index 5 is the rune slot; its icon comes from the first id of
                    // recipe.b().
                    Game.UI.UICommon.IXUIListItem runeSlot = base.GetBehaviour().m_List_Item.GetItemByIndex(5);
                    if ((runeSlot != null) && (recipe.b().Count > 0))
                    {
                        ItemData rune = ItemManager.Instance().Find(recipe.b()[0]);
                        if (rune != null)
                        {
                            runeSlot.SetIconTexture(rune.Source().d());
                        }
                    }
                    base.GetBehaviour().m_Label_RuneNeed.SetText(recipe.C().ToString());
                    int runeHave = 0;
                    // Owned counts of every id in recipe.b() are summed, and the label turns red
                    // while that sum is below recipe.C(). For example, owning 2 and 1 of two
                    // listed ids against C() of 4 shows 3 in red.
                    foreach (int runeId in recipe.b())
                    {
                        runeHave += PlayerData2.Instance().CountItemsByDefinition(runeId);
                    }
                    base.GetBehaviour().m_Label_RuneHave.Color = (runeHave >= recipe.C()) ? Color.white : Color.red;
                    base.GetBehaviour().m_Label_RuneHave.SetText(runeHave.ToString());
                }
                // Bounded by both the six slots and the list size, so a shorter list only draws
                // its own items.
                for (int i = 0; (i < this.slots.Length) && (i < base.GetBehaviour().m_List_Item.Count); i++)
                {
                    if (this.slots[i] != 0)
                    {
                        hasItem = true;
                        EquipItem item = PlayerData2.Instance().FindItemInAnyBag((long) this.slots[i]);
                        if (item != null)
                        {
                            ItemData data = ItemManager.Instance().Find(item.Entry.ItemId);
                            if (data != null)
                            {
                                // Every filled slot, including the rune slot, adds its item's J()
                                // to the cost label; slots whose item is gone add nothing but
                                // still enable the quick button.
                                costMoney += data.Source().J();
                            }
                        }
                    }
                    Game.UI.UICommon.IXUIListItem listItem = base.GetBehaviour().m_List_Item.GetItemByIndex(i);
                    if (listItem != null)
                    {
                        EquipItem slotItem = PlayerData2.Instance().FindItemInAnyBag((long) this.slots[i]);
                        if (slotItem != null)
                        {
                            ItemData slotData = ItemManager.Instance().Find(slotItem.Entry.ItemId);
                            if (slotData != null)
                            {
                                listItem.SetIconTexture(slotData.Source().d());
                                listItem.SetEnable(true);
                            }
                        }
                        else if ((i != 5) && (i < ingredientSlots))
                        {
                            listItem.SetIconTexture(emptyIcon);
                            listItem.SetEnable(false);
                        }
                        // The raw bag code is stored on the list item, 0 for an empty slot.
                        listItem.Data = this.slots[i];
                    }
                }
                base.GetBehaviour().m_ImageButton_Quick.SetEnable(hasItem);
                base.GetBehaviour().m_Label_CostMoney.SetText(costMoney.ToString());
                Game.UI.UICommon.IXUIListItem resultItem = base.GetBehaviour().m_List_Result.GetItemByIndex(0);
                if (resultItem != null)
                {
                    if (this.resultCode != 0)
                    {
                        EquipItem result = PlayerData2.Instance().FindItemInAnyBag((long) this.resultCode);
                        if (result != null)
                        {
                            ItemData resultData = ItemManager.Instance().Find(result.Entry.ItemId);
                            if (resultData != null)
                            {
                                resultItem.SetIconTexture(resultData.Source().d());
                                resultItem.SetQuality(resultData.Source().cmc());
                                resultItem.DataType = 1;
                                // DataType 1 with the ItemData as Data is what OnResultItemClick
                                // passes on to TipManager for the tip.
                                resultItem.Data = resultData;
                            }
                        }
                        if (this.playSuccessEffect)
                        {
                            // Cleared before playing, so the effect plays once per ShowResult or
                            // SetSoulJadeItem.
                            this.playSuccessEffect = false;
                            UnityEngine.GameObject gameObject = base.GetBehaviour().m_Group_Success.gameObject.transform.FindChild(StringTable.xH()).gameObject;
                            if (gameObject != null)
                            {
                                if (!gameObject.active)
                                {
                                    gameObject.SetActive(true);
                                }
                                if (gameObject.animation != null)
                                {
                                    gameObject.animation.Play();
                                }
                                UnityEngine.ParticleSystem[] componentsInChildren = gameObject.GetComponentsInChildren<UnityEngine.ParticleSystem>();
                                foreach (UnityEngine.ParticleSystem system in componentsInChildren)
                                {
                                    if (system != null)
                                    {
                                        // Stopping before playing restarts each particle system
                                        // from its beginning, even if it is still running from an
                                        // earlier result.
                                        system.Stop();
                                        system.Play();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        resultItem.Clear();
                    }
                }
            }
        }

        private void RefreshSoulJadePanel()
        {
            if (base.Prepared && base.IsVisible())
            {
                // useAll is read back from the checkbox here, so the checkbox state is what
                // decides the mode on every redraw.
                this.useAll = base.GetBehaviour().m_Checkbox_All.bChecked;
                // Fresh three-entry arrays and upgradeTimes 0 mean nothing from an earlier refresh
                // is sent if this pass finds no upgrade.
                this.soulJadeCodes = new ulong[3];
                this.soulJadeCounts = new uint[3];
                this.upgradeTimes = 0;
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.GetBehaviour();
                base.GetBehaviour().m_Label_CostMoney.SetText(string.Empty);
                if (this.soulJadeItem != null)
                {
                    Game.UI.UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_SoulJade.GetItemByIndex(0);
                    if (itemByIndex != null)
                    {
                        itemByIndex.Clear();
                        Game.UI.UICommon.IXUIListItem item2 = base.GetBehaviour().m_List_SoulJade.GetItemByIndex(1);
                        if (item2 != null)
                        {
                            item2.Clear();
                            ItemData data = ItemManager.Instance().Find(this.soulJadeItem.Entry.ItemId);
                            if (data != null)
                            {
                                itemByIndex.SetIconTexture(data.Source().d());
                                bool flag = false;
                                int num2 = 0;
                                if (this.useAll)
                                {
                                    // In all mode only the selected stack is used, rounded down to
                                    // a multiple of three: a Count of 10 gives 9 units and later 3
                                    // upgrades.
                                    num2 = ((int) this.soulJadeItem.Entry.Count / 3) * 3;
                                    this.soulJadeCodes[0] = (ulong) this.soulJadeItem.Entry.Guid;
                                    this.soulJadeCounts[0] = (uint) num2;
                                }
                                else
                                {
                                    List<EquipItem> list;
                                    this.soulJadeCodes[0] = (ulong) this.soulJadeItem.Entry.Guid;
                                    // In one mode a stack with at least three units gives exactly
                                    // three. A smaller stack gives all it has and is topped up
                                    // from other stacks below.
                                    num2 = ((int) this.soulJadeItem.Entry.Count / 3) * 3;
                                    if (num2 >= 3)
                                    {
                                        this.soulJadeCounts[0] = 3;
                                    }
                                    else
                                    {
                                        num2 = (int) this.soulJadeItem.Entry.Count;
                                        this.soulJadeCounts[0] = this.soulJadeItem.Entry.Count;
                                    }
                                    // Other stacks are searched only when the selected one alone
                                    // cannot reach three.
                                    if (this.soulJadeItem.Entry.Count < 3)
                                    {
                                        list = PlayerData2.Instance().FindAllItemsByDefinition(this.soulJadeItem.Entry.ItemId);
                                        if (this.soulJadeItem.Entry.ItemId == 17401u)
                                        {
                                            // The ids 17401 and 17402 are pooled, so a stack of
                                            // either can top up the other.
                                            list.AddRange(PlayerData2.Instance().FindAllItemsByDefinition(17402u));
                                        }
                                        else if (this.soulJadeItem.Entry.ItemId == 17402u)
                                        {
                                            list.AddRange(PlayerData2.Instance().FindAllItemsByDefinition(17401u));
                                        }
                                        // CompareBind orders the candidates so that stacks it
                                        // counts as unbound come last and the others are used
                                        // first.
                                        list.Sort(new Comparison<EquipItem>(this.CompareBind));
                                        int index = 1;
                                        for (int i = 0; i < list.Count; i++)
                                        {
                                            // The list also holds the selected stack itself, which
                                            // is already entry 0 and is skipped by its guid.
                                            if (list[i].Entry.Guid != this.soulJadeItem.Entry.Guid)
                                            {
                                                // At most two extra stacks are taken, since the
                                                // arrays have three entries.
                                                if (index >= 3)
                                                {
                                                    break;
                                                }
                                                this.soulJadeCodes[index] = (ulong) list[i].Entry.Guid;
                                                // Each extra stack gives only what is still missing.
                                                // For example, with 1 unit selected and other stacks
                                                // of 1 and 5, the counts become 1, 1 and 1, and num2
                                                // reaches 3.
                                                if ((num2 + list[i].Entry.Count) >= 3)
                                                {
                                                    this.soulJadeCounts[index] = (uint) (3 - num2);
                                                }
                                                else
                                                {
                                                    this.soulJadeCounts[index] = list[i].Entry.Count;
                                                }
                                                num2 += (int) this.soulJadeCounts[index];
                                                flag = true;
                                                index++;
                                                if (num2 >= 3)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // num4 is the gathered total when other stacks were drawn in,
                                // otherwise the selected stack's own Count; it is the second
                                // number in the first slot's text.
                                int num4 = flag ? num2 : (int) this.soulJadeItem.Entry.Count;
                                // The text format depends on whether three units were gathered;
                                // both formats are given 3 and num4.
                                if (num2 < 3)
                                {
                                    itemByIndex.SetText(StringTable.uQ(), string.Format(StringTable.aAY(), 3, StringTable.fY(), num4));
                                }
                                else
                                {
                                    itemByIndex.SetText(StringTable.uQ(), string.Format(StringTable.uR(), 3, num4));
                                }
                                itemByIndex.SetText(StringTable.un(), data.Source().B());
                                // The upgrade target is the next-level id; if no item exists for
                                // it, upgradeTimes stays 0 and starting does nothing.
                                ItemData target = ItemManager.Instance().Find(this.GetNextLevelItemId(data.Source().A()));
                                if (target != null)
                                {
                                    // One upgrade per three units, capped at one outside all mode.
                                    // For example, 9 units give 3 in all mode, while a stack of 7
                                    // in one mode gives 1.
                                    this.upgradeTimes = num2 / 3;
                                    if (!this.useAll)
                                    {
                                        this.upgradeTimes = Math.Min(1, this.upgradeTimes);
                                    }
                                    // Cost is the selected item's J() times three per upgrade: J()
                                    // of 50 with 3 upgrades shows 450.
                                    base.GetBehaviour().m_Label_CostMoney.SetText(string.Format(StringTable.ResourceString36(), (data.Source().J() * this.upgradeTimes) * 3));
                                    item2.SetText(StringTable.uQ(), string.Format(StringTable.ResourceString36(), this.upgradeTimes));
                                    item2.SetText(StringTable.un(), target.Source().B());
                                    item2.SetIconTexture(target.Source().d());
                                    // The target slot is shown disabled because it is a preview,
                                    // not a made item.
                                    item2.SetEnable(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void SelectRecipe(int recipeId)
        {
            // Unknown recipe ids are ignored and leave the slots unchanged.
            GrailConfig recipe = MagicRecipeTable.a().A(recipeId);
            if (recipe != null)
            {
                // remaining counts the ingredient slots the recipe still needs. It is decreased
                // both for slots filled here and for slots already occupied, so the filled slots
                // never exceed recipe.GetSlotCount().
                int remaining = recipe.GetSlotCount();
                // Only ingredient slots 0 to 4 are filled here. For example, with slot 0 holding
                // one unit of stack G (Count 2) and a recipe of three slots: slot 0 counts as
                // used, G fills slot 1 with its one remaining unit, and a stack H fills slot 2.
                for (int i = 0; i < 5; i++)
                {
                    if (this.slots[i] == 0)
                    {
                        foreach (int ingredientId in recipe.GetSlotItemIds())
                        {
                            List<EquipItem> items = PlayerData2.Instance().FindAllItemsByDefinition((uint) ingredientId);
                            foreach (EquipItem item in items)
                            {
                                if (item != null)
                                {
                                    // Units of this stack already placed in any slot are
                                    // subtracted, so a stack never appears in more slots than its
                                    // Count.
                                    int available = (int) item.Entry.Count;
                                    for (int j = 0; j < 5; j++)
                                    {
                                        if (item.Entry.Guid == (long) this.slots[j])
                                        {
                                            available--;
                                        }
                                    }
                                    // i also moves forward inside this loop, so one stack can fill
                                    // several consecutive slots. Occupied slots met on the way are
                                    // counted against remaining without being changed.
                                    while ((available > 0) && ((remaining > 0) && (i < 5)))
                                    {
                                        if (this.slots[i] == 0)
                                        {
                                            this.slots[i] = (ulong) item.Entry.Guid;
                                            i++;
                                            available--;
                                            remaining--;
                                        }
                                        else
                                        {
                                            i++;
                                            remaining--;
                                        }
                                    }
                                    if (remaining <= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        remaining--;
                    }
                    if (remaining <= 0)
                    {
                        break;
                    }
                }
                // The rune slot is kept if already filled; otherwise it takes the first id of
                // recipe.b() that has an item in the bags.
                if (this.slots[5] == 0)
                {
                    foreach (int runeId in recipe.b())
                    {
                        EquipItem rune = PlayerData2.Instance().FindItemByDefinition((uint) runeId);
                        if (rune != null)
                        {
                            this.slots[5] = (ulong) rune.Entry.Guid;
                            break;
                        }
                    }
                }
                // A fresh pick drops any earlier result before redrawing.
                this.curRecipeId = (uint) recipeId;
                this.resultCode = 0L;
                this.Refresh();
            }
        }

        public void AddItemToSlot(ulong code)
        {
            // The code is stored even when no bag item matches, and RefreshPanels then falls back
            // to the recipe panel.
            this.soulJadeCode = code;
            this.showingSoulJadeResult = false;
            EquipItem item = PlayerData2.Instance().FindItemInAnyBag((long) code);
            if (item != null)
            {
                this.soulJadeItem = item;
            }
            if (base.Prepared)
            {
                // Soul-jade items skip the slots entirely; the redraw below switches to the
                // soul-jade panel.
                if (!this.IsSoulJade(item))
                {
                    // Every slot is cleared first, so the added item becomes the only ingredient
                    // before quick matching.
                    this.OnBrushClick(null);
                    int selectedIndex = 0;
                    // The item goes into the selected list index, or slot 0 when nothing is
                    // selected.
                    if ((base.GetBehaviour() != null) && ((base.GetBehaviour().m_List_Item != null) && (base.GetBehaviour().m_List_Item.GetSelectedIndex() != -1)))
                    {
                        selectedIndex = base.GetBehaviour().m_List_Item.GetSelectedIndex();
                    }
                    int num2 = 0;
                    foreach (ulong num4 in this.slots)
                    {
                        if (num4 == code)
                        {
                            num2++;
                        }
                    }
                    // An item not found in the bags, or one already placed as many times as its
                    // Count, is not added, and the dialog is neither shown nor refreshed.
                    if ((item == null) || (num2 >= item.Entry.Count))
                    {
                        return;
                    }
                    this.slots[selectedIndex] = code;
                    this.curRecipeId = 0;
                    this.resultCode = 0L;
                    // Quick matching then picks the recipe or recipes that accept this item.
                    this.OnQuickClick(null);
                }
                // Showing the dialog is used instead of Refresh when it is hidden.
                if (!base.IsVisible())
                {
                    this.SetVisible(true);
                }
                else
                {
                    this.Refresh();
                }
            }
        }

        public void SetSoulJadeItem(ulong code)
        {
            // Reset has to come first: done afterwards, it would wipe the result code set here.
            this.Reset();
            this.resultCode = code;
            this.playSuccessEffect = true;
            this.Refresh();
        }

        public void ClearSlot(int index)
        {
            // Before the panel exists, or without its item list, the slot is left as it is.
            if (!base.Prepared || (base.GetBehaviour().m_List_Item == null))
            {
                return;
            }
            // Indexes outside both the slots array and the list are ignored.
            if ((index < 0) || (index >= this.slots.Length) || (index >= base.GetBehaviour().m_List_Item.Count))
            {
                return;
            }
            this.slots[index] = 0L;
            // Changing any slot drops the chosen recipe and shown result, so a later compose does
            // not send a stale recipe.
            this.curRecipeId = 0;
            this.resultCode = 0L;
            base.GetBehaviour().m_List_Item.GetItemByIndex(index).Clear();
            base.GetBehaviour().m_Label_CostMoney.SetText(StringTable.ResourceString8());
            this.Refresh();
        }

        public override void RegisterEvent()
        {
            // All buttons, both lists and both checkboxes are wired to the handlers below; each
            // handler returns true.
            base.GetBehaviour().m_Button_Buy.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnBuyClick));
            base.GetBehaviour().m_Button_Information.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnInformationClick));
            base.GetBehaviour().m_ImageButton_Quick.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnQuickClick));
            base.GetBehaviour().m_ImageButton_Start.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnStartClick));
            base.GetBehaviour().m_List_Item.RegisterListOnClickEventHandler(new Game.UI.UICommon.ListOnClickEventHandler(this.OnSlotItemClick));
            base.GetBehaviour().m_Button_Brush.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnBrushClick));
            base.GetBehaviour().m_Checkbox_All.RegisterOnCheckEventHandler(new Game.UI.UICommon.CheckBoxOnCheckEventHandler(this.OnCheckAll));
            base.GetBehaviour().m_Checkbox_One.RegisterOnCheckEventHandler(new Game.UI.UICommon.CheckBoxOnCheckEventHandler(this.OnCheckOne));
            base.GetBehaviour().m_List_Result.RegisterListOnClickEventHandler(new Game.UI.UICommon.ListOnClickEventHandler(this.OnResultItemClick));
        }

        private bool OnResultItemClick(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null)
            {
                Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            }
            return true;
        }

        private bool OnBuyClick(Game.UI.UICommon.IXUIButton button)
        {
            // Without a chosen recipe there is nothing to buy.
            if (this.curRecipeId == 0)
            {
                return true;
            }
            GrailConfig recipe = MagicRecipeTable.a().A((int) this.curRecipeId);
            // A missing recipe or a buy id of 0 shows a fly-text message instead of the shop.
            if ((recipe == null) || (recipe.GetBuyItemId() == 0))
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.aAy()));
                return true;
            }
            DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.Show(recipe.GetBuyItemId());
            return true;
        }

        private bool OnQuickClick(Game.UI.UICommon.IXUIButton button)
        {
            // Collects recipe.A() of every recipe that fits the current slots. Empty slots fit
            // anything, so all slots empty matches every recipe.
            List<int> matches = new List<int>();
            foreach (GrailConfig recipe in MagicRecipeTable.a().GetAll())
            {
                bool match = true;
                for (int i = 0; i < 5; i++)
                {
                    if (this.slots[i] != 0)
                    {
                        EquipItem item = PlayerData2.Instance().FindItemInAnyBag((long) this.slots[i]);
                        // A slot whose item is no longer in the bags is not checked against the
                        // recipe.
                        if (item != null)
                        {
                            bool found = false;
                            foreach (int ingredientId in recipe.GetSlotItemIds())
                            {
                                if (ingredientId == item.Entry.ItemId)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                match = false;
                                break;
                            }
                        }
                    }
                }
                // A filled rune slot must still be in the bags and its id must be in recipe.b();
                // an empty rune slot fits any recipe.
                if (match && (this.slots[5] != 0))
                {
                    EquipItem rune = PlayerData2.Instance().FindItemInAnyBag((long) this.slots[5]);
                    if (rune == null)
                    {
                        match = false;
                    }
                    else
                    {
                        bool runeFound = false;
                        foreach (int runeId in recipe.b())
                        {
                            if (runeId == rune.Entry.ItemId)
                            {
                                runeFound = true;
                                break;
                            }
                        }
                        if (!runeFound)
                        {
                            match = false;
                        }
                    }
                }
                if (match)
                {
                    matches.Add(recipe.A());
                }
            }
            if (matches.Count == 0)
            {
                // With no match everything but slot 0 is cleared, leaving the first item placed.
                for (int j = 1; (j < this.slots.Length) && (j < base.GetBehaviour().m_List_Item.Count); j++)
                {
                    this.ClearSlot(j);
                }
                return true;
            }
            // A single match is filled in at once; several matches go to the recipe picker dialog.
            if (matches.Count == 1)
            {
                this.SelectRecipe(matches[0]);
            }
            else
            {
                DlgBase<DlgMagicRecipe, DlgMagicRecipeBehaviour>.singleton.ShowRecipes(matches);
            }
            return true;
        }

        private bool OnStartClick(Game.UI.UICommon.IXUIButton button)
        {
            // Soul-jade mode sends the batch compose and never falls through to the recipe
            // compose.
            if (this.IsSoulJadeMode())
            {
                if ((this.upgradeTimes > 0) && (this.soulJadeItem != null))
                {
                    int groupId = 0;
                    if (this.IsSoulJade(this.soulJadeItem))
                    {
                        // The group is the one whose member ids contain the item's id. The break
                        // only leaves the inner loop, so if several groups list it the last one
                        // wins; with none, 0 is sent.
                        foreach (MagicGroup group in MagicGroupTable.Instance().GetAll())
                        {
                            foreach (int memberId in group.GetMemberItemIds())
                            {
                                if (memberId == this.soulJadeItem.Entry.ItemId)
                                {
                                    groupId = group.GetId();
                                    break;
                                }
                            }
                        }
                    }
                    GrailNetwork.egq().MagicboxBatchCompose((uint) groupId, this.soulJadeCodes, this.soulJadeCounts, (uint) this.upgradeTimes);
                }
                return true;
            }
            // Only the five ingredient codes are sent as the array; the rune code goes separately.
            ulong[] array = new ulong[5];
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = this.slots[i];
            }
            int num5 = 0;
            // Total J() over all filled slots, rune included, is checked against PlayerData2's
            // TierA() before anything is sent.
            for (int j = 0; (j < this.slots.Length) && (j < base.GetBehaviour().m_List_Item.Count); j++)
            {
                if (this.slots[j] != 0)
                {
                    EquipItem itemByCode = PlayerData2.Instance().FindItemInAnyBag((long) this.slots[j]);
                    if (itemByCode != null)
                    {
                        ItemData data = ItemManager.Instance().Find(itemByCode.Entry.ItemId);
                        if (data != null)
                        {
                            num5 += data.Source().J();
                        }
                    }
                }
            }
            // When the total is above TierA() a fly-text message is shown and no compose request
            // is made.
            if (num5 > PlayerData2.Instance().TierA())
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString934()));
                return true;
            }
            GrailNetwork.egq().MagicboxCompose(this.curRecipeId, array, this.slots[5]);
            return true;
        }

        private bool OnInformationClick(Game.UI.UICommon.IXUIButton button)
        {
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(this.fileName);
            return true;
        }

        private bool OnSlotItemClick(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null)
            {
                // Clicking the first slot clears every slot; clicking any other slot moves the
                // selection back to slot 0.
                if (item.Index == 0)
                {
                    this.OnBrushClick(null);
                }
                else
                {
                    base.GetBehaviour().m_List_Item.SetSelectedIndex(0);
                }
            }
            return true;
        }

        private bool OnBrushClick(Game.UI.UICommon.IXUIButton button)
        {
            // Goes through ClearSlot for each slot, so each one refreshes the dialog on its own.
            for (int i = 0; (i < this.slots.Length) && (i < base.GetBehaviour().m_List_Item.Count); i++)
            {
                this.ClearSlot(i);
            }
            return true;
        }

        public bool IsSoulJade(EquipItem item)
        {
            if (item == null)
            {
                return false;
            }
            // The ids 17401 and 17402 count directly; other items count when their FindPlan
            // category has detail type 12.
            if ((item.Entry.ItemId == 17401u) || (item.Entry.ItemId == 17402u))
            {
                return true;
            }
            ItemCategory category = ItemManager.Instance().FindPlan((int) item.Entry.ItemId);
            if (category == null)
            {
                return false;
            }
            return (category.GetDetailType() == 12);
        }

        public bool IsSoulJadeMode()
        {
            // A known soul-jade item decides the mode; without one, the mode follows whether the
            // soul-jade group is on screen.
            if (this.soulJadeItem != null)
            {
                return this.IsSoulJade(this.soulJadeItem);
            }
            return (base.Prepared && (base.IsVisible() && base.GetBehaviour().m_Group_SoulJade.IsVisible()));
        }

        private bool OnCheckAll(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            // Only a box becoming checked changes the mode; unchecking is ignored, so one of the
            // two boxes stays in charge.
            if ((checkBox != null) && checkBox.bChecked)
            {
                this.useAll = true;
                this.Refresh();
            }
            return true;
        }

        private bool OnCheckOne(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            if ((checkBox != null) && checkBox.bChecked)
            {
                this.useAll = false;
                this.Refresh();
            }
            return true;
        }

        // A compose answer: the slot items are used up and the made item shows with its effect.
        public void ShowResult(ulong outcomeCode)
        {
            for (int i = 0; i < this.slots.Length; i++)
            {
                this.slots[i] = 0L;
            }
            // curRecipeId is kept, so the same recipe is still chosen after the result.
            this.resultCode = outcomeCode;
            this.playSuccessEffect = true;
            this.Refresh();
        }

        public void ShowBatchResult(uint soulJadeId, uint count)
        {
            // Batch answers are shown the same way as single soul-jade results.
            this.ShowSoulJadeResult(soulJadeId, count);
        }

        public void ShowSoulJadeResult(uint soulJadeId, uint count)
        {
            // Answers that arrive while the dialog is hidden or not prepared are not shown.
            if (base.Prepared && base.IsVisible())
            {
                // Reset runs before the flag is set, since it clears showingSoulJadeResult and
                // soulJadeCode; the flag then keeps RefreshPanels on the soul-jade panel.
                this.Reset();
                this.showingSoulJadeResult = true;
                base.GetBehaviour().m_Label_CostMoney.SetText(string.Empty);
                Game.UI.UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_SoulJade.GetItemByIndex(0);
                if (itemByIndex != null)
                {
                    itemByIndex.Clear();
                    Game.UI.UICommon.IXUIListItem item2 = base.GetBehaviour().m_List_SoulJade.GetItemByIndex(1);
                    if (item2 != null)
                    {
                        item2.Clear();
                        // The made item is looked up by template id, not by bag code, and is shown
                        // with the count from the answer.
                        ItemTemplateRow table = ItemTemplateTable.a().A((int) soulJadeId);
                        if (table != null)
                        {
                            item2.SetText(StringTable.uQ(), string.Format(StringTable.ResourceString36(), count));
                            item2.SetText(StringTable.un(), table.B());
                            item2.SetIconTexture(table.d());
                            item2.SetEnable(true);
                        }
                        // Unlike the recipe effect this one plays directly, with no pending flag
                        // and no Refresh call.
                        UnityEngine.GameObject gameObject = base.GetBehaviour().m_Group_SoulJadeSuccess.gameObject.transform.FindChild(StringTable.xH()).gameObject;
                        if (gameObject != null)
                        {
                            if (!gameObject.active)
                            {
                                gameObject.SetActive(true);
                            }
                            if (gameObject.animation != null)
                            {
                                gameObject.animation.Play();
                            }
                            UnityEngine.ParticleSystem[] componentsInChildren = gameObject.GetComponentsInChildren<UnityEngine.ParticleSystem>();
                            foreach (UnityEngine.ParticleSystem system in componentsInChildren)
                            {
                                if (system != null)
                                {
                                    system.Stop();
                                    system.Play();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The ids 17401 and 17402 both lead to 17001; any other id n leads to n + 1.
        /// </summary>
        private int GetNextLevelItemId(int itemId)
        {
            if ((itemId == 17401) || (itemId == 17402))
            {
                return 17001;
            }
            return itemId + 1;
        }

        private int CompareBind(EquipItem first, EquipItem second)
        {
            // Null items or items without ItemData compare as equal, so they keep no set order
            // relative to others.
            if ((first == null) || (second == null))
            {
                return 0;
            }
            ItemData firstData = ItemManager.Instance().Find(first.Entry.ItemId);
            ItemData secondData = ItemManager.Instance().Find(second.Entry.ItemId);
            if ((firstData == null) || (secondData == null))
            {
                return 0;
            }
            // A stack counts as unbound when its item is tradable and bit 2 of BindFlags is clear.
            bool firstUnbound = firstData.Source().IsTradable() && ((first.Entry.BindFlags & 2) == 0);
            bool secondUnbound = secondData.Source().IsTradable() && ((second.Entry.BindFlags & 2) == 0);
            // Returning 1 for an unbound first item makes List.Sort place unbound stacks after
            // bound ones.
            if (firstUnbound && !secondUnbound)
            {
                return 1;
            }
            if (!firstUnbound && secondUnbound)
            {
                return -1;
            }
            return 0;
        }
    }
}
