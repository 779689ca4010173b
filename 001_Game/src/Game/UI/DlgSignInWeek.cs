/*
 * Shows the weekly sign-in rewards in one of two modes: the reward for the next day to claim, or
 * the whole seven-day table with each day's status. ShowCurrentAward, ShowAllAward and the two
 * mode buttons set m_eShowMode before showing or refreshing. RefreshImplement then picks the
 * matching refresh method. Both refresh paths read login counters from
 * RoleSignIn.Instance.MyLoginInfo and reward rows from DataSignin7dayManager. Both stop early when
 * the view is not Prepared or the login data is null.
 */
using System.Collections.Generic;
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
    public class DlgSignInWeek : DlgBase<DlgSignInWeek, DlgSignInWeekBehaviour>
    {
        //显示模式
        public enum eShowMode
        {
            CurrentAward,
            AllAward
        }
        /// <summary>
        /// Read by RefreshImplement on every refresh, so each entry point sets it first; hiding the
        /// dialog does not reset it.
        /// </summary>
        public eShowMode m_eShowMode;

        public override string fileName
        {
            get { return "DlgSignInWeek.UI"; }
        }

        public void ShowCurrentAward()
        {
            // The mode is stored before SetVisible because OnShow refreshes right away with
            // whatever mode is stored.
            m_eShowMode = eShowMode.CurrentAward;
            this.SetVisible(true);
        }

        public void ShowAllAward()
        {
            m_eShowMode = eShowMode.AllAward;
            this.SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets one for each sign-in day, each with
            // its five reward slots and three status groups, and the five slots of today's reward.
            foreach (DataSignin7day day in DataSignin7dayManager.Instance.DataList)
            {
                while (uiBehaviour.m_List_SigninWeekAward.Count < day.SignDays)
                {
                    IXUIListItem row = uiBehaviour.m_List_SigninWeekAward.AddListItem();
                    AddAwardSlots(row.GetUIObject("List_0") as IXUIList);
                    row.GetUIObject("Group_0");
                    row.GetUIObject("Group_1");
                    row.GetUIObject("Group_2");
                }
            }
            AddAwardSlots(uiBehaviour.m_Group_Item);
        }

        private static void AddAwardSlots(IXUIList list)
        {
            for (int i = list.Count; i < 5; i++) list.AddListItem().SetText(0, string.Empty);
        }

        public override void Reset()
        {
          
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_Button_Close_1.RegisterClickEventHandler(SeeSignIn);
            uiBehaviour.m_Button_SigninWeekAward.RegisterClickEventHandler(AllAward);
            uiBehaviour.m_Group_Item.RegisterListOnClickEventHandler(OnAwardItemClick);
            uiBehaviour.m_Button_Get.RegisterClickEventHandler(OnGetAward);
             
        }
        
        /// <summary>
        /// Bound to m_Button_Close_1. When the new-week sign-in is closed it hides the dialog, but
        /// in every case it still switches to the current-award view and refreshes.
        /// </summary>
        bool SeeSignIn(IXUIButton iBox)
        {
            if (RoleSignIn.Instance.NewWeekSignClosed)
            {
                SetVisible(false);
            }
            m_eShowMode = eShowMode.CurrentAward;
            Refresh();
            return true;
        }

        bool AllAward(IXUIButton iBox)
        {
            m_eShowMode = eShowMode.AllAward;
            Refresh();
            return true;
        }

        protected bool OnGetAward(IXUIButton iButton)
        {
            //请求领取奖励
            RoleSignIn.Instance.SendReqForWeekSignIn();
            
            return true;
        }

        protected bool OnCloseClick(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Fills one reward slot from the item table, and ignores a null slot. A known id gets its
        /// icon, a count label from Function.GetNumKString, its quality frame and the DataItem as
        /// Data for tips. An unknown id hides the slot and clears Data, so OnAwardItemClick skips
        /// it.
        /// </summary>
        private void showAwardItem(IXUIListItem listitem, int id, int num)
        {
            if (listitem == null)
            {
                return;
            }
            listitem.gameObject.active = true;
            DataItem cfg = DataItemManager.Instance.GetDataByID(id);
            if (cfg != null)
            {
                listitem.SetIconTexture(cfg.IconFile);
                listitem.Labels[0].SetText(Function.GetNumKString(num));
                listitem.Data = cfg;
                listitem.SetQuality(cfg.Quality);
            }
            else
            {
                listitem.gameObject.active = false;
                listitem.Data = null;
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        protected override void RefreshImplement()
        {
            if (m_eShowMode == eShowMode.CurrentAward)
            {
                RefreshSignInInfo();
            }
            if (m_eShowMode == eShowMode.AllAward)
            {
                RefreshAllAwardInfo();
            }
        }

        /// <summary>
        /// 物品点击事件
        /// </summary>
        public bool OnAwardItemClick(IXUIListItem iListItem)
        {
            // Data is the DataItem stored by showAwardItem; hidden slots carry null and open no
            // tip.
            if (iListItem != null && iListItem.Data != null)
            {
                DataItem cfg = iListItem.Data as DataItem;
                Item item = ItemManager.Instance.GetItem(cfg.ID);
                Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
            }
            return true;
        }


        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshAllAwardInfo()
        {
            if (!Prepared)
            {
                return;
            }
            uiBehaviour.m_Group_SigninWeek.SetVisible(false);
            uiBehaviour.m_Group_SigninWeekAward.SetVisible(true);

            //签到数据
            PtcG2CRes_MyDailyLoginData cfg = RoleSignIn.Instance.MyLoginInfo;
            if (cfg == null)
            {
                return;
            }

            //奖励条数据
            List<DataSignin7day> cfgList = DataSignin7dayManager.Instance.DataList;
           
            // first stays true until a day turns up that cannot be claimed yet: one beyond
            // m_btAllLoginDay, or one whose level requirement is unmet. After that, every later
            // unclaimed day shows as not reached. Example with rows in day order, m_btWeekLogin 2,
            // m_btAllLoginDay 5, day 4 needing level 30 and the player at level 20: days 1-2 are
            // claimed, day 3 is claimable, day 4 is not reached and clears first, and days 5-7 are
            // not reached. The result therefore depends on cfgList being in day order.
            bool first = true;
            //刷新多条奖励
            for (int lp = 0; lp < cfgList.Count; lp++)
            {
                DataSignin7day item = cfgList[lp];
                
                //签到天数
                int index = item.SignDays;
                // SignDays counts from 1 and list slots from 0, so day 1 uses slot 0; a day with
                // no matching slot is skipped entirely.
                int preindex = index - 1;
                //道具列表
                IXUIListItem listitem = uiBehaviour.m_List_SigninWeekAward.GetItemByIndex(preindex);
                if (listitem != null)
                {
                    //道具列表
                    if (listitem.Lists.Count>0)
                    {
                        IXUIList list = listitem.Lists[0];
                        // A row needs at least five reward slots, one per ShowItemID1 to
                        // ShowItemID5; with fewer, rewards are not drawn but the status is still
                        // set.
                        if (list != null && list.Count >= 5)
                        {
                            //注册点击事件
                            
                            list.RegisterListOnClickEventHandler(OnAwardItemClick);
                            showAwardItem(list.GetItemByIndex(0), item.ShowItemID1, item.Num1);
                            showAwardItem(list.GetItemByIndex(1), item.ShowItemID2, item.Num2);
                            showAwardItem(list.GetItemByIndex(2), item.ShowItemID3, item.Num3);
                            showAwardItem(list.GetItemByIndex(3), item.ShowItemID4, item.Num4);
                            showAwardItem(list.GetItemByIndex(4), item.ShowItemID5, item.Num5);
                            
                        }
                    }
                    
                    //group,0:可领，1，未达成，2领取过
                    listitem.Groups[0].gameObject.active = false;
                    // All three status groups are cleared before one is set, so a row refreshed
                    // again never shows two statuses at once.
                    listitem.Groups[1].gameObject.active = false;
                    listitem.Groups[2].gameObject.active = false;
                    
                    //已领
                    if (index <= cfg.m_btWeekLogin)
                    {
                        // Days up to m_btWeekLogin count as claimed this week, whatever their
                        // level requirement.
                        listitem.Groups[2].gameObject.active = true;
                    }
                    else if (index <= cfg.m_btAllLoginDay)
                    {
                        // A reached but unclaimed day is claimable only if no earlier day blocked
                        // and the player's level meets any requirement.
                        if (item.NeedLv > 0)
                        {
                            if (PlayerRole.Instance.Level >= item.NeedLv && first != false)
                            {
                                listitem.Groups[0].gameObject.active = true;
                                
                            }
                            else
                            {
                                listitem.Groups[1].gameObject.active = true;
                                // An unmet level requirement blocks this day and every later one.
                                first = false;
                            }
                        }
                        else 
                        {
                            // Without a level requirement a day never clears first itself; it only
                            // inherits a block from an earlier day.
                            if (first == true)
                            {
                                listitem.Groups[0].gameObject.active = true;
                            }
                            else
                            {
                                listitem.Groups[1].gameObject.active = true;
                            }
                        }
                    }
                    //未达成
                    else
                    {
                        // The first day beyond m_btAllLoginDay blocks every later day too.
                        first = false;
                        listitem.Groups[1].gameObject.active = true;
                    }
                }
            }
            
            
            
        }


        public void RefreshSignInInfo()
        {
            if (!Prepared)
            {
                return;
            }

            //签到数据
            uiBehaviour.m_Group_SigninWeek.SetVisible(true);
            uiBehaviour.m_Group_SigninWeekAward.SetVisible(false);
            PtcG2CRes_MyDailyLoginData cfg = RoleSignIn.Instance.MyLoginInfo;
            if (cfg == null)
            {
                return;
            }
            
            //当前签到天数
            int currdays = RoleSignIn.Instance.MyLoginInfo.m_btWeekLogin + 1;
            // currdays is the day after the last claimed one: with 3 days claimed it shows day 4's
            // row. When GetDataBySignDays gives null, the slots, bar and tips keep their old
            // contents and only the button is updated.
            DataSignin7day item = DataSignin7dayManager.Instance.GetDataBySignDays(currdays);
            if (item != null)
            {
                //奖励列表
                showAwardItem(uiBehaviour.m_Group_Item.GetItemByIndex(0), item.ShowItemID1, item.Num1);
                showAwardItem(uiBehaviour.m_Group_Item.GetItemByIndex(1), item.ShowItemID2, item.Num2);
                showAwardItem(uiBehaviour.m_Group_Item.GetItemByIndex(2), item.ShowItemID3, item.Num3);
                showAwardItem(uiBehaviour.m_Group_Item.GetItemByIndex(3), item.ShowItemID4, item.Num4);
                showAwardItem(uiBehaviour.m_Group_Item.GetItemByIndex(4), item.ShowItemID5, item.Num5);
                //需求等级
                if (item.NeedLv > 0)
                {
                    uiBehaviour.m_Completeness.SetVisible(true);
                    uiBehaviour.m_Label_Level.SetVisible(true);
                    int value = PlayerRole.Instance.Level;
                    // The shown level is capped at NeedLv so the bar never passes full. With
                    // NeedLv 30, level 45 shows 30/30 and 1.0, and level 12 shows 12/30 and 0.4.
                    // NeedLv is above zero here, so the division is defined.
                    if (value>item.NeedLv)
                    {
                        value = item.NeedLv;
                    }

                    float val = (value+0.0f) / (item.NeedLv);

                    uiBehaviour.m_Label_Level.SetText(string.Format("{0}/{1}", value, item.NeedLv));
                    uiBehaviour.m_Completeness.value = val;
                }
                else
                {
                    uiBehaviour.m_Completeness.SetVisible(false);
                    uiBehaviour.m_Label_Level.SetVisible(false);
                }
                //提示文字
                if (RoleSignIn.Instance.CanNewWeekSigin)
                {
                    uiBehaviour.m_Label_SigninWeekTip.SetText(item.Text_Reach1);
                    uiBehaviour.m_Label_SigninWeekTip_2.SetText(item.Text_Reach2);
                }
                else
                {
                    uiBehaviour.m_Label_SigninWeekTip.SetText(item.Text_NotReach1);
                    uiBehaviour.m_Label_SigninWeekTip_2.SetText(item.Text_NotReach2);
                }
            }
            
            // The button follows CanNewWeekSigin even when no reward row was found.
            if (RoleSignIn.Instance.CanNewWeekSigin)
            {
                uiBehaviour.m_Button_Get.SetEnable(true);
            }
            else
            {
                uiBehaviour.m_Button_Get.SetEnable(false);
            }
            
           


        }
    }
}
