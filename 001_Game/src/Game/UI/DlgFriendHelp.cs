/*
 * Builds and runs the friend-finding dialog. OnShow fills a scrolling list with pending friend
 * requests plus profession entries built from the level-range table, and fills a fixed set of pick
 * slots with the team service's best recommendations. Clicking a list row copies it into the first
 * free slot and marks the row as picked; a slot's delete button undoes that and frees the slot.
 * Rows and slots are linked only by the Id and UId stored on each list item and by the slot's
 * DataType, where ORIGINAL means free and COMMON means filled. The OK button sends one friend
 * request per filled slot and hides the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Game.UI.UICommon;
using Localization;
using Gameplay;
using App.Tiles;
using App.Configuration;
using Dispatch;
using Flags;
using f;

namespace Game.UI
{
    /// <summary>
    /// Singleton dialog whose widgets are all reached through GetBehaviour(), which hands back the
    /// DlgFriendHelpBehaviour whose fields are bound in its Init.
    /// </summary>
    public class DlgFriendHelp : DlgBase<DlgFriendHelp, DlgFriendHelpBehaviour>
    {
        private const int LIST_ITEM_COUNT = 5;              //好友请求列表最大个数
        private const int LARGE_LIST_ITEM_COUNT = 20;       //开拓者列表最大个数
        private const int BEST_RECOMMEND_COUNT = 3;         //最强推荐个数
        private const int FRIEND_RECOMMEND_COUNT = 3;       //同开图推荐最大个数

        public override string fileName
        {
            get { return StringTable.CachedString2455(); }
        }

        //排序
        int Compare(PlayerRecord obj1, PlayerRecord obj2)
        {
            // Sort comparer for the request list: null records sort ahead of everything, otherwise
            // the higher m_odwCombat comes first.
            if (obj1 == obj2)
            {
                return 0;
            }
            else if (obj1 == null)
            {
                return -1;
            }
            else if (obj2 == null)
            {
                return 1;
            }

            // The arguments are swapped to get descending order; e.g. combats 500 and 800 give
            // 800.CompareTo(500) > 0, so the 800 record is placed first.
            return obj2.m_odwCombat.CompareTo(obj1.m_odwCombat);
        }

        /// <summary>
        /// Runs each time the dialog is shown and rebuilds both lists. The friend list is cleared
        /// and refilled, while the ready slots are fixed items that are overwritten one by one
        /// below.
        /// </summary>
        protected override void OnShow()
        {
            // 好友请求
            GetBehaviour().m_List_Friend.Clear();
            // 请求列表
            var items = PlayerRecordCache.singleton.FriendRequestList;
            // 去除已经是好友的
            for (var i = 0; i < items.Count; i++)
            {
                // Drops requests from players who are already friends or blacklisted. After
                // RemoveAt the next record shifts into index i, so i is stepped back to check that
                // index again; without it, the second of two adjacent matches would survive. Null
                // entries are left in place.
                if (items[i] != null && (TeamService.singleton.BBlacklist(items[i].m_odwUId) || TeamService.singleton.BFriend(items[i].m_odwUId)))
                {
                    items.RemoveAt(i);
                    i--;
                }
            }
            // Sorts strongest first, with nulls ahead, so the trimming below keeps the highest
            // combat values.
            items.Sort(Compare);
            List<PlayerRecord> readyItem = null;
            // Keeps at most LARGE_LIST_ITEM_COUNT - BEST_RECOMMEND_COUNT = 17 requests; e.g. 25
            // sorted requests are cut to the first 17, while 10 are all kept. GetRange returns a
            // new list; in the other branch readyItem refers to the same list object as items.
            if (items.Count > LARGE_LIST_ITEM_COUNT - BEST_RECOMMEND_COUNT)
            {
                readyItem = items.GetRange(0, LARGE_LIST_ITEM_COUNT - BEST_RECOMMEND_COUNT);
            }
            else
            {
                readyItem = items;
            }

            //开拓者推荐
            for (int j = 0; j < LevelRangeTable.singleton.GetCategories().Count; j++)
            {
                // Scans every level-range row and stops at the first null row. A row qualifies
                // when the local player's level lies in its inclusive [min, max] range and its
                // vocation is not blacklisted; e.g. level 25 matches a 20–29 row but not a 30–39
                // row.
                LevelRange tableLine = LevelRangeTable.singleton.GetCategories()[j];
                if (tableLine == null)
                    break;

                // 用户等级在此范围内
                if (GameContext.GetInstance().Level >= tableLine.GetMinLevel() && GameContext.GetInstance().Level <= tableLine.GetMaxLevel())
                {
                    // 您不是黑名单和好友
                    if (TeamService.singleton.BBlacklistVocation((byte)tableLine.GetVocation()) == false)
                    {
                        // Builds an entry for that vocation rather than for a real player. UId 0
                        // marks it as such for the icon choice, for the Id/UId pair and for the
                        // request type later, and its level is the local player's own.
                        PlayerRecord friendInfo = new PlayerRecord();
                        friendInfo.m_oby8Vocation = (byte)tableLine.GetVocation();
                        friendInfo.m_oby8HeadId = (byte)tableLine.GetPicIndex();
                        friendInfo.m_osLevel = GameContext.GetInstance().Level;
                        friendInfo.m_ostrName = tableLine.GetVocationName();
                        friendInfo.m_odwUId = 0;
                        // Combat is IsHighlighted() times the row's score, truncated to uint; e.g.
                        // 2 × 150.6 = 301.2 is shown as 301.
                        friendInfo.m_odwCombat = (uint)(GameContext.GetInstance().IsHighlighted() * tableLine.GetScore());

                        readyItem.Add(friendInfo);
                    }
                }

            }

            IXUIListItem item;
            IXUILabel label;
            
            // Adds one list row per entry, stopping at the first null entry or when AddListItem
            // yields nothing; entries after that point are not shown.
            for (int i = 0; i < readyItem.Count; i++)
            {
                PlayerRecord friendInfo = readyItem[i];
                if (friendInfo == null)
                    break;

                item = GetBehaviour().m_List_Friend.AddListItem();
                if (item == null)
                    break;

                item.SetText(StringTable.CachedString2158(), friendInfo.m_osLevel.ToString());   //等级
                item.SetText(StringTable.CachedString2159(), friendInfo.m_ostrName);              //名字
                item.SetText(StringTable.CachedString2238(), friendInfo.m_odwCombat.ToString()); //战力
                item.SetText(StringTable.CachedString2253(), AttributeFormatter.GetVocationName(friendInfo.m_oby8Vocation));//职业

                // Real players (non-zero UId) get a head icon indexed by vocation and head id;
                // vocation entries get the plain profession icon for their vocation.
                if (friendInfo.m_odwUId != 0)
                {
                    item.SetIconTexture(AttributeFormatter.m_s_HeadIcon[friendInfo.m_oby8Vocation, friendInfo.m_oby8HeadId]);
                }
                else
                {
                    item.SetIconTexture(AttributeFormatter.m_s_ProfessionIcon[friendInfo.m_oby8Vocation]);
                }
            
                // Id holds the player UId (0 for vocation entries) and UId holds the vocation.
                // ClickFriendItem copies this pair into a slot, ClickDelBtn matches it to find the
                // row again, and AddReadyItem turns it into a request.
                item.Id = (int)friendInfo.m_odwUId; //存储数据，方便添加好友
                item.UId = friendInfo.m_oby8Vocation;
                item.Data = friendInfo;

                // A visible label marks a row that is already in a slot, so every row starts with
                // the label hidden, that is, selectable.
                label = item.GetUIObject(StringTable.CachedString2456()) as IXUILabel;
                if (label != null)
                {
                    label.SetVisible(false);
                }
            }

            // 显示单人最强队伍推荐
            var ls = TeamService.singleton.BestRecommends;
            // Resets every fixed slot. If the slot, its group, label or picture is missing, OnShow
            // returns at once and leaves that slot and all later ones as they were.
            for (int i = 0; i < GetBehaviour().m_List_Ready.Count; i++)
            {
                IXUIListItem item2 = GetBehaviour().m_List_Ready.GetItemByIndex(i);
                if (item2 == null)
                {
                    return;
                }

                IXUIGroup group = item2.GetUIObject(StringTable.CachedString2457()) as IXUIGroup;
                if (group == null)
                {
                    return;
                }
            
                // Hides the pick animation so that it only plays when ClickFriendItem fills the
                // slot.
                GameObject ani = group.gameObject.transform.FindChild(StringTable.CachedString2458()).gameObject;
                if (ani != null)
                {
                    ani.SetActive(false);
                }

                IXUIButton button = item2.GetUIObject(StringTable.CachedString2459()) as IXUIButton;
                if (button != null)
                {
                    // The delete button is hidden here and shown again only for slots the player
                    // fills, so recommended slots cannot be cleared.
                    button.SetVisible(false);
                }

                label = item2.GetUIObject(StringTable.CachedString2456()) as IXUILabel;
                if (label == null)
                {
                    return;
                }

                IXUIPicture pic = item2.GetUIObject(StringTable.CachedString2245()) as IXUIPicture;
                if (pic == null)
                {
                    return;
                }

                // Id and UId are zeroed in both branches. A recommended slot is therefore marked
                // COMMON (not free), yet AddReadyItem sends nothing for it.
                item2.Id = 0;
                item2.UId = 0;
                // Slot i shows BestRecommends[i] when one is present; with 2 recommendations and 3
                // slots, slot 2 becomes an empty placeholder marked ORIGINAL that ClickFriendItem
                // can fill.
                if (i >= ls.Count || ls[i] == null)
                {
                    label.SetVisible(false);
                    pic.Clear();
                    item2.SetText(StringTable.CachedString2158(), StringTable.ResourceString8());
                    item2.SetText(StringTable.CachedString2159(), StringTable.ResourceString8());
                    item2.SetText(StringTable.CachedString2238(), StringTable.ResourceString8());

                    item2.DataType = (int)ListDataType.ORIGINAL;
                }
                else
                {
                    label.SetVisible(true);
                    FriendEntry people = ls[i];

                    item2.SetText(StringTable.CachedString2158(), people.m_osLevel.ToString());   //等级
                    item2.SetText(StringTable.CachedString2159(), people.m_ostrName);              //名字
                    // A recommend id above 3 is treated as a real player with a custom head; 3 or
                    // below is treated as a vocation number and shown with the profession icon.
                    if (people.m_odwRecommendId > 3)
                    {
                        item2.SetIconTexture(AttributeFormatter.m_s_HeadIcon[people.m_oby8Vocation, people.m_oby8HeadId]);
                    }
                    else
                    {
                        item2.SetIconTexture(AttributeFormatter.m_s_ProfessionIcon[people.m_oby8Vocation]);
                    }

                    uint score = 0;
                    if (people.m_odwRecommendId > 3)                    //玩家是自定义头像
                    {
                        // A player's combat comes from the cached recommendation record; if the
                        // record is not found, the score stays 0.
                        PlayerRecord recommend = PlayerRecordCache.singleton.FindRecommendById(people.m_odwRecommendId);
                        if (recommend != null)
                        {
                            score = recommend.m_odwCombat;
                        }
                    }
                    else                                             //为策划录入的开拓者
                    {
                        // For a vocation entry the score comes from the first level-range row of
                        // that vocation whose inclusive range holds the entry's level. It is
                        // scaled the same way as in the profession list above, and no match leaves
                        // it at 0.
                        List<LevelRange> ll = LevelRangeTable.singleton.GetCategoryByVocation((int)people.m_odwRecommendId);
                        for (int j = 0; j < ll.Count; j++)
                        {
                            LevelRange line = ll[j];
                            if (line != null && line.GetMinLevel() <= people.m_osLevel && line.GetMaxLevel() >= people.m_osLevel)
                            {
                                score = (uint)(GameContext.GetInstance().IsHighlighted() * line.GetScore());
                                break;
                            }
                        }
                    }

                    item2.SetText(StringTable.CachedString2238(), score.ToString());       //战力
                    item2.DataType = (int)ListDataType.COMMON;
                }
            }
            
        }

        public override void RegisterEvent()
        {
            // Wires the dialog buttons and the list click; the delete buttons are registered per
            // slot because each slot carries its own.
            GetBehaviour().m_Button_Ok.RegisterClickEventHandler(AddReadyItem);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(CloseBtnClick);
            GetBehaviour().m_List_Friend.RegisterListOnClickEventHandler(ClickFriendItem);   //添加点击列表时的回调
            GetBehaviour().m_Button_Instruction.RegisterClickEventHandler(OpenInstructionDialog);

            for (int i = 0; i < GetBehaviour().m_List_Ready.Count; i++)
            {
                IXUIListItem item = GetBehaviour().m_List_Ready.GetItemByIndex(i);
                if (item == null)
                {
                    continue;
                }

                IXUIButton btn = item.GetUIObject(StringTable.CachedString2459()) as IXUIButton;
                if (btn != null)
                {
                    btn.RegisterClickEventHandler(ClickDelBtn);
                }
            }
        }

        /// <summary>
        /// 点击列表中的一个item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool ClickFriendItem(IXUIListItem item)
        {
            // Always returns true. Null items, items without a PlayerRecord and rows already
            // picked are ignored. Otherwise the record goes into the first slot marked ORIGINAL;
            // if no slot is free, nothing changes and the row stays unpicked.
            if (item == null)
            {
                return true;
            }

            PlayerRecord friendInfo = item.Data as PlayerRecord;
            if (friendInfo == null)
            {
                return true;
            }

            IXUILabel mixedLabel = item.GetUIObject(StringTable.CachedString2456()) as IXUILabel;
            // A missing label also blocks picking, since the picked state could not be recorded on
            // the row.
            if (mixedLabel == null || mixedLabel.IsVisible())
            {
                return true;
            }
            // 找到可以塞入的item并加入
            for (int i = 0; i < GetBehaviour().m_List_Ready.Count; i++)
            {
                // A null slot ends the search at once, so free slots after it are not reached.
                IXUIListItem readyItem = GetBehaviour().m_List_Ready.GetItemByIndex(i);
                if (readyItem == null)
                {
                    return true;
                }

                if (readyItem.DataType == (int)ListDataType.ORIGINAL)
                {
                    // Marking the slot COMMON first keeps a later click from choosing it again.
                    readyItem.DataType = (int)ListDataType.COMMON; //转换状态
                    //显示魔改后的数据
                    readyItem.SetText(StringTable.CachedString2158(), friendInfo.m_osLevel.ToString());
                    readyItem.SetText(StringTable.CachedString2159(), friendInfo.m_ostrName);
                    readyItem.SetText(StringTable.CachedString2238(), friendInfo.m_odwCombat.ToString());
                    if (friendInfo.m_odwUId != 0)                    //玩家是自定义头像
                    {
                        readyItem.SetIconTexture(AttributeFormatter.m_s_HeadIcon[friendInfo.m_oby8Vocation, friendInfo.m_oby8HeadId]);
                    }
                    else                                             //为开拓者
                    {
                        readyItem.SetIconTexture(AttributeFormatter.m_s_ProfessionIcon[friendInfo.m_oby8Vocation]);
                    }

                    IXUIButton deleteBtn = readyItem.GetUIObject(StringTable.CachedString2459()) as IXUIButton;
                    if(deleteBtn != null)
                    {
                        deleteBtn.SetVisible(true);
                    }

                    // Copies the row's Id/UId pair, which ClickDelBtn uses to find the row and
                    // AddReadyItem uses to send the request.
                    readyItem.Id = item.Id; //存储数据
                    readyItem.UId = item.UId;

                    IXUIGroup group = readyItem.GetUIObject(StringTable.CachedString2457()) as IXUIGroup;
                    if (group != null)
                    {
                        GameObject ani = group.gameObject.transform.FindChild(StringTable.CachedString2458()).gameObject;
                        if (ani != null)
                        {
                            if (ani.active == false)
                            {
                                ani.SetActive(true);
                            }
                            if (ani.animation != null)
                            {
                                ani.animation.Play();
                            }

                            // Stopping before Play restarts each particle system from its start,
                            // even if it is still running from an earlier pick.
                            ParticleSystem[] ps = ani.GetComponentsInChildren<ParticleSystem>();
                            foreach (ParticleSystem p in ps)
                            {
                                if (p != null)
                                {
                                    p.Stop();
                                    p.Play();
                                }
                            }
                        }
                    }

                    // Marks the source row as picked so the same row cannot fill a second slot.
                    mixedLabel.SetVisible(true);
                    // Only the first free slot is filled.
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 删除添加列表中的item
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        bool ClickDelBtn(IXUIButton btn)
        {
            // Clears a filled slot, but only when the button's parent is a list item. Every friend
            // row whose Id and UId both match the slot is unmarked, so rows sharing a pair, such
            // as two entries of one vocation, are freed together.
            if (btn == null)
            {
                return true;
            }

            IXUIListItem curItem = btn.parent as IXUIListItem;
            if (curItem == null)
            {
                return true;
            }

            IXUIButton button = curItem.GetUIObject(StringTable.CachedString2459()) as IXUIButton;
            if (button != null)
            {
                button.SetVisible(false);
            }

            for (int i = 0; i < GetBehaviour().m_List_Friend.Count; i++)
            {
                IXUIListItem item = GetBehaviour().m_List_Friend.GetItemByIndex(i);
                if (item != null && item.Id == curItem.Id && item.UId == curItem.UId)
                {
                    IXUILabel mixedLabel = item.GetUIObject(StringTable.CachedString2456()) as IXUILabel;
                    if (mixedLabel != null && mixedLabel.IsVisible())
                    {
                        mixedLabel.SetVisible(false);
                    }
                }
            }

            // Resetting Id, UId and DataType returns the slot to the free state that
            // ClickFriendItem looks for and that AddReadyItem skips.
            curItem.Clear(); //清空显示
            curItem.Id = 0; //清空数据
            curItem.UId = 0;
            curItem.DataType = (int)ListDataType.ORIGINAL; //显示推荐
            return true;
        }

        /// <summary>
        /// 家添加好友请求
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        bool AddReadyItem(IXUIButton btn)
        {
            // Sends one request per slot whose Id or UId is non-zero, then hides the dialog. Empty
            // and recommended slots have both values at zero and are skipped.
            for (int i = 0; i < GetBehaviour().m_List_Ready.Count; i++)
            {
                IXUIListItem item = GetBehaviour().m_List_Ready.GetItemByIndex(i);
                if (item != null)
                {
                    if (item.Id != 0 || item.UId != 0)
                    {
                        // Type 0 sends the player UId held in Id. A slot with Id 0 holds a
                        // vocation entry, so type 1 sends the vocation from UId instead; e.g. Id
                        // 0, UId 2 gives AddFriendRequest(1, 2), and Id 10523, UId 2 gives
                        // AddFriendRequest(0, 10523).
                        byte type = 0;
                        uint id = (uint)item.Id;
                        //玩家为自定义头像，为开拓者
                        if (item.Id == 0)
                        {
                            type = 1;  
                            id = item.UId;
                        }
                        PlayerRecordCache.singleton.AddFriendRequest(type, id);
                    }
                }
            }
            // The dialog hides whether any request was sent or none.
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// 关闭好友请求窗口
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        bool CloseBtnClick(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// 打开说明界面
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        bool OpenInstructionDialog(IXUIButton btn)
        {
            // Shows the help page on top without hiding this dialog.
            DlgFriendHelpInstruction.singleton.SetVisible(true);
            return true;
        }
    }
}
