/*
 * Drives the first top-up reward popup. OnShow sets the main button caption from whether
 * AwardManager reports completion, and it rebuilds the award list from a gift group. The main
 * button then either claims the award or opens the recharge dialog, and in both cases it hides
 * this popup.
 */
using App.Tiles;
using Catalog;
using Core;
using Flags;
using Game.UI.UICommon;
using Localization;
using Platform;

namespace Game.UI
{
    public class DlgRechargeFirstBlood : DlgBase<DlgRechargeFirstBlood, DlgRechargeFirstBloodBehaviour>
    {
        public override string fileName
        {
            get { return StringTable.CachedString2941(); }
        }

        public override int layer
        {
            get { return 1; }
        }

        public override bool HideStick()
        {
            return true;
        }

        public override void RegisterEvent()
        {
            // Handlers are bound to controls taken from the behaviour. List clicks go to a shared
            // TipManager rather than to this dialog.
            behaviour.m_Button_Recharge.RegisterClickEventHandler(OnBtnRecharge);
            behaviour.m_List_Award.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);
            behaviour.m_Button_Close.RegisterClickEventHandler(OnBtnClose);
        }

        protected override void OnShow()
        {
            if(AwardManager.Instance().IsComplete())
            {
                behaviour.m_Button_Recharge.SetCaption(NetworkManager.Instance().GetString(StringTable.CachedString2942()));
            }
            else
            {
                behaviour.m_Button_Recharge.SetCaption(NetworkManager.Instance().GetString(StringTable.CachedString2943()));
            }

            // The list is cleared on every show, so reopening the popup rebuilds it instead of
            // appending a second copy of the rewards.
            behaviour.m_List_Award.Clear();

            AwardGroup asset = DataTables.Instance().GetActiveGift(8);

            // Item ids and counts are parallel arrays read by the same index, so the counts array
            // must be at least as long as the ids array. Ids that ItemManager cannot find are
            // skipped, so the list can hold fewer rows than there are ids.
            for (int i = 0; i < asset.GetItemIds().Length; i++)
            {
                int itemId = asset.GetItemIds()[i];
                int itemCount = asset.GetItemCounts()[i];
                ItemData itable = global::Catalog.ItemManager.Instance().Find(itemId);

                if(null != itable)
                {
                    IXUIListItem Item = behaviour.m_List_Award.AddListItem();

                    if(null != Item)
                    {
                        Item.Data = itable;
                        Item.DataType = 1;
                        Item.SetText(StringTable.CachedString2159(),string.Empty);
                        Item.SetText(StringTable.CachedString2219(),itemCount.ToString());
                        Item.SetIconTexture(itable.Source().Icon());
                        Item.SetQuality(itable.Source().Quality());
                    }
                }
            }
        }

        bool OnBtnRecharge(IXUIButton button)
        {
            if(AwardManager.Instance().IsComplete())
            {
                AwardManager.Instance().DrawChargeAward();
            }
            else if(!DlgRecharge.singleton.GetBehaviour())
            {
                DlgRecharge.singleton.SetVisible(true);
            }
            
            SetVisible(false);
            return true;
        }

        bool OnBtnClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
