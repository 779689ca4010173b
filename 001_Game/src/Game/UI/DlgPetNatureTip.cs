/*
 * Fills the pet nature tooltip from the currently selected pet. The pet's template is found by its
 * type index. The nature row for the template's pet type and rank supplies the icon, nature level
 * and name. The row for rank plus one gives the next-rank label, and a localized text takes its
 * place when no such row exists. Showing the dialog refreshes it, and the close button hides it.
 */
using UnityEngine;
using Game.UI.UICommon;
using D;
using f;
using App.Tiles;
using App.Configuration;
using Session;
using Localization;

namespace Game.UI
{
    public class DlgPetNatureTip : DlgBase<DlgPetNatureTip, DlgPetNatureTipBehaviour>
    {
        #region override DlgBase

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2717();
            }
        }

        #endregion

        #region override DlgBase

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        protected override void OnShow()
        {
            Refresh();
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);
        }

        #endregion

        #region Temp (For Example)

        bool OnCloseButtonClick(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        protected override void OnRefresh()
        {
            _Refresh();
        }

        /// <summary>
        /// Each lookup depends on the one before it. A missing selected pet, template or nature row
        /// falls through to SetVisible(false) at the end. Only a complete fill returns early and
        /// keeps the tooltip open.
        /// </summary>
        void _Refresh()
        {
            PetData pet = PetManager.Instance().SelectedPetByIndex();
            PetTemplate petData = null;
            GridCoordinates petNatureData = null;

            if (pet != null)
            {
                petData = PetTable.GetInstance().GetPetDataByID((int)pet.typeIndex);
                if (petData != null)
                {
                    petNatureData = CoordinateFactory.GetInstance().GetPetNatureData(petData.GetPetType(), petData.GetRank());
                    if (petNatureData != null)
                    {
                        // Only the list's first item is used, and the tooltip skips the icon and
                        // level when that item is absent.
                        IXUIListItem item = GetBehaviour().m_List_Nature.GetItemByIndex(0);
                        if (item != null)
                        {
                            item.SetIconTexture(petNatureData.GetNatureData().GetNatureSprite());
                            item.SetText(StringTable.CachedString2159(), petNatureData.GetNatureData().GetNatureLv());
                        }

                        GetBehaviour().m_Label_Nature.SetText(petNatureData.GetNatureData().GetNatureName());

                        // For example, a pet at rank 2 shows the rank 3 nature name here. A null
                        // result means no row exists for the next rank.
                        GridCoordinates petNatureDataNext = CoordinateFactory.GetInstance().GetPetNatureData(petData.GetPetType(), petData.GetRank() + 1);
                        if (petNatureDataNext != null)
                        {
                            GetBehaviour().m_Label_Nature_Next.SetText(petNatureDataNext.GetNatureData().GetNatureName());
                        }
                        else
                        {
                            GetBehaviour().m_Label_Nature_Next.SetText(TextLocalizer.GetInstance().GetText(StringTable.CachedString2718()));
                        }
                        return;
                    }
                }
            }

            SetVisible(false);
        }

        #endregion
    }
}
