/*
 * Drives two dialogs for the treasure-hunt activity and the prayer request. ShowDlg stores a
 * server gate-list message and opens the hunt dialog. OnShow then fills in the tries label, the
 * next opening window taken from the first configured gate, and one list row per dungeon group
 * from the DataDevilgateManager table. A row's two survey buttons pick the group's first or second
 * stage, store it as the selected gate and fill the reward panel. The team and enter buttons act
 * only on that stored selection, so a stage must be surveyed first. The confirmation box shows the
 * bound-currency shortfall and passes the prayer request on to DlgPrayformoney.
 */
using System;
using System.Collections.Generic;
using Game.Common;
using Game.UI.UICommon;
using Game.UI;
using Game.Data;
using Game.Logic;

using client.protocol;

namespace Game.UI
{
    /// <summary>
    /// Singleton dialog whose state is the last gate-list message, the selected stage and the last
    /// enter-click time; nothing in this class clears them, so a stage surveyed before the dialog
    /// was hidden is still used by the team and enter buttons after it is reopened.
    /// </summary>
    public class DlgRelicSeekTreasure : DlgBase<DlgRelicSeekTreasure, DlgRelicSeekTreasureBehaviour>
    {
        public override string fileName
        {
            get { return "DlgRelicSeekTreasure.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed award slots; it gets four, one for each of a
            // gate's three currencies and one for its item.
            for (int i = uiBehaviour.m_List_AwardItem.Count; i < 4; i++) uiBehaviour.m_List_AwardItem.AddListItem();
        }

        public override void Reset()
        {
           
        }

        /// <summary>
        /// The per-row survey buttons are not wired here; ShowList registers them each time it
        /// builds the rows.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_State.RegisterClickEventHandler(OnClickButtonState);
            uiBehaviour.m_List_AwardItem.RegisterListOnClickEventHandler(OnClickAwardList);
            uiBehaviour.m_Button_Close2.RegisterClickEventHandler(OnClickButtonClose2);
            uiBehaviour.m_Button_GoTo.RegisterClickEventHandler(OnClickButtonGoTo);

            uiBehaviour.m_Button_Team.RegisterClickEventHandler(OnClickButtonTeam);
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Hides only the reward panel; the list and the selected stage stay as they are, so team
        /// and enter still act on the last surveyed stage.
        /// </summary>
        public bool OnClickButtonClose2(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_AwardGo.gameObject.SetActive(false);
            return true;
        }

        public bool OnClickButtonState(IXUIButton iXUIButton)
        {
            // Borrows the world-boss state dialog as a generic title-and-text popup to show this
            // activity's rules.
            DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("RelicTreasure_RuleTitle"), LocalString.Instance.Get("RelicTreasure_RuleContent"));
            return true;
        }

        /// <summary>
        /// If ShowDlg has not run, m_GateListMsg is null: the tries label keeps its old text and
        /// GetDevilGateByID returns null for every row, so rows show only picture and name, with no
        /// level text or buttons.
        /// </summary>
        protected override void OnShow()
        {
            if (m_GateListMsg != null)
            {
                uiBehaviour.m_Label_Challenge.SetText(string.Format(LocalString.Instance.Get("LocalName_Count_Info"), m_GateListMsg.m_btNum.ToString()));
            }

            if (DataDevilgateManager.Instance.DataList.Count > 0)
            {
                // The opening time shown comes only from the first table entry, through
                // GetActivityTime.
                uiBehaviour.m_Label_Time.SetText(GetActivityTime(DataDevilgateManager.Instance.DataList[0]));
            }

            uiBehaviour.m_Group_Content.SetVisible(true);
            // The reward panel always starts hidden, so the player has to survey a stage again
            // after reopening.
            uiBehaviour.m_Group_AwardGo.gameObject.SetActive(false);
            ShowList();
            // Sets the team button caption for the current team membership.
            NotifyTeamChanged();
        }

        public override void SetVisible(bool bv)
        {
            // The content group is hidden first, but only when the dialog is really showing and
            // its behaviour is prepared, so uiBehaviour is never touched before it has loaded.
            if (IsVisible() && Prepared && !bv)
            {
                uiBehaviour.m_Group_Content.SetVisible(false);
            }

            base.SetVisible(bv);
        }

        /// <summary>
        /// Rebuilds the row list from scratch: one row per dungeon group, showing the boss picture
        /// and dungeon name, plus level text and survey buttons when the server message knows the
        /// gate.
        /// </summary>
        public void ShowList()
        {
            uiBehaviour.m_Group_Content.Clear();
            for (int index = 0; index < DataDevilgateManager.Instance.DataList.Count; ++index)
            {
                DataDevilgate data = DataDevilgateManager.Instance.DataList[index];

                // Rows are added only while BelongID strictly rises: for BelongIDs 1,2,3,1,2 the
                // loop stops at the fourth entry and shows three rows. So the first stage of every
                // group must lead the table in ascending order, with later stages after it.
                if (index > 0 && data.BelongID <= DataDevilgateManager.Instance.DataList[index-1].BelongID)
                {
                    break;
                }

                IXUIListItem itemData = uiBehaviour.m_Group_Content.AddListItem();
                itemData.Data = data;
                // DataType carries the group id, so the survey handlers can get from the clicked
                // button to its parent row and then to the group's stages.
                itemData.DataType = data.BelongID;

                itemData.SetIconTexture(data.BossPicture);

                DataEctype ectypeData = DataEctypeManager.Instance.GetDataByEctypeID(data.EctypeID);
                if (ectypeData != null)
                {
                    itemData.SetText("Label_Toponymy", ectypeData.Name);
                }
                
                // Level text and buttons appear only when the server list holds this gate id;
                // otherwise the row shows only picture and name.
                DevilGate gateData = GetDevilGateByID(data.GateID);
                if(gateData != null)
                {
                    string strDuLv = data.LevelLimit.ToString();
                    // Brown when the player's level meets LevelLimit, red otherwise; this only
                    // colours the text and does not enable or disable the buttons.
                    if (PlayerRole.Instance.Level >= data.LevelLimit)
                    {
                        strDuLv = Function.GetColoredString(strDuLv, "7a5632");
                    }
                    else
                    {
                        strDuLv = Function.GetColoredString(strDuLv, "bc2434");
                    }
                    itemData.SetText("Label_Level", strDuLv);
                    itemData.SetText("Label_Level1", LocalString.Instance.Get("String_OpenLevel"));

                    List<DataDevilgate> relicGate = DataDevilgateManager.Instance.GetDataListByBelongID(itemData.DataType);
                    IXUIButton ctrlButton = itemData.GetUIObject("Button_Survey") as IXUIButton;
                    if (ctrlButton != null)
                    {
                        ctrlButton.SetCaption(LocalString.Instance.Get("RelicTreasure_ButtonSurvey"));
                        // Whether the button is enabled depends only on the server flag
                        // m_dwCanPlay being nonzero.
                        ctrlButton.SetEnable(gateData.m_dwCanPlay != 0);
                        
                        ctrlButton.RegisterClickEventHandler(OnClickButtonSurvey);
                        ctrlButton.gameObject.SetActive(true);
                    }

                    ctrlButton = itemData.GetUIObject("Button_Survey2") as IXUIButton;
                    if (ctrlButton != null)
                    {
                        ctrlButton.SetCaption(LocalString.Instance.Get("RelicTreasure_ButtonSurvey2"));
                        ctrlButton.SetEnable(gateData.m_dwCanPlay != 0);
                        ctrlButton.RegisterClickEventHandler(OnClickButtonSurvey2);
                        // The second-stage button is shown only when the group has more than one
                        // stage, because OnClickButtonSurvey2 reads index 1 of the group list.
                        ctrlButton.gameObject.SetActive(relicGate.Count > 1);

                    }
                }
            }
        }

        /// <summary>
        /// Takes the group from the parent row's DataType and selects its first stage. Reward slots
        /// are then filled in a fixed order (money, diamond, exp, then the ClearItem entries), the
        /// unused slots are hidden and the panel is shown.
        /// </summary>
        public bool OnClickButtonSurvey(IXUIButton iXUIButton)
        {
            IXUIListItem listItem = iXUIButton.parent as IXUIListItem;
            if (listItem != null)
            {
                List<DataDevilgate> relicGate = DataDevilgateManager.Instance.GetDataListByBelongID(listItem.DataType);
                DataDevilgate dataGate = relicGate[0];
                m_SelectedDevilgate = dataGate;
                DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(dataGate.EctypeID);
                if (dataEctype != null)
                {
                    uiBehaviour.m_Label_AwardG.SetText(dataEctype.Name);
                }
                

                int iIndex = 0;
                IXUIListItem itemData;
                Item item;

                // Each nonzero currency takes the next free slot. For example, ClearMoney 500,
                // ClearGold 0, ClearExp 2000 puts money in slot 0 and exp in slot 1, and item
                // rewards start at slot 2.
                if (dataGate.ClearMoney != 0)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                    if (itemData != null)
                    {
                        itemData.gameObject.SetActive(true);
                    }
                    
                    item = ItemManager.Instance.GetItem(Define.MoneyItemID);
                    if (item != null)
                    {
                        itemData.SetIconTexture(item.Base.IconFile);
                        itemData.SetQuality(item.Base.Quality);
                        itemData.Data = item;
                        itemData.DataType = 1;
                        itemData.SetText("Label_0Num", Function.GetNumKString(dataGate.ClearMoney));
                    }

                    iIndex++;
                }

                if (dataGate.ClearGold != 0)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                    if (itemData != null)
                    {
                        itemData.gameObject.SetActive(true);
                    }
                    item = ItemManager.Instance.GetItem(Define.DiamondItemID);
                    if (item != null)
                    {
                        itemData.SetIconTexture(item.Base.IconFile);
                        itemData.SetQuality(item.Base.Quality);
                        itemData.Data = item;
                        itemData.DataType = 1;
                        itemData.SetText("Label_0Num", Function.GetNumKString(dataGate.ClearGold));
                    }

                    iIndex++;
                }

                if (dataGate.ClearExp != 0)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                    if (itemData != null)
                    {
                        itemData.gameObject.SetActive(true);
                    }
                    item = ItemManager.Instance.GetItem(Define.ExpItemID);
                    if (item != null)
                    {
                        itemData.SetIconTexture(item.Base.IconFile);
                        itemData.SetQuality(item.Base.Quality);
                        itemData.Data = item;
                        itemData.DataType = 1;
                        itemData.SetText("Label_0Num", Function.GetNumKString(dataGate.ClearExp));
                    }

                    iIndex++;
                }

                // ClearItem is read as "id=count" pairs separated by ';'. For "1001=2;1002=5" two
                // slots get item 1001 with "2" and item 1002 with "5", the count shown as raw
                // text. Entries that do not split into exactly two parts are skipped, and a
                // non-numeric id makes Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(dataGate.ClearItem))
                {
                    string strItem = dataGate.ClearItem;
                    string[] strItemArr = strItem.Split(';');
                    string[] itemArr;

                    foreach(string strTemp in strItemArr)
                    {
                        itemArr = strTemp.Split('=');
                        if (itemArr.Length == 2)
                        {
                            item = ItemManager.Instance.GetItem(Convert.ToInt32(itemArr[0]));
                            // Unknown item ids, and entries left over once every slot is used, are
                            // dropped without taking a slot.
                            if (item != null && iIndex < uiBehaviour.m_List_AwardItem.Count)
                            {
                                itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                                if (itemData != null)
                                {
                                    itemData.gameObject.SetActive(true);
                                }

                                itemData.SetIconTexture(item.Base.IconFile);
                                itemData.SetQuality(item.Base.Quality);
                                itemData.SetText("Label_0Num", itemArr[1]);
                                itemData.Data = item;
                                itemData.DataType = 1;

                                iIndex++;
                            }
                        }
                    }
                }

                // Slots past the last one filled are hidden, so rewards from a previously surveyed
                // stage do not linger.
                for (int iTemp = iIndex; iTemp < uiBehaviour.m_List_AwardItem.Count; iTemp++)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iTemp);
                    itemData.gameObject.SetActive(false);
                }
                uiBehaviour.m_Group_AwardGo.gameObject.SetActive(true);
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps as OnClickButtonSurvey, but selects and lists the group's second
        /// stage; it is reachable only when ShowList made the button visible for a group of two or
        /// more stages.
        /// </summary>
        public bool OnClickButtonSurvey2(IXUIButton iXUIButton)
        {
            IXUIListItem listItem = iXUIButton.parent as IXUIListItem;
            if (listItem != null)
            {
                List<DataDevilgate> relicGate = DataDevilgateManager.Instance.GetDataListByBelongID(listItem.DataType);
                DataDevilgate dataGate = relicGate[1];
                m_SelectedDevilgate = dataGate;

                DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(dataGate.EctypeID);
                if (dataEctype != null)
                {
                    uiBehaviour.m_Label_AwardG.SetText(dataEctype.Name);
                }

                int iIndex = 0;
                IXUIListItem itemData;
                Item item;

                if (dataGate.ClearMoney != 0)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                    itemData.gameObject.SetActive(true);

                    item = ItemManager.Instance.GetItem(Define.MoneyItemID);
                    if (item != null)
                    {
                        itemData.SetIconTexture(item.Base.IconFile);
                        itemData.SetQuality(item.Base.Quality);
                        itemData.Data = item;
                        itemData.DataType = 1;
                        itemData.SetText("Label_0Num", Function.GetNumKString(dataGate.ClearMoney));
                    }

                    iIndex++;
                }

                if (dataGate.ClearGold != 0)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                    itemData.gameObject.SetActive(true);

                    item = ItemManager.Instance.GetItem(Define.DiamondItemID);
                    if (item != null)
                    {
                        itemData.SetIconTexture(item.Base.IconFile);
                        itemData.SetQuality(item.Base.Quality);
                        itemData.Data = item;
                        itemData.DataType = 1;
                        itemData.SetText("Label_0Num", Function.GetNumKString(dataGate.ClearGold));
                    }

                    iIndex++;
                }

                if (dataGate.ClearExp != 0)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                    itemData.gameObject.SetActive(true);

                    item = ItemManager.Instance.GetItem(Define.ExpItemID);
                    if (item != null)
                    {
                        itemData.SetIconTexture(item.Base.IconFile);
                        itemData.SetQuality(item.Base.Quality);
                        itemData.Data = item;
                        itemData.DataType = 1;
                        itemData.SetText("Label_0Num", Function.GetNumKString(dataGate.ClearExp));
                    }

                    iIndex++;
                }

                if (!string.IsNullOrEmpty(dataGate.ClearItem))
                {
                    string strItem = dataGate.ClearItem;
                    string[] strItemArr = strItem.Split(';');
                    string[] itemArr;

                    foreach (string strTemp in strItemArr)
                    {
                        itemArr = strTemp.Split('=');
                        if (itemArr.Length == 2)
                        {
                            item = ItemManager.Instance.GetItem(Convert.ToInt32(itemArr[0]));
                            if (item != null && iIndex < uiBehaviour.m_List_AwardItem.Count)
                            {
                                itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iIndex);
                                itemData.gameObject.SetActive(true);

                                itemData.SetIconTexture(item.Base.IconFile);
                                itemData.SetQuality(item.Base.Quality);
                                itemData.SetText("Label_0Num", itemArr[1]);
                                itemData.Data = item;
                                itemData.DataType = 1;

                                iIndex++;
                            }
                        }
                    }
                }

                for (int iTemp = iIndex; iTemp < uiBehaviour.m_List_AwardItem.Count; iTemp++)
                {
                    itemData = uiBehaviour.m_List_AwardItem.GetItemByIndex(iTemp);
                    itemData.gameObject.SetActive(false);
                }
                uiBehaviour.m_Group_AwardGo.gameObject.SetActive(true);
                
            }

            return true;
        }

        public bool OnClickAwardList(IXUIListItem listItem)
        {
            // Shows the tooltip for the item that the survey handlers stored in the clicked slot's
            // Data.
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        /// <summary>
        /// Public so it can be called when team membership changes; it does nothing while the
        /// dialog is hidden or not yet prepared.
        /// </summary>
        public void NotifyTeamChanged()
        {
            if (IsVisible() && Prepared)  // 已经打开
            {
                if (Team.Instnace.InTeam)
                {
                    uiBehaviour.m_Button_Team.SetCaption(LocalString.Instance.Get("Activity_Button_ViewTeam"));
                }
                else
                {
                    uiBehaviour.m_Button_Team.SetCaption(LocalString.Instance.Get("Activity_Button_FastTeam"));
                }
            }
        }

        /// <summary>
        /// Does nothing until a stage has been surveyed. A player already in a team is sent from
        /// the party dialog to the party-info dialog. Otherwise a world-team refresh is requested
        /// for the stage's Chapter, SelectUIID and Mode. The stage's record is kept in the public
        /// m_DataEctype field either way.
        /// </summary>
        public bool OnClickButtonTeam(IXUIButton iXUIButton)
        {
            if (m_SelectedDevilgate == null)
            {
                return true;
            }

            DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(m_SelectedDevilgate.EctypeID);
            m_DataEctype = dataEctype;
            if (Team.Instnace.InTeam)
            {
                DlgBase<DlgParty, DlgPartyBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgPartyInfo, DlgPartyInfoBehaviour>.singleton.SetVisible(true);
            }
            else
            {
                // When the selected stage has no ectype record, a player who is not in a team gets
                // no response.
                if (dataEctype != null)
                {
                    DlgBase<DlgParty, DlgPartyBehaviour>.singleton.m_InEctypeShortCut = false;

                    Team.Instnace.ReFreshWorldTeam(dataEctype.Chapter, dataEctype.SelectUIID, dataEctype.Mode );
                }
            }

            return true;
        }

        /// <summary>
        /// A team member who is not the leader gets a message and nothing else. A click within 0.5
        /// seconds of the last accepted one is ignored. Otherwise the selected stage's ectype is
        /// set and an enter request is sent.
        /// </summary>
        public bool OnClickButtonGoTo(IXUIButton iXUIButton)
        {
            if (Team.Instnace.InTeam && !Team.Instnace.IsRoleLeader)
            {
               DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("RelicTreasure_NotTeamLeader_CantEnter"));
                return true;
            }

            if (UnityEngine.Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }

            // The timestamp is updated only once the leader check has passed, so rejected
            // non-leader clicks do not start the 0.5 second window.
            m_fLastClickTime = UnityEngine.Time.time;

            if (m_SelectedDevilgate != null)
            {
                // The ectype id is set before the record lookup, so it stays set even when the
                // lookup fails and no request is sent.
                Ectype.Instance.SetEctypeID(m_SelectedDevilgate.EctypeID);
                DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(m_SelectedDevilgate.EctypeID);
                if (dataEctype == null)
                {
                    return true;
                }

                // Both paths clear m_bSingleEctype and send the same request, so a player who is
                // not in a full team also enters in non-single mode.
                if (Team.Instnace.Full)
                {
                    Ectype.Instance.m_bSingleEctype = false;
                    PtcC2GReq_EnterEctype sendmsg = new PtcC2GReq_EnterEctype();
                    // The id is narrowed to ushort, so ectype ids must fit in 0..65535.
                    sendmsg.m_wEctypeID = (ushort)m_SelectedDevilgate.EctypeID;
                    Client.Instance.Network.Send(sendmsg);
                }
                else
                {
                    Ectype.Instance.m_bSingleEctype = false;
                    PtcC2GReq_EnterEctype sendmsg = new PtcC2GReq_EnterEctype();
                    sendmsg.m_wEctypeID = (ushort)m_SelectedDevilgate.EctypeID;
                    Client.Instance.Network.Send(sendmsg);
                }
            }

            return true;
        }

        /// <summary>
        /// Linear search of the stored server gate list; returns null when no message has arrived
        /// or when no gate matches.
        /// </summary>
        public DevilGate GetDevilGateByID(int gateID)
        {
            if (m_GateListMsg == null)
            {
                return null;
            }

            foreach (DevilGate data in m_GateListMsg.m_oVecDevilGate)
            {
                if (data.m_dwGateID == gateID)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Works in minutes of the day from server time. StartTime holds "HH:MM" entries separated
        /// by ';' and OverTime is a duration in minutes. Entries are scanned in the order listed
        /// and the first window that contains now (both ends included) or starts later is returned.
        /// For "12:00;20:00" with 30: at 12:10 the result is "12:00-12:30", at 13:00 "20:00-20:30".
        /// </summary>
        public string GetActivityTime(DataDevilgate dataDevilgate)
        {
            DateTime dateTime = Game.Logic.Synchronization.Instance.GetServerTime();
            int nowTime = dateTime.Hour * 60 + dateTime.Minute;

            int iDuration = dataDevilgate.OverTime;
            string str = dataDevilgate.StartTime;
            string[] strs = str.Split(';');
            for (int i = 0; i < strs.Length; i++ )
            {
                string strTemp = strs[i];
                string[] strsTemp = strTemp.Split(':');
                if (strsTemp.Length >= 2)
                {
                    int iHour = Convert.ToInt32(strsTemp[0]);
                    int iMin = Convert.ToInt32(strsTemp[1]);
                    int iStartTime = iHour * 60 + iMin;
                    int iEndTime = iStartTime + iDuration;

                    if (nowTime >= iStartTime && nowTime <= iEndTime)
                    {
                        return string.Format("{0:00}:{1:00}-{2:00}:{3:00}",
                                                iStartTime / 60, iStartTime % 60,
                                                iEndTime / 60, iEndTime % 60);
                    }
                    else
                    {
                        if (iStartTime > nowTime)
                        {
                            return string.Format("{0:00}:{1:00}-{2:00}:{3:00}",
                                                iStartTime / 60, iStartTime % 60,
                                                iEndTime / 60, iEndTime % 60);
                        }
                    }
                    
                }
            }

            // When every window has passed, the first entry is shown as the next opening; at 21:00
            // in the example above this gives "12:00-12:30". This fallback accepts only exactly
            // two parts, where the loop accepted two or more.
            if (strs.Length > 0)
            {
                string strTemp = strs[0];
                string[] strsTemp = strTemp.Split(':');
                if (strsTemp.Length == 2)
                {
                    int iHour = Convert.ToInt32(strsTemp[0]);
                    int iMin = Convert.ToInt32(strsTemp[1]);
                    int iStartTime = iHour * 60 + iMin;
                    int iEndTime = iStartTime + iDuration;

                    return string.Format("{0:00}:{1:00}-{2:00}:{3:00}",
                                                iStartTime / 60, iStartTime % 60,
                                                iEndTime / 60, iEndTime % 60);
                }
            }

            // Empty when StartTime has no usable first entry.
            return string.Empty;
        }

        /// <summary>
        /// The entry point for opening the dialog: the message must be stored before SetVisible,
        /// because OnShow and ShowList read it.
        /// </summary>
        public void ShowDlg(PtcG2CRes_GateList msg)
        {
            m_GateListMsg = msg;
            SetVisible(true);
        }
        /// <summary>
        /// Written by the survey handlers and read by the team and enter buttons; null until the
        /// first survey.
        /// </summary>
        private DataDevilgate m_SelectedDevilgate = null;
        /// <summary>
        /// The server's per-gate state (tries left, m_dwCanPlay), looked up by gate id when rows
        /// are built.
        /// </summary>
        private PtcG2CRes_GateList m_GateListMsg;
        /// <summary>
        /// Record of the stage last used by the team button; assigned even when the lookup returns
        /// null.
        /// </summary>
        public DataEctype m_DataEctype = null;

        /// <summary>
        /// Time.time in seconds of the last accepted enter click, used for the 0.5 second click
        /// filter.
        /// </summary>
        private float m_fLastClickTime = 0.0f;
    }


    /// <summary>
    /// Confirmation box opened before a prayer request; it reads the pending cost from
    /// DlgPrayformoney.
    /// </summary>
    public class DlgPrayformoneyConfirmBox : DlgBase<DlgPrayformoneyConfirmBox, DlgPrayformoneyConfirmBoxBehaviour>
    {
        public override string fileName
        {
            get { return "DlgPrayformoneyConfirmBox.UI"; }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            // In the shared confirm-box layout Button_NoSend is the confirm button and Button_Send the
            // cancel one, as in DlgHolyMain, DlgEquipConfirmBox and DlgDevilPetConfirmBox.
            uiBehaviour.m_Button_NoSend.RegisterClickEventHandler(OnClickButtonOK);
            uiBehaviour.m_Button_Send.RegisterClickEventHandler(OnClickButtonCancel);
        }

        /// <summary>
        /// The labels are written only when the next cost is above the bound gold held, so the
        /// unsigned subtraction stays positive; for example, a cost of 100 with 30 held shows 70.
        /// Otherwise the labels keep their earlier text.
        /// </summary>
        protected override void OnShow()
        {
            if (DlgPrayformoney.singleton.m_PrayGoldInfo != null)
            {
                uint iNextNeedLockGold = DlgPrayformoney.singleton.m_PrayGoldInfo.m_dwNextNeedGold;
                if (iNextNeedLockGold > RoleBag.Instance.LockedGold)
                {
                    uiBehaviour.m_LabelInfo1.SetText(string.Format(LocalString.Instance.Get("Pray_NoEnoughLockGold_Confirm1"), iNextNeedLockGold - RoleBag.Instance.LockedGold));
                    uiBehaviour.m_LabelInfo2.SetText(string.Format(LocalString.Instance.Get("Pray_NoEnoughLockGold_Confirm2"), iNextNeedLockGold - RoleBag.Instance.LockedGold));
                }
            }
        }

        /// <summary>
        /// Sends the prayer request through DlgPrayformoney, then closes this box.
        /// </summary>
        public bool OnClickButtonOK(IXUIButton iXUIButton)
        {
            DlgPrayformoney.singleton.SendMsgReqPrayGold();
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Closes the box without sending anything.
        /// </summary>
        public bool OnClickButtonCancel(IXUIButton iXUIButton)
        {
            this.SetVisible(false);
            return true;
        }
    }
}
