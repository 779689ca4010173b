/*
 * Runs the monthly check-in window. It takes today's date from the server timestamp in the login
 * data. It pages the month's daily rewards five days at a time and lists the cumulative-day
 * rewards in a scrolling list. Each day slot carries its reward wrapper in Data, so one click
 * handler per button kind serves every slot: it either shows an item tip or offers a paid make-up
 * check-in for an earlier unsigned day. The chosen make-up day is kept in a field between the
 * prompt and its confirmation callback. On show, the page index and the list's starting position
 * are set before refreshing, and the list then scrolls to the last reached cumulative reward.
 */
using System;
using System.Linq;
using UnityEngine;

using EntityDefine;
using GameCore;
using Fsm;
using GameCore.Def;
using Loader;

using InfoDefine;
using PDUIDefine;
using Sprite.SpriteData;
using Sprite.EntitySprite;
using Property;

using ProtoBuf;
using client.protocol;
using Common;
using GameData;
using Common.UI;

using Game.UI.UICommon;
using Game.Common;
using Game.Logic;
using Game.Data;

namespace Game.UI
{
    public class DlgSignInMonth : DlgBase<DlgSignInMonth, DlgSignInMonthBehaviour>
    {
        /// <summary>
        /// Day of the month picked for a make-up check-in. OnReSign stores it and ResignHandler
        /// reads it after confirmation; it is -1 until a day is picked.
        /// </summary>
        private int resignDay = -1;
        public const int MaxDay = 31;
        /// <summary>
        /// With 31 days and 5 per page, OnRightClick allows page indices 0 to 6 (31 / 5 = 6), so
        /// the last page covers days 31 to 35. RefreshDayAward hides the slots that have no reward
        /// entry.
        /// </summary>
        private const int MonthAwardPerPage = 5;
        /// <summary>
        /// Zero-based page of day slots; page p shows days p*5+1 to p*5+5.
        /// </summary>
        private int m_iMonthAwardPageIdx = 0;
        /// <summary>
        /// World position of the cumulative list, captured in OnShow before any scrolling.
        /// AdjustSelf uses it as the spot to move the reached item to.
        /// </summary>
        private Vector3 vSrcPos = Vector3.zero;
        /// <summary>
        /// Index in the cumulative list of the last reward whose day count is reached, or -1 when
        /// none is reached; set by RefreshAccAward and read by AdjustSelf.
        /// </summary>
        private int lastAwardIdx;

        public override string fileName
        {
            get
            {
                return "DlgSignInMonth.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed day slots; it gets a page of them, each with the
            // count, tip and day labels and the award and make-up buttons RegisterEvent and RefreshDayAward reach.
            for (int i = uiBehaviour.m_Group_Day.Count; i < MonthAwardPerPage; i++)
            {
                IXUIListItem row = uiBehaviour.m_Group_Day.AddListItem();
                row.SetText(0, string.Empty);
                row.SetText(1, string.Empty);
                row.SetText(2, string.Empty);
                row.GetUIObject("Button_0");
                row.GetUIObject("Button_1");
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Goes back one page and redraws only the day slots; on page 0 nothing changes.
        /// </summary>
        public bool OnLeftClick(IXUIButton iButton)
        {
            if (m_iMonthAwardPageIdx > 0)
            {
                m_iMonthAwardPageIdx--;
                RefreshDayAward();
            }
            return true;
        }

        /// <summary>
        /// When a visible window is hidden, clears RoleSignIn's flag for showing the monthly
        /// window. The check runs before base.SetVisible so that IsVisible still reports the state
        /// before hiding, and hiding an already hidden window leaves the flag untouched.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            if (!bVisible)
            {
                if (IsVisible())    // 首次登陆的每日签到窗口关闭
                {
                    RoleSignIn.Instance.ShowMonthSignIn = false;
                }
            }

            base.SetVisible(bVisible);            
        }

        /// <summary>
        /// Goes forward one page up to index 6 and redraws only the day slots.
        /// </summary>
        public bool OnRightClick(IXUIButton iButton)
        {
            if (m_iMonthAwardPageIdx < (MaxDay / MonthAwardPerPage))
            {
                m_iMonthAwardPageIdx ++;
                RefreshDayAward();
            }
            return true;
        }

        /// <summary>
        /// Confirmation callback for the make-up prompt. On OK it sends the stored day as a
        /// zero-based byte, so day 7 goes out as 6; any other answer sends nothing.
        /// </summary>
        private void ResignHandler(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.OK)
            {
                int iSelectDay = resignDay;
                RoleSignIn.Instance.SendReqForMonthSignIn((byte)(iSelectDay - 1));
            }
        }
        /// <summary>
        /// Sets the page that contains today. The server time is seconds since the Unix epoch,
        /// converted to local time. Day 12 gives (12 - 1) / 5 = page 2, which shows days 11 to 15.
        /// Without login data the page stays as it was.
        /// </summary>
        public void CalMontShowDay()
        {
            PtcG2CRes_MyDailyLoginData Login = RoleSignIn.Instance.MyLoginInfo;
            if (null != Login)
            {
                uint dwServerTime = Login.m_dwSTime;
                DateTime di = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dwServerTime).ToLocalTime();
                int today = di.Day;
                m_iMonthAwardPageIdx = (today - 1) / MonthAwardPerPage;
            }
        }

        /// <summary>
        /// Hooks the cumulative list's reposition event to AdjustSelf so the list scrolls again
        /// after layout. On each day slot, the first button gets the tip handler and the second
        /// gets the make-up handler; the handlers find their day through the slot's Data, not
        /// through its index.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Group_Award.RegisterListOnRepositionEventHandler(AdjustSelf);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);

            for (int i = 0; i < uiBehaviour.m_Group_Day.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_Group_Day.GetItemByIndex(i);
                if (item.Buttons.Count >= 1)
                    item.Buttons[0].RegisterClickEventHandler(OnSeeMonthAward);
                if (item.Buttons.Count >= 2)
                    item.Buttons[1].RegisterClickEventHandler(OnReSign);
            }
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
            uiBehaviour.m_Button_Get.RegisterClickEventHandler(OnSign);

            for (int i = 0; i < uiBehaviour.m_Group_Award.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_Group_Award.GetItemByIndex(i);
                if (item.Buttons.Count >= 1)
                    item.Buttons[0].RegisterClickEventHandler(OnSeeCumDayAward);
            }
        }
        /// <summary>
        /// The Get button also closes the window. Once today is signed, RefreshDayAward gives it
        /// the close caption and a click hides the window; otherwise the click asks the server to
        /// sign today.
        /// </summary>
        private bool OnSign(IXUIButton iButton)
        {
            if (RoleSignIn.Instance.IsTodayMonthSigned())
            {
                OnClose(null);
            }
            else
            {
                RoleSignIn.Instance.SendReqForMonthTodaySignIn();     //等服务器返回
            }          
            return true;
        }
        private bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }
        /// <summary>
        /// Offers a paid make-up check-in for the day in the parent list item's MonthAwardWrapper.
        /// Days on or after today return without a prompt. The day is stored in resignDay, and the
        /// prompt shows the diamond cost from GameConfig; nothing is sent until ResignHandler gets
        /// OK.
        /// </summary>
        private bool OnReSign(IXUIButton iButton)
        {
            if (null != iButton)
            {
                if (null != iButton.parent)
                {
                    if (iButton.parent is IXUIListItem)
                    {
                        IXUIListItem parItem = (IXUIListItem)iButton.parent;
                        if (parItem.Data != null)
                        {
                            RoleSignIn.MonthAwardWrapper wrapper = parItem.Data as RoleSignIn.MonthAwardWrapper;
                            if (null != wrapper)
                            {
                                int signType = 0;
                                int iDay = 0;
                                long lexp = 0;
                                long lmoney = 0;
                                long lbandgold = 0;
                                int iPkPoint = 0;
                                int iitemid = 0;
                                int itemNum = 0;
                                string str = string.Empty;
                                if (wrapper.GetInfo(ref signType, ref iDay, ref lexp, ref lmoney, ref lbandgold, ref iPkPoint,
                                    ref iitemid, ref itemNum, ref str))
                                {
                                    if (null != RoleSignIn.Instance.MyLoginInfo)
                                    {
                                        uint dwServerTime = RoleSignIn.Instance.MyLoginInfo.m_dwSTime;
                                        DateTime serverTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dwServerTime).ToLocalTime();
                                        int today = serverTime.Day;
                                        if (iDay >= today) return true;

                                        resignDay = iDay;
                                        Dlg_MessageBox.singleton.Show(LocalString.Instance.Get("MessageBox_ReSign_Title"), string.Format(LocalString.Instance.Get("MessageBox_ReSign_Warning"), GameConfig.Instance.ResignDiamondCost), null, ResignHandler, 0f, Dlg_MessageBox.MessageBoxReturn.OK, iDay);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the tip for a cumulative reward. Here Data holds the DataItem stored by
        /// ShowAwardToListItem, because RefreshAccAward does not replace it.
        /// </summary>
        private bool OnSeeCumDayAward(IXUIButton iButton)
        {
            if (null != iButton)
            {
                if (null != iButton.parent)
                {
                    if (iButton.parent is IXUIListItem)
                    {
                        IXUIListItem parItem = (IXUIListItem)iButton.parent;
                        if (parItem.Data != null)
                        {
                            DataItem e = parItem.Data as DataItem;
                            Item item = ItemManager.Instance.GetItem(e.ID);
                            TipManager.singleton.ShowTipForItemCsv(item);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the tip for a day reward. Each nonzero amount picks a fixed item ID, checked in
        /// the order exp, money, diamonds, PK points, so a later nonzero amount wins: with exp and
        /// PK points both nonzero the PK point item is shown. When all amounts are zero the
        /// wrapper's own item ID is used.
        /// </summary>
        private bool OnSeeMonthAward(IXUIButton iButton)
        {
            if (null != iButton)
            {
                if (null != iButton.parent)
                {
                    if (iButton.parent is IXUIListItem)
                    {
                        IXUIListItem parItem = (IXUIListItem)iButton.parent;
                        if (parItem.Data != null)
                        {
                            RoleSignIn.MonthAwardWrapper wrapper = parItem.Data as RoleSignIn.MonthAwardWrapper;
                            if (null != wrapper)
                            {
                                int signType = 0;
                                int iDay = 0;
                                long lexp = 0;
                                long lmoney = 0;
                                long lbandgold = 0;
                                int iPkPoint = 0;
                                int iitemid = 0;
                                int itemNum = 0;
                                string str = string.Empty;
                                if (wrapper.GetInfo(ref signType, ref iDay, ref lexp, ref lmoney, ref lbandgold, ref iPkPoint,
                                    ref iitemid, ref itemNum, ref str))
                                {
                                    if (0 != lexp)
                                    {
                                        iitemid = Define.ExpItemID;
                                    }
                                    if (0 != lmoney)
                                    {
                                        iitemid = Define.MoneyItemID;
                                    }
                                    if (0 != lbandgold)
                                    {
                                        iitemid = Define.DiamondItemID;
                                    }
                                    if (0 != iPkPoint)
                                    {
                                        iitemid = Define.PKPointItemID;
                                    }
                                    Item item = ItemManager.Instance.GetItem(iitemid);
                                    TipManager.singleton.ShowTipForItemCsv(item);
                                }
                            }
                        }
                    }
                }
            }

           

            return true;
        }

        /// <summary>
        /// Shows the tip for the DataItem in a list item's Data; a null item or null Data does
        /// nothing.
        /// </summary>
        private bool OnSeletWeekAward(IXUIListItem item)
        {
            if (item != null && item.Data != null)
            {
                DataItem e = item.Data as DataItem;
                Item item2 = ItemManager.Instance.GetItem(e.ID);
                TipManager.singleton.ShowTipForItemCsv(item2);
            }
            return true;
        }

        /// <summary>
        /// Fills one reward slot. The first nonzero amount in the order money, exp, diamonds, PK
        /// points sets the caption and the item data; only when all of them are zero is itemid
        /// looked up and its name used as the caption. The DataItem found, possibly null, is stored
        /// in Data.
        /// </summary>
        public void ShowAwardToListItem(IXUIListItem listitem, long exp, long money, long bandgold, int pkpoint, int itemid, int itemNum, string tip, int vipLv)
        {
            DataItem dataitem = null;
            if (money != 0)
            {
                listitem.Buttons[0].SetCaption(string.Format(LocalString.Instance.Get("SIGNIN_WEEK_MONEY_AWARD"), money));
                dataitem = DataItemManager.Instance.GetDataByID(Define.MoneyItemID);
            }
            else if (exp != 0)
            {

                listitem.Buttons[0].SetCaption(string.Format(LocalString.Instance.Get("SIGNIN_WEEK_EXP_AWARD"), exp));
                dataitem = DataItemManager.Instance.GetDataByID(Define.ExpItemID);
            }
            else if (bandgold != 0)
            {
                listitem.Buttons[0].SetCaption(string.Format(LocalString.Instance.Get("SIGNIN_WEEK_BANDGOLD_AWARD"), bandgold));
                dataitem = DataItemManager.Instance.GetDataByID(Define.DiamondItemID);
            }
            else if (pkpoint != 0)
            {
                listitem.Buttons[0].SetCaption(string.Format(LocalString.Instance.Get("SIGNIN_WEEK_PKPOINT_AWARD"), pkpoint));
                dataitem = DataItemManager.Instance.GetDataByID(Define.PKPointItemID);
            }
            else
            {
                dataitem = DataItemManager.Instance.GetDataByID(itemid);
                if (dataitem != null)
                {
                    listitem.Buttons[0].SetCaption(dataitem.ItemName);
                }
            }
            // When no item data is found, the quantity, quality and icon keep their earlier
            // values.
            if (null != dataitem)
            {
                if (itemNum != 0)
                {
                    listitem.Labels[0].SetText(itemNum.ToString());
                }
                else
                {
                    listitem.Labels[0].SetText("");
                }
                listitem.SetQuality(dataitem.Quality);
                listitem.SetIconTexture(dataitem.IconFile);

            }
            // Groups[0] is the VIP bonus badge, shown only for a VIP level above 0.
            if(listitem.Groups.Count > 0)
            {
                if (vipLv > 0)
                {
                    listitem.Groups[0].gameObject.active = true;
                    listitem.Groups[0].Labels[0].SetText(string.Format(LocalString.Instance.Get("SignMonth_VipAward"), vipLv));
                }
                else
                {
                    listitem.Groups[0].gameObject.active = false;
                }
            }
            listitem.Labels[1].SetText(tip);
            listitem.Data = dataitem;
        }

        /// <summary>
        /// Resets the reached-reward index and records the list's position before any scrolling,
        /// because AdjustSelf measures its offset from that position. Then it moves to today's page
        /// and refreshes.
        /// </summary>
        protected override void OnShow()
        {
            lastAwardIdx = -1;
            vSrcPos = uiBehaviour.m_Group_Award.gameObject.transform.position;
            CalMontShowDay();
            Refresh();
        }


        /// <summary>
        /// Redraws the five day slots of the current page. It does nothing before the window is
        /// prepared or when there is no login data.
        /// </summary>
        protected void RefreshDayAward()
        {
            if (!Prepared)
            {
                return;
            }
            uiBehaviour.m_Group_SigninMonth.SetVisible(true);

            // 刷新天数
            {
                // First day on the page; page 2 starts at 2 * 5 + 1 = 11.
                int iAwardIdx = m_iMonthAwardPageIdx * MonthAwardPerPage + 1;
                PtcG2CRes_MyDailyLoginData Login = RoleSignIn.Instance.MyLoginInfo;


                int month = 0;
                int day = 0;


                if (null != Login)
                {

                    uint dwServerTime = Login.m_dwSTime;
                    DateTime serverTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dwServerTime).ToLocalTime();

                    month = serverTime.Month;
                    day = serverTime.Day;
                    // The Get button caption depends on whether today is already signed.
                    if (!RoleSignIn.Instance.IsSigned(day))
                    {
                        uiBehaviour.m_Button_Get.SetCaption(LocalString.Instance.Get("SignIn_Sign"));
                    }
                    else
                    {
                        uiBehaviour.m_Button_Get.SetCaption(LocalString.Instance.Get("SignIn_Close"));
                    }
                    for (int i = 0; i < MonthAwardPerPage; i++)
                    {
                        IXUIListItem item = uiBehaviour.m_Group_Day.GetItemByIndex(i);
                        if (null != item)
                        {
                            int iDay = iAwardIdx + i;

                            // Rewards are looked up by a key built from the month and the day.
                            int iDayKey = RoleSignIn.Instance.GetMonthDayKey(month, iDay);
                            if (RoleSignIn.Instance.m_MonthDaySignInDict.ContainsKey(iDayKey))
                            {
                                item.gameObject.active = true;
                                RoleSignIn.MonthAwardWrapper wrapper = RoleSignIn.Instance.m_MonthDaySignInDict[iDayKey];
                                if (null != wrapper)
                                {
                                    int signType = 0;
                                    int iDay2 = 0;
                                    long lexp = 0;
                                    long lmoney = 0;
                                    long lbandgold = 0;
                                    int iPkPoint = 0;
                                    int iitemid = 0;
                                    int itemNum = 0;
                                    string str = string.Empty;

                                    if (wrapper.GetInfo(ref signType, ref iDay2, ref lexp, ref lmoney, ref lbandgold, ref iPkPoint,
                                        ref iitemid, ref itemNum, ref str))
                                    {
                                        int vipLv = 0;

                                        // VIP bonus level for this day; 0 when the day has none.
                                        if (RoleSignIn.Instance.m_VipDoubleDayDict.ContainsKey(iDayKey))
                                        {
                                            vipLv = RoleSignIn.Instance.m_VipDoubleDayDict[iDayKey];
                                        }

                                        ShowAwardToListItem(item, lexp, lmoney,
                                            lbandgold, iPkPoint, iitemid, itemNum, str, vipLv);
                                        // Sets the status button. A past unsigned day gets an
                                        // enabled make-up button. Today, when unsigned, hides it
                                        // because the Get button signs today. A signed day shows a
                                        // disabled signed button, and a future day hides it.
                                        if (iDay<=day)
                                        {
                                            if (!RoleSignIn.Instance.IsSigned(iDay))
                                            {
                                                if (day == iDay)
                                                {
                                                    item.Buttons[1].SetVisible(false);
                                                    item.Buttons[1].gameObject.active = false;
                                                    item.Buttons[1].SetCaption(LocalString.Instance.Get("SIGNIN_MONTH_UNSIGNED"));	
                                                }
                                                else
                                                {
                                                    item.Buttons[1].SetVisible(true);
                                                    item.Buttons[1].gameObject.active = true;
                                                    item.Buttons[1].SetEnable(true);
                                                    item.Buttons[1].SetCaption(LocalString.Instance.Get("SIGNIN_MONTH_RESIGNED"));	
                                                }
                                            }
                                            else
                                            {
                                                item.Buttons[1].SetVisible(true);
                                                item.Buttons[1].gameObject.active = true;
                                                item.Buttons[1].SetEnable(false);
                                                item.Buttons[1].SetCaption(LocalString.Instance.Get("SIGNIN_MONTH_SIGNED"));	
                                            }

                                        }else
                                        {
                                            item.Buttons[1].SetVisible(false);	
                                        }
                                        if (iDay != day)
                                        {
                                            item.Labels[2].SetText(string.Format(LocalString.Instance.Get("SIGNIN_MONTH_DAY"), iDay));
                                        }
                                        else
                                        {
                                            item.Labels[2].SetText(string.Format(LocalString.Instance.Get("SIGNIN_MONTH_DAY_TODAY"), iDay));
                                        }
                                        
                                    }
                                    // Data is replaced with the wrapper after ShowAwardToListItem
                                    // stored a DataItem there, because OnSeeMonthAward and
                                    // OnReSign read a MonthAwardWrapper.
                                    item.Data = wrapper;
                                }
                                else
                                {
                                    item.Clear();
                                }
                            }else
                            {
                                // Slots with no reward entry are hidden and their Data cleared, so
                                // OnReSign and OnSeeMonthAward ignore clicks on them.
                                item.SetVisible(false);
                                item.Clear();
                                item.Data = null;
                            }
                        }
                        // The date label shows the server's month.
                        uiBehaviour.m_Label_Date.SetText(string.Format(LocalString.Instance.Get("SIGNIN_MONTH_MONTH"), month));
                    }

                }
                
            }
        }

        /// <summary>
        /// Fills the cumulative list. Each threshold in MonthAccDays that has a reward under its
        /// month-day key takes the next list item; existing items are reused and new ones appended
        /// as needed. Unused items are then deactivated and the list is scrolled.
        /// </summary>
        protected void RefreshAccAward()
        {
            if (!Prepared)
            {
                return;
            }
            PtcG2CRes_MyDailyLoginData Login = RoleSignIn.Instance.MyLoginInfo;
            if (null != Login)
            {

                uint dwServerTime = Login.m_dwSTime;
                DateTime serverTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dwServerTime).ToLocalTime();

                int month = serverTime.Month;
                int day = serverTime.Day;

                // Days signed this month, compared with each threshold.
                int iSignCount = RoleSignIn.Instance.GetMonthSignDay();
                int accCount = 0;
                for (int i = 0; i < RoleSignIn.Instance.MonthAccDays.Count; i++)
                {
                    int iDay = RoleSignIn.Instance.MonthAccDays[i];

                    int iDayKey = RoleSignIn.Instance.GetMonthDayKey(month, iDay);
                    if (RoleSignIn.Instance.m_MonthDayAddSignInDict.ContainsKey(iDayKey))
                    {
                        
                            RoleSignIn.MonthAwardWrapper wrapper = RoleSignIn.Instance.m_MonthDayAddSignInDict[iDayKey];
                            if (null != wrapper)
                            {
                                IXUIListItem item = GetAccAwardItem(accCount);
                                item.gameObject.active = true;
                                int signType = 0;
                                int iDay2 = 0;
                                long lexp = 0;
                                long lmoney = 0;
                                long lbandgold = 0;
                                int iPkPoint = 0;
                                int iitemid = 0;
                                int itemNum = 0;
                                // The VIP level stays 0, so cumulative rewards never show the VIP
                                // badge.
                                int vipLv = 0;
                                string str = string.Empty;

                                if (wrapper.GetInfo(ref signType, ref iDay2,ref lexp, ref lmoney, ref lbandgold, ref iPkPoint,
                                    ref iitemid, ref itemNum, ref str))
                                {
                                    ShowAwardToListItem(item, lexp, lmoney,
                                        lbandgold, iPkPoint, iitemid, itemNum, str, vipLv);

                                    item.Labels[2].SetText(string.Format(LocalString.Instance.Get("SingnIn_Month_AccLabel"), iDay));
                                }
                                // A reached threshold shows Sprites[0] and moves lastAwardIdx to
                                // its item. With 8 days signed and thresholds 5, 10, 15, only item
                                // 0 is reached and lastAwardIdx becomes 0.
                                if (iSignCount >= iDay)
                                {
                                    item.Sprites[0].SetVisible(true);
                                    lastAwardIdx= accCount;
                                }
                                else
                                {
                                    item.Sprites[0].SetVisible(false);
                                }
                                // Registered here too, because items appended by GetAccAwardItem
                                // did not exist when RegisterEvent ran.
                                if (item.Buttons.Count >= 1)
                                    item.Buttons[0].RegisterClickEventHandler(OnSeeCumDayAward);
                                

                                accCount++;
                            }
                        

                    }
                }
                // Deactivates items left over from an earlier, longer fill.
                for (; accCount < uiBehaviour.m_Group_Award.Count; accCount++)
                {
                    IXUIListItem item = GetAccAwardItem(accCount);
                    item.gameObject.active = false;
                }
                AdjustSelf();
            }
            
        }

        /// <summary>
        /// Full redraw of the day page and the cumulative list; paging redraws only the days.
        /// </summary>
        protected override void RefreshImplement()
        {
            RefreshDayAward();
            RefreshAccAward();
        }
        /// <summary>
        /// Scrolls the cumulative list so the last reached item sits at the list's starting
        /// position. The index is clamped to 0..Count-1, and -1 becomes 0, so with nothing reached
        /// the first item is used. The offset vSrcPos minus the item's position is sent as
        /// MoveAbsolute. An empty list does not move, and DontRequireReceiver prevents an error
        /// when nothing handles the message.
        /// </summary>
        private void AdjustSelf()
        {
            int iIdx = Math.Min(lastAwardIdx, uiBehaviour.m_Group_Award.Count - 1);
            if (iIdx < 0)
            {
                iIdx = 0;
            }
            if (iIdx < uiBehaviour.m_Group_Award.Count)
            {
                Vector3 vPos = uiBehaviour.m_Group_Award.GetItemByIndex(iIdx).gameObject.transform.position;

                Vector3 vDist = vSrcPos - vPos;
                uiBehaviour.m_Group_Award.gameObject.SendMessage("MoveAbsolute", vDist, SendMessageOptions.DontRequireReceiver);    
            }
            
        }

        /// <summary>
        /// Returns the list item at idx, or appends a new one when idx is past the current count;
        /// RefreshAccAward asks for consecutive indices.
        /// </summary>
        public IXUIListItem GetAccAwardItem(int idx)
        {

             if (idx < uiBehaviour.m_Group_Award.Count)
             {
                 return uiBehaviour.m_Group_Award.GetItemByIndex(idx);
             }
             else
             {
                 return uiBehaviour.m_Group_Award.AddListItem();
             }   
        }
    }

}
