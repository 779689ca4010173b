/*
 * Confirms buying fatigue for the selected pet. OnShow hides the dialog if there is no selected
 * pet or no currency record, and otherwise shows the per-point cost and the cost of all the pet's
 * fatigue points. Ok sends a feed request on the channel of the ticked checkbox, and both buttons
 * close the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using App.Tiles;
using Records;
using f;
using Localization;
using Gameplay2;

namespace Game.UI
{
    public class DlgPetStarFatigueBuy : DlgBase<DlgPetStarFatigueBuy, DlgPetStarFatigueBuyBehaviour>
    {
        public override string fileName
        {
            get { return StringTable.CachedString2876(); }
        }

        protected override void OnShow()
        {
            PetData petPro = PetManager.Instance().SelectedPetByIndex();
            if (petPro == null)
            {
                SetVisible(false);
                return;
            }

            CurrencyData petStarFatigue = CurrencyTable.Instance().Get( StringTable.CachedString2877() );
            if ( petStarFatigue == null )
            {
                SetVisible(false);
                return;
            }

            // Total is fatigue points times the per-point cost. For example, 5 points at a cost of
            // 20 shows 100, and 0 points shows 0.
            GetBehaviour().m_Label_CostAll.SetText( (petPro.mFatiguePoint * petStarFatigue.GetCost()).ToString() );
            GetBehaviour().m_Label_CostOne.SetText( petStarFatigue.GetCost().ToString() );
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Ok.RegisterClickEventHandler(OnClick_OkButton);
            GetBehaviour().m_Button_Cancel.RegisterClickEventHandler(OnClick_CancelButton);
        }

        bool OnClick_OkButton(IXUIButton button)
        {
            // All is tested before One, so when both are ticked only Channel.All is requested.
            // With neither ticked, no request is sent, but the dialog still closes.
            if ( GetBehaviour().m_Checkbox_All.bChecked == true )
            {
                PetManager.Instance().RequestPetFeed(Channel.All);
            }
            else if ( GetBehaviour().m_Checkbox_One.bChecked == true )
            {
                PetManager.Instance().RequestPetFeed(Channel.One);
            }
            SetVisible(false);
            return true;
        }

        bool OnClick_CancelButton(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
