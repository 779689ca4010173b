/*
 * Runs the VIP reward dialog over the DlgVipRewardBehaviour panel. Showing the dialog calls
 * Refresh. OnRefresh looks up the VIP row for the player's current HeadState, fills the daily and
 * weekly gift lists from that row, and enables each claim button according to VipService. Each
 * claim button sends its own period request, and clicking a gift in either list passes the list
 * item to TipManager.
 */
using Catalog;
using Codes;
using Core;
using Flags;
using Game.UI.UICommon;
using Localization;
using Platform;
using Services;
using UnityEngine;

namespace Game.UI
{
    public class DlgVipReward : DlgBase<DlgVipReward, DlgVipRewardBehaviour>
    {
        public override string fileName
        {
            get
            {
                // The layout name comes from the string table rather than a literal.
                return StringTable.CachedString3288();
            }
        }
        protected override void OnShow()
        {
            Refresh();
        }


        protected override void OnRefresh()
        {

            // The player's HeadState is cast to int to pick the VIP level, so the gifts follow the
            // current membership. When there is no row for that level, the method returns early,
            // leaving the lists and the enabled state of both buttons unchanged.
            Vip.C_VIP_Item cur_vipItem = Vip.C_VIP_Table.Instance().GetLvVipItem((int)((Flags.Player)GameContext.GetInstance()).GetHeadState());
            if (cur_vipItem == null)
                return;

            // The daily loop is limited by the list's Count and the length of TimeGift. Counts are
            // read from ItemCount at the same index. A missing slot or an unknown item id ends the
            // loop.
            for (int i = 0; i < GetBehaviour().m_List_Prize_Daily.Count && i < cur_vipItem.TimeGift().Length; i++) 
            {
                    IXUIListItem it = GetBehaviour().m_List_Prize_Daily.GetItemByIndex(i);
                    if (it == null) 
                        break;
                    ItemData itemdata = global::Catalog.ItemManager.Instance().Find(cur_vipItem.TimeGift()[i]);
                    if (itemdata == null) 
                        break;
                    it.SetIconTexture(itemdata.Source().IconAsset());
                    it.SetText(StringTable.CachedString2219(), cur_vipItem.ItemCount()[i].ToString());
                    it.DataType = 1;
                    it.Data = itemdata;  
            }

            // The weekly loop follows the same pattern with WeekGift and WeekGiftCount. For
            // example, 4 slots and 2 weekly gifts fill slots 0 and 1 only.
            for (int i = 0; i < GetBehaviour().m_List_Prize_Week.Count && i < cur_vipItem.WeekGift().Length; i++) 
            {

                    IXUIListItem it = GetBehaviour().m_List_Prize_Week.GetItemByIndex(i);
                    if (it == null) 
                        break;
                    ItemData itemdata = global::Catalog.ItemManager.Instance().Find(cur_vipItem.WeekGift()[i]);
                    if (itemdata == null) 
                        break;
                    it.SetIconTexture(itemdata.Source().IconAsset());
                    it.SetText(StringTable.CachedString2219(), cur_vipItem.WeekGiftCount()[i].ToString());    
                    it.Data = itemdata;
                    it.DataType = 1;
            }

            // Each button's state is worked out separately, so either one can be enabled while the
            // other is not.
            GetBehaviour().m_Button_Get_Daily.SetEnable(global::B.VipService.Instance().CanGetDailyAward(PeriodActivityType.vipDaily));
            GetBehaviour().m_Button_Get_Week.SetEnable(global::B.VipService.Instance().CanGetDailyAward(PeriodActivityType.vipWeek));
  
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Get_Daily.RegisterClickEventHandler(OnClickGetDailyBtn);
            GetBehaviour().m_Button_Get_Week.RegisterClickEventHandler(OnClickGetWeekBtn);
            GetBehaviour().m_List_Prize_Daily.RegisterListOnClickEventHandler(OnClickListItem);
            GetBehaviour().m_List_Prize_Week.RegisterListOnClickEventHandler(OnClickListWeekItem);
        }

        /// <summary>
        /// The request goes out straight away. The dialog is not refreshed here.
        /// </summary>
        private bool OnClickGetDailyBtn(IXUIButton sender)
        {
            global::B.VipService.Instance().RequestAwardPeriodActivity(PeriodActivityType.vipDaily);
            return true;
        }
        private bool OnClickGetWeekBtn(IXUIButton sender)
        {
            global::B.VipService.Instance().RequestAwardPeriodActivity(PeriodActivityType.vipWeek);
            return true;
        }

        private bool OnClickListItem(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            return true;
        }
        /// <summary>
        /// Matches OnClickListItem; both lists send their items to the same handler.
        /// </summary>
        private bool OnClickListWeekItem(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            return true;
        }

    }
}
