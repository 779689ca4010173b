/*
 * Drives the guild battle land dialog. OnShow fills the land list from LandManager: the lands
 * returned for 1 go into items 0 to 5, those for 2 into items 6 to 11, and the entry for index 0
 * into item 12. It then preselects the first land of the player's camp. Clicking a list item sets
 * the Discover button and hands the land to the info overload of ClickLandItem, which stores it in
 * m_CurInfo and fills the description labels from GuildBattleManager data. The Discover button
 * scouts that stored land, while the other buttons request a self rank, show the honor rank, show
 * help or close the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;
using Dispatch;
using App.Tiles;
using Codes;
using Flags;

namespace Game.UI
{
    public class DlgGuildBattleLand : DlgBase<DlgGuildBattleLand, DlgGuildBattleLandBehaviour>
    {
        /// <summary>
        /// The land whose details are on screen. It is null until a land is selected, and
        /// OnButtonClickDiscover does nothing while it is null.
        /// </summary>
        GuildBattleLandInfo m_CurInfo = null;

        public override string fileName
        {
            get { return "#{12075}"; }
        }

        public override int layer
        {
            get { return -1; }
        }

        /// <summary>
        /// Wires the list click and five button clicks. Every handler reads the behaviour fields
        /// directly, so those fields must be non-null by this point.
        /// </summary>
        public override void RegisterEvent()
        {
            GetBehaviour().m_ItemList_Land.RegisterListOnClickEventHandler(ClickLandItem);
            GetBehaviour().m_Button_Discover.RegisterClickEventHandler(OnButtonClickDiscover);
            GetBehaviour().m_Button_SeeRanking.RegisterClickEventHandler(OnButtonClickSeeRank);
            GetBehaviour().m_Button_HonorRoll.RegisterClickEventHandler(OnButtonClickHonorRoll);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnButtonClickClose);
            GetBehaviour().m_Button_Information.RegisterClickEventHandler(OnButtonClickInfo);
        }

        protected override void OnShow()
        {
            string campName = string.Empty;
            // A camp other than Offer or World leaves campName empty, and the camp label is then
            // given an empty name argument.
            if (GuildBattleManager.singleton.Group == CampType.Offer)
                campName = NetworkManager.singleton.GetClientDictionaryString("OfferCampGroupName");
            else if (GuildBattleManager.singleton.Group == CampType.World)
                campName = NetworkManager.singleton.GetClientDictionaryString("WorldCampGroupName");

            GetBehaviour().m_Label_Camp.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("WarBelong"), campName));
            GetBehaviour().m_Label_GuildName.SetText(GuildBattleManager.singleton.EnemyName);

            List<GuildBattleLandInfo> offList = LandManager.singleton.GetInfo(1);
            // Sorting by Index keeps slot order independent of the order LandManager returns. For
            // example, lands with Index 3, 1, 2 end up in items 0, 1, 2 ordered as 1, 2, 3.
            if (offList.Count > 1)
                offList.Sort(ComparLandRate);
            
            // Each camp has only six slots. Lands past the sixth are not shown, and slots with no
            // matching land keep whatever Data they already had.
            for (int i = 0; i < 6; ++i)
            {
                IXUIListItem item = GetBehaviour().m_ItemList_Land.GetItemByIndex(i);
                if (item != null && offList.Count > i)
                    item.Data = offList[i];
            }
            // Preselection calls the info overload directly, so the Discover button's visibility
            // and caption are not set here; they change only when the player clicks an item.
            if (offList.Count > 0 && GuildBattleManager.singleton.Group == CampType.Offer)
            {
                GetBehaviour().m_ItemList_Land.SetSelectedIndex(0);
                ClickLandItem(offList[0]);
            }

            List<GuildBattleLandInfo> worldList = LandManager.singleton.GetInfo(2);
            if (worldList.Count > 1)
                worldList.Sort(ComparLandRate);

            // World lands take items 6 to 11, so list slot i + 6 holds the i-th sorted world land.
            for (int i = 0; i < 6; ++i)
            {
                IXUIListItem item = GetBehaviour().m_ItemList_Land.GetItemByIndex(i + 6);
                if (item != null && worldList.Count > i)
                    item.Data = worldList[i];
            }
            // At most one of the two preselections runs, since Group cannot be both Offer and
            // World. With neither camp, nothing is selected and the description labels keep their
            // earlier text.
            if (worldList.Count > 0 && GuildBattleManager.singleton.Group == CampType.World)
            {
                GetBehaviour().m_ItemList_Land.SetSelectedIndex(6);
                ClickLandItem(worldList[0]);
            }

            // Item 12 receives whatever GetInfoByIndex(0) returns, even null. The list-click
            // overload then rejects a click on that empty slot.
            GuildBattleLandInfo Barrier = LandManager.singleton.GetInfoByIndex(0);
            IXUIListItem barrierItem = GetBehaviour().m_ItemList_Land.GetItemByIndex(12);
            if (barrierItem != null)
                barrierItem.Data = Barrier;
        }

        protected override void OnRefresh()
        {

        }

        /// <summary>
        /// Returns without touching any label unless the dialog is prepared and visible and a land
        /// is given.
        /// </summary>
        private void ClickLandItem(GuildBattleLandInfo itemInfo)
        {
            if (!Prepared || !IsVisible() || itemInfo == null)
                return;

            // These three labels are cleared first because only some branches below write them.
            // The rank label is set only for the Index 0 land, and score and highest value are set
            // only when buildInfo exists.
            GetBehaviour().m_Label_HighestGoverningVal.SetText(string.Empty);
            GetBehaviour().m_Label_MyRank.SetText(string.Empty);
            GetBehaviour().m_Label_MyScore.SetText(string.Empty);

            m_CurInfo = itemInfo;
            // Shown only for the land with Index 0, which is also the only branch that fills the
            // rank label.
            GetBehaviour().m_Button_SeeRanking.SetVisible(m_CurInfo.Index == 0);
            GetBehaviour().m_Label_Name.SetText(m_CurInfo.Name);
            GetBehaviour().m_Label_Des.SetText(m_CurInfo.Des);
            GetBehaviour().m_Label_Property.SetText(m_CurInfo.AttDes);
            B.LandOccupation buildInfo = GuildBattleManager.singleton.GetBuiltinGuild(m_CurInfo.BuildId);

            // For lands other than Index 0, the labels show the occupying guild's name, score and
            // dps when GetBuiltinGuild finds one, plus the Dispatch count. Index 0 instead shows
            // the enemy name and the player's own Score, Rank and TotalDispatch.
            if (m_CurInfo.Index != 0)
            {
                if (buildInfo != null)
                {
                    GetBehaviour().m_Label_OccupiedName.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12076}"), buildInfo.guildName));
                    GetBehaviour().m_Label_MyScore.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12077}"), buildInfo.score));
                    GetBehaviour().m_Label_HighestGoverningVal.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12078}"), buildInfo.dps));
                }
                GetBehaviour().m_Label_DiscoverNum.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12945}"), GuildBattleManager.singleton.Dispatch));
            }
            else
            {
                GetBehaviour().m_Label_OccupiedName.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12946}"), GuildBattleManager.singleton.EnemyName));
                GetBehaviour().m_Label_MyScore.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12077}"), GuildBattleManager.singleton.Score));
                GetBehaviour().m_Label_MyRank.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12948}"), GuildBattleManager.singleton.Rank));
                GetBehaviour().m_Label_DiscoverNum.SetText(string.Format("#{12944}", NetworkManager.singleton.GetClientDictionaryString("#{12945}"), GuildBattleManager.singleton.TotalDispatch));
            }
        }

        /// <summary>
        /// List click handler. It returns false for an empty slot or for Data of another type,
        /// leaving the current selection's text unchanged.
        /// </summary>
        private bool ClickLandItem(IXUIListItem itemObj)
        {
            if (null == itemObj || null == itemObj.Data)
                return false;

            GuildBattleLandInfo curInfo = itemObj.Data as GuildBattleLandInfo;
            if (curInfo == null)
                return false;

            if (curInfo.Index != 0)
            {
                // Discover appears only when the numeric value of the player's camp equals the
                // land's Index. For example, a Group value of 2 shows it on lands with Index 2 and
                // hides it on Index 1.
                GetBehaviour().m_Button_Discover.SetVisible((int)GuildBattleManager.singleton.Group == curInfo.Index);
                GetBehaviour().m_Button_Discover.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12949}"));
            }
            else
            {
                // The Index 0 land always offers the button, with its own caption.
                GetBehaviour().m_Button_Discover.SetVisible(true);
                GetBehaviour().m_Button_Discover.SetCaption(NetworkManager.singleton.GetClientDictionaryString("#{12950}"));
            }

            ClickLandItem(curInfo);
            return true;
        }

        private bool OnButtonClickDiscover(IXUIButton btn)
        {
            if (m_CurInfo == null)
                return false;
            // The scout request uses the selected land's BuildId, and the dialog closes right
            // after.
            GuildBattleManager.singleton.LandScout(m_CurInfo.BuildId);

            SetVisible(false);
            return true;
        }

        private bool OnButtonClickSeeRank(IXUIButton btn)
        {
            GuildBattleManager.singleton.RequestSelfRank();
            return true;
        }

        private bool OnButtonClickHonorRoll(IXUIButton btn)
        {
            GuildBattleManager.singleton.ShowHonorRank();
            return true;
        }

        private bool OnButtonClickClose(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        private bool OnButtonClickInfo(IXUIButton btn)
        {
            DlgHelpInfo.singleton.ShowHelpForKey("#{10895}");
            return true;
        }

        /// <summary>
        /// Null entries compare equal to everything, so the comparison never dereferences them
        /// during List.Sort, though where they end up is unspecified.
        /// </summary>
        private static int ComparLandRate(GuildBattleLandInfo a, GuildBattleLandInfo b)
        {
            if (null == a || null == b)
                return 0;
            return a.Index.CompareTo(b.Index);
        }
    }
}
