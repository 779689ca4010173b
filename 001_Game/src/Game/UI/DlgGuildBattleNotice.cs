/*
 * Shows the first trailer record in a notice dialog: its rule text, and one list slot per reward
 * item ID, with the unused slots hidden. OnShow calls Refresh. Each filled slot keeps its DataItem
 * in Data. A click on a slot reads that back to show an item tooltip. The rule button opens a
 * shared info dialog with localized title and text. The rank button opens the guild rank dialog
 * and sends a ranking request, but not more often than once per configured interval.
 */
using UnityEngine;
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgGuildBattleNotice : DlgBase<DlgGuildBattleNotice, DlgGuildBattleNoticeBehaviour>
    {
        /// <summary>
        /// Time.time when a rank request was last sent. It starts at 0, so even the first click is
        /// ignored until game time passes MaxGuildQuerySeg.
        /// </summary>
        float m_fLastRankQueryTime;

        public override string fileName
        {
            get { return "DlgGuildBattleNotice.UI"; }
        }
        public override void Init()
        {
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
            // Only the first trailer record is used. With an empty list nothing here runs, and the
            // labels and slots keep what they showed before.
            if (DataTrailerManager.Instance.DataList.Count > 0)
            {
                DataTrailer dataTrailer = DataTrailerManager.Instance.DataList[0];

                uiBehaviour.m_Label_Info2.SetText(dataTrailer.RuleText);

                // index is declared outside both loops so the hiding loop resumes at the first
                // slot not filled. For example, 3 item IDs in a 5-slot list fill slots 0 to 2 and
                // hide slots 3 and 4.
                int index = 0;
                for (; index < dataTrailer.ItemID.Count; ++index)
                {
                    IXUIListItem item = uiBehaviour.m_Group_Item.GetItemByIndex(index);
                    if (item != null)
                    {
                        item.Clear();
                        item.gameObject.active = true;
                        DataItem dataItem = DataItemManager.Instance.GetDataByID(dataTrailer.ItemID[index]);
                        item.SetIconTexture(dataItem.IconFile);
                        item.Labels[0].SetText("");
                        item.SetQuality(dataItem.Quality);
                        // The DataItem is stored on the slot so that ShowItemTip can recover it
                        // when the slot is clicked.
                        item.Data = dataItem;
                    }
                }

                for (; index < uiBehaviour.m_Group_Item.Count; ++ index)
                {
                    IXUIListItem item = uiBehaviour.m_Group_Item.GetItemByIndex(index);
                    if (item != null)
                    {
                        item.Clear();
                        item.gameObject.active = false;
                    }
                }
            }

        }

        protected bool CloseDlg(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(CloseDlg);
            uiBehaviour.m_Button_Rank.RegisterClickEventHandler(ShowGuildRank);
            uiBehaviour.m_Button_Rule.RegisterClickEventHandler(ShowBattleRule);
            uiBehaviour.m_Group_Item.RegisterListOnClickEventHandler(ShowItemTip);
        }

        bool ShowItemTip(IXUIListItem item)
        {
            if (item != null && item.Data != null)
            {
                DataItem dataProduct = item.Data as DataItem;
                if (dataProduct != null)
                {
                    // The tooltip is built from the item manager's entry for the table row's ID,
                    // not from the row itself.
                    Game.Item curItem = Game.ItemManager.Instance.GetItem(dataProduct.ID);
                    Singleton<TipManager>.singleton.ShowTipForItemCsv(curItem);
                }
            }

            return true;
        }

        protected bool ShowBattleRule(IXUIButton iXUIButton)
        {
            string ruleTitle = LocalString.Instance.Get("GuildBattle_RuleTile");
            string ruleContent = LocalString.Instance.Get("GuildBattle_Rule");
            DlgWorldBossState.singleton.ShowInfo(ruleTitle, ruleContent);
            return true;
        }

        protected bool ShowGuildRank(IXUIButton iXUIButton)
        {
            // Clicks within MaxGuildQuerySeg seconds of the last sent request do nothing at all.
            // For example, with an interval of 10, a last send at 100 and a click at 105, the
            // click is ignored; a click at 111 opens the dialog and sends.
            if (Time.time - m_fLastRankQueryTime > GameConfig.Instance.MaxGuildQuerySeg)
            {
                DlgGuildRank.singleton.SetVisible(true);
                // The shared page index is reset to 0 before the request is sent.
                Logic.RoleGuild.Instance.m_iGuildRankPageIdx = 0;
                RoleGuild.Instance.SendReqForGuildRankList();
                // The timestamp moves only when a request was actually sent, so ignored clicks
                // don't extend the wait.
                m_fLastRankQueryTime = Time.time;
            }
            return true;
        }
    }
}
