/*
 * Shows personal guild battle scores for one group and one round, four rows per page. TryShowView
 * stores the group and sends a rank request for the current round through GuildBattleManager. Each
 * Refresh reads GuildBattleManager's PersonalRecord, or PersonalRecordOfMyGuild when the own-guild
 * checkbox is on. Round tabs send a new request and clear the rows, the arrow buttons move
 * nPageIdx within the page count, and the box button opens the award dialog for the stored group
 * and round.
 */
using UnityEngine;

namespace Game.UI
{
    public class DlgGuildBattlePoint : DlgBase<DlgGuildBattlePoint, DlgGuildBattlePointBehaviour>
    {
        /// <summary>
        /// Group set by TryShowView and reset to gold when the dialog is hidden.
        /// </summary>
        client.protocol.EGuildBattleGroup m_eGroup;
        /// <summary>
        /// Round in use. It starts at top eight, follows the record's m_nBattleProcess on each
        /// refresh and changes when the user picks a tab.
        /// </summary>
        client.protocol.EGuildBattleProcess m_eFightType = client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT;
        /// <summary>
        /// Rows per page. The page math in both RefreshList and OnNextPage divides by this value.
        /// </summary>
        int nPerItemNum = 4;

        public void TryShowView(client.protocol.EGuildBattleGroup eGroup)
        {
            m_eGroup = eGroup;
            QueryPersonalRank(m_eGroup, m_eFightType);
        }

        /// <summary>
        /// The request uses the stored m_eGroup together with the given round, so m_eGroup must be
        /// set first, as TryShowView does.
        /// </summary>
        protected void QueryPersonalRank(client.protocol.EGuildBattleGroup eGroup, client.protocol.EGuildBattleProcess eFightType)
        {
            nPageIdx = 0;
            Logic.GuildBattleManager.Instance.SendReqForPersonalRank(m_eGroup, eFightType);
        }

        /// <summary>
        /// Zero-based page index. The arrow buttons move it, and the own-guild checkbox, each rank
        /// request and hiding the dialog set it back to 0.
        /// </summary>
        int nPageIdx;

        public override string fileName
        {
            get { return "DlgGuildBattlePoint.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets a page of them, each with the four
            // labels RefreshList writes.
            for (int i = uiBehaviour.m_List_GuildMember.Count; i < nPerItemNum; i++) uiBehaviour.m_List_GuildMember.AddListItem().SetText(3, string.Empty);
        }

        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);

            // On hide, group and round return to gold and top eight, so the dialog next opens on
            // the first round.
            if (!bIsVisible)
            {
                m_eGroup = client.protocol.EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD;
                nPageIdx = 0;
                m_eFightType = client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT;
            }
        }

        public override void Reset()
        {
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            RefreshList();
        }

        protected void clearList()
        {
            // Does nothing until the dialog is Prepared, because it reads uiBehaviour's list.
            if (!Prepared)
                return;

            for (int i = 0; i < uiBehaviour.m_List_GuildMember.Count; ++i)
            {
                Game.UI.UICommon.IXUIListItem iItem = uiBehaviour.m_List_GuildMember.GetItemByIndex(i);

                if (iItem != null)
                {
                    // Rows are cleared and hidden, not removed, so the list keeps its items for
                    // the next fill.
                    iItem.Clear();
                    iItem.SetVisible(false);
                }
            }
        }

        protected void RefreshList()
        {
            if (!Prepared)
                return;

            uiBehaviour.m_List_GuildMember.Refresh();
            // The round is read from the full record before the own-guild swap, so m_eFightType
            // follows the full record even while the own-guild list is shown.
            client.protocol.PtcG2CRes_GuildBattlePersonalRecord record = Logic.GuildBattleManager.Instance.PersonalRecord;
            if (record != null)
                m_eFightType = record.m_nBattleProcess;

            bool bMyGuild = uiBehaviour.m_Checkbox_MyGuild.bChecked;
            if (bMyGuild)
                record = Logic.GuildBattleManager.Instance.PersonalRecordOfMyGuild;

            // With no record, every row is hidden and the page label and tabs keep their previous
            // state.
            if (record == null)
            {
                clearList();
                return;
            }

          

            // The loop walks every record from the page start and fills rows in order, advancing
            // the row index only when GetItemByIndex returns an item. For example, page index 1
            // starts at record 4, which shows as rank 5.
            int nStartIdx = nPageIdx * nPerItemNum;
            int nXuiIdx = 0;
            for (; nStartIdx < record.m_oVecPersonalRecords.Count; ++nStartIdx)
            {
                client.protocol.GuildBattlePersonalRecord rankItem = record.m_oVecPersonalRecords[nStartIdx];
                Game.UI.UICommon.IXUIListItem iItem = uiBehaviour.m_List_GuildMember.GetItemByIndex(nXuiIdx);
                if (iItem != null)
                {
                    iItem.Clear();
                    iItem.SetVisible(true);

                    int nRankIdx = nStartIdx + 1;
                    // Label slots are 3 for rank, 1 for role name, 0 for guild name and 2 for
                    // score. The same name string is passed by ref to both decodes.
                    iItem.Labels[3].SetText(nRankIdx.ToString());
                    string name = string.Empty;
                    Game.Data.Define.GetStringFromOctets(rankItem.m_strRoleName, ref name);
                    iItem.Labels[1].SetText(name);
                    Game.Data.Define.GetStringFromOctets(rankItem.m_strGuildName, ref name);
                    iItem.Labels[0].SetText(name);
                    iItem.Labels[2].SetText(rankItem.m_dwScore.ToString());

                    ++nXuiIdx;
                }
            }

            // Every row after the last filled one is cleared and hidden, so a shorter last page
            // shows no leftovers from the page before.
            for (; nXuiIdx < uiBehaviour.m_List_GuildMember.Count; ++nXuiIdx)
            {
                Game.UI.UICommon.IXUIListItem iItem = uiBehaviour.m_List_GuildMember.GetItemByIndex(nXuiIdx);
                if (iItem != null)
                {
                    iItem.Clear();
                    iItem.SetVisible(false);
                }
            }

            // The page count rounds up and is at least 1. Nine records give (9 + 3) / 4 = 3 pages
            // and zero records give 1, so page index 1 reads 2/3.
            int totalPage = record.m_oVecPersonalRecords.Count == 0 ? 1 : (record.m_oVecPersonalRecords.Count + nPerItemNum - 1) / nPerItemNum;
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", nPageIdx + 1, totalPage));

            // Checks the tab that matches the record's round. The other tabs are not unchecked
            // here.
            if (record.m_nBattleProcess == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT)
            {
                uiBehaviour.m_ListItem_CheckPage1.bChecked = true;
            }
            if (record.m_nBattleProcess == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPFOUR)
            {
                uiBehaviour.m_ListItem_CheckPage2.bChecked = true;
            }
            if (record.m_nBattleProcess == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL)
            {
                uiBehaviour.m_ListItem_CheckPage3.bChecked = true;
            }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_ListItem_CheckPage1.RegisterOnCheckEventHandler(TopEightClick);
            uiBehaviour.m_ListItem_CheckPage2.RegisterOnCheckEventHandler(TopFourClick);
            uiBehaviour.m_ListItem_CheckPage3.RegisterOnCheckEventHandler(FinalClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnNextPage);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnPreviousPage);
            uiBehaviour.m_Group_Box.RegisterClickEventHandler(OnPointAward);
            uiBehaviour.m_Checkbox_MyGuild.RegisterOnCheckEventHandler(OnMyGuildCheck);
        }

        /// <summary>
        /// Switching between all records and own-guild records changes the list length, so paging
        /// restarts on the first page.
        /// </summary>
        public bool OnMyGuildCheck(Game.UI.UICommon.IXUICheckBox iCheckBox)
        {
            nPageIdx = 0;
            Refresh();
            return false;
        }

        public bool OnPointAward(Game.UI.UICommon.IXUIButton iCheckBox)
        {
            DlgGuildBattlePointAward.singleton.ShowPersonalAward(m_eGroup, m_eFightType);
            return true;
        }

        public bool OnPreviousPage(Game.UI.UICommon.IXUIButton iCheckBox)
        {
            if (nPageIdx > 0)
            {
                --nPageIdx;
                Refresh();
            }

            return true;
        }

        /// <summary>
        /// Reads the same record the list shows and uses the same rounded-up page count, which
        /// stops the index from passing the last page. This formula must stay in step with the one
        /// in RefreshList.
        /// </summary>
        public bool OnNextPage(Game.UI.UICommon.IXUIButton iCheckBox)
        {
            client.protocol.PtcG2CRes_GuildBattlePersonalRecord record = Logic.GuildBattleManager.Instance.PersonalRecord;
            
            bool bMyGuild = uiBehaviour.m_Checkbox_MyGuild.bChecked;
            if (bMyGuild)
                record = Logic.GuildBattleManager.Instance.PersonalRecordOfMyGuild;

            if (record == null)
            {
                return true;
            }
             
            int nTotalPage = record.m_oVecPersonalRecords.Count == 0 ? 1 : (record.m_oVecPersonalRecords.Count + nPerItemNum - 1) / nPerItemNum;

            if (nPageIdx < nTotalPage - 1)
            {
                ++nPageIdx;
                Refresh();
            }

            return true;
        }

        /// <summary>
        /// Acts only when the tab becomes checked. It requests the top eight ranks, stores the
        /// round for the award button and hides the old rows until RefreshList runs again.
        /// </summary>
        public bool TopEightClick(Game.UI.UICommon.IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                QueryPersonalRank(m_eGroup, client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT);
                m_eFightType = client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT;
                clearList();
            }
            return true;
        }

        /// <summary>
        /// Works like TopEightClick, but for the top four round.
        /// </summary>
        public bool TopFourClick(Game.UI.UICommon.IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                QueryPersonalRank(m_eGroup, client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPFOUR);
                m_eFightType = client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPFOUR;
                clearList();
            }
            return true;
        }

        /// <summary>
        /// Works like TopEightClick, but for the final round.
        /// </summary>
        public bool FinalClick(Game.UI.UICommon.IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                QueryPersonalRank(m_eGroup, client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL);
                m_eFightType = client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL;
                clearList();
            }
            return true;
        }

        public bool OnClose(Game.UI.UICommon.IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }
    }
}
