/*
 * Shows a dialog that compares a pet's current enhancement level with the next one and sends an
 * upgrade request. When the dialog is shown, Reset() clears every control and OnRefresh() refills
 * them. The data comes from the pet selected in PetManager and from the IntensifyData rows looked
 * up for its current and next level. The last row of the list is taken as the top level. Stat
 * previews scale each current stat by a growth rate built from those two rows, and the material
 * panels add up the player's held items from the row's two item lists. The two buttons wired in
 * RegisterEvent() both call RequestPetUpgrade and differ only in the Visibility value they pass.
 */
using App.Configuration;
using App.Tiles;
using Catalog;
using D;
using f;
using Gameplay2;
using Localization;

namespace Game.UI
{
    public class DlgPetIntensify : DlgBase<DlgPetIntensify, DlgPetIntensifyBehaviour>
    {
        private const float SuccessRateThreshold = 10f;
        public override string fileName
        {
            get
            {
                return StringTable.aBn();
            }
        }
        protected override void OnShow()
        {
            // Clear first, so fields that OnRefresh() skips on an early return do not keep a previous
            // pet's values.
            this.Reset();
            this.Refresh();
        }
        public override int layer
        {
            get
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns the row treated as the top level. OnRefresh() needs it for the group visibility,
        /// the level clamp and the progress bar scale.
        /// </summary>
        private IntensifyData GetMaxLevelData()
        {
            if (IntensifyDataManager.a().GetAll().Count > 0)
            {
                // The top level is read from the last entry of the list, which assumes the list is
                // ordered by level. With an empty list there is no top level and OnRefresh() stops before
                // touching any label.
                return IntensifyDataManager.a().GetAll()[IntensifyDataManager.a().GetAll().Count - 1];
            }
            return null;
        }
        /// <summary>
        /// Puts every field back to its empty text and default visibility before OnRefresh() fills them. It
        /// does nothing until the behaviour is prepared, because the controls do not exist yet.
        /// </summary>
        public override void Reset()
        {
            if (!this.Prepared)
            {
                return;
            }
            base.GetBehaviour().m_Label_Design.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_StrLevel.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_StrLevelNew.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_ProgressBar_StrengthAttributy.value = 0f;
            base.GetBehaviour().m_ProgressBar_StrengthAttributyNext.value = 0f;
            base.GetBehaviour().m_Label_ATN.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_ATN_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_DEF.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_DEF_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Magic.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Magic_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_RES.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_RES_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_HurtToAI.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_HurtToAI_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_DamageReductionToAI.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_DamageReductionToAI_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_HIT.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_HIT_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Dodge.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Dodge_New.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Cost.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_SucPro.SetText(StringTable.ResourceString8());
            // Icons are cleared rather than given text. OnRefresh() sets them again only when a
            // held item with a catalog entry is found.
            base.GetBehaviour().m_Text_Icon.Clear();
            base.GetBehaviour().m_Label_Cost_Material.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Num.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Text_Icon_Floor.Clear();
            base.GetBehaviour().m_Label_FloorNum.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_FloorCost_Material.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Failure.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Label_Strength.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Checkbox_Seal5.SetVisible(false);
            base.GetBehaviour().m_Checkbox_Seal10.SetVisible(false);
            base.GetBehaviour().m_Checkbox_Seal15.SetVisible(false);
            // By default the below-top group is shown, so a refresh that stops early leaves that
            // group showing rather than the top-level one.
            base.GetBehaviour().m_Group_20Not.SetVisible(true);
            base.GetBehaviour().m_Group_20Success.SetVisible(false);
        }
        protected override void OnRefresh()
        {
            // Without a selected pet the refresh stops at once, and the dialog keeps the values
            // Reset() gave it.
            PetData pet = PetManager.Instance().SelectedPetByIndex();
            if (pet == null)
            {
                return;
            }
            IntensifyData maxData = this.GetMaxLevelData();
            if (maxData == null)
            {
                return;
            }
            // Exactly one of the two groups is visible only while m_IntensifyLevel is at most the top level; if
            // m_IntensifyLevel were above it, both would be hidden.
            base.GetBehaviour().m_Group_20Not.SetVisible((pet.m_IntensifyLevel < maxData.GetLevel()));
            base.GetBehaviour().m_Group_20Success.SetVisible(pet.m_IntensifyLevel == maxData.GetLevel());
            // The design text is looked up through the localizer with a key formatted from the
            // current level, so each level can have its own text.
            string designText = TextLocalizer.GetInstance().GetText(string.Format(StringTable.ox(), pet.m_IntensifyLevel));
            base.GetBehaviour().m_Label_Design.SetText(designText);
            base.GetBehaviour().m_Label_StrLevel.SetText(pet.m_IntensifyLevel.ToString());
            // nextLevel is clamped to the top level. With a top level of 20, a pet at 19 previews
            // 20, and a pet at 20 previews 20 again. In that case curData and nextData are the
            // same row, and every stat bonus below comes out as zero.
            int nextLevel = (pet.m_IntensifyLevel >= maxData.GetLevel()) ? pet.m_IntensifyLevel : (pet.m_IntensifyLevel + 1);
            base.GetBehaviour().m_Label_StrLevelNew.SetText(nextLevel.ToString());
            // Both rows are looked up by level. If either is missing, the refresh stops with the
            // stat, cost and material fields still holding their Reset() values, although the
            // level labels and groups above are already set.
            IntensifyData curData = IntensifyDataManager.a().A(pet.m_IntensifyLevel);
            IntensifyData nextData = IntensifyDataManager.a().A(nextLevel);
            if (curData == null || nextData == null)
            {
                return;
            }
            base.GetBehaviour().m_Label_Failure.SetText(curData.GetFailureCount().ToString());
            // The seal checkboxes cover the ranges 5–9, 10–14 and 15 upward, so at most one is
            // visible. Below level 5 none is shown.
            base.GetBehaviour().m_Checkbox_Seal5.SetVisible(pet.m_IntensifyLevel >= 5 && pet.m_IntensifyLevel <= 9);
            base.GetBehaviour().m_Checkbox_Seal10.SetVisible(pet.m_IntensifyLevel >= 10 && pet.m_IntensifyLevel <= 14);
            base.GetBehaviour().m_Checkbox_Seal15.SetVisible((pet.m_IntensifyLevel >= 15));
            // curData.a() is shown scaled by 100 and truncated, so 0.256 becomes 25.
            base.GetBehaviour().m_Label_Strength.SetText(((int)(curData.a() * 100f)).ToString());
            if (maxData != null)
            {
                // Each bar shows the row value as a share of the top row's value, so 0.3 against
                // 1.2 gives 0.25. If the top value is zero or less, the bar is set to 0 instead of
                // dividing by it.
                base.GetBehaviour().m_ProgressBar_StrengthAttributy.value = maxData.a() > 0f ? curData.a() / maxData.a() : 0f;
                base.GetBehaviour().m_ProgressBar_StrengthAttributyNext.value = maxData.a() > 0f ? nextData.a() / maxData.a() : 0f;
            }
            // growthRate is the relative gain of (1 + value) from the current row to the next.
            // With 0 and 0.25 it is 1.25 / 1 - 1 = 0.25, so an attack of 300 previews a bonus of
            // 75. The guard returns 0 when 1 + the current value is not positive.
            float growthRate = 1f + curData.a() > 0f ? (1f + nextData.a()) / (1f + curData.a()) - 1f : 0f;
            base.GetBehaviour().m_Label_ATN.SetText(pet.m_Attack.ToString());
            int bonus = (int)(pet.m_Attack * growthRate);
            // A zero bonus shows the same text that Reset() uses instead of a formatted bonus.
            // This happens at the top level, and also when the int cast truncates a small product:
            // with a growth of 0.25, a stat of 3 gives 0.75 and so 0.
            base.GetBehaviour().m_Label_ATN_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_DEF.SetText(pet.m_Defence.ToString());
            bonus = (int)(pet.m_Defence * growthRate);
            base.GetBehaviour().m_Label_DEF_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_Magic.SetText(pet.m_MagicAttack.ToString());
            bonus = (int)(pet.m_MagicAttack * growthRate);
            base.GetBehaviour().m_Label_Magic_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_RES.SetText(pet.m_MagicDefence.ToString());
            bonus = (int)(pet.m_MagicDefence * growthRate);
            base.GetBehaviour().m_Label_RES_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_HurtToAI.SetText(pet.m_DamageToAI.ToString());
            bonus = (int)(pet.m_DamageToAI * growthRate);
            base.GetBehaviour().m_Label_HurtToAI_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_DamageReductionToAI.SetText(pet.m_DamageFromAI.ToString());
            bonus = (int)(pet.m_DamageFromAI * growthRate);
            base.GetBehaviour().m_Label_DamageReductionToAI_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_HIT.SetText(pet.m_Hit.ToString());
            bonus = (int)(pet.m_Hit * growthRate);
            base.GetBehaviour().m_Label_HIT_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            base.GetBehaviour().m_Label_Dodge.SetText(pet.m_Dodge.ToString());
            bonus = (int)(pet.m_Dodge * growthRate);
            base.GetBehaviour().m_Label_Dodge_New.SetText((bonus == 0) ? StringTable.ResourceString8() : string.Format(StringTable.XM(), bonus));
            // Cost, success rate and both material requirements are read from the current row, so
            // they describe the step from this level to the next.
            base.GetBehaviour().m_Label_Cost.SetText(curData.GetMoney().ToString());
            // A success rate below 10 is replaced by a localized text. The label shown next to the
            // number is hidden in that case and shown again once the rate reaches 10.
            base.GetBehaviour().m_Label_SucPro.SetText((curData.GetSuccessRate() < 10) ? TextLocalizer.GetInstance().GetText(StringTable.aBO()) : curData.GetSuccessRate().ToString());
            base.GetBehaviour().m_Label_SucProName1.SetVisible(curData.GetSuccessRate() >= 10);
            int materialCount = 0;
            bool isFirstIcon = true;
            // The loop adds up the held count for every id in the common list, so two ids held 3
            // and 2 give 5. The icon comes from the first id that is both held and found in the
            // item catalog. If there is none, the icon stays as Reset() cleared it.
            foreach (int itemId in curData.GetCommonItemIds())
            {
                int count = PlayerData2.Instance().CountItemsByDefinition(itemId);
                materialCount += count;
                if (count > 0)
                {
                    if (isFirstIcon)
                    {
                        global::Catalog.ItemData item = global::Catalog.ItemManager.Instance().Find(itemId);
                        if (item != null)
                        {
                            base.GetBehaviour().m_Text_Icon.SetTexture(item.Source().d());
                            isFirstIcon = false;
                        }
                    }
                }
            }
            // The held total and the required count are written side by side, and nothing here
            // compares them.
            base.GetBehaviour().m_Label_Num.SetText(materialCount.ToString());
            base.GetBehaviour().m_Label_Cost_Material.SetText(curData.GetCommonNum().ToString());
            int floorMaterialCount = 0;
            // The flag is reset so the floor icon can be picked independently of the common icon
            // chosen above.
            isFirstIcon = true;
            // This applies the same summing and icon rule as the common materials, this time to
            // the ensure item list and the floor controls.
            foreach (int floorItemId in curData.GetEnsureItemIds())
            {
                int floorCount = PlayerData2.Instance().CountItemsByDefinition(floorItemId);
                floorMaterialCount += floorCount;
                if (floorCount > 0)
                {
                    if (isFirstIcon)
                    {
                        global::Catalog.ItemData floorItem = global::Catalog.ItemManager.Instance().Find(floorItemId);
                        if (floorItem != null)
                        {
                            base.GetBehaviour().m_Text_Icon_Floor.SetTexture(floorItem.Source().d());
                            isFirstIcon = false;
                        }
                    }
                }
            }
            base.GetBehaviour().m_Label_FloorNum.SetText(floorMaterialCount.ToString());
            base.GetBehaviour().m_Label_FloorCost_Material.SetText(curData.GetEnsureNum().ToString());
        }
        public override void RegisterEvent()
        {
            // Each button gets its own handler. The handlers differ only in the Visibility value
            // passed to the upgrade request.
            base.GetBehaviour().m_Button_Ok.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnOkClick));
            base.GetBehaviour().m_Button_FloorOk.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnFloorOkClick));
        }
        /// <summary>
        /// Passes Visibility.Value0 to RequestPetUpgrade and returns true. Nothing on the dialog is
        /// read or refreshed here.
        /// </summary>
        private bool OnOkClick(Game.UI.UICommon.IXUIButton button)
        {
            PetManager.Instance().RequestPetUpgrade(Visibility.Value0);
            return true;
        }
        private bool OnFloorOkClick(Game.UI.UICommon.IXUIButton button)
        {
            // Counterpart of OnOkClick() for the floor button, passing Visibility.Value1 instead.
            PetManager.Instance().RequestPetUpgrade(Visibility.Value1);
            return true;
        }
    }
}
