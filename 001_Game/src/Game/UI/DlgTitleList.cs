/*
 * Lists every title by class in collapsible blocks, marks those the player has earned, and shows a
 * clicked title's attributes, picture, condition and fight power. Rows are built from
 * RoleTitle.Instance.TitleDict, and the earned check uses RoleTitle.Instance.TitleSet. Every
 * click, on a header or a title, first toggles state or fills the detail pane and then calls
 * Refresh. The scroll panel's clip range and position are captured before that so AdjustSelf can
 * restore them when inner lists reposition.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game.Common;
using Game.Logic;
using DataMgr;
using GameClient;
using client.protocol;
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgTitleList : DlgBase<DlgTitleList, DlgTitleListBehaviour>
    {
        /// <summary>
        /// Reset only clears the expanded classes, so the next showing starts with every class
        /// collapsed.
        /// </summary>
        public override void ReleaseForRestart()
        {
            Reset();
        }

        public override string fileName
        {
            get
            {
                return "DlgTitleList.UI";
            }
        }

        /// <summary>
        /// Class IDs whose blocks are expanded; other classes show only their header row.
        /// </summary>
        private HashSet<int> m_SelectClassTypeSet = new HashSet<int>();

        public override void Init()
        {
        }

        public override void Reset()
        {    
            m_SelectClassTypeSet.Clear();
        }

        protected override void OnShow()
        {
            Reset();
            m_ClipArea = uiBehaviour.m_Group_CheckPage.GetPanelClipRange();
            m_PrevPos = uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition;
            ClearTitleInfo();
            Refresh();
        }

        public override void RegisterEvent()
        {
            // Registers on the outer list of class blocks; each inner list registers its own click
            // and reposition handlers during RefreshImplement.
            uiBehaviour.m_List_CheckPage.RegisterListOnClickEventHandler(OnTitleClick);
        }

        /// <summary>
        /// Called when a header is toggled, so details of a title in a class that just collapsed do
        /// not linger.
        /// </summary>
        private void ClearTitleInfo()
        {
            uiBehaviour.m_Label_Attribute.SetText("");
            uiBehaviour.m_Texture_TitlePicture.Clear();
            uiBehaviour.m_Label_Power.SetText("");
            uiBehaviour.m_Label_Name.SetText("");
            uiBehaviour.m_Label_Tip.SetText("");
            uiBehaviour.m_Label_Attribute.SetText("");
            uiBehaviour.m_Label_Power.SetText("");
        }

        /// <summary>
        /// Row 0 of an inner list is a class header carrying the boxed class ID and toggles that
        /// class. Other rows carry a DataTitle, fill the details and clear the selection of every
        /// other class's list. Both paths rebuild the list afterwards.
        /// </summary>
        public bool OnTitleClick(IXUIListItem iXUIListItem)
        {
            if(null != iXUIListItem && null != iXUIListItem.Data)
            {
                if(iXUIListItem.Index == 0)
                {
                    int classId = System.Convert.ToInt32(iXUIListItem.Data);
                    if(m_SelectClassTypeSet.Contains(classId))
                    {
                        m_SelectClassTypeSet.Remove(classId);
                    }
                    else
                    {
                        m_SelectClassTypeSet.Add(classId);
                    }

                    ClearTitleInfo();
                }
                else
                {
                    DataTitle dataInfo = iXUIListItem.Data as DataTitle;
                    SetTitleInfo(dataInfo);

                    var listOwner = iXUIListItem.parent as IXUIList;
                    for (int idx = 0; idx < uiBehaviour.m_List_CheckPage.Count; ++idx)
                    {
                        IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(idx);
                        if (item.Lists[0] != null && item.Lists[0] != listOwner)
                        {
                            item.Lists[0].SetSelectedIndex(-1);
                        }
                    }
                }

                m_ClipArea = uiBehaviour.m_Group_CheckPage.GetPanelClipRange();
                m_PrevPos = uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition;
                Refresh();
            }
            return true;
        }

        /// <summary>
        /// GetAttrStr builds the attribute text and writes through ref the value shown as fight
        /// power, with shidx starting at 0 before the call. An empty picture name clears the
        /// texture instead of loading one.
        /// </summary>
        public void SetTitleInfo(DataTitle dataTitle)
        {
             int shidx = 0;
            String attrStr = RoleTitle.Instance.GetAttrStr(dataTitle, ref shidx);
            uiBehaviour.m_Label_Attribute.SetText( attrStr);
            if (String.IsNullOrEmpty(dataTitle.TitlePic))
            {
                uiBehaviour.m_Texture_TitlePicture.Clear();
                
            }
            else
            {
                uiBehaviour.m_Texture_TitlePicture.SetTexture(dataTitle.TitlePic);
            }
           
            uiBehaviour.m_Label_Name.SetText(dataTitle.TitleName);
            uiBehaviour.m_Label_Tip.SetText(dataTitle.Condition);
            uiBehaviour.m_Label_Power.SetText(string.Format(LocalString.Instance.Get("Title_FightPower") , shidx));
        }

        /// <summary>
        /// Returns the existing row for an index in range; any other index, including a negative
        /// one, appends a new row.
        /// </summary>
        public IXUIListItem GetTitleListItem(IXUIList list, int idx)
        {
            if(idx < list.Count && idx >=0)
            {
                return list.GetItemByIndex(idx);
            }

            IXUIListItem item = list.AddListItem();
            return item;
        }

        /// <summary>
        /// Returns row 0 of the first block's inner list, creating the block or row if absent, or
        /// null when the first block has no inner list.
        /// </summary>
        private IXUIListItem GetFirstItem()
        {
            IXUIListItem item = GetTitleListItem(uiBehaviour.m_List_CheckPage, 0);
            if(null != item && item.Lists.Count>0)
            {
                item = GetTitleListItem(item.Lists[0], 0);
                return item;
            }
            return null;
        }

        /// <summary>
        /// Unlike the owned view, every class in TitleDict gets a block, in the dictionary's
        /// iteration order, whether or not the player owns any of its titles.
        /// </summary>
        protected override void RefreshImplement()
        {
            HashSet<int> setChallenged = RoleTitle.Instance.TitleSet;
            Dictionary<int, List<DataTitle>> dataDict = RoleTitle.Instance.TitleDict;
            int index = 0;
            PtcG2CRes_TitleList myTitleList = RoleTitle.Instance.MyTitleList;
            foreach (KeyValuePair<int, List<DataTitle>> kvPair in dataDict)
            {
                int classId = kvPair.Key;
                IXUIListItem listItem = GetTitleListItem(uiBehaviour.m_List_CheckPage, index);
                if (null != listItem)
                {
                    IXUIList list = listItem.Lists[0];
                    if (null != list)
                    {
                        list.RegisterListOnClickEventHandler(OnTitleClick);
                        list.RegisterListOnRepositionEventHandler(AdjustSelf);
                        IXUIListItem classItem = list.GetItemByIndex(0);
                        classItem.Labels[0].SetText(kvPair.Value[0].ClassName);
                        classItem.Data = classId;
                    }

                    int subIndex = 1;
                    if (m_SelectClassTypeSet.Contains(classId))
                    {
                        foreach (DataTitle dataInfo in kvPair.Value)
                        {
                            IXUIListItem item = GetTitleListItem(list, subIndex);
                            if (null != item)
                            {
                                item.Labels[0].SetText(dataInfo.TitleName);
                                // The earned marker shows only once the player's title list has
                                // been received and the ID is in TitleSet; it is set both ways
                                // because rows are reused.
                                if (null != myTitleList && setChallenged.Contains(dataInfo.ID))
                                {
                                    item.Sprites[0].SetVisible(true);
                                }
                                else
                                {
                                    item.Sprites[0].SetVisible(false);
                                }
                            }

                            ++subIndex;
                            item.Data = dataInfo;
                        }
                    }
                    
                    //删除不需要的Item
                    for (int idx = list.Count - 1; idx >= subIndex; --idx)
                    {
                        // Trims rows from the end down to subIndex, which is 1 plus the titles
                        // shown, so a collapsed class keeps just its header.
                        IXUIListItem item = list.GetItemByIndex(idx);
                        list.DelListItem(item);
                    }

                    if (index > 0)
                    {
                        // Places this block below the previous one, offset by the previous block's
                        // row count times its row height.
                        IXUIListItem preItem = uiBehaviour.m_List_CheckPage.GetItemByIndex(index - 1);
                        IXUIList preList = preItem.Lists[0];

                        listItem.gameObject.transform.localPosition = preItem.gameObject.transform.localPosition - new Vector3(0.0f, preList.CellSize.y * preList.Count, 0.0f);
                    }

                    ++index;
                }
            }
            
            // Blocks left over from a refresh with more classes are emptied and hidden, not
            // deleted. Example: 5 blocks before and 3 classes now hides blocks 3 and 4.
            for(int i = index; i <  uiBehaviour.m_List_CheckPage.Count; ++i)
            {
                IXUIListItem itemTmp = GetTitleListItem(uiBehaviour.m_List_CheckPage, i);
                itemTmp.Clear();
                itemTmp.SetVisible(false);
            }

            // Only the clip range is recaptured here; AdjustSelf restores the position saved
            // before Refresh.
            m_ClipArea = uiBehaviour.m_Group_CheckPage.GetPanelClipRange();
        }

        private Vector4 m_ClipArea = Vector4.zero;
        private Vector3 m_PrevPos = Vector3.zero;
        private void AdjustSelf()
        {
            uiBehaviour.m_Group_CheckPage.SetPanelClipRange(m_ClipArea.x, m_ClipArea.y, m_ClipArea.z, m_ClipArea.w);
            uiBehaviour.m_Group_CheckPage.gameObject.transform.localPosition = m_PrevPos;
        }
    }
}
