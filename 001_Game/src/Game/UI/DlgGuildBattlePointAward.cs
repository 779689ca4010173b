/*
 * Shows a player's personal guild battle rewards for one group and battle stage, in three lists,
 * one for each battle zone. ShowPersonalAward stores the group and stage, makes the dialog visible
 * and asks for a refresh. RefreshImplement reads the stored pair, fetches one reward record for
 * each zone and lets ShowAwardList fill that zone's item slots. ShowAward puts each shown item's
 * data on its slot, and ShowItemTip later reads that data back to open an item tip.
 */
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
	public class DlgGuildBattlePointAward : DlgBase<DlgGuildBattlePointAward, DlgGuildBattlePointAwardBehaviour>
	{
        /// <summary>
        /// Holds the default enum value until ShowPersonalAward sets it.
        /// </summary>
        EGuildBattleGroup m_eGroup;
        EGuildBattleProcess m_eFightType = EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT;

        /// <summary>
        /// Both fields are set before Refresh, so the redraw reads the new group and stage and not
        /// the values from an earlier call.
        /// </summary>
        public void ShowPersonalAward(EGuildBattleGroup eGroup, EGuildBattleProcess eFightType)
		{
		    this.m_eGroup = eGroup;
            this.m_eFightType = eFightType;
            SetVisible(true);
            Refresh();
		}

		/// <summary>
		/// Name of the layout resource this dialog loads.
		/// </summary>
		public override string fileName
		{
			get
			{
				return 	"DlgGuildBattlePointAward.UI";
			}
		}
	
		public override void Init()
		{
		}

		public override  void Reset()
		{
		}

		/// <summary>
		/// The close button hides the dialog. All three zone lists share one click handler, because
		/// each slot carries its own data.
		/// </summary>
		public override void RegisterEvent()
		{
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClick);

            //点击物品展示物品属性
            uiBehaviour.m_List_AwardItem_01.RegisterListOnClickEventHandler(ShowItemTip);
            uiBehaviour.m_List_AwardItem_02.RegisterListOnClickEventHandler(ShowItemTip);
            uiBehaviour.m_List_AwardItem_03.RegisterListOnClickEventHandler(ShowItemTip);
            
		}

        /// <summary>
        /// Does nothing when the clicked slot has no data or its data is not a DataItem. That is
        /// the case for slots whose item id had no DataItem when the slot was filled.
        /// </summary>
        bool ShowItemTip(IXUIListItem item)
        {
            if (item!=null && item.Data!=null)
            {
                DataItem I = item.Data as DataItem;
                if(I != null)
                {
                    // Turns the shown item's ID into an Item through ItemManager, which is then
                    // given to the tip display.
                    Item I1 = ItemManager.Instance.GetItem(I.ID);
                    Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(I1);
                }
               
            }
            // Returns true for every click, even when no tip was shown.
            return true; 
        }

		protected bool OnClick(IXUIButton iButton)
		{
			SetVisible(false);

			return true;
		}

        /// <summary>
        /// Fills one slot with an item icon, its quality and its count. The slot is made active
        /// again first, because a refresh that had fewer rewards may have hidden it.
        /// </summary>
        protected void ShowAward(IXUIListItem item, int itemid, long num)
        {
            if (item != null)
            {
                item.gameObject.active = true;
                item.Clear();
                DataItem awardInfo = DataItemManager.Instance.GetDataByID(itemid);
                if (awardInfo != null)
                {
                    item.SetIconTexture(awardInfo.IconFile);
                    item.SetQuality(awardInfo.Quality);

                    //数量
                    if (item.Labels.Count > 0)
                    {
                        // Only the first label gets text, and it shows num formatted by
                        // Function.GetNumKString.
                        item.Labels[0].SetText(Function.GetNumKString(num));
                    }
                }
                // Stored even when the lookup failed. A stale DataItem from the previous refresh
                // therefore cannot survive on the slot.
                item.Data = awardInfo;
            }
        }

        /// <summary>
        /// awardInfo must not be null. Slots are filled in a fixed order: money, gold, PK points,
        /// then ShowItem1 to ShowItem6, and i advances only for entries that are shown. Example:
        /// Money 500, Gold 0, PKpoint 20, ShowItem1 holding two values, and the other ShowItem
        /// lists empty. Slot 0 shows money, slot 1 shows PK points and slot 2 shows ShowItem1.
        /// Slots from 3 up to Count are hidden.
        /// </summary>
        protected void ShowAwardList(IXUIList iList, DataReward awardInfo)
        {
            int i = 0;
            if (awardInfo.Money>0)
            {
                IXUIListItem item0 = iList.GetItemByIndex(i);
                ShowAward(item0, Game.Data.Define.MoneyItemID, awardInfo.Money);
                ++i;
            }
            if (awardInfo.Gold > 0)
            {
                IXUIListItem item0 = iList.GetItemByIndex(i);
                ShowAward(item0, Game.Data.Define.DiamondItemID, awardInfo.Gold);
                ++i;
            }
            if (awardInfo.PKpoint > 0)
            {
                IXUIListItem item0 = iList.GetItemByIndex(i);
                ShowAward(item0, Game.Data.Define.PKPointItemID, awardInfo.PKpoint);
                ++i;
            }
            //客户端显示的物品
            if (awardInfo.ShowItem1.Count == 2)
            {
                IXUIListItem item1 = iList.GetItemByIndex(i);
                ShowAward(item1, awardInfo.ShowItem1[0], awardInfo.ShowItem1[1]);
                ++i;
            }

            if (awardInfo.ShowItem2.Count == 2)
            {
                IXUIListItem item2 = iList.GetItemByIndex(i);
                ShowAward(item2, awardInfo.ShowItem2[0], awardInfo.ShowItem2[1]);
                ++i;
            }

            if (awardInfo.ShowItem3.Count == 2)
            {
                IXUIListItem item3 = iList.GetItemByIndex(i);
                ShowAward(item3, awardInfo.ShowItem3[0], awardInfo.ShowItem3[1]);
                ++i;
            }

            if (awardInfo.ShowItem4.Count == 2)
            {
                IXUIListItem item4 = iList.GetItemByIndex(i);
                ShowAward(item4, awardInfo.ShowItem4[0], awardInfo.ShowItem4[1]);
                ++i;
            }

            if (awardInfo.ShowItem5.Count == 2)
            {
                IXUIListItem item5 = iList.GetItemByIndex(i);
                ShowAward(item5, awardInfo.ShowItem5[0], awardInfo.ShowItem5[1]);
                ++i;
            }

            if (awardInfo.ShowItem6.Count == 2)
            {
                IXUIListItem item6 = iList.GetItemByIndex(i);
                ShowAward(item6, awardInfo.ShowItem6[0], awardInfo.ShowItem6[1]);
                ++i;
            }

            //隐藏未使用掉的框框
            for (; i<iList.Count; ++i)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                item.gameObject.active = false;
            }
        }

        /// <summary>
        /// The third argument, 1, 2 or 3, picks the zone whose reward record fills each of the
        /// three lists.
        /// </summary>
        protected override void RefreshImplement()
        {
            //PK region的奖励
            DataReward awardInfo = Logic.GuildBattleManager.Instance.GetBattleAwardPersonal(m_eGroup, m_eFightType, 1);
            ShowAwardList(uiBehaviour.m_List_AwardItem_01, awardInfo);

            //firestorm的奖励
            awardInfo = Logic.GuildBattleManager.Instance.GetBattleAwardPersonal(m_eGroup, m_eFightType, 2);
            ShowAwardList(uiBehaviour.m_List_AwardItem_02, awardInfo);

            //Nether的奖励
            awardInfo = Logic.GuildBattleManager.Instance.GetBattleAwardPersonal(m_eGroup, m_eFightType, 3);
            ShowAwardList(uiBehaviour.m_List_AwardItem_03, awardInfo);

            // The localized template gets the group name as argument 0 and the stage name as
            // argument 1.
            uiBehaviour.m_Label_IonfoEx.SetText(string.Format(LocalString.Instance.Get("GuildBattle_PersonalAward_Notice"), 
                Logic.GuildBattleManager.Instance.GetBattleGroupName(m_eGroup),
                Logic.GuildBattleManager.Instance.GetBattleFightName(m_eFightType)));
        }
	}
}
