/*
 * Pages a player's relationship lists three entries at a time and sends a clicked entry to another
 * screen, depending on how the dialog was opened. The four checkboxes choose which list is shown.
 * OnRefresh maps the ticked box to a Permission value in mListType, fetches that list from
 * PlayerRecordCache, sorts it by friendliness and fills the visible rows for the current page.
 * Click handlers rely on mFriendList and mPageIndex still matching what OnRefresh drew, so a
 * clicked row maps back to the same record. mType is set only through OpenDlg and decides whether
 * a click opens details, filters mail or fills a guild invite.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using Game.UI.UICommon;

using App.Configuration;
using Gameplay;
using App.Messages;
using Localization;
using Gameplay2;
using App.Tiles;

namespace Game.UI
{
    public class DlgFriendList : DlgBase<DlgFriendList, DlgFriendListBehaviour>
    {
        /// <summary>
        /// Chooses where a clicked entry goes: the details dialog (Friend), the mail filter (Mail)
        /// or the guild invite (Guild).
        /// </summary>
        public enum eDlgType
        {
            Friend = 0,
            Mail = 1,
            Guild = 2,
        };

        #region 静态常量定义
        /// <summary>
        /// Entries per page, used both to lay out rows and to map a clicked row back to its list
        /// index.
        /// </summary>
        const int cNum = 3;
        #endregion

        #region 对话框属性
        public override string fileName
        {
            get { return StringTable.CachedString2463(); }
        }
        public override int layer
        {
            get { return -1; }
        }

        protected eDlgType mType = eDlgType.Friend;

        public Permission ShowDpad()
        {
            return mListType;
        }

        public void SetListType(Permission type)
        {
            mListType = type;
        }
        #endregion

        #region 对话框逻辑
        #region 事件响应

        public override void RegisterEvent()
        {
            this.getBehaviour().m_Checkbox_Friend.RegisterOnCheckEventHandler(_OnFriendCheckStateChanged);
            this.getBehaviour().m_Checkbox_Shield.RegisterOnCheckEventHandler(_OnShieldCheckStateChanged);
            this.getBehaviour().m_Checkbox_TemporaryFriend.RegisterOnCheckEventHandler(_OnTemporaryFriendCheckStateChanged);
            this.getBehaviour().m_Checkbox_Enemy.RegisterOnCheckEventHandler(_OnEnemyCheckStateChanged);
            this.getBehaviour().m_Button_Find.RegisterClickEventHandler(_OnSearchButtonClicked);
            this.getBehaviour().m_List_Friend.RegisterListOnClickEventHandler(_OnListItemClicked);
            this.getBehaviour().m_Button_Left.RegisterClickEventHandler(_OnLeftButtonClicked);
            this.getBehaviour().m_Button_Right.RegisterClickEventHandler(_OnRightButtonClicked);
        }

        /// <summary>
        /// Calls the base SetVisible directly because the override below resets mType to Friend;
        /// going through it would lose the Mail or Guild mode just stored.
        /// </summary>
        public void OpenDlg(eDlgType type)
        {
            mType = type;
            base.SetVisible(true);
        }

        /// <summary>
        /// Any show or hide through this override returns the dialog to Friend mode, and hiding
        /// also closes the details dialog along with the list.
        /// </summary>
        public override void SetVisible(bool value)
        {
            mType = eDlgType.Friend;

            base.SetVisible(value);

            if (!value)
            {
                DlgFriendInformation.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// Mail mode shifts the window 991 units along x, while Friend and Guild modes leave it at
        /// the origin. The Friend tab is ticked before Refresh so that OnRefresh picks the friend
        /// list.
        /// </summary>
        protected override void OnShow()
        {
            this.getBehaviour().transform.localPosition = Vector3.zero;
            if (mType == eDlgType.Friend)
            {
                this.getBehaviour().transform.localPosition = Vector3.zero;
            }
            else if (mType == eDlgType.Mail)
            {
                this.getBehaviour().transform.localPosition = new Vector3(991, 0, 0);
            }

            this.getBehaviour().m_Checkbox_Friend.bChecked = true;
            this.getBehaviour().m_Checkbox_Shield.bChecked = false;
            this.getBehaviour().m_Checkbox_TemporaryFriend.bChecked = false;

            Refresh();
        }

        /// <summary>
        /// Orders records by nFriendly, highest first, by negating the ascending comparison; a null
        /// record sorts before any non-null one. Example: friendliness values 5, 20, 0 sort to 20,
        /// 5, 0.
        /// </summary>
        private static int _SortObjectByFriendly(PlayerRecord x, PlayerRecord y)
        {
            if (x == y) return 0;
            else if (x == null) return -1;
            else if (y == null) return 1;

            int retval = x.nFriendly.CompareTo(y.nFriendly);

            return -retval;
        }

        protected override void OnRefresh()
        {
            // The checkboxes are tested in a fixed order, so the first ticked one wins; if none is
            // ticked, mListType keeps its previous value.
            if (getBehaviour().m_Checkbox_Friend.bChecked)
            {
                SetListType(Permission.Value1);
            }
            else if (getBehaviour().m_Checkbox_TemporaryFriend.bChecked)
            {
                SetListType(Permission.Value16);
            }
            else if (getBehaviour().m_Checkbox_Shield.bChecked)
            {
                SetListType(Permission.Value8);
            }
            else if (getBehaviour().m_Checkbox_Enemy.bChecked)
            {
                SetListType(Permission.Value2);
            }

            mFriendList = PlayerRecordCache.GetInstance().GetFriendListByType(ShowDpad());

            mFriendList.Sort(_SortObjectByFriendly);

            if (mFriendList == null) return;

            // An empty list still counts as one page, so the label reads page 1 of 1 and the
            // paging bounds stay valid.
            if (mFriendList.Count == 0)
            {
                mMaxPage = 1;
            }
            else
            {
                // Ceiling division by cNum: 7 entries give (7 - 1) / 3 + 1 = 3 pages, and 6
                // entries give 2.
                mMaxPage = (uint)((mFriendList.Count - 1) / cNum + 1);
            }

            if (mPageIndex >= mMaxPage) mPageIndex = mMaxPage - 1;

            // Index of the first record on the current page. On the second page (mPageIndex 1) the
            // rows show records 3, 4 and 5, and rows past the end of the list are hidden.
            uint index = mPageIndex * cNum;
            for (int i = 0; i < getBehaviour().m_List_Friend.Count; ++i)
            {
                IXUIListItem item = getBehaviour().m_List_Friend.GetItemByIndex(i);

                if (item == null) break;

                if (index >= mFriendList.Count) item.SetVisible(false);
                else
                {
                    PlayerRecord data = mFriendList[(int)index];
                    if (data == null) item.SetVisible(false);
                    else
                    {
                        item.SetVisible(true);
                        item.SetText(StringTable.CachedString2215(), data.pkPlayer.ToString());
                        item.SetText(StringTable.CachedString2159(), data.sName);
                        item.SetText(StringTable.CachedString2456(), data.nLevel.ToString());
                        item.SetIconTexture(AttributeFormatter.HeadIconAtlas[data.iHeadIconIndex, data.iProfession]);

                        // A friendliness of zero is drawn gray with a fixed localized text; any
                        // other value is drawn white with the value formatted into the text.
                        if (data.nFriendly == 0)
                        {
                            item.SetColor(Color.gray);
                            item.SetText(StringTable.CachedString2205(), TextLocalizer.GetInstance().GetFromDictionary(StringTable.CachedString2464()));
                        }
                        else
                        {
                            item.SetColor(Color.white);
                            item.SetText(StringTable.CachedString2205(), string.Format(TextLocalizer.GetInstance().GetFromDictionary(StringTable.CachedString2465()), data.nFriendly));
                        }
                    }
                }

                index++;
            }

            // 刷新页数
            getBehaviour().m_Label_Page.SetText(string.Format(TextLocalizer.GetInstance().GetFromDictionary(StringTable.CachedString2252()), mPageIndex + 1, mMaxPage));
        }

        /// <summary>
        /// ShowDpad still returns the previously shown list here, because mListType changes only
        /// inside Refresh. The details dialog is therefore closed only when this box is ticked and
        /// a different list is about to replace the current one.
        /// </summary>
        private bool _OnFriendCheckStateChanged(IXUICheckBox sender)
        {
            if (ShowDpad() != Permission.Value1 && sender.bChecked)
            {
                DlgFriendInformation.singleton.SetVisible(false);
            }
            Refresh();
            return true;
        }

        private bool _OnShieldCheckStateChanged(IXUICheckBox sender)
        {
            if (ShowDpad() != Permission.Value8 && sender.bChecked)
            {
                DlgFriendInformation.singleton.SetVisible(false);
            }
            Refresh();
            return true;
        }

        private bool _OnTemporaryFriendCheckStateChanged(IXUICheckBox sender)
        {
            if (ShowDpad() != Permission.Value16 && sender.bChecked)
            {
                DlgFriendInformation.singleton.SetVisible(false);
            }
            Refresh();
            return true;
        }

        private bool _OnEnemyCheckStateChanged(IXUICheckBox sender)
        {
            if (ShowDpad() != Permission.Value2 && sender.bChecked)
            {
                DlgFriendInformation.singleton.SetVisible(false);
            }

            Refresh();
            return true;
        }

        /// <summary>
        /// An empty name sends nothing. Otherwise the name is encoded as UTF-8 into a
        /// FriendMessage, which is handed to the shared message box together with a localized
        /// confirmation text that contains the name.
        /// </summary>
        private bool _OnSearchButtonClicked(IXUIButton sender)
        {
            string playerName = getBehaviour().m_Input_Name.GetText();

            if (playerName == null || playerName.Length == 0)
            {
                // 角色名为空不发送消息
                return true;
            }

            if (mFriendList == null) return true;

            FriendMessage req = new FriendMessage();
            req.searchName = System.Text.Encoding.UTF8.GetBytes(playerName);
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.showMessageBox(string.Format(TextLocalizer.GetInstance().GetFromDictionary(StringTable.CachedString2466()), playerName), TextLocalizer.GetInstance().GetFromDictionary(StringTable.CachedString2467()), req);
            return true;
        }

        private bool _OnListItemClicked(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }

            // Maps the clicked row back to its record with the same page arithmetic as OnRefresh:
            // row 2 on page 1 gives 1 * 3 + 2 = 5.
            int index = (int)mPageIndex * cNum + item.Index;
            if (index >= 0 && index < mFriendList.Count)
            {
                PlayerRecord infoData = mFriendList[index];
                if (infoData != null)
                {
                    // Friend mode refreshes an already open details dialog with the new record,
                    // and otherwise opens it.
                    if (mType == eDlgType.Friend)
                    {
                        DlgFriendInformation.singleton.Friend = infoData;
                        DlgFriendInformation.singleton.Relation = ShowDpad();

                        if (DlgFriendInformation.singleton.IsVisible())
                        {
                            DlgFriendInformation.singleton.ShowDetails();
                        }
                        else
                        {
                            DlgFriendInformation.singleton.SetVisible(true);
                        }
                    }
                    else if (mType == eDlgType.Mail)
                    {
                        // The mail list is filtered by the chosen name only when it is already
                        // open and the shown list is not the blocked list (Value8).
                        if (DlgMailList.singleton.IsVisible() && ShowDpad() != Permission.Value8)
                        {
                            DlgMailList.singleton.OnFilterTextChanged(infoData.sName);
                        }
                    }
                    else if (mType == eDlgType.Guild)
                    {
                        DlgGuildInvite.singleton.SetVisible(true);

                        if (ShowDpad() != Permission.Value8)
                        {
                            DlgGuildInvite.singleton.SetInviteGuildPlayerName(infoData.sName);
                            DlgGuildInvite.singleton.SetVisible(true);
                        }
                    }
                }
            }

            return true;
        }

        private bool _OnLeftButtonClicked(IXUIButton sender)
        {
            // Stops at the first page so that the unsigned index never goes below zero.
            if (mPageIndex <= 0)
            {
                return true;
            }

            mPageIndex--;
            Refresh();

            return true;
        }

        private bool _OnRightButtonClicked(IXUIButton sender)
        {
            // Stops at the last page; mMaxPage is the page count, so the last zero-based index is
            // mMaxPage - 1.
            if (mPageIndex >= mMaxPage - 1)
            {
                return true;
            }

            mPageIndex++;
            Refresh();

            return true;
        }
        #endregion

        #region 内部变量及方法
        /// <summary>
        /// Zero-based page number, shown as mPageIndex + 1 in the page label.
        /// </summary>
        private uint mPageIndex;
        /// <summary>
        /// Page count computed by OnRefresh, which is at least 1 after any refresh.
        /// </summary>
        private uint mMaxPage;
        private Permission mListType;
        /// <summary>
        /// Sorted snapshot of the shown list, replaced on every refresh; the click handlers index
        /// into it.
        /// </summary>
        private List<PlayerRecord> mFriendList = new List<PlayerRecord>();
        #endregion
        #endregion
    }
}
