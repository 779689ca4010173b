/*
 * Shows guild battle rewards by rank in four fixed rows of List_Guild. ShowRewards stores a list
 * of reward strings and opens the dialog. OnShow maps list positions onto rows. Index 0 and 1 fill
 * rows 0 and 1 (ranks 1 and 2). Index 2 fills row 2 (rank 3) and may append index 3. Index 4 fills
 * row 3 (rank 5) and may append indexes 5 to 7. Each row also gets an ItemData for its rank band
 * through RABAwardDataManager, and a click hands that row to TipManager.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Awards;
using Catalog;
using Core;
using Platform;
using Localization;
using Flags;

namespace Game.UI
{
    public class DlgGuildBattleAwardList : DlgBase<DlgGuildBattleAwardList, DlgGuildBattleAwardListBehaviour>
    {
        /// <summary>
        /// Reward text by position. Only indexes 0 to 7 are read, and index 3 appears only as an
        /// extra on row 2.
        /// </summary>
        List<string> _equipIds = new List<string>();

        public override string fileName
        {
            get
            {
                return "GuildSystem/DlgGuildBattleAwardList";
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override void RegisterEvent()
        {
            this.GetBehaviour().m_List_Guild.RegisterListOnClickEventHandler(OnClickListViewPrefab);
            this.GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnCancel);
        }

        public void ShowRewards(List<string> equipIds)
        {
            // A null list keeps the previous rewards and does not open the dialog.
            if (equipIds != null)
            {
                _equipIds = equipIds;
                this.SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            for (int i = 0; i < _equipIds.Count; i++)
            {
                // Index 3 and indexes above 4 have no branch of their own, because those entries
                // are appended to the rows built at index 2 and index 4.
                if (i == 0 || i == 1)
                {
                    IXUIListItem xuiListItem = this.GetBehaviour().m_List_Guild.GetItemByIndex(i);
                    if (xuiListItem != null)
                    {
                        // Row i shows rank i + 1, so the award item for rank 1 or 2 is looked up
                        // here.
                        xuiListItem.Data = GetItemData(i + 1);
                        xuiListItem.DataType = 1;
                        xuiListItem.SetText(StringTable.CachedString2524(), GetRankStr(i + 1));
                        xuiListItem.SetText(StringTable.CachedString2528(), _equipIds[i]);
                    }
                }
                else if (i == 2)
                {
                    IXUIListItem xuiListItem = this.GetBehaviour().m_List_Guild.GetItemByIndex(2);
                    if (xuiListItem != null)
                    {
                        xuiListItem.Data = GetItemData(i + 1);
                        xuiListItem.DataType = 1;
                        xuiListItem.SetText(StringTable.CachedString2524(), GetRankStr(i + 1));
                        string awardStr = _equipIds[i];
                        // Appends the next entry only if it exists. With 3 entries, 3 > 2, so row
                        // 2 shows only index 2. With 4 or more entries, index 3 is added through
                        // the separator format.
                        if (i + 1 <= _equipIds.Count - 1)
                        {
                            awardStr += string.Format(StringTable.CachedString2529(), _equipIds[i + 1]);
                        }
                        xuiListItem.SetText(StringTable.CachedString2528(), awardStr);
                    }
                }
                else if (i == 4)
                {
                    IXUIListItem xuiListItem = this.GetBehaviour().m_List_Guild.GetItemByIndex(3);
                    if (xuiListItem != null)
                    {
                        xuiListItem.Data = GetItemData(i + 1);
                        xuiListItem.DataType = 1;
                        xuiListItem.SetText(StringTable.CachedString2524(), GetRankStr(i + 1));
                        string awardStr = _equipIds[i];
                        // Each extra entry is checked on its own. With 6 entries, row 3 shows
                        // indexes 4 and 5 but not 6 or 7.
                        if (i + 1 <= _equipIds.Count - 1)
                        {
                            awardStr += string.Format(StringTable.CachedString2529(), _equipIds[i + 1]);
                        }
                        if (i + 2 <= _equipIds.Count - 1)
                        {
                            awardStr += string.Format(StringTable.CachedString2529(), _equipIds[i + 2]);
                        }
                        if (i + 3 <= _equipIds.Count - 1)
                        {
                            awardStr += string.Format(StringTable.CachedString2529(), _equipIds[i + 3]);
                        }
                        xuiListItem.SetText(StringTable.CachedString2528(), awardStr);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a rank to a label key. Ranks 3 and 4 share one key, and ranks 5 to 8 share another.
        /// Any other rank returns an empty string.
        /// </summary>
        private string GetRankStr(int rank)
        {
            string rankStr = string.Empty;
            switch (rank)
            {
                case 1:
                    rankStr = NetworkManager.GetInstance().GetDefineString("JL_GUILD_RANK_1");
                    break;
                case 2:
                    rankStr = NetworkManager.GetInstance().GetDefineString("JL_GUILD_RANK_2");
                    break;
                case 3:
                case 4:
                    rankStr = NetworkManager.GetInstance().GetDefineString("JL_GUILD_RANK_3");
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    rankStr = NetworkManager.GetInstance().GetDefineString("JL_GUILD_RANK_4");
                    break;
            }
            return rankStr;
        }

        /// <summary>
        /// Uses the same rank bands as GetRankStr to pick award type 1 to 4. A rank outside 1 to 8
        /// leaves the type at 0. The method returns null when no award data exists for the type,
        /// and otherwise returns the item found by that data's awardId.
        /// </summary>
        private ItemData GetItemData(int rank)
        {
            int awardType = 0;
            switch (rank)
            {
                case 1:
                    awardType = 1;
                    break;
                case 2:
                    awardType = 2;
                    break;
                case 3:
                case 4:
                    awardType = 3;
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    awardType = 4;
                    break;
            }
            RABAwardData rabAwardData = RABAwardDataManager.GetInstance().GetRABAwardDataByType(awardType);
            if (rabAwardData == null)
            {
                return null;
            }
            return global::Catalog.ItemManager.Instance().Find(rabAwardData.awardId);
        }

        private bool OnClickListViewPrefab(IXUIListItem xListItem)
        {
            // Passes the clicked row, whose Data and DataType were set in OnShow, to the shared
            // TipManager.
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(xListItem);
            return true;
        }

        private bool OnCancel(IXUIButton button)
        {
            SetVisible(false);

            return true;
        }
    }
}
