/*
 * Shows the selected pet's star progress and drives its star upgrade. Each refresh rebuilds the
 * star and fatigue lists from PetTable's template for the pet's type. It then picks one of three
 * states: all stars earned, enough experience to upgrade with the template's material, or still
 * collecting experience by feeding a chosen material. The material arrives through
 * SetMaterialSelection as an id, a count and a Trigger. The count can be changed through
 * DlgInputNumber, and the Ok button sends all three values to PetManager.
 */
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.UI;
using Localization;
using App.Tiles;
using App.Configuration;
using Catalog;
using Gameplay2;
using D;
using f;

namespace Game.UI
{
    public class DlgPetStar : DlgBase<DlgPetStar, DlgPetStarBehaviour>
    {
        /// <summary>
        /// Material id, 0 when nothing is chosen. With Trigger.Value0 it is an item definition id;
        /// otherwise it is the id of an owned pet.
        /// </summary>
        private ulong petId;
        /// <summary>
        /// Material count to feed. OnRefresh caps it at the held count, or sets it to 0 when the
        /// material cannot be resolved.
        /// </summary>
        private int number;
        private Trigger refreType;

        #region property

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2875();
            }
        }
        public override int layer
        {
            get
            {
                return -1;
            }
        }
        #endregion
        /// <summary>
        /// Stores the choice and refreshes only if the dialog is showing. A hidden dialog picks the
        /// choice up in OnShow, which also refreshes.
        /// </summary>
        // Star-up record of a batch use (pet after the use, its star and soul before): opens the dialog.
        public client.protocol.NewClientPetInfo StarUpPet { get; private set; }
        public int PrevStar { get; private set; }
        public int PrevSoul { get; private set; }

        public void ShowInfo(client.protocol.NewClientPetInfo pet, int prevStar, int prevSoul)
        {
            StarUpPet = pet;
            PrevStar = prevStar;
            PrevSoul = prevSoul;
            SetVisible(true);
        }

        public void SetMaterialSelection(ulong id, int num, Trigger rt)
        {
            petId = id;
            number = num;
            refreType = rt;
            if (IsVisible())
            {
                Refresh();
            }
        }
        #region ui event response

        protected override void OnShow()
        {
            Refresh();
        }

        #endregion

        protected override void OnRefresh()
        {
            // Reset empties the star lists first, because the loops below only append and would
            // otherwise add to the items from the previous refresh.
            Reset();
            PetData pi = PetManager.Instance().SelectedPetByIndex();
            if (pi == null)
            {
                return;
            }

            PetTemplate starDefine = PetTable.Instance().Find((int)pi.type_id);
            if (starDefine == null)
            {
                return;
            }

            // One list item per possible star and one per earned star, so the two lists show
            // earned stars against the maximum.
            for (int i = 0; i < starDefine.GetMaxStar(); i++)
            {
                GetBehaviour().m_List_MaxStar.AddListItem();
            }

            for (int i = 0; i < pi.star; i++)
            {
                GetBehaviour().m_List_GetStar.AddListItem();
            }

            GetBehaviour().m_Label_StarEXP.SetText(pi.current_exp.ToString());
            GetBehaviour().m_Label_NeedStarEXP.SetText(starDefine.GetNeedExp().ToString());
            // Fill ratio of experience toward the next star; for example, 30 of 120 gives 0.25. A
            // template needing 0 gives 0 instead of dividing by zero.
            GetBehaviour().m_ProgressBar_StarEXP.value = starDefine.GetNeedExp() > 0 ? (float)(pi.current_exp) / starDefine.GetNeedExp() : 0;
            GetBehaviour().m_Label_CurFeedFatigue.SetText(pi.feed_fatigue.ToString());
            // The fatigue lists are cleared here because Reset does not clear them.
            GetBehaviour().m_List_FatigueMax.Clear();
            for (int i = 0; i < starDefine.GetMaxFatigue(); i++)
            {
                GetBehaviour().m_List_FatigueMax.AddListItem();
            }
            GetBehaviour().m_List_FatigueGet.Clear();
            for (int i = 0; i < pi.feed_fatigue; i++)
            {
                GetBehaviour().m_List_FatigueGet.AddListItem();
            }

            // At or above the maximum star, only the finished group shows, and the material and
            // upgrade parts stay as Reset left them.
            if (pi.star >= starDefine.GetMaxStar())
            {
                GetBehaviour().m_Group_NotFinish.SetVisible(false);
                GetBehaviour().m_Group_StarFinish.SetVisible(true);
                return;
            }
            else
            {
                GetBehaviour().m_Group_NotFinish.SetVisible(true);
                GetBehaviour().m_Group_StarFinish.SetVisible(false);
            }

            // Enough experience for the next star: the feeding material and the tip hide, and the
            // upgrade group shows the cost item the template names.
            if (pi.current_exp >= starDefine.GetNeedExp())
            {
                GetBehaviour().m_Group_Material.SetVisible(false);
                GetBehaviour().m_Group_Tip.SetVisible(false);
                GetBehaviour().m_Group_Star.SetVisible(true);

                // An item id of 0 uses the first entry of AttributeFormatter's icon and name
                // tables. Any other id is looked up in PetTable, and a failed lookup sets neither
                // the texture nor the name.
                if (starDefine.GetItemId() == 0)
                {
                    GetBehaviour().m_Texture_Star_Material.SetTexture(AttributeFormatter.m_Item_icon[0]);
                    GetBehaviour().m_Label_StarMaterialName.SetText(TextLocalizer.Instance().GetString(AttributeFormatter.m_Item_Name[0]));
                }
                else
                {
                    PetTemplate itemUi = PetTable.Instance().Find(starDefine.GetItemId());
                    if (itemUi != null)
                    {
                        GetBehaviour().m_Texture_Star_Material.SetTexture(itemUi.GetIcon());
                        GetBehaviour().m_Label_StarMaterialName.SetText(itemUi.GetName());
                    }
                }

                GetBehaviour().m_Label_StarCostNumber.SetText(starDefine.GetCostNum().ToString());
            }
            else
            {
                GetBehaviour().m_Group_Star.SetVisible(false);
                GetBehaviour().m_Group_Material.SetVisible(true);
                // The tip shows only while no material is chosen.
                GetBehaviour().m_Group_Tip.SetVisible(petId == 0);

                if (petId != 0)
                {
                    if (refreType == Trigger.Value0)
                    {
                        // Item mode: petId is cast to int for the item lookups, and a material the
                        // player holds none of resets number to 0.
                        Project item = global::Catalog.ItemManager.Instance().Find((int)petId) as Project;
                        int num = PlayerData2.Instance().CountItemsByDefinition((int)petId);
                        if (item != null && num > 0)
                        {
                            GetBehaviour().m_Texture_Material.SetTexture(item.Source().GetIcon());
                            GetBehaviour().m_Label_MaterialName.SetText(item.Source().GetName());
                            // Caps the count at the held amount: asking for 5 with 3 held leaves
                            // number at 3.
                            if (number > num)
                            {
                                number = num;
                            }
                            // Energy and fatigue are number times the item's per-unit values; for
                            // example, 4 items at 25 energy each show 100.
                            GetBehaviour().m_Label_StarEnergy.SetText((number * item.Value().StarUpEnergy()).ToString());
                            GetBehaviour().m_Label_FeedFatigue.SetText((number * item.Value().StarUpFatigue()).ToString());
                            GetBehaviour().m_Label_MaterialNumber.SetText(PlayerData2.Instance().CountItemsByDefinition((int)petId).ToString());
                        }
                        else
                        {
                            number = 0;
                        }
                    }
                    else
                    {
                        // Pet mode: the id must name a pet in the owned list. The count label
                        // shows a fixed string rather than a quantity, and the input dialog limits
                        // number to 1.
                        PetData idm = PetManager.Instance().GetPetById(petId, PetListType.Owned);
                        if (idm != null)
                        {
                            PetTemplate psTable = PetTable.Instance().Find((int)idm.type_id);
                            if (psTable != null)
                            {
                                GetBehaviour().m_Texture_Material.SetTexture(psTable.GetIcon());
                                GetBehaviour().m_Label_MaterialName.SetText(idm.name);
                                GetBehaviour().m_Label_StarEnergy.SetText((number * psTable.UpgradePetStarNeedEnergy()).ToString());
                                GetBehaviour().m_Label_FeedFatigue.SetText((number * psTable.UpgradePetStarAbsorbFatigue()).ToString());
                                GetBehaviour().m_Label_MaterialNumber.SetText(StringTable.ResourceString8());
                            }
                            else
                            {
                                number = 0;
                            }
                        }
                        else
                        {
                            number = 0;
                        }
                    }
                }
                else
                {
                    number = 0;
                }
                // The count label shows number after it has been capped or zeroed above.
                GetBehaviour().m_Label_CostNumber.SetText(number.ToString());
            }
        }
        public override void Reset()
        {
            // Returns every label to the same string and empties the star lists. It does nothing
            // before the panel is prepared, and OnRefresh sets the visibility of the other groups
            // itself.
            if (Prepared)
            {                GetBehaviour().m_List_MaxStar.Clear();
                GetBehaviour().m_List_GetStar.Clear();
                GetBehaviour().m_Label_StarEXP.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Label_NeedStarEXP.SetText(StringTable.ResourceString8());
                GetBehaviour().m_ProgressBar_StarEXP.value = 0;
                GetBehaviour().m_Label_CurFeedFatigue.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Texture_Material.Clear();
                GetBehaviour().m_Label_MaterialName.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Label_StarEnergy.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Label_FeedFatigue.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Label_MaterialNumber.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Label_CostNumber.SetText(StringTable.ResourceString8());
                GetBehaviour().m_Group_Star.SetVisible(false);
            }
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Star.RegisterClickEventHandler
                (
                    (button) =>
                    {
                        // The upgrade request carries no material list and does not depend on the
                        // feeding selection.
                        PetManager.Instance().RequestPetStarUpgrade(null);
                        return true;
                    }
                );

            GetBehaviour().m_Button_SelectMat.RegisterClickEventHandler(
                        (button) =>
                        {
                            DlgPetSelectMaterial.singleton.SetVisible(true);
                            return true;
                        }
                    );

            GetBehaviour().m_Button_ChangeNumber.RegisterClickEventHandler(
                        (button) =>
                        {
                            // There is nothing to count without a chosen material. Item mode
                            // allows 1 up to the held amount; pet mode allows exactly 1.
                            if (petId == 0)
                            {
                                return true;
                            }

                            if (refreType == Trigger.Value0)
                            {
                                DlgInputNumber.singleton.ShowWithRange(_InputNumberChanged, 1, (uint)PlayerData2.Instance().CountItemsByDefinition((int)petId));
                            }
                            else
                            {
                                DlgInputNumber.singleton.ShowWithRange(_InputNumberChanged, 1, 1);
                            }
                            return true;
                        }
                    );

            GetBehaviour().m_Button_Ok.RegisterClickEventHandler(
                        (button) =>
                        {
                            // Sends the selection as OnRefresh or the input dialog last left it.
                            PetManager.Instance().RequestPetEvolve(petId, number, refreType);
                            return true;
                        }
                    );

            GetBehaviour().m_Button_Clean.RegisterClickEventHandler(
                        (button) =>
                        {
                            DlgPetStarFatigueBuy.singleton.SetVisible(true);
                            return true;
                        }
                    );
        }

        /// <summary>
        /// Callback from DlgInputNumber; it ignores values that arrive while the dialog is hidden
        /// or not yet prepared.
        /// </summary>
        private void _InputNumberChanged(uint value)
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }

            // The value is used as given, within the range the change-number button set when it
            // opened the input dialog.
            number = (int)value;
            GetBehaviour().m_Label_CostNumber.SetText(number.ToString());
            if (petId == 0)
            {
                return;
            }

            // Recomputes energy and fatigue the same way OnRefresh does; for example, 3 units at
            // 10 fatigue each show 30. The held-count label is left unchanged.
            if (refreType == Trigger.Value0)
            {
                Project item = global::Catalog.ItemManager.Instance().Find((int)petId) as Project;
                if (item != null)
                {
                    GetBehaviour().m_Label_StarEnergy.SetText((number * item.Value().StarUpEnergy()).ToString());
                    GetBehaviour().m_Label_FeedFatigue.SetText((number * item.Value().StarUpFatigue()).ToString());
                }
                return;
            }

            // A pet that is no longer owned, or whose type has no template, leaves the labels
            // unchanged.
            PetData idm = PetManager.Instance().GetPetById(petId, PetListType.Owned);
            if (idm == null)
            {
                return;
            }

            PetTemplate psTable = PetTable.Instance().Find((int)idm.type_id);
            if (psTable != null)
            {
                GetBehaviour().m_Label_StarEnergy.SetText((number * psTable.UpgradePetStarNeedEnergy()).ToString());
                GetBehaviour().m_Label_FeedFatigue.SetText((number * psTable.UpgradePetStarAbsorbFatigue()).ToString());
            }
        }

        // A press outside the open dialog closes it, as UIManager.OnPress does for the other popups.
        public void ProcessMousePress()
        {
            if (IsVisible() && Prepared && !IsMouseIn())
            {
                SetVisible(false);
            }
        }
    }
}
