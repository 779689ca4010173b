/*
 * Shows the rewards for a guild battle group and rank in two item lists, with a tooltip for any
 * reward that is clicked. ShowAward(info) stores the battle info, shows the window and refreshes
 * it. RefreshImplement writes a title containing the group name and rank, then fills the first
 * list from GetBattleAwardAll and the second from GetBattleAwardGuildChief. The per-slot ShowAward
 * fills each slot and stores its DataItem on the list item, so the click handler can read the ID
 * back for the tooltip.
 */
using System;
using UnityEngine;
using Game;
using Game.UI;
using Game.UI.UICommon;
using Game.Data;
using Game.Logic;
using Game.Logic.GuildBattle;

#if SECOND_COPY // second copy: DlgGuildBattleRankAwardBehaviour.cs is built (README)
public class DlgGuildBattleRankAwardBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    /// <summary>
    /// Found under the names List_ListMember_01 and List_ListMember_02. The extra pass below covers
    /// only the close button and the label.
    /// </summary>
    public IXUIList m_List_AwardItem_01;
    public IXUIList m_List_AwardItem_02;
    public IXUILabel m_Label_IonfoEx;

    public override void Init()
    {
        base.Init();
        m_Button_Close = (IXUIButton)FindUIObject("Button_Close");
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_List_AwardItem_01 = (IXUIList)FindUIObject("List_ListMember_01");
        if (m_List_AwardItem_01 == null)
        {
            Debug.Log("List_AwardItem_01 is null!");
        }
        m_List_AwardItem_02 = (IXUIList)FindUIObject("List_ListMember_02");
        if (m_List_AwardItem_02 == null)
        {
            Debug.Log("List_AwardItem_02 is null!");
        }
        m_Label_IonfoEx = (IXUILabel)FindUIObject("Label_IonfoEx");
        if (m_Label_IonfoEx == null)
        {
            Debug.Log("Label_IonfoEx is null!");
        }
        if (Game.Common.Singleton<UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : Button_Close------ is null. ");
            m_Button_Close = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_IonfoEx == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : Label_IonfoEx------ is null. ");
            m_Label_IonfoEx = GetComponent("XUILabel") as IXUILabel;
        }
    }
}
#endif

namespace Game.UI
{
    public class DlgGuildBattleRankAward : DlgBase<DlgGuildBattleRankAward, DlgGuildBattleRankAwardBehaviour>
    {
        /// <summary>
        /// Set by the public ShowAward before it refreshes. RefreshImplement draws nothing while
        /// this field or its recordInfo is null.
        /// </summary>
        private GuildBattleAwardInfo m_BattleInfo;


        public override string fileName
        {
            get
            {
                return "DlgGuildBattleRankAward.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; each list gets the nine a reward fills at
            // most (money, gold, points, six items), each with the count label.
            for (int i = uiBehaviour.m_List_AwardItem_01.Count; i < 9; i++) uiBehaviour.m_List_AwardItem_01.AddListItem().SetText(0, string.Empty);
            for (int i = uiBehaviour.m_List_AwardItem_02.Count; i < 9; i++) uiBehaviour.m_List_AwardItem_02.AddListItem().SetText(0, string.Empty);
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_List_AwardItem_01.RegisterListOnClickEventHandler(ShowItemTip);
            uiBehaviour.m_List_AwardItem_02.RegisterListOnClickEventHandler(ShowItemTip);
        }

        /// <summary>
        /// Reads the DataItem stored by the per-slot ShowAward, looks up an Item by its ID through
        /// ItemManager and asks TipManager to show the tooltip. A click on a slot with no data, or
        /// with data of another type, does nothing. The method always returns true.
        /// </summary>
        bool ShowItemTip(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null && item.Data != null)
            {
                DataItem itemdata = item.Data as DataItem;
                if (itemdata != null)
                {
                    Item itemshow = ItemManager.Instance.GetItem(itemdata.ID);
                    Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(itemshow);
                }
            }
            return true;
        }
        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// The info is stored before showing and refreshing, so RefreshImplement reads the new
        /// group and rank.
        /// </summary>
        public void ShowAward(GuildBattleAwardInfo info)
        {
            m_BattleInfo = info;
            SetVisible(true);
            Refresh();
        }

        /// <summary>
        /// Fills one slot by activating and clearing it, then setting the icon, the quality and the
        /// DataItem itself when itemid is found. The first label, if there is one, gets num
        /// formatted by Function.GetNumKString. An unknown itemid leaves the slot active but empty.
        /// </summary>
        protected void ShowAward(IXUIListItem item, int itemid, long num)
        {
            if (item != null)
            {
                item.gameObject.active = true;
                item.Clear();
                DataItem iteminfo = DataItemManager.Instance.GetDataByID(itemid);
                if (iteminfo != null)
                {
                    item.SetIconTexture(iteminfo.IconFile);
                    item.SetQuality(iteminfo.Quality);
                    item.Data = iteminfo;
                    if (item.Labels.Count > 0)
                    {
                        item.Labels[0].SetText(Function.GetNumKString(num));
                    }
                }
            }
        }
        /// <summary>
        /// Fills slots in a fixed order using a running index: money, gold, PK points, then
        /// ShowItem1 to ShowItem6, each only when present. Money uses Define.MoneyItemID and gold
        /// Define.DiamondItemID. A ShowItem list is used only when it has exactly two entries, read
        /// as item id and then count. Example: Money 500, Gold 0, PKpoint 20 and ShowItem1 = [id,
        /// 3] fill slots 0, 1 and 2, and slots 3 up to iList.Count - 1 are hidden.
        /// </summary>
        protected void ShowAwardList(IXUIList iList, DataReward awardInfo)
        {
            int i = 0;
            if (awardInfo.Money > 0)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                ShowAward(item, Define.MoneyItemID, awardInfo.Money);
                i++;
            }
            if (awardInfo.Gold > 0)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                ShowAward(item, Define.DiamondItemID, awardInfo.Gold);
                i++;
            }
            if (awardInfo.PKpoint > 0)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                ShowAward(item, Define.PKPointItemID, awardInfo.PKpoint);
                i++;
            }
            if (awardInfo.ShowItem1.Count == 2)
            {
                IXUIListItem item = iList.GetItemByIndex(i);

                ShowAward(item, awardInfo.ShowItem1[0], awardInfo.ShowItem1[1]);
                i++;
            }
            if (awardInfo.ShowItem2.Count == 2)
            {
                IXUIListItem item = iList.GetItemByIndex(i);

                ShowAward(item, awardInfo.ShowItem2[0], awardInfo.ShowItem2[1]);
                i++;
            }
            if (awardInfo.ShowItem3.Count == 2)
            {
                IXUIListItem item = iList.GetItemByIndex(i);

                ShowAward(item, awardInfo.ShowItem3[0], awardInfo.ShowItem3[1]);
                i++;
            }
            if (awardInfo.ShowItem4.Count == 2)
            {
                IXUIListItem item = iList.GetItemByIndex(i);

                ShowAward(item, awardInfo.ShowItem4[0], awardInfo.ShowItem4[1]);
                i++;
            }
            if (awardInfo.ShowItem5.Count == 2)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                ShowAward(item, awardInfo.ShowItem5[0], awardInfo.ShowItem5[1]);
                i++;
            }
            if (awardInfo.ShowItem6.Count == 2)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                ShowAward(item, awardInfo.ShowItem6[0], awardInfo.ShowItem6[1]);
                i++;
            }
            // Hides the leftover slots, so a list reused after a larger reward set shows no old
            // entries.
            while (i < iList.Count)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                item.gameObject.active = false;
                i++;
            }


        }
        /// <summary>
        /// Both rewards are looked up by group and by the record's m_dwRank cast to int. When a
        /// lookup returns null, that list keeps whatever it showed before.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (m_BattleInfo != null&&m_BattleInfo.recordInfo != null)
            {
                string strGroup = GuildBattleManager.Instance.GetBattleGroupName(m_BattleInfo.eGroup);
                // The localized GuildBattle_RecordAwardTitle string is used as a format, with the
                // group name as argument 0 and the rank as argument 1.
                uiBehaviour.m_Label_IonfoEx.SetText(string.Format(LocalString.Instance.Get("GuildBattle_RecordAwardTitle"), strGroup, m_BattleInfo.recordInfo.m_dwRank));
                DataReward awardInfo = GuildBattleManager.Instance.GetBattleAwardAll(m_BattleInfo.eGroup, (int)m_BattleInfo.recordInfo.m_dwRank);
                if (awardInfo != null)
                {
                    ShowAwardList(uiBehaviour.m_List_AwardItem_01,awardInfo);
                }
                awardInfo = GuildBattleManager.Instance.GetBattleAwardGuildChief(m_BattleInfo.eGroup, (int)m_BattleInfo.recordInfo.m_dwRank);
                if (awardInfo != null)
                {
                    ShowAwardList(uiBehaviour.m_List_AwardItem_02, awardInfo);
                }
            }
        }
    }
}
