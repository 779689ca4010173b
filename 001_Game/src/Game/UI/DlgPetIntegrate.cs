/*
 * Drives the pet integrate dialog: it shows the selected pet's four soul rows, its power and a 3D
 * model, and sends button and list clicks to PetManager or to other dialogs. UpdateView reads the
 * selected pet from PetManager and either fills the view or falls back to ClearView. When the
 * pet's model path changes, it starts an asynchronous model load. modelPath, modelLoadId and
 * modelObject are shared state across SetVisible, UpdateView, ClearView and OnModelLoaded: a
 * pending load is cancelled and the instantiated model destroyed whenever the view is cleared or
 * hidden. OnModelLoaded applies template offsets only while the loaded path still matches the
 * selected pet's model path.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using App.Configuration;
using App.Tiles;
using Dispatch;
using Flags;
using Gameplay;
using Localization;
using B;
using D;
using f;


namespace Game.UI
{
    /// <summary>
    /// Pairs with DlgPetIntegrateBehaviour, which holds the buttons, lists, labels and group that
    /// these methods show, hide and fill through GetBehaviour.
    /// </summary>
    public class DlgPetIntegrate : DlgBase<DlgPetIntegrate, DlgPetIntegrateBehaviour>
    {
        /// <summary>
        /// Path of the model last requested from ResourceLoader. UpdateView compares it with the
        /// selected pet's template path to decide whether to reload, and OnModelLoaded compares it
        /// again before applying offsets and scale. It is reset to the StringTable.ResourceString8
        /// value whenever the model is torn down.
        /// </summary>
        private string modelPath = StringTable.ResourceString8();
        /// <summary>
        /// Resource name of this dialog, taken from StringTable.
        /// </summary>
        public override string fileName
        {
            get
            {
                return StringTable.PetIntegrateDialogFile();
            }
        }

        /// <summary>
        /// Nothing to set up here; handlers are attached in RegisterEvent and model state is
        /// created lazily by UpdateView.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Left empty; model state is released in SetVisible and ClearView instead.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// Hiding releases all model state, so no load callback or instantiated model outlives the
        /// visible dialog. Showing adds nothing beyond the base call.
        /// </summary>
        public override void SetVisible(bool bShow)
        {
            base.SetVisible(bShow);
            if (!bShow)
            {
                // The path is reset first, so a later OnModelLoaded cannot match it against the
                // selected pet's template.
                modelPath = StringTable.ResourceString8();
                if (this.modelLoadId != 0U)
                {
                    // CancelLoad gets the same id and OnModelLoaded callback pair that LoadAsync
                    // was given. The id is then zeroed because 0 means no load is pending
                    // everywhere in this class.
                    ResourceLoader.Instance().CancelLoad(this.modelLoadId, new Action<UnityEngine.Object>(this.OnModelLoaded));
                    this.modelLoadId = 0U;
                }
                if (this.modelObject != null)
                {
                    // The reference is cleared after Destroy so UpdateView's null check starts a
                    // fresh load the next time the dialog is shown.
                    UnityEngine.Object.Destroy(this.modelObject);
                    this.modelObject = null;
                }
            }
        }

        /// <summary>
        /// The view is redrawn before PetManager.RefreshIntegrateState is called.
        /// </summary>
        protected override void OnOpen()
        {
            this.Refresh();
            PetManager.Instance().RefreshIntegrateState();
        }

        /// <summary>
        /// Wires the six controls to their handlers. Every handler returns true whether or not it
        /// acted.
        /// </summary>
        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Button_Select.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSelectButtonClick));
            base.GetBehaviour().m_List_Soul.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnSoulItemClick));
            base.GetBehaviour().m_List_PetSelect.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnPetSelectItemClick));
            base.GetBehaviour().m_Button_Integrate.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnIntegrateClick));
            base.GetBehaviour().m_Button_IntegrateTrans.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnIntegrateTransClick));
            base.GetBehaviour().m_Button_IntegrateCancel.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnIntegrateCancelClick));
        }

        /// <summary>
        /// Opens the pet picker in Integrate mode, the same action as the third slot item in the
        /// slot list.
        /// </summary>
        private bool OnSelectButtonClick(IXUIButton button)
        {
            DlgBase<DlgPetSelect, DlgPetSelectBehaviour>.singleton.ShowWithType(DlgPetSelect.OpenType.Integrate);
            return true;
        }

        /// <summary>
        /// Ignores the click when no pet is selected or the row has no Data. FillUpgradeList sets
        /// Data to the required level when upgrade info exists and to null otherwise, so rows
        /// without a next upgrade level do not open the upgrade dialog. DataType, set to 1 to 4 by
        /// FillUpgradeList, tells DlgPetSoulUpgrade which soul row was clicked.
        /// </summary>
        private bool OnSoulItemClick(IXUIListItem item)
        {
            if (PetManager.Instance().GetSelectedPet() == null || item.Data == null)
            {
                return true;
            }
            DlgBase<DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.ShowForSoulType(item.DataType);
            return true;
        }

        /// <summary>
        /// Slot list: index 0 or 1 selects the pet in the first or second slot and redraws, index 2
        /// opens the pet picker, and any other index does nothing.
        /// </summary>
        private bool OnPetSelectItemClick(IXUIListItem item)
        {
            if (item.Index == 0)
            {
                PetManager.Instance().SelectPet(PetManager.Instance().GetFirstSlotPetId());
                this.Refresh();
            }
            else if (item.Index == 1)
            {
                PetManager.Instance().SelectPet(PetManager.Instance().GetSecondSlotPetId());
                this.Refresh();
            }
            else if (item.Index == 2)
            {
                DlgBase<DlgPetSelect, DlgPetSelectBehaviour>.singleton.ShowWithType(DlgPetSelect.OpenType.Integrate);
            }
            return true;
        }

        /// <summary>
        /// Sends the integrate request for whichever pet is currently selected; the result arrives
        /// through PetManager, not here.
        /// </summary>
        private bool OnIntegrateClick(IXUIButton button)
        {
            PetManager.Instance().RequestIntegrate(PetManager.Instance().GetSelectedPetId());
            return true;
        }

        /// <summary>
        /// Only visible when the selected pet is the second-slot pet, as set in UpdateView.
        /// </summary>
        private bool OnIntegrateCancelClick(IXUIButton button)
        {
            PetManager.Instance().RequestIntegrateCancel();
            return true;
        }

        /// <summary>
        /// The button that opens this dialog is only visible while PetManager.CanIntegrateTrans
        /// returns true, as set in UpdateView.
        /// </summary>
        private bool OnIntegrateTransClick(IXUIButton button)
        {
            DlgBase<DlgPetIntegrateTrans, DlgPetIntegrateTransBehaviour>.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Rebuilds the view from PetManager's selected pet. With no selected pet, or no template
        /// for its TemplateId, the whole view falls back to ClearView. Otherwise it ensures the
        /// right model is loaded, then picks soul values, power and button visibility. It fills the
        /// soul list and redraws the two slot icons.
        /// </summary>
        protected override void UpdateView()
        {
            PetData petData = PetManager.Instance().GetSelectedPet();
            if (petData == null)
            {
                this.ClearView();
                return;
            }
            // TemplateId is cast to int because PetTable looks templates up by int.
            PetTemplate petExcel = PetTable.Instance().GetTemplate((int)petData.TemplateId);
            if (petExcel == null)
            {
                this.ClearView();
                return;
            }
            // A model for a different path is already shown, so it is destroyed and the next block
            // loads the new one. When the path matches, the existing model is kept and no load
            // happens.
            if (this.modelObject != null && modelPath != petExcel.ModelPath())
            {
                UnityEngine.Object.Destroy(this.modelObject);
                this.modelObject = null;
            }

            // modelObject is also null while a load is still pending. A refresh during loading
            // therefore cancels that load and starts again for the current path instead of leaving
            // two loads in flight.
            if (this.modelObject == null)
            {
                if (this.modelLoadId != 0U)
                {
                    modelPath = StringTable.ResourceString8();
                    ResourceLoader.Instance().CancelLoad(this.modelLoadId, new Action<UnityEngine.Object>(this.OnModelLoaded));
                    this.modelLoadId = 0U;
                }
                // modelPath is set before LoadAsync so OnModelLoaded can compare the selected
                // pet's template against it when the asset arrives.
                modelPath = petExcel.ModelPath();
                this.modelLoadId = ResourceLoader.Instance().LoadAsync(petExcel.ModelPath(), new Action<UnityEngine.Object>(this.OnModelLoaded));
            }
            SoulData fromSoulAddition;
            SoulData toSoulAddition;
            uint power = 0U;
            // When the selected pet is the one in the second slot, the dialog shows the integrated
            // state: soul texts use PetManager's from and to additions, power comes from
            // GetIntegratedPower, and only the cancel button is visible. Otherwise both additions
            // are null, so FillUpgradeList falls back to the pet's own values and upgrade info,
            // and only the integrate button is visible.
            if (PetManager.Instance().GetSelectedPetId() == PetManager.Instance().GetSecondSlotPetId())
            {
                fromSoulAddition = PetManager.Instance().GetFromSoulAddition();
                toSoulAddition = PetManager.Instance().GetToSoulAddition();
                power = PetManager.Instance().GetIntegratedPower();
                base.GetBehaviour().m_Button_Integrate.SetVisible(false);
                base.GetBehaviour().m_Button_IntegrateCancel.SetVisible(true);
            }
            else
            {
                toSoulAddition = null;
                fromSoulAddition = null;
                power = petData.Power;
                base.GetBehaviour().m_Button_Integrate.SetVisible(true);
                base.GetBehaviour().m_Button_IntegrateCancel.SetVisible(false);
            }
            // Called with this dialog's soul list; the same static routine can fill any list laid
            // out with four soul rows.
            DlgPetIntegrate.FillUpgradeList(base.GetBehaviour().m_List_Soul, petData, fromSoulAddition, toSoulAddition);
            // The power label is optional in the behaviour. A power of 0 shows the ResourceString8
            // value rather than the digit; for example, 1250 is shown as 1250.
            if (base.GetBehaviour().m_Label_Power != null)
            {
                if (power > 0U)
                {
                    base.GetBehaviour().m_Label_Power.SetText(power.ToString());
                }
                else
                {
                    base.GetBehaviour().m_Label_Power.SetText(StringTable.ResourceString8());
                }
            }
            // Hides the pick-pet prompt that ClearView shows when no pet is selected.
            base.GetBehaviour().m_Group_PickPet.SetVisible(false);
            base.GetBehaviour().m_Button_IntegrateTrans.SetVisible(PetManager.Instance().CanIntegrateTrans());
            // Each slot item is cleared before its icon is set, so an empty slot shows nothing
            // left over from an earlier pet.
            IXUIListItem ixuilistItem = base.GetBehaviour().m_List_PetSelect.GetItemByIndex(0);
            if (ixuilistItem != null)
            {
                PetData firstPet = PetManager.Instance().GetFirstSlotPet();
                ixuilistItem.Clear();
                if (firstPet != null)
                {
                    PetTemplate firstTemplate = PetTable.Instance().GetTemplate((int)firstPet.TemplateId);
                    ixuilistItem.SetIconTexture(firstTemplate.IconName());
                }
            }
            IXUIListItem ixuilistItem2 = base.GetBehaviour().m_List_PetSelect.GetItemByIndex(1);
            if (ixuilistItem2 != null)
            {
                PetData secondPet = PetManager.Instance().GetSecondSlotPet();
                ixuilistItem2.Clear();
                if (secondPet != null)
                {
                    PetTemplate secondTemplate = PetTable.Instance().GetTemplate((int)secondPet.TemplateId);
                    ixuilistItem2.SetIconTexture(secondTemplate.IconName());
                }
            }
        }

        /// <summary>
        /// Fills up to four soul rows, list indexes 0 to 3 with DataType 1 to 4, and skips any
        /// index the list does not have. Each row gets a level text and a next text, taken from
        /// fromSoul when given, else from the upgrade info for the current level. It also gets a
        /// current text, from toSoul when given, else from the pet, plus cost and required-level
        /// texts. Data is set to the required level, or to null when there is no upgrade info.
        /// </summary>
        public static void FillUpgradeList(IXUIList list, PetData pet, SoulData fromSoul, SoulData toSoul)
        {
            // upgradeInfo is reused and reassigned for each row, so nothing from one row carries
            // into the next.
            UpgradeInfo upgradeInfo = null;
            IXUIListItem ixuilistItem = null;
            ixuilistItem = list.GetItemByIndex(0);
            if (ixuilistItem != null)
            {
                ixuilistItem.DataType = 1;
                // Upgrade info is looked up by soul type and the pet's current level in that soul.
                // A null result means no further level, which blanks the next, cost and require
                // texts.
                upgradeInfo = DlgPetSoulUpgrade.GetUpgradeInfo(ixuilistItem.DataType, pet.Soul1Level);
                ixuilistItem.SetText(StringTable.Soul1LevelLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.SoulLevelFormatKey()), pet.Soul1Level));
                if (fromSoul == null)
                {
                    if (upgradeInfo != null)
                    {
                        // Each formatted value text goes through a Replace from ValueReplaceFrom
                        // to ValueReplaceTo; every next and current text in all four rows does the
                        // same.
                        ixuilistItem.SetText(StringTable.Soul1NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul1NextFormatKey()), upgradeInfo.GetAddValue()).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul1NextLabel(), StringTable.ResourceString8());
                    }
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul1NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul1NextFormatKey()), fromSoul.Soul1Value).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (toSoul == null)
                {
                    ixuilistItem.SetText(StringTable.Soul1CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul1CurrentFormatKey()), pet.Soul1Value).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul1CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul1CurrentFormatKey()), toSoul.Soul1Value).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (upgradeInfo != null)
                {
                    ixuilistItem.SetText(StringTable.Soul1CostLabel(), upgradeInfo.GetCostText());
                    // When the pet's level is below the requirement, the require text shows that
                    // level and the next text is overwritten with the ResourceString8 value. For
                    // example, a pet at level 30 with a requirement of 40 shows the text for level
                    // 40 and no next value.
                    if (pet.Level < upgradeInfo.GetRequiredLevel())
                    {
                        ixuilistItem.SetText(StringTable.Soul1RequireLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.RequiredLevelFormatKey()), upgradeInfo.GetRequiredLevel()));
                        ixuilistItem.SetText(StringTable.Soul1NextLabel(), StringTable.ResourceString8());
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul1RequireLabel(), StringTable.ResourceString8());
                    }
                    // Data holds the required level even when the pet does not meet it;
                    // OnSoulItemClick only checks Data for null.
                    ixuilistItem.Data = upgradeInfo.GetRequiredLevel();
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul1CostLabel(), StringTable.ResourceString8());
                    ixuilistItem.SetText(StringTable.Soul1RequireLabel(), StringTable.ResourceString8());
                    ixuilistItem.Data = null;
                }
            }
            ixuilistItem = list.GetItemByIndex(1);
            if (ixuilistItem != null)
            {
                // Rows two to four differ from the first in that next and current texts take a min
                // and max value. With no fromSoul, the single add value is passed as both.
                ixuilistItem.DataType = 2;
                upgradeInfo = DlgPetSoulUpgrade.GetUpgradeInfo(ixuilistItem.DataType, pet.Soul2Level);
                ixuilistItem.SetText(StringTable.Soul2LevelLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.SoulLevelFormatKey()), pet.Soul2Level));
                if (fromSoul == null)
                {
                    if (upgradeInfo != null)
                    {
                        ixuilistItem.SetText(StringTable.Soul2NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul2NextFormatKey()), upgradeInfo.GetAddValue(), upgradeInfo.GetAddValue()).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul2NextLabel(), StringTable.ResourceString8());
                    }
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul2NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul2NextFormatKey()), fromSoul.Soul2Min, fromSoul.Soul2Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (toSoul == null)
                {
                    ixuilistItem.SetText(StringTable.Soul2CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul2CurrentFormatKey()), pet.Soul2Min, pet.Soul2Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul2CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul2CurrentFormatKey()), toSoul.Soul2Min, toSoul.Soul2Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (upgradeInfo != null)
                {
                    ixuilistItem.SetText(StringTable.Soul2CostLabel(), upgradeInfo.GetCostText());
                    if (pet.Level < upgradeInfo.GetRequiredLevel())
                    {
                        ixuilistItem.SetText(StringTable.Soul2RequireLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.RequiredLevelFormatKey()), upgradeInfo.GetRequiredLevel()));
                        ixuilistItem.SetText(StringTable.Soul2NextLabel(), StringTable.ResourceString8());
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul2RequireLabel(), StringTable.ResourceString8());
                    }
                    ixuilistItem.Data = upgradeInfo.GetRequiredLevel();
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul2CostLabel(), StringTable.ResourceString8());
                    ixuilistItem.SetText(StringTable.Soul2RequireLabel(), StringTable.ResourceString8());
                    ixuilistItem.Data = null;
                }
            }
            ixuilistItem = list.GetItemByIndex(2);
            if (ixuilistItem != null)
            {
                // Third soul row, built the same way as the second, with the Soul3 fields and
                // labels.
                ixuilistItem.DataType = 3;
                upgradeInfo = DlgPetSoulUpgrade.GetUpgradeInfo(ixuilistItem.DataType, pet.Soul3Level);
                ixuilistItem.SetText(StringTable.Soul3LevelLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.SoulLevelFormatKey()), pet.Soul3Level));
                if (fromSoul == null)
                {
                    if (upgradeInfo != null)
                    {
                        ixuilistItem.SetText(StringTable.Soul3NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul3NextFormatKey()), upgradeInfo.GetAddValue(), upgradeInfo.GetAddValue()).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul3NextLabel(), StringTable.ResourceString8());
                    }
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul3NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul3NextFormatKey()), fromSoul.Soul3Min, fromSoul.Soul3Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (toSoul == null)
                {
                    ixuilistItem.SetText(StringTable.Soul3CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul3CurrentFormatKey()), pet.Soul3Min, pet.Soul3Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul3CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul3CurrentFormatKey()), toSoul.Soul3Min, toSoul.Soul3Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (upgradeInfo != null)
                {
                    ixuilistItem.SetText(StringTable.Soul3CostLabel(), upgradeInfo.GetCostText());
                    if (pet.Level < upgradeInfo.GetRequiredLevel())
                    {
                        ixuilistItem.SetText(StringTable.Soul3RequireLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.RequiredLevelFormatKey()), upgradeInfo.GetRequiredLevel()));
                        ixuilistItem.SetText(StringTable.Soul3NextLabel(), StringTable.ResourceString8());
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul3RequireLabel(), StringTable.ResourceString8());
                    }
                    ixuilistItem.Data = upgradeInfo.GetRequiredLevel();
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul3CostLabel(), StringTable.ResourceString8());
                    ixuilistItem.SetText(StringTable.Soul3RequireLabel(), StringTable.ResourceString8());
                    ixuilistItem.Data = null;
                }
            }
            ixuilistItem = list.GetItemByIndex(3);
            if (ixuilistItem != null)
            {
                // Fourth and last soul row, same pattern with the Soul4 fields and labels.
                ixuilistItem.DataType = 4;
                upgradeInfo = DlgPetSoulUpgrade.GetUpgradeInfo(ixuilistItem.DataType, pet.Soul4Level);
                ixuilistItem.SetText(StringTable.Soul4LevelLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.SoulLevelFormatKey()), pet.Soul4Level));
                if (fromSoul == null)
                {
                    if (upgradeInfo != null)
                    {
                        ixuilistItem.SetText(StringTable.Soul4NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul4NextFormatKey()), upgradeInfo.GetAddValue(), upgradeInfo.GetAddValue()).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul4NextLabel(), StringTable.ResourceString8());
                    }
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul4NextLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul4NextFormatKey()), fromSoul.Soul4Min, fromSoul.Soul4Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (toSoul == null)
                {
                    ixuilistItem.SetText(StringTable.Soul4CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul4CurrentFormatKey()), pet.Soul4Min, pet.Soul4Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul4CurrentLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.Soul4CurrentFormatKey()), toSoul.Soul4Min, toSoul.Soul4Max).Replace(StringTable.ValueReplaceFrom(), StringTable.ValueReplaceTo()));
                }
                if (upgradeInfo != null)
                {
                    ixuilistItem.SetText(StringTable.Soul4CostLabel(), upgradeInfo.GetCostText());
                    if (pet.Level < upgradeInfo.GetRequiredLevel())
                    {
                        ixuilistItem.SetText(StringTable.Soul4RequireLabel(), string.Format(TextLocalizer.Instance().GetText(StringTable.RequiredLevelFormatKey()), upgradeInfo.GetRequiredLevel()));
                        ixuilistItem.SetText(StringTable.Soul4NextLabel(), StringTable.ResourceString8());
                    }
                    else
                    {
                        ixuilistItem.SetText(StringTable.Soul4RequireLabel(), StringTable.ResourceString8());
                    }
                    ixuilistItem.Data = upgradeInfo.GetRequiredLevel();
                }
                else
                {
                    ixuilistItem.SetText(StringTable.Soul4CostLabel(), StringTable.ResourceString8());
                    ixuilistItem.SetText(StringTable.Soul4RequireLabel(), StringTable.ResourceString8());
                    ixuilistItem.Data = null;
                }
            }
        }

        /// <summary>
        /// Used when there is no selected pet or no template. It shows the pick-pet group, hides
        /// all three buttons, resets the power label, blanks the current, level and next texts of
        /// the four soul rows, and releases the model. Cost and require texts and row Data are left
        /// as they were.
        /// </summary>
        private void ClearView()
        {
            base.GetBehaviour().m_Group_PickPet.SetVisible(true);
            base.GetBehaviour().m_Label_Power.SetText(StringTable.ResourceString8());
            base.GetBehaviour().m_Button_IntegrateTrans.SetVisible(false);
            base.GetBehaviour().m_Button_Integrate.SetVisible(false);
            base.GetBehaviour().m_Button_IntegrateCancel.SetVisible(false);
            IXUIListItem ixuilistItem = null;
            ixuilistItem = base.GetBehaviour().m_List_Soul.GetItemByIndex(0);
            if (ixuilistItem != null)
            {
                ixuilistItem.SetText(StringTable.Soul1CurrentLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul1LevelLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul1NextLabel(), StringTable.ResourceString8());
            }
            ixuilistItem = base.GetBehaviour().m_List_Soul.GetItemByIndex(1);
            if (ixuilistItem != null)
            {
                ixuilistItem.SetText(StringTable.Soul2CurrentLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul2LevelLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul2NextLabel(), StringTable.ResourceString8());
            }
            ixuilistItem = base.GetBehaviour().m_List_Soul.GetItemByIndex(2);
            if (ixuilistItem != null)
            {
                ixuilistItem.SetText(StringTable.Soul3CurrentLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul3LevelLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul3NextLabel(), StringTable.ResourceString8());
            }
            ixuilistItem = base.GetBehaviour().m_List_Soul.GetItemByIndex(3);
            if (ixuilistItem != null)
            {
                ixuilistItem.SetText(StringTable.Soul4CurrentLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul4LevelLabel(), StringTable.ResourceString8());
                ixuilistItem.SetText(StringTable.Soul4NextLabel(), StringTable.ResourceString8());
            }
            // Same teardown as SetVisible on hide: the path is reset, any pending load is
            // cancelled and its id zeroed, and the model is destroyed.
            modelPath = StringTable.ResourceString8(); 
            if (this.modelLoadId != 0U)
            {
                ResourceLoader.Instance().CancelLoad(this.modelLoadId, new System.Action<UnityEngine.Object>(this.OnModelLoaded));
                this.modelLoadId = 0U;
            }
            if (this.modelObject != null)
            {
                UnityEngine.Object.Destroy(this.modelObject);
                this.modelObject = null;
            }
        }

        /// <summary>
        /// Callback passed to LoadAsync. It instantiates the asset and parents it under the child
        /// named by ModelRootName. It resets position, turns it 180 degrees about y and sets unit
        /// scale before EntityBase.SetupModel. A null asset, or one that does not instantiate as a
        /// GameObject, leaves modelObject null, so the next UpdateView requests the model again.
        /// </summary>
        private void OnModelLoaded(UnityEngine.Object asset)
        {
            if (asset != null)
            {
                this.modelObject = (UnityEngine.Object.Instantiate(asset) as GameObject);
                if (this.modelObject != null)
                {
                    // Parenting happens before the local position, rotation and scale are set, so
                    // those values are relative to the model root.
                    this.modelObject.transform.parent = base.GetBehaviour().transform.FindChild(StringTable.ModelRootName());
                    this.modelObject.transform.localPosition = Vector3.zero;
                    Vector3 localEulerAngles = Vector3.zero;
                    localEulerAngles.y = 180f;
                    this.modelObject.transform.localEulerAngles = localEulerAngles;
                    this.modelObject.transform.localScale = Vector3.one;
                    EntityBase.SetupModel(this.modelObject);
                    if (PetManager.Instance().GetSelectedPet() != null)
                    {
                        PetTemplate template = PetTable.Instance().GetTemplate((int)PetManager.Instance().GetSelectedPet().TemplateId);
                        // Offsets and scale apply only while the selected pet's template path
                        // still equals modelPath. A ModelScale of 0 or below counts as 1. For
                        // example, a scale of 1.5 with offsets 0.2 and -0.1 gives local scale
                        // (1.5, 1.5, 1.5) and position (0.2, -0.1, 0).
                        if (template != null && template.ModelPath() == modelPath)
                        {
                            this.modelObject.transform.localPosition += new Vector3(template.ModelOffsetX(), template.ModelOffsetY(), 0f);
                            this.modelObject.transform.localScale *= (template.ModelScale() > 0f ? template.ModelScale() : 1f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Id returned by LoadAsync for the pending model load. 0 means none, and every cancel path
        /// checks for 0 and zeroes it afterwards.
        /// </summary>
        private uint modelLoadId;

        /// <summary>
        /// Instantiated model for the selected pet. This dialog owns it and destroys it on hide, in
        /// ClearView, or when the selected pet's model path changes.
        /// </summary>
        private GameObject modelObject;
    }
}
