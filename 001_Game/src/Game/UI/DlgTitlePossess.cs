/*
 * Shows the titles the player owns, grouped into collapsible class blocks, and lets the player
 * show or hide the selected one. RefreshImplement rebuilds the owned titles per class and the best
 * title per class from RoleTitle.Instance.MyTitleList, then stacks the blocks one under another.
 * ShowBestAttribute then sums the best titles' attributes and fight power into the side labels. A
 * header click toggles its class in m_SelectClassTypeSet and refreshes; a title click fills the
 * detail pane and stores m_SelectTitleInfo, which OnUseTitle sends to the server. m_ClipArea and
 * m_PrevPos are captured around each refresh so AdjustSelf can put the scroll panel back when an
 * inner list repositions.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Game.Common;
using GameClient;
using client.protocol;
using Game.Logic;
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgTitlePossess : DlgBase<DlgTitlePossess, DlgTitlePossessBehaviour>
    {
        /// <summary>
        /// Title row last clicked; null until a row is picked and reset on show, so OnUseTitle and
        /// RefreshSetTitleButton treat null as no selection.
        /// </summary>
        private TitleNode m_SelectTitleInfo;

        public override string fileName
        {
            get
            {
                return "DlgTitlePossess.UI";
            }
        }

        /// <summary>
        /// Handles clicks from every class's inner list. Row 0 is the class header whose Data is
        /// the boxed class ID, and clicking it opens or shuts that class and rebuilds the list.
        /// Other rows carry a TitleNode: clicking one fills the details with that node's end time,
        /// clears the selection in every other class's list so only one row looks selected, and
        /// remembers the node.
        /// </summary>
        public bool OnTitleClick(IXUIListItem iXUIListItem)
        {
            if (iXUIListItem != null && iXUIListItem.Data != null)
            {
                if (iXUIListItem.Index == 0)
                {
                    int classId = System.Convert.ToInt32(iXUIListItem.Data);
                    if (m_SelectClassTypeSet.Contains(classId))
                    {
                        m_SelectClassTypeSet.Remove(classId);
                    }
                    else
                    {
                        m_SelectClassTypeSet.Add(classId);
                    }

                    // Details are cleared because the expanded set changed; the view position is
                    // captured before Refresh so AdjustSelf can restore it during the rebuild.
                    ClearTitleInfo();
                    m_ClipArea = uiBehaviour.m_Group_CheckPage.GetPanelClipRange();
                    m_PrevPos = uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition;
                    Refresh();
                }
                else
                {
                    TitleNode node = iXUIListItem.Data as TitleNode;
                    // If the ID has no static entry the detail pane is left as it was, but the
                    // node is still stored as the selection below.
                    DataTitle dataInfo = DataTitleManager.Instance.GetDataByID(node.m_btTitleID);
                    if (dataInfo != null)
                    {
                        SetTitleInfo(dataInfo, node.m_dwEndTime);
                    }

                    var listOwner = iXUIListItem.parent as IXUIList;
                    for (int idx = 0; idx < uiBehaviour.m_List_CheckPage.Count; ++idx)
                    {
                        IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(idx);
                        if (item.Lists[0] != null && item.Lists[0] != listOwner)
                        {
                            item.Lists[0].SetSelectedIndex(-1);
                        }
                    }

                    m_SelectTitleInfo = iXUIListItem.Data as TitleNode;
                }
            }
            return true;
        }

        /// <summary>
        /// Reset collapses every class and drops the selection, so each opening starts with closed
        /// blocks and an empty detail pane.
        /// </summary>
        protected override void OnShow()
        {
            Reset();

            m_ClipArea = uiBehaviour.m_Group_CheckPage.GetPanelClipRange();
            m_PrevPos = uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition;

            m_SelectTitleInfo = null;

            Refresh();
        }

        /// <summary>
        /// Class IDs whose blocks are expanded; a class not in the set shows only its header row.
        /// </summary>
        private HashSet<int> m_SelectClassTypeSet = new HashSet<int>();    

        public override void Init()
        {
        }

        public override void Reset()
        {
            m_SelectClassTypeSet.Clear();
            m_SelectTitleInfo = null;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_UseTitle.RegisterClickEventHandler(OnUseTitle);
        }

        /// <summary>
        /// Updates only the use button caption for the current selection, with the same
        /// current-title test as SetTitleInfo; it does nothing before the panel is prepared or
        /// while no title is selected.
        /// </summary>
        public void RefreshSetTitleButton(int id)
        {
            if (Prepared && null != m_SelectTitleInfo)
            {
                uiBehaviour.m_Button_UseTitle.SetVisible(true);

                if(null != RoleTitle.Instance.MyTitleList && m_SelectTitleInfo.m_btTitleID == RoleTitle.Instance.MyTitleList.m_btCurTitleID)
                {
                    uiBehaviour.m_Button_UseTitle.SetCaption(LocalString.Instance.Get("Title_HideTitle"));
                }
                else
                {
                    uiBehaviour.m_Button_UseTitle.SetCaption(LocalString.Instance.Get("Title_ShowTitle"));
                }
            }
        }

        /// <summary>
        /// If the selected title is already the current one, sends a request for title 0 to hide
        /// it; otherwise sends the selected ID. Without a received title list it returns silently,
        /// and without a selection it shows a notice instead.
        /// </summary>
        public bool OnUseTitle(IXUIButton iButton)
        {
            if(null == RoleTitle.Instance.MyTitleList)
            {
                return true;
            }
            if(null != m_SelectTitleInfo)
            {
                if (m_SelectTitleInfo.m_btTitleID == RoleTitle.Instance.MyTitleList.m_btCurTitleID)
                {
                    RoleTitle.Instance.SendReqForSetCurtitle(0);
                }
                else
                {
                    RoleTitle.Instance.SendReqForSetCurtitle(m_SelectTitleInfo.m_btTitleID);
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Title_NoSelectTitleToUse"));
            }

            return true;
        }

        /// <summary>
        /// EndTime is read as seconds since the Unix epoch in UTC and shown as local month, day and
        /// hour; for example 86400 is 1970-01-02 00:00 UTC before local conversion. A TitleTime of
        /// 0 shows the persistent text and ignores EndTime. The caption becomes hide when this
        /// title is current and show otherwise.
        /// </summary>
        public void SetTitleInfo(DataTitle dataTitle, uint EndTime)
        {
            uiBehaviour.m_Label_Time1.SetText(LocalString.Instance.Get("Title_TimeLimit_Title"));
            uiBehaviour.m_Texture_TitlePicture.SetTexture(dataTitle.TitlePic);
            uiBehaviour.m_Label_Name.SetText(dataTitle.TitleName);
            uiBehaviour.m_Label_Tip.SetText(dataTitle.Condition);

            if (dataTitle.TitleTime == 0)
            {
                uiBehaviour.m_Label_Time.SetText(LocalString.Instance.Get("Title_Ttile_Persistent"));
            }
            else
            {
                DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(EndTime).ToLocalTime();
                int month = date.Month;
                int day = date.Day;
                int hour = date.Hour;
                uiBehaviour.m_Label_Time.SetText(String.Format(LocalString.Instance.Get("Title_Valid_Time"), month, day, hour));
            }

            uiBehaviour.m_Button_UseTitle.SetVisible(true);

            if(null != RoleTitle.Instance.MyTitleList && dataTitle.ID == RoleTitle.Instance.MyTitleList.m_btCurTitleID)
            {
                uiBehaviour.m_Button_UseTitle.SetCaption(LocalString.Instance.Get("Title_HideTitle"));
            }
            else
            {
                uiBehaviour.m_Button_UseTitle.SetCaption(LocalString.Instance.Get("Title_ShowTitle"));
            }
        }

        /// <summary>
        /// Also hides the use button, so it only reappears once SetTitleInfo or
        /// RefreshSetTitleButton runs for a selection.
        /// </summary>
        public void ClearTitleInfo()
        {
            uiBehaviour.m_Label_Attribute.SetText("");
            uiBehaviour.m_Texture_TitlePicture.Clear();
          
            uiBehaviour.m_Label_Name.SetText("");
            uiBehaviour.m_Label_Tip.SetText("");
            uiBehaviour.m_Label_Time.SetText("");
            uiBehaviour.m_Label_Time1.SetText("");
            uiBehaviour.m_Button_UseTitle.SetVisible(false);
        }

        private string FightPowerKey = "FightPower";
        /// <summary>
        /// Summed attribute values of each class's best title, keyed by attribute name, plus their
        /// total fight power under FightPowerKey; rebuilt by AddToBestInfo().
        /// </summary>
        private Dictionary<string, long> bestInfo = new Dictionary<string, long>();
        /// <summary>
        /// Owned title nodes grouped by class type, rebuilt on every refresh.
        /// </summary>
        private Dictionary<int, List<TitleNode>> titleDict = new Dictionary<int, List<TitleNode>>();
        /// <summary>
        /// For each class type, the owned title with the highest TitleLevel, stored as (title ID,
        /// level).
        /// </summary>
        private Dictionary<int, KeyValuePair<int ,int>> bestAttrDict = new Dictionary<int, KeyValuePair<int, int>>();
        /// <summary>
        /// Fight power per title ID, filled lazily by GetRoleFightPower; Reset does not clear it,
        /// so each title is computed at most once per dialog instance.
        /// </summary>
        private Dictionary<int, long> m_TitleFightPower = new Dictionary<int, long>();

        /// <summary>
        /// Adds value to the running total for key and starts a new entry when the key is absent;
        /// null, empty or "0" keys are skipped. Example: adding 10 and then 5 under one key leaves
        /// 15.
        /// </summary>
        private void AddSumAttribute(Dictionary<string, long> dict, string key, long value)
        {
            do
            {
                if (String.IsNullOrEmpty(key) || key == "0")
                    break;

                if (dict.ContainsKey(key))
                {
                    dict[key] = value + dict[key];
                }
                else
                {
                    dict[key] = value;
                }

            } while (false);
        }

        /// <summary>
        /// Classes come from RoleTitle.Instance.TitleDict in its iteration order, but only classes
        /// with at least one owned title get a block, so block indices run without gaps over the
        /// owned classes. Each block's inner list has the header at row 0 and, when the class is
        /// expanded, one row per owned title from row 1.
        /// </summary>
        protected override void RefreshImplement()
        {
            ClearTitleInfo();

            PtcG2CRes_TitleList myTitleList = RoleTitle.Instance.MyTitleList;
            titleDict.Clear();
            bestAttrDict.Clear();
            if (null != myTitleList)
            {
                int myTitleCount = 0;
                foreach (TitleNode node in myTitleList.m_oVecRList)
                {
                    DataTitle dataInfo = DataTitleManager.Instance.GetDataByID(node.m_btTitleID);
                    if (null != dataInfo)
                    {
                        List<TitleNode> list = null;
                        if (titleDict.ContainsKey(dataInfo.ClassType))
                        {
                            list = titleDict[dataInfo.ClassType];
                        }
                        else
                        {
                            list = new List<TitleNode>();
                        }

                        list.Add(node);
                        titleDict[dataInfo.ClassType] = list;
                        // A later title replaces the stored best only when its level is strictly
                        // higher, so on a tie the first one met in m_oVecRList stays. Example:
                        // levels 2, 2, 3 keep the third; levels 3, 2, 3 keep the first.
                        bool isBetter = true;
                        if (bestAttrDict.ContainsKey(dataInfo.ClassType))
                        {
                            KeyValuePair<int, int> pair = bestAttrDict[dataInfo.ClassType];
                            if (pair.Value >= dataInfo.TitleLevel)
                            {
                                isBetter = false;
                            }
                           
                        }
                        if (isBetter)
                        {
                            bestAttrDict[dataInfo.ClassType] = new KeyValuePair<int, int>(node.m_btTitleID, dataInfo.TitleLevel);
                        }

                        ++myTitleCount;
                    }
                }
            }

            Dictionary<int, List<DataTitle>> dataDict = RoleTitle.Instance.TitleDict;

            int index = 0;
            foreach (KeyValuePair<int, List<DataTitle>> kvPair in dataDict)
            {
                int classId = kvPair.Key;
                if (!titleDict.ContainsKey(classId))
                    continue;

                IXUIListItem listItem = GetTitleListItem(uiBehaviour.m_List_CheckPage, index);
                if (null != listItem)
                {
                    IXUIList list = listItem.Lists[0];
                    if (null != list)
                    {
                        list.RegisterListOnClickEventHandler(OnTitleClick);
                        list.RegisterListOnRepositionEventHandler(AdjustSelf);
                        IXUIListItem classItem = list.GetItemByIndex(0);
                        // The header takes its name from the first static title of the class, so
                        // each class list in TitleDict needs at least one entry.
                        classItem.Labels[0].SetText(kvPair.Value[0].ClassName);
                        classItem.Data = classId;
                    }
                    
                    int subIndex = 1;
              
                    if (m_SelectClassTypeSet.Contains(classId))
                    {
                        List<TitleNode> titleList = titleDict[classId];
                        foreach (TitleNode titleNode in titleList)
                        {
                            IXUIListItem item = GetTitleListItem(list, subIndex);
                            if (null != item)
                            {
                                DataTitle dataInfo = DataTitleManager.Instance.GetDataByID(titleNode.m_btTitleID);

                                item.Labels[0].SetText(dataInfo.TitleName);

                                // Only the best title of its class shows fight power and the
                                // marker sprite; both are set in either branch because reused rows
                                // may still show them from an earlier refresh.
                                if (bestAttrDict[dataInfo.ClassType].Key == dataInfo.ID)
                                {
                                    long fp = GetRoleFightPower(dataInfo);
                                    item.Labels[1].SetVisible(true);
                                    item.Labels[1].SetText(fp.ToString()); 
                                    item.Sprites[0].SetVisible(true);
                                }
                                else
                                {
                                    item.Labels[1].SetVisible(false);  
                                    item.Sprites[0].SetVisible(false);
                                }
                            }

                            ++subIndex;
                            item.Data = titleNode;
                        }
                    }
                        
                    //删除不需要的Item
                    for (int idx = list.Count - 1; idx >= subIndex; --idx)
                    {
                        // Deletes rows from the end down to subIndex, which after the loop is 1
                        // plus the titles shown, so a collapsed class keeps only its header.
                        IXUIListItem item = list.GetItemByIndex(idx);
                        list.DelListItem(item);
                    }

                    //Pos
                    if (index > 0)
                    {
                        // Stacks this block under the previous one: its y is the previous block's
                        // y minus that block's row height times its row count. Example: a previous
                        // block at y 0 with 3 rows of height 40 puts this one at y -120. The first
                        // block keeps its own position.
                        IXUIListItem preItem = uiBehaviour.m_List_CheckPage.GetItemByIndex(index - 1);
                        IXUIList preList = preItem.Lists[0];

                        listItem.gameObject.transform.localPosition = preItem.gameObject.transform.localPosition - new Vector3(0.0f, preList.CellSize.y * preList.Count, 0.0f);
                    }

                    ++index;
                }
            }

            for (int idx = uiBehaviour.m_List_CheckPage.Count - 1; idx >= index; --idx)
            {
                IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(idx);
                uiBehaviour.m_List_CheckPage.DelListItem(item);
            }

            // Totals are computed only once bestAttrDict is complete; the clip range and position
            // are recaptured so later repositions restore the rebuilt layout.
            ShowBestAttribute();
            m_ClipArea = uiBehaviour.m_Group_CheckPage.GetPanelClipRange();
            m_PrevPos = uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition;
        }

        /// <summary>
        /// Saved scroll panel clip range and local position. AdjustSelf, registered as every inner
        /// list's reposition handler, writes them back so a list repositioning does not move the
        /// view.
        /// </summary>
        private Vector4 m_ClipArea = Vector4.zero;
        private Vector3 m_PrevPos = Vector3.zero;
        private void AdjustSelf()
        {
            uiBehaviour.m_Group_CheckPage.SetPanelClipRange(m_ClipArea.x, m_ClipArea.y, m_ClipArea.z, m_ClipArea.w);
            uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition = m_PrevPos;
        }

        /// <summary>
        /// Returns the fight power of one title's attributes alone: the calculator singleton is
        /// reset, fed the five attribute slots through RoleTitle, and then read. The result is
        /// cached by title ID, so the calculator runs only on the first request for each title.
        /// </summary>
        public long GetRoleFightPower(DataTitle dataInfo)
        {
            long fightPower = 0;
            if(!m_TitleFightPower.ContainsKey(dataInfo.ID))
            {
                FightPowerCalculator.Instance.Reset();
                RoleTitle.Instance.AddAttrValueToCalculate(dataInfo.Attr1, dataInfo.AttrValue1);
                RoleTitle.Instance.AddAttrValueToCalculate(dataInfo.Attr2, dataInfo.AttrValue2);
                RoleTitle.Instance.AddAttrValueToCalculate(dataInfo.Attr3, dataInfo.AttrValue3);
                RoleTitle.Instance.AddAttrValueToCalculate(dataInfo.Attr4, dataInfo.AttrValue4);
                RoleTitle.Instance.AddAttrValueToCalculate(dataInfo.Attr5, dataInfo.AttrValue5);

                fightPower = FightPowerCalculator.Instance.GetFightPower();
                m_TitleFightPower[dataInfo.ID] = fightPower;
            }
            else
            {
                fightPower = m_TitleFightPower[dataInfo.ID];
            }
          
            return fightPower;
        }

        /// <summary>
        /// Adds one title's five attribute values and its fight power into bestInfo. Fight power
        /// goes under the separate FightPowerKey entry, which lets ShowBestAttribute leave it out
        /// of the attribute text and show it as the total.
        /// </summary>
        public void AddToBestInfo(DataTitle dataInfo)
        {
            AddSumAttribute(bestInfo, dataInfo.Attr1, dataInfo.AttrValue1);
            AddSumAttribute(bestInfo, dataInfo.Attr2, dataInfo.AttrValue2);
            AddSumAttribute(bestInfo, dataInfo.Attr3, dataInfo.AttrValue3);
            AddSumAttribute(bestInfo, dataInfo.Attr4, dataInfo.AttrValue4);
            AddSumAttribute(bestInfo, dataInfo.Attr5, dataInfo.AttrValue5);
            
            long fightPower = GetRoleFightPower(dataInfo);
            AddSumAttribute(bestInfo, FightPowerKey, (int)fightPower);
        }

        /// <summary>
        /// Rebuilds bestInfo from scratch from the best title of every class, so the totals count
        /// one title per class. Example: an attribute worth 10 on one class's best title and 5 on
        /// another's shows as 15.
        /// </summary>
        public void AddToBestInfo()
        {
            bestInfo.Clear();
            foreach (KeyValuePair<int, KeyValuePair<int, int>> kvPair in bestAttrDict)
            {
                DataTitle dataInfo = DataTitleManager.Instance.GetDataByID(kvPair.Value.Key);
                AddToBestInfo(dataInfo);
            }
        }

        /// <summary>
        /// Writes the summed attributes two per line: isFirst flips after each entry, so the first
        /// of a pair is followed by a space and the second by a newline. Example: attributes A, B,
        /// C give "A B\nC ". The power label is set only when some best title exists; otherwise it
        /// keeps its previous text.
        /// </summary>
        public void ShowBestAttribute()
        {
            AddToBestInfo();

            bool isFirst = false;
            string attrStr = "";  
            foreach (KeyValuePair<string, long> kvPair in bestInfo)
            {
                if (kvPair.Key == FightPowerKey)
                    continue;

                attrStr += Function.GetAttrString(kvPair.Key, (int)kvPair.Value);
                if (!isFirst)
                {
                    attrStr += " ";
                }
                else
                {
                    attrStr += "\n";
                }
                isFirst = !isFirst;
            }
            uiBehaviour.m_Label_Attribute.SetText(attrStr);
            if (bestInfo.ContainsKey(FightPowerKey))
            {
                string powerStr = string.Format(LocalString.Instance.Get("Tilte_TotalFightPower"), bestInfo[FightPowerKey]);
                uiBehaviour.m_Label_Power.SetText(powerStr);
            }
        }

        /// <summary>
        /// Reuses the row at idx when it exists and otherwise appends one, so rows persist across
        /// refreshes and callers must delete or hide the rows they no longer need.
        /// </summary>
        public IXUIListItem GetTitleListItem(IXUIList list, int idx)
        {
            if (idx < list.Count)
            {
                return list.GetItemByIndex(idx);
            }

            return list.AddListItem();
        }
    }
}
