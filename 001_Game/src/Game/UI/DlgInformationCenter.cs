/*
 * Builds a list of announcements whose start/end window contains the current clock. It shows a NEW
 * marker on unread ones and, when one is selected, displays it in one of three layouts and records
 * it as read. The clock is the synchronized server UTC date, shifted by the sync time-zone hours,
 * plus the seconds elapsed since the sync point; HasNewSprite and OnShow compute it the same way.
 * Read state lives in the UserConfig flags Info1Clicked to Info5Clicked, which are reset whenever
 * record 1's VER rises. OnShow captures the panels' scroll state, rebuilds the list and refreshes,
 * which selects the first entry; the go buttons dispatch on the selected record's Type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;
using Game.UI;
using Game.Data;
using Game;

namespace Game.UI
{
    public class DlgInformationCenter : DlgBase<DlgInformationCenter, DlgInformationCenterBehaviour>
    {
        public override string fileName
        {
            get { return "DlgInformationCenter.UI"; }
        }

        /// <summary>
        /// Clock snapshot taken in OnShow. RefreshValidInformationCenter filters entries against
        /// this value, so an announcement that starts or ends while the dialog stays open is not
        /// added or removed until the next OnShow.
        /// </summary>
        private DateTime m_LocalCurrentTime = new DateTime();
        /// <summary>
        /// IDs of the entries added by RefreshValidInformationCenter, in list order; cleared
        /// together with the list on every rebuild and on close.
        /// </summary>
        private List<int> m_LabelID = new List<int>();
        /// <summary>
        /// Set once the panels' initial clip ranges and positions are captured, so later shows keep
        /// the values from the very first show rather than a scrolled state.
        /// </summary>
        private bool m_bPosInited = false;

        /// <summary>
        /// Scroll state of the three content panels as first shown; OnListSel writes these back on
        /// every selection to return each panel to its initial scroll before new text appears.
        /// </summary>
        private Vector4 m_InitClipArea1;
        private Vector3 m_InitPos1;
        private Vector4 m_InitClipArea2;
        private Vector3 m_InitPos2;
        private Vector4 m_InitClipArea3;
        private Vector3 m_InitPos3;
        
        public override void Init()
        {
       
        }

        public override void Reset()
        {
           
        }

        public override void RegisterEvent()
        {
            // Both go buttons share one handler, which reads the list selection rather than which
            // button was pressed, so the Function1 and Function2 layouts behave identically.
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_List_CheckPage.RegisterListOnSelectEventHandler(OnListSel);
            uiBehaviour.m_Button_F1.RegisterClickEventHandler(OnButtonGoClick);
            uiBehaviour.m_Button_F2.RegisterClickEventHandler(OnButtonGoClick);
            uiBehaviour.m_Group_Award.RegisterListOnClickEventHandler(OnClickAwardList);
            
        }

        /// <summary>
        /// Returns true if at least one currently active record has NewExist set, an ID from 1 to 5
        /// and its InfoN flag still false; records with any other ID never count. When record 1's
        /// VER exceeds the stored InfoCenterVer, it first resets all five flags and saves the
        /// config, so a new table version makes every entry unread again. It touches no UI and
        /// computes its own clock.
        /// </summary>
        public bool HasNewSprite()
        {
            bool bHas = false;

            // Record 1 carries the version for the whole set; if it is missing, no reset happens
            // and the stored flags stay as they are.
            DataInformationcenter DataCenter = DataInformationcenterManager.Instance.GetDataByID(1);

            if (DataCenter != null)
            {
                // Example: stored InfoCenterVer 3 and record VER 4 → the stored version becomes 4
                // and all flags are set false and saved; the next call sees 4 > 4 as false and
                // leaves them alone.
                if (DataCenter.VER > UserConfig.Instance.InfoCenterVer)
                {
                    UserConfig.Instance.InfoCenterVer = DataCenter.VER;
                    UserConfig.Instance.Info1Clicked = false;
                    UserConfig.Instance.Info2Clicked = false;
                    UserConfig.Instance.Info3Clicked = false;
                    UserConfig.Instance.Info4Clicked = false;
                    UserConfig.Instance.Info5Clicked = false;
                    UserConfig.Instance.SaveUserConfig();
                }
            }

            // Local clock = server UTC date + m_SyncTimeZone hours + seconds since the sync point.
            // Example: time zone 8, realtimeSinceStartup 1000 and m_SyncGameStart 400 give the
            // server date + 8 h + 600 s.
            DateTime LocalCurrentTime = LogicManager.Instance.m_SyncServerDateUTC.AddHours(LogicManager.Instance.m_SyncTimeZone);
            LocalCurrentTime = LocalCurrentTime.AddSeconds(Time.realtimeSinceStartup - LogicManager.Instance.m_SyncGameStart);
            string[] StringSplitStart;
            string[] StringSplitData1;
            string[] StringSplitData2;
            DateTime StartTime;
            string[] StringSplitEnd;
            string[] StringSplitData3;
            string[] StringSplitData4;
            DateTime EndTime;
            // The whole DataList is scanned and bHas is never set back to false, so record order
            // does not affect the result.
            for (int i = 0; i < DataInformationcenterManager.Instance.DataList.Count; i++)
            {
                DataCenter = DataInformationcenterManager.Instance.DataList[i];
                if (DataCenter != null)
                {
                    // Times are text of the form year-month-day_hour:minute:second. A record whose
                    // start or end does not split into exactly 2 parts, then 3 and 3, is skipped
                    // silently. A non-numeric part makes Convert.ToInt32 throw, and an impossible
                    // value such as month 13 makes the DateTime constructor throw; neither is
                    // caught here.
                    StringSplitStart = DataCenter.StartTime.Split('_');
                    if (StringSplitStart.Length == 2)
                    {
                        StringSplitData1 = StringSplitStart[0].Split('-');
                        if (StringSplitData1.Length == 3)
                        {
                            StringSplitData2 = StringSplitStart[1].Split(':');
                            if (StringSplitData2.Length == 3)
                            {
                                // Kind is Utc, but DateTime comparison uses only ticks and ignores
                                // Kind, so the table times are in effect compared as plain values
                                // against the time-zone-shifted clock.
                                StartTime = new DateTime(Convert.ToInt32(StringSplitData1[0]), Convert.ToInt32(StringSplitData1[1]), Convert.ToInt32(StringSplitData1[2]), Convert.ToInt32(StringSplitData2[0]), Convert.ToInt32(StringSplitData2[1]), Convert.ToInt32(StringSplitData2[2]), DateTimeKind.Utc);
                                StringSplitEnd = DataCenter.EndTime.Split('_');
                                if (StringSplitEnd.Length == 2)
                                {
                                    StringSplitData3 = StringSplitEnd[0].Split('-');
                                    if (StringSplitData3.Length == 3)
                                    {
                                        StringSplitData4 = StringSplitEnd[1].Split(':');
                                        if (StringSplitData4.Length == 3)
                                        {
                                            EndTime = new DateTime(Convert.ToInt32(StringSplitData3[0]), Convert.ToInt32(StringSplitData3[1]), Convert.ToInt32(StringSplitData3[2]), Convert.ToInt32(StringSplitData4[0]), Convert.ToInt32(StringSplitData4[1]), Convert.ToInt32(StringSplitData4[2]), DateTimeKind.Utc);
                                            // Both bounds are inclusive: an entry is active from
                                            // the exact start second through the exact end second.
                                            if (LocalCurrentTime >= StartTime && LocalCurrentTime <= EndTime)
                                            {
                                                // Each ID has its own flag. A matching ID sets bHas
                                                // only while that flag is false, and since a record
                                                // has one ID, at most one of these branches applies
                                                // per record.
                                                if (DataCenter.NewExist && DataCenter.ID == 1)
                                                {
                                                    if (UserConfig.Instance.Info1Clicked == false)
                                                    {
                                                        bHas = true;
                                                    }
                                                }
                                                if (DataCenter.NewExist && DataCenter.ID == 2)
                                                {
                                                    if (UserConfig.Instance.Info2Clicked == false)
                                                    {
                                                        bHas = true;
                                                    }
                                                }
                                                if (DataCenter.NewExist && DataCenter.ID == 3)
                                                {
                                                    if (UserConfig.Instance.Info3Clicked == false)
                                                    {
                                                        bHas = true;
                                                    }
                                                }
                                                if (DataCenter.NewExist && DataCenter.ID == 4)
                                                {
                                                    if (UserConfig.Instance.Info4Clicked == false)
                                                    {
                                                        bHas = true;
                                                    }
                                                }
                                                if (DataCenter.NewExist && DataCenter.ID == 5)
                                                {
                                                    if (UserConfig.Instance.Info5Clicked == false)
                                                    {
                                                        bHas = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bHas;
        }

        protected override void OnShow()
        {
            // Captured only on the first show, before any selection has moved the panels;
            // OnListSel restores these values on every selection.
            if (m_bPosInited == false)
            {
                m_InitClipArea1 = uiBehaviour.m_Panel1.GetPanelClipRange();
                m_InitPos1 = uiBehaviour.m_Panel1.gameObject.transform.localPosition;
                
                m_InitClipArea2 = uiBehaviour.m_Panel2.GetPanelClipRange();
                m_InitPos2 = uiBehaviour.m_Panel2.gameObject.transform.localPosition;

                m_InitClipArea3 = uiBehaviour.m_Panel3.GetPanelClipRange();
                m_InitPos3 = uiBehaviour.m_Panel3.gameObject.transform.localPosition;

                m_bPosInited = true;
            }

            // All layouts start hidden and one becomes visible only when OnListSel runs on a
            // record, so an empty list leaves the content area blank.
            uiBehaviour.m_Function1.SetVisible(false);
            uiBehaviour.m_Function2.SetVisible(false);
            uiBehaviour.m_Function3.SetVisible(false);
            // Same clock formula as HasNewSprite; it is stored in the field because
            // RefreshValidInformationCenter reads it.
            m_LocalCurrentTime = LogicManager.Instance.m_SyncServerDateUTC.AddHours(LogicManager.Instance.m_SyncTimeZone);
            m_LocalCurrentTime = m_LocalCurrentTime.AddSeconds(Time.realtimeSinceStartup - LogicManager.Instance.m_SyncGameStart);
            // The list must be rebuilt before Refresh so that the first-entry selection in
            // RefreshImplement works on the current items.
            RefreshValidInformationCenter();
            Refresh();
        }

        /// <summary>
        /// Shows every list item and sets its NEW sprite by the same rule as HasNewSprite. It then
        /// selects item 0 and calls OnListSel directly, which displays the first entry and also
        /// marks it as read and saves. Opening the dialog therefore always clears the first entry's
        /// NEW state.
        /// </summary>
        protected override void RefreshImplement()
        {

            for (int index = 0; index < uiBehaviour.m_List_CheckPage.Count; ++index)
            {
                IXUIListItem listItem = uiBehaviour.m_List_CheckPage.GetItemByIndex(index);
                listItem.SetVisible(true);
                // Items without a Sprite_NEW object are skipped. The sprite is hidden first and is
                // shown again only by a matching ID branch below.
                IXUISprite sprite = listItem.GetUIObject("Sprite_NEW") as IXUISprite;
                DataInformationcenter Data = listItem.Data as DataInformationcenter;
                if (sprite != null)
                {
                    sprite.SetVisible(false);
                    if (Data != null)
                    {
                        if (Data.NewExist && Data.ID == 1)
                        {
                            if (UserConfig.Instance.Info1Clicked == false)
                            {
                                sprite.SetVisible(true);
                            }
                        }
                    }
                    if (Data != null)
                    {
                        if (Data.NewExist && Data.ID == 2)
                        {
                            if (UserConfig.Instance.Info2Clicked == false)
                            {
                                sprite.SetVisible(true);
                            }
                        }
                    }
                    if (Data != null)
                    {
                        if (Data.NewExist && Data.ID == 3)
                        {
                            if (UserConfig.Instance.Info3Clicked == false)
                            {
                                sprite.SetVisible(true);
                            }
                        }
                    }
                    if (Data != null)
                    {
                        if (Data.NewExist && Data.ID == 4)
                        {
                            if (UserConfig.Instance.Info4Clicked == false)
                            {
                                sprite.SetVisible(true);
                            }
                        }
                    }
                    if (Data != null)
                    {
                        if (Data.NewExist && Data.ID == 5)
                        {
                            if (UserConfig.Instance.Info5Clicked == false)
                            {
                                sprite.SetVisible(true);
                            }
                        }
                    }
                }
            }

            // OnListSel is called by hand so that content appears whether or not SetSelectedIndex
            // fires the select handler; with an empty list nothing is selected.
            if (uiBehaviour.m_List_CheckPage.Count > 0)
            {
                uiBehaviour.m_List_CheckPage.SetSelectedIndex(0);
                OnListSel(uiBehaviour.m_List_CheckPage.GetItemByIndex(0));
            }
        }

        /// <summary>
        /// Resets the three panels' scroll, clears the entry's unread flag, then picks a layout.
        /// ButtonExist with all four ShowItem ids 0 gives Function1 (title, text, button);
        /// ButtonExist with any ShowItem id set gives Function2 with an optional award row; no
        /// button gives Function3 (title and text only). A null item or null Data leaves the
        /// display unchanged; the result is always true.
        /// </summary>
        private bool OnListSel(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null)
            {
                if (item.Data != null)
                {
                    // Restoring the clip range and position together undoes any scroll left from
                    // the previous entry; this relies on OnShow having captured the initial values
                    // first.
                    uiBehaviour.m_Panel1.SetPanelClipRange(m_InitClipArea1.x, m_InitClipArea1.y, m_InitClipArea1.z, m_InitClipArea1.w);
                    uiBehaviour.m_Panel1.gameObject.transform.localPosition = m_InitPos1;

                    uiBehaviour.m_Panel2.SetPanelClipRange(m_InitClipArea2.x, m_InitClipArea2.y, m_InitClipArea2.z, m_InitClipArea2.w);
                    uiBehaviour.m_Panel2.gameObject.transform.localPosition = m_InitPos2;

                    uiBehaviour.m_Panel3.SetPanelClipRange(m_InitClipArea3.x, m_InitClipArea3.y, m_InitClipArea3.z, m_InitClipArea3.w);
                    uiBehaviour.m_Panel3.gameObject.transform.localPosition = m_InitPos3;
                    IXUISprite sprite = item.GetUIObject("Sprite_NEW") as IXUISprite;
                    DataInformationcenter Data = item.Data as DataInformationcenter;
                    // The flag is cleared and saved as soon as the entry is selected, and the
                    // item's sprite is hidden here so the NEW marker disappears without a full
                    // refresh.
                    if (Data.NewExist && Data.ID == 1)
                    {
                        if (UserConfig.Instance.Info1Clicked == false)
                        {
                            sprite.SetVisible(false);
                            UserConfig.Instance.Info1Clicked = true;
                            UserConfig.Instance.SaveUserConfig();
                        }
                    }
                    if (Data.NewExist && Data.ID == 2)
                    {
                        if (UserConfig.Instance.Info2Clicked == false)
                        {
                            sprite.SetVisible(false);
                            UserConfig.Instance.Info2Clicked = true;
                            UserConfig.Instance.SaveUserConfig();
                        }
                    }
                    if (Data.NewExist && Data.ID == 3)
                    {
                        if (UserConfig.Instance.Info3Clicked == false)
                        {
                            sprite.SetVisible(false);
                            UserConfig.Instance.Info3Clicked = true;
                            UserConfig.Instance.SaveUserConfig();
                        }
                    }
                    if (Data.NewExist && Data.ID == 4)
                    {
                        if (UserConfig.Instance.Info4Clicked == false)
                        {
                            sprite.SetVisible(false);
                            UserConfig.Instance.Info4Clicked = true;
                            UserConfig.Instance.SaveUserConfig();
                        }
                    }
                    if (Data.NewExist && Data.ID == 5)
                    {
                        if (UserConfig.Instance.Info5Clicked == false)
                        {
                            sprite.SetVisible(false);
                            UserConfig.Instance.Info5Clicked = true;
                            UserConfig.Instance.SaveUserConfig();
                        }
                    } 
                    if (Data.ButtonExist == true)
                    {
                        // Only the ids decide the layout. An id whose count is 0 still selects
                        // Function2 but is skipped when slots are filled below, so the row may
                        // show fewer icons than ids.
                        if (Data.ShowItem1 == 0 && Data.ShowItem2 == 0 && Data.ShowItem3 == 0 && Data.ShowItem4 == 0)
                        {
                            uiBehaviour.m_Function1.SetVisible(true);
                            uiBehaviour.m_Function2.SetVisible(false);
                            uiBehaviour.m_Function3.SetVisible(false);
                            uiBehaviour.m_Label_Content1.SetText(Data.Content);
                            uiBehaviour.m_Label_Tittle1.SetText(Data.Headline);
                            uiBehaviour.m_Label_Button1.SetText(Data.ButtonText);
                        }
                        else
                        {
                            uiBehaviour.m_Function1.SetVisible(false);
                            uiBehaviour.m_Function2.SetVisible(true);
                            uiBehaviour.m_Function3.SetVisible(false);
                            uiBehaviour.m_Label_Content2.SetText(Data.Content);
                            uiBehaviour.m_Label_Tittle2.SetText(Data.Headline);
                            uiBehaviour.m_Label_Button2.SetText(Data.ButtonText);

                            // IconExist controls the award row only within Function2; Function1
                            // and Function3 never touch m_Group_Award.
                            if (Data.IconExist == true)
                            {

                                uiBehaviour.m_Group_Award.SetVisible(true);
                                // Every slot is deactivated first so that icons from a previously
                                // selected entry never remain visible.
                                for (int i = 0; i < uiBehaviour.m_Group_Award.Count; i++)
                                {
                                    IXUIListItem listItem = uiBehaviour.m_Group_Award.GetItemByIndex(i);
                                    if (listItem != null && listItem.gameObject != null)
                                    {
                                        listItem.gameObject.SetActive(false);
                                    }
                                }
                                // index is the next free slot, so rewards are packed to the left.
                                // Example: ShowItem1 = 0 and ShowItem2 set with Num2 = 5 → item 2
                                // goes into slot 0 showing 5. index advances whenever the slot
                                // exists, even if the item lookup fails or the item has no icon
                                // file; that slot then stays hidden and leaves a gap.
                                int index = 0;
                                if (Data.ShowItem1 != 0 && Data.Num1 != 0)
                                {
                                    IXUIListItem listItem = uiBehaviour.m_Group_Award.GetItemByIndex(index);
                                    if (listItem != null && listItem.gameObject != null)
                                    {
                                        IXUIPicture icon = listItem.GetUIObject("Text_Icon") as IXUIPicture;
                                        IXUILabel num = listItem.GetUIObject("Label_0Num") as IXUILabel;
                                        Item data = ItemManager.Instance.GetItem(Data.ShowItem1);
                                        if (data != null)
                                        {
                                            if (string.IsNullOrEmpty(data.Base.IconFile) != true)
                                            {
                                                listItem.gameObject.SetActive(true);
                                                icon.SetTexture(data.Base.IconFile);                          
                                                num.SetText(Data.Num1.ToString());
                                                listItem.SetQuality(data.Base.Quality);
                                                // The Item is stored on the slot so that
                                                // OnClickAwardList can hand it to the tip manager.
                                                listItem.Data = data;
                                            }
                                        }
                                        index++;
                                    }
                                    
                                }
                                // The second reward uses the same steps and goes into whatever
                                // slot index now points to.
                                if (Data.ShowItem2 != 0 && Data.Num2 != 0)
                                {
                                    IXUIListItem listItem = uiBehaviour.m_Group_Award.GetItemByIndex(index);
                                    if (listItem != null && listItem.gameObject != null)
                                    {
                                        IXUIPicture icon = listItem.GetUIObject("Text_Icon") as IXUIPicture;
                                        IXUILabel num = listItem.GetUIObject("Label_0Num") as IXUILabel;
                                        Item data = ItemManager.Instance.GetItem(Data.ShowItem2);
                                        if (data != null)
                                        {
                                            if (string.IsNullOrEmpty(data.Base.IconFile) != true)
                                            {
                                                listItem.gameObject.SetActive(true);
                                                icon.SetTexture(data.Base.IconFile);
                                                num.SetText(Data.Num2.ToString());
                                                listItem.SetQuality(data.Base.Quality);
                                                listItem.Data = data;
                                            }
                                        }
                                        index++;
                                    }

                                }
                                if (Data.ShowItem3 != 0 && Data.Num3 != 0)
                                {
                                    IXUIListItem listItem = uiBehaviour.m_Group_Award.GetItemByIndex(index);
                                    if (listItem != null && listItem.gameObject != null)
                                    {
                                        IXUIPicture icon = listItem.GetUIObject("Text_Icon") as IXUIPicture;
                                        IXUILabel num = listItem.GetUIObject("Label_0Num") as IXUILabel;
                                        Item data = ItemManager.Instance.GetItem(Data.ShowItem3);
                                        if (data != null)
                                        {
                                            if (string.IsNullOrEmpty(data.Base.IconFile) != true)
                                            {
                                                listItem.gameObject.SetActive(true);
                                                icon.SetTexture(data.Base.IconFile);
                                                num.SetText(Data.Num3.ToString());
                                                listItem.SetQuality(data.Base.Quality);
                                                listItem.Data = data;
                                            }
                                        }
                                        index++;
                                    }

                                }
                                if (Data.ShowItem4 != 0 && Data.Num4 != 0)
                                {
                                    IXUIListItem listItem = uiBehaviour.m_Group_Award.GetItemByIndex(index);
                                    if (listItem != null && listItem.gameObject != null)
                                    {
                                        IXUIPicture icon = listItem.GetUIObject("Text_Icon") as IXUIPicture;
                                        IXUILabel num = listItem.GetUIObject("Label_0Num") as IXUILabel;
                                        Item data = ItemManager.Instance.GetItem(Data.ShowItem4);
                                        if (data != null)
                                        {
                                            if (string.IsNullOrEmpty(data.Base.IconFile) != true)
                                            {
                                                listItem.gameObject.SetActive(true);
                                                icon.SetTexture(data.Base.IconFile);
                                                num.SetText(Data.Num4.ToString());
                                                listItem.SetQuality(data.Base.Quality);
                                                listItem.Data = data;
                                            }
                                        }
                                        index++;
                                    }

                                }
                            }
                            else
                            {
                                // Without IconExist the award row is hidden entirely, whatever the
                                // ShowItem ids are.
                                uiBehaviour.m_Group_Award.SetVisible(false);
                            }
                        }                     
                    }
                    else
                    {
                        // With no button the layout is text only; ButtonText and the reward fields
                        // are ignored.
                        uiBehaviour.m_Function1.SetVisible(false);
                        uiBehaviour.m_Function2.SetVisible(false);
                        uiBehaviour.m_Function3.SetVisible(true);
                        uiBehaviour.m_Label_Content3.SetText(Data.Content);
                        uiBehaviour.m_Label_Tittle3.SetText(Data.Headline);
                    }                
                }
            }           
            return true;
        }

        /// <summary>
        /// A click on an award slot sets DataType to 1 and passes the slot, whose Data holds the
        /// Item stored in OnListSel, to the tip manager, which shows the tip without buttons.
        /// </summary>
        private bool OnClickAwardList(IXUIListItem uiListItem)
        {
            uiListItem.DataType = 1;
            Game.Common.Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(uiListItem);
            return true;
        }

        /// <summary>
        /// Clears the list and the ID cache, hides the dialog, then asks DlgJoyStick3 to refresh
        /// its info-center state; by then the read flags saved during selection are already in
        /// UserConfig.
        /// </summary>
        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            m_LabelID.Clear();
            uiBehaviour.m_List_CheckPage.Clear();
            SetVisible(false);
            DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshInfoCenter();
            return true;
        }

        /// <summary>
        /// Finds the selected list item's record and opens the screen that matches its Type. A
        /// missing selection, item or record does nothing, and Types without a branch show the
        /// localized not-open message. Always returns true, including when an early system check
        /// stops the action.
        /// </summary>
        private bool OnButtonGoClick(IXUIButton uiButton)
        {
            int index = uiBehaviour.m_List_CheckPage.GetSelectedIndex();
            if (index == -1)
            {
                return true;
            }

            IXUIListItem listItem = uiBehaviour.m_List_CheckPage.GetItemByIndex(index);
            if (listItem == null)
            {
                return true;
            }

            DataInformationcenter Data = listItem.Data as DataInformationcenter;
            if (Data == null)
            {
                return true;
            }

            // Despite the split else/if indentation further down, all branches form one else-if
            // chain, so exactly one target runs per click.
            if (Data.Type == (int)InformationType.Charge)
            {
                 DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowCharge();
            }
            else if (Data.Type == (int)InformationType.CreditShop)
            {
                 DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowShop1();
            }
            else if (Data.Type == (int)InformationType.PKPointShop)
            {
                 DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowShop2();
            }
            else if (Data.Type == (int)InformationType.VIP)
            {
                 DlgBase<DlgVip, DlgVipBehaviour>.singleton.ShowVipFromInformationCenter();
            }
            else if (Data.Type == (int)InformationType.LoginAward)
            {
                 DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward((int)AwardType.Login);
            }
            else if (Data.Type == (int)InformationType.DayOnlineAward)
            {
                 DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward((int)AwardType.DayOnline);
            }
            else if (Data.Type == (int)InformationType.LevelcupAward)
            {
                 DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward((int)AwardType.Levelup);
            }
            else if (Data.Type == (int)InformationType.FestivalAward)
            {
                 DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward((int)AwardType.Festival);
            }
            else
                if (Data.Type == (int)InformationType.EvalAward)
                {
                    DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward((int)AwardType.Comment);
                }
            else if (Data.Type == (int)InformationType.ShareAward)
            {
                DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward((int)AwardType.Share);
            }
            else
                    if (Data.Type == (int)InformationType.SetShopping)
                    {
                        DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.ShowInfo(ExchangeType.Pet); 
                    }
            else if (Data.Type == (int)InformationType.EquipmentShopping)
            {
                DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.ShowInfo(ExchangeType.Equip); 
            }
            else if (Data.Type == (int)InformationType.PKPointTrade)
            {
                DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.ShowInfo(ExchangeType.PKPoint); 
            }
            else if (Data.Type == (int)InformationType.MyPet)
            {
                DlgBase<DlgPetMainUi, DlgPetMainUiBehaviour>.singleton.ShowMyPet();
            }
            else if (Data.Type == (int)InformationType.NewEquipIntensify)
            {
                DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowIntensify);
            }
            else if (Data.Type == (int)InformationType.NewDevilManBasic)
            {
                // Both the player's devil unlock and the open page are required; if either is
                // missing, the not-open message is shown instead.
                if (!PlayerRole.Instance.DevilUnLock || !Game.Logic.PageOpen.Instance.IsPageOpened(Game.Logic.PageName.DevilIntensify))
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("SystemOpeing_Common_NotOpen"));
                }
                else
                {
                    DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowDevilIntensify);
                }
            }
            else if (Data.Type == (int)InformationType.NewCorpseDemon)
            {
                if (!PlayerRole.Instance.DevilUnLock || !Game.Logic.PageOpen.Instance.IsPageOpened(Game.Logic.PageName.CorpseDemon))
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("SystemOpeing_Common_NotOpen"));
                }
                else
                {
                    DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowCorpseDemon);
                }
            }
            else if (Data.Type == (int)InformationType.Guild)
            {
                // TrySystemOpenWithTip gates this branch by system id; when it returns false
                // nothing else happens here.
                if (Game.Logic.SystemOpening.Instance.TrySystemOpenWithTip(10))
                {
                    if (Game.Logic.RoleGuild.Instance.HasGuild())
                    {
                        // gi is the guild info RoleGuild holds at this moment, apart from the
                        // request sent just before. Apply records are requested only when the
                        // member's post has CanApproval equal to 1.
                        Game.Logic.RoleGuild.Instance.SendReqForMyGuildInfo();
                        client.protocol.PlayerGuildInfo gi = Game.Logic.RoleGuild.Instance.PlayerGuildInfo;
                        if (gi != null)
                        {
                            byte bPost = gi.m_btPost;
                            DataGuildauthority dga = DataGuildauthorityManager.Instance.GetDataByPostID(bPost);
                            if (dga != null && dga.CanApproval == 1)
                            {
                                Game.Logic.RoleGuild.Instance.SendReqForGuildApplyRecord();
                            }
                        }
                    }
                    else
                    {
                        // Without a guild, the recommended guild list is requested starting from
                        // index 0.
                        Game.Logic.RoleGuild.Instance.nGuildListIdx = 0;
                        Game.Logic.RoleGuild.Instance.AskForRecommendGuildList();
                    }
                }
            }
            else if (Data.Type == (int)InformationType.ActivityCenter)
            {
                Game.Logic.Activity.Instance.OpenActivity(Game.Logic.ActivityType.Default);
            }
            else if (Data.Type == (int)InformationType.WorldBoss)
            {
                Game.Logic.WorldBossManager.Instance.SendMsgReqBossStatus();
            }
            else if (Data.Type == (int)InformationType.LimitTimeShop)
            {
                 DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowTimeShop();
            }
            else if (Data.Type == (int)InformationType.Lottery)
            {
                // Returns early when the system is not open, so the lottery screen is never opened
                // in that case.
                if (!Game.Logic.SystemOpening.Instance.TrySystemOpenWithTip(15)) return true;
                DlgBase<DlgLotteryMain, DlgLotteryMainBehaviour>.singleton.OnLotteryClick(null);
            }
            else if (Data.Type == (int)InformationType.Skill)
            {
                if (!Game.Logic.SystemOpening.Instance.TrySystemOpenWithTip(3)) return true;
                DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.SetVisible(true);
            }
            else if (Data.Type == (int)InformationType.TimeArena)
            {
                Game.Logic.OfflineArena.Instance.OpenArena();
            }
            else if (Data.Type == (int)InformationType.ArenaPK)
            {
                DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton.ShowOnlineArena();
            }
            else
            {
                // Any Type value not matched above ends up here.
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("SystemOpeing_Common_NotOpen"));
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the left list from DataList in table order. It clears the items and IDs, then
        /// adds one item per record whose parsed start/end window contains m_LocalCurrentTime,
        /// labelled with Tittle and carrying the record as Data. The parsing and skipping rules
        /// match HasNewSprite; an empty or fully expired table yields an empty list.
        /// </summary>
        private void RefreshValidInformationCenter()
        {
            m_LabelID.Clear();
            uiBehaviour.m_List_CheckPage.Clear();
            string[] StringSplitStart;
            string[] StringSplitData1;
            string[] StringSplitData2;
            DateTime StartTime;
            string[] StringSplitEnd;
            string[] StringSplitData3;
            string[] StringSplitData4;
            DateTime EndTime;
            IXUIListItem Item = null;
            for (int i = 0; i < DataInformationcenterManager.Instance.DataList.Count; i++)
            {
                DataInformationcenter DataCenter = DataInformationcenterManager.Instance.DataList[i];
                if (DataCenter != null)
                {
                    StringSplitStart = DataCenter.StartTime.Split('_');
                    if (StringSplitStart.Length == 2)
                    {
                        StringSplitData1 = StringSplitStart[0].Split('-');
                        if (StringSplitData1.Length == 3)
                        {
                            StringSplitData2 = StringSplitStart[1].Split(':');
                            if (StringSplitData2.Length == 3)
                            {
                                StartTime = new DateTime(Convert.ToInt32(StringSplitData1[0]), Convert.ToInt32(StringSplitData1[1]), Convert.ToInt32(StringSplitData1[2]), Convert.ToInt32(StringSplitData2[0]), Convert.ToInt32(StringSplitData2[1]), Convert.ToInt32(StringSplitData2[2]), DateTimeKind.Utc);

                                StringSplitEnd = DataCenter.EndTime.Split('_');
                                if (StringSplitEnd.Length == 2)
                                {
                                    StringSplitData3 = StringSplitEnd[0].Split('-');
                                    if (StringSplitData3.Length == 3)
                                    {
                                        StringSplitData4 = StringSplitEnd[1].Split(':');
                                        if (StringSplitData4.Length == 3)
                                        {
                                            EndTime = new DateTime(Convert.ToInt32(StringSplitData3[0]), Convert.ToInt32(StringSplitData3[1]), Convert.ToInt32(StringSplitData3[2]), Convert.ToInt32(StringSplitData4[0]), Convert.ToInt32(StringSplitData4[1]), Convert.ToInt32(StringSplitData4[2]), DateTimeKind.Utc);
                                            if (m_LocalCurrentTime >= StartTime && m_LocalCurrentTime <= EndTime)
                                            {
                                                Item = null;

                                                // m_LabelID and the list grow together, so each ID's
                                                // position matches its item's index.
                                                m_LabelID.Add(DataCenter.ID);
                                                Item = uiBehaviour.m_List_CheckPage.AddListItem();
                                                Item.SetText("Label", DataCenter.Tittle);
                                                Item.Data = DataCenter;           
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
