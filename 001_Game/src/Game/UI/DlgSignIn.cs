/*
 * Drives the weekly sign-in dialog. Each show or refresh reads the reward rows for the player's
 * current level and the login record from RoleSignIn. It fills every day cell of the week list
 * with that day's rewards and caption, switches on one of three state groups per cell, and blanks
 * cells with no reward at this level. The Get button sends the week sign-in request, or closes the
 * dialog once today is signed. Hiding the dialog opens the monthly one when RoleSignIn asks for
 * it, and a flag set by SetVisible makes the next refresh scroll the list to the next day to sign.
 */
using UnityEngine;
using System.Collections.Generic;
using DataCenter.Logic;

namespace Game.UI
{
    /// <summary>
    /// Reads its widgets through uiBehaviour, a DlgSignInBehaviour; OnShow and RefreshImplement
    /// both end in RefreshWeekSigninInfo.
    /// </summary>
    public class DlgSignIn : DlgBase<DlgSignIn, DlgSignInBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgSignIn.UI";
            }
        }

        /// <summary>
        /// Set by every SetVisible call and cleared by the first refresh that uses it, so the week
        /// list scrolls to the next day once per visibility change, not on every refresh.
        /// </summary>
        private bool m_bFrefreshDragPos = false;
        public override void SetVisible(bool bVisible)
        {
            // Only a visible-to-hidden change chains to the monthly dialog and clears
            // ShowWeekSignIn; hiding an already hidden dialog skips both, and the monthly dialog
            // is shown before the base call hides this one.
            if (!bVisible && IsVisible())
            {
                if (Game.Logic.RoleSignIn.Instance.ShowMonthSignIn)
                {
                    DlgSignInMonth.singleton.SetVisible(true);
                }
                Game.Logic.RoleSignIn.Instance.ShowWeekSignIn = false;
            }

            base.SetVisible(bVisible);
            m_bFrefreshDragPos = true;
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            this.uiBehaviour.m_Button_Get.RegisterClickEventHandler(OnSignIn);
            this.uiBehaviour.m_Group_SigninWeek.RegisterListOnClickEventHandler(OnSeletWeekAward);

            // Each day cell carries its own reward list at Lists[0]. A click on a reward icon goes
            // to OnClickAward, while a click on the day cell itself goes to OnSeletWeekAward.
            for (int i = 0; i < uiBehaviour.m_Group_SigninWeek.Count; i++)
            {
                var item = uiBehaviour.m_Group_SigninWeek.GetItemByIndex(i);
                if (item != null && item.Lists.Count > 0)
                {
                    item.Lists[0].RegisterListOnClickEventHandler(OnClickAward);
                }
            }
        }
        /// <summary>
        /// Data holds the DataItem stored by ShowAwardToListItem; slots that were cleared or never
        /// filled carry null and are ignored. The handler always returns true.
        /// </summary>
        private bool OnClickAward(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null && item.Data != null)
            {
                DataItem itemSelected = item.Data as DataItem;
                Item itemM = ItemManager.Instance.GetItem(itemSelected.ID);
                Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(itemM);
            }

            return true;
        }
        private bool OnSeletWeekAward(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null && item.Data != null)
            {
                DataItem itemSelected = item.Data as DataItem;
                Item itemM = ItemManager.Instance.GetItem(itemSelected.ID);
                Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(itemM);
            }

            return true;
        }

        private Color color = Color.white;

        /// <summary>
        /// The same button closes the dialog once today's week sign-in is recorded, matching the
        /// SignIn_Close caption chosen in RefreshWeekSigninInfo. Before that it sends the sign-in
        /// request and the dialog stays open.
        /// </summary>
        private bool OnSignIn(Game.UI.UICommon.IXUIButton iButton)
        {
            if (Game.Logic.RoleSignIn.Instance.IsTodayWeekSigned())
            {
                OnClose(null);
            }
            else
            {
                Game.Logic.RoleSignIn.Instance.SendReqForWeekSignIn();
            }

            return true;
        }

        private bool OnClose(Game.UI.UICommon.IXUIButton iButton)
        {
            this.SetVisible(false);

            return true;
        }

        protected override void OnShow()
        {
            this.Refresh();
        }
        /// <summary>
        /// Zero-based indices of day cells that got a reward row in the latest refresh; every cell
        /// left out of it is blanked at the end of the refresh.
        /// </summary>
        private HashSet<int> m_ShowAwardDay = new HashSet<int>();
        private void RefreshWeekSigninInfo()
        {
            //填充 本周签到Item
            int level = PlayerRole.Instance.Level;
            List<DataSignin> signInInfoList = Game.Logic.RoleSignIn.Instance.GetWeekSingInInfo(level);
            client.protocol.PtcG2CRes_MyDailyLoginData MyLoginInfo = Game.Logic.RoleSignIn.Instance.MyLoginInfo;

            // The first cell's world position anchors the scroll. The selected position defaults
            // to it, which gives a zero offset when no next day is found. At least one cell must
            // exist.
            Vector3 firstPos = this.uiBehaviour.m_Group_SigninWeek.GetItemByIndex(0).gameObject.transform.position;
            Vector3 selectedItemPos = firstPos;



            // Cleared on each refresh, so a day that loses its reward after a level change is
            // blanked instead of keeping its previous contents.
            m_ShowAwardDay.Clear();
            if (MyLoginInfo != null && signInInfoList != null)
            {
                if (Game.Logic.RoleSignIn.Instance.IsTodayWeekSigned())
                {
                    uiBehaviour.m_Button_Get.SetCaption(LocalString.Instance.Get("SignIn_Close"));
                }
                else
                {
                    uiBehaviour.m_Button_Get.SetCaption(LocalString.Instance.Get("SignIn_Sign"));
                }

                foreach (var item in signInInfoList)//索引需要准确
                {
                    int signedDays = item.SignDays;
                    // SignDays counts from one: a row with SignDays 3 fills the cell at index 2. A
                    // row outside the cell range is still recorded in the set but fills no cell.
                    int index = signedDays - 1;
                    if (!m_ShowAwardDay.Contains(index))
                    {
                        m_ShowAwardDay.Add(index);
                    }
                    if (index >= 0 && index < uiBehaviour.m_Group_SigninWeek.Count)
                    {
                        var targetItem = uiBehaviour.m_Group_SigninWeek.GetItemByIndex(index);
                        if (targetItem != null)
                        {
                            //显示天数所获得的奖励
                            if (targetItem.Lists.Count > 0)
                            {
                                ShowAwardToListItem(targetItem.Lists[0], item.Exp, item.Money, item.BandGold, item.PKPoint, item.ItemId, item.ItemNum, item.Tip);
                            }
                            //显示天数
                            if (targetItem.Labels.Count > 0)
                            {
                                targetItem.Labels[0].SetText(string.Format(LocalString.Instance.Get("Sing_WeekDay_Hint"), signedDays));
                            }
                        }
                        // Worked example with m_btWeekLogin 2: days 1 and 2 are signed and show
                        // Groups[2]. Day 3 is the next to sign and shows Groups[0] while today is
                        // unsigned, and Groups[1] once it is. Days 4 and later show Groups[1].
                        if (MyLoginInfo != null && MyLoginInfo.m_btWeekLogin >= signedDays)
                        {
                            //表示已签到
                            targetItem.Groups[0].gameObject.active = false;
                            targetItem.Groups[1].gameObject.active = false;
                            targetItem.Groups[2].gameObject.active = true;
                        }
                        else if (signedDays == MyLoginInfo.m_btWeekLogin + 1)
                        {
                            // The next day's cell becomes the scroll target for the drag
                            // adjustment below.
                            selectedItemPos = targetItem.gameObject.transform.position;
                            if (targetItem.Labels.Count > 0)
                            {
                                targetItem.Labels[0].SetText(string.Format(LocalString.Instance.Get("Sing_WeekDay_Hint"), signedDays));
                            }
                            if (!Game.Logic.RoleSignIn.Instance.IsTodayWeekSigned())
                            {
                                targetItem.Groups[0].gameObject.active = true;
                                targetItem.Groups[1].gameObject.active = false;
                                targetItem.Groups[2].gameObject.active = false;
                            }
                            else
                            {
                                targetItem.Groups[0].gameObject.active = false;
                                targetItem.Groups[1].gameObject.active = true;
                                targetItem.Groups[2].gameObject.active = false;
                            }

                        }
                        else
                        {
                            targetItem.Groups[0].gameObject.active = false;
                            targetItem.Groups[1].gameObject.active = true;
                            targetItem.Groups[2].gameObject.active = false;
                        }

                    }
                }
            }

            {
                // Runs even when the login record or the row list is null; then the set is empty
                // and every cell is blanked with its one-based day number.
                for (int i = 0; i < uiBehaviour.m_Group_SigninWeek.Count; i++)
                {
                    if (!m_ShowAwardDay.Contains(i))
                    {
                        var tempItem = uiBehaviour.m_Group_SigninWeek.GetItemByIndex(i);
                        tempItem.Lists[0].SetVisible(false);
                        tempItem.Labels[0].SetText(string.Format(LocalString.Instance.Get("Sing_WeekDay_No_Award_By_Level"), i + 1));
                        tempItem.Groups[0].gameObject.active = false;
                        tempItem.Groups[1].gameObject.active = false;
                        tempItem.Groups[2].gameObject.active = false;
                    }
                }
            }

            {
                
                if (m_bFrefreshDragPos)
                {
                    // Offset that brings the next day's cell to where the first cell sits: a first
                    // cell at x 0 and a next day at x 300 give a move of -300. DontRequireReceiver
                    // means nothing happens if no script on the list handles MoveAbsolute.
                    Vector3 m = firstPos - selectedItemPos;
                    //移动到本周签到的位置
                    this.uiBehaviour.m_Group_SigninWeek.gameObject.SendMessage("MoveAbsolute", m, SendMessageOptions.DontRequireReceiver);
                    m_bFrefreshDragPos = false;
                }
            }
        }

        protected override void RefreshImplement()
        {
            this.RefreshWeekSigninInfo();
        }
        /// <summary>
        /// Fills one day's reward slots in a fixed order: items paired from itemid and itemNum,
        /// then money, exp, bound gold and PK points, each taking a slot only when nonzero, then
        /// hides the rest. With two items, zero money, 500 exp and nothing else, slots 0 and 1 hold
        /// the items, slot 2 the exp, and slots from 3 on are cleared.
        /// </summary>
        public void ShowAwardToListItem(Game.UI.UICommon.IXUIList ilist, long exp, long money, long bandgold, int pkpoint, List<int> itemid, List<int> itemNum, string tip)
        {
            ilist.SetVisible(true);
            int index = 0;
            Game.UI.UICommon.IXUIListItem listItem = null;
            DataItem itemData = null;
            // Stops at the shortest of the slot count, itemNum and itemid, which drops unmatched
            // entries. An item ID with no data hides its slot but still uses it up.
            for (; index < ilist.Count && index < itemNum.Count && index < itemid.Count; index++)
            {
                int nIndex = index;
                listItem = ilist.GetItemByIndex(index);

                if (listItem != null)
                {
                    itemData = DataItemManager.Instance.GetDataByID(itemid[nIndex]);
                    if (itemData != null)
                    {
                        listItem.SetVisible(true);
                        listItem.Labels[0].SetText(Function.GetNumKString(itemNum[nIndex]));
                        listItem.SetQuality(itemData.Quality);
                        listItem.SetIconTexture(itemData.IconFile);
                        listItem.Data = itemData;
                    }
                    else
                    {
                        listItem.Clear();
                        listItem.SetVisible(false);
                        listItem.Data = null;
                    }
                }
            }

            // Each currency reward advances index only when it is nonzero and a slot came back, so
            // index stays equal to the number of slots consumed so far.
            listItem = ilist.GetItemByIndex(index);
            if (money != 0 && listItem != null)
            {
                listItem.SetVisible(true);
                // Money uses a localized format string, while the other amounts go through
                // GetNumKString.
                listItem.Labels[0].SetText(string.Format(LocalString.Instance.Get("SIGNIN_WEEK_MONEY_AWARD"), money));
                itemData = DataItemManager.Instance.GetDataByID(Game.Data.Define.MoneyItemID);
                listItem.SetQuality(itemData.Quality);
                listItem.SetIconTexture(itemData.IconFile);
                listItem.Data = itemData;
                index++;
            }
            listItem = ilist.GetItemByIndex(index);
            if (exp != 0 && listItem != null)
            {
                listItem.SetVisible(true);
                listItem.Labels[0].SetText(Function.GetNumKString(exp));
                itemData = DataItemManager.Instance.GetDataByID(Game.Data.Define.ExpItemID);
                listItem.SetQuality(itemData.Quality);
                listItem.SetIconTexture(itemData.IconFile);
                listItem.Data = itemData;
                index++;
            }
            listItem = ilist.GetItemByIndex(index);
            if (bandgold != 0 && listItem != null)
            {
                listItem.SetVisible(true);
                listItem.Labels[0].SetText(Function.GetNumKString(bandgold));
                itemData = DataItemManager.Instance.GetDataByID(Game.Data.Define.DiamondItemID);
                listItem.SetIconTexture(itemData.IconFile);
                listItem.SetQuality(itemData.Quality);
                listItem.Data = itemData;
                index++;
            }
            listItem = ilist.GetItemByIndex(index);
            if (pkpoint != 0 && listItem != null)
            {
                listItem.SetVisible(true);
                listItem.Labels[0].SetText(Function.GetNumKString(pkpoint));
                itemData = DataItemManager.Instance.GetDataByID(Game.Data.Define.PKPointItemID);
                listItem.SetIconTexture(itemData.IconFile);
                listItem.SetQuality(itemData.Quality);
                listItem.Data = itemData;
                index++;
            }

            // Clears and hides every slot past the last one used, so rewards from an earlier fill
            // do not stay visible.
            for (; index < ilist.Count; )
            {
                listItem = ilist.GetItemByIndex(index);
                listItem.Clear();
                listItem.SetVisible(false);
                index++;
            }
        }
    }
}
