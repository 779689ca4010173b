/*
 * The award dialog: one page per Function group (page n shows FunctionN), picked by ShowAward or the
 * check-page list: 0 phone credit, 1 growth plan, 2 daily rebate, 3 and 7 timed rebate (7 also lists the
 * activity rewards), 4 level-up awards, 5 new-server awards, 6 achievements, 8 invite code, 9 consumption.
 * The logic classes (Award, Achievement, PhoneAward, RoleInviteCode) hold the data and call the Refresh
 * members when their answers arrive; each row's take button sends its request; a page's dot on the
 * check-page list tells whether it has an award to take. The charge rebate info (sale) is asked for on
 * entering the world.
 */
using Game.Logic;
using Game.Data;
using Game.UI.UICommon;
using client.protocol;
using UnityEngine;
using System.Collections.Generic;

namespace Game.UI
{
    public class DlgAward : DlgBase<DlgAward, DlgAwardBehaviour>
    {
        private const int PageCount = 10;
        private int m_nCurPage = 0;
        // The phone-credit draw's award animation runs until then; bind gold got meanwhile flies after it (PhoneAward).
        private float m_fAwardAnimEnd = 0f;
        private const float AwardAnimTime = 1.5f;

        public override string fileName { get { return "DlgAward.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
            m_nCurPage = 0;
            m_fAwardAnimEnd = 0f;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_List_CheckPage.RegisterListOnSelectEventHandler(OnPageSelect);
            uiBehaviour.m_List_CheckPage.RegisterListOnClickEventHandler(OnPageSelect);
            uiBehaviour.m_Button_R_F8_Input.RegisterClickEventHandler(OnInviteInputClick);
            uiBehaviour.m_Button_R_F8_Copy.RegisterClickEventHandler(OnInviteCopyClick);
            uiBehaviour.m_Button_R_F0_Award.RegisterClickEventHandler(OnPhoneDrawClick);
            uiBehaviour.m_Button_R_F2_TopUp.RegisterClickEventHandler(OnTopUpClick);
            uiBehaviour.m_Button_R_F3_TopUp.RegisterClickEventHandler(OnTopUpClick);
            uiBehaviour.m_Button_R_F7_TopUp.RegisterClickEventHandler(OnTopUpClick);
        }

        // The phone-credit page draws today's award; the award animation plays meanwhile.
        private bool OnPhoneDrawClick(IXUIButton button)
        {
            m_fAwardAnimEnd = Time.time + AwardAnimTime;
            Client.Instance.Network.Send(new PtcC2GReq_DrawPhoneCharge());
            return true;
        }

        private bool OnTopUpClick(IXUIButton button)
        {
            DlgTopUp.singleton.ShowCharge();
            return true;
        }

        // A row's take button: the row's Id names its award (table id, activity id or growth-plan index).
        private static IXUIListItem Row(IXUIButton button)
        {
            return button.parent as IXUIListItem;
        }

        private bool OnLevelupGetClick(IXUIButton button)
        {
            Award.Instance.SendMsgReqGetAward((int)EServerActivityType.EServerActivityType_LevelUp, Row(button).Id);
            return true;
        }

        private bool OnNewServerGetClick(IXUIButton button)
        {
            Award.Instance.SendMsgReqGetAward((int)EServerActivityType.EServerActivityType_NewUser, Row(button).Id);
            return true;
        }

        private bool OnApPointGetClick(IXUIButton button)
        {
            Award.Instance.SendMsgReqGetActivityAward(Row(button).Id);
            return true;
        }

        // The plan is bought first (a row's button buys it), then each row's award is taken at its level.
        private bool OnGrowPlanClick(IXUIButton button)
        {
            if (Award.Instance.m_bAlreadyBuyGrowPlan)
            {
                Award.Instance.SendMsgReqGetGrowPlanAward(Row(button).Id);
            }
            else
            {
                Award.Instance.SendMsgBuyGrowPlan();
            }
            return true;
        }

        private bool OnAchieveGetClick(IXUIButton button)
        {
            AchieveNode node = Row(button).Data as AchieveNode;
            if (node != null)
            {
                Achievement.Instance.SendMsgReqAchieveReward(node);
            }
            return true;
        }

        // The invite page (Function8): a code typed in is checked by the server; the player's own code is copied.
        private bool OnInviteInputClick(IXUIButton button)
        {
            App.Tiles.AwardManager.Instance().checkIfVaild(uiBehaviour.m_Input_Other.GetText());
            return true;
        }

        private bool OnInviteCopyClick(IXUIButton button)
        {
            if (Game.Platform.Interface.Instance.CopyToClipBoard(App.Tiles.AwardManager.Instance().getInviteCode()))
            {
                RoleInviteCode.singleton.OnCopyClipBoardSuccess();
            }
            return true;
        }

        // A count reward row's button asks for its reward.
        private bool OnInviteAwardClick(IXUIButton button)
        {
            RoleInviteCode.singleton.SendReqForGetAccAward((uint)Row(button).Id);
            return true;
        }

        public void ShowAward(int page)
        {
            m_nCurPage = page;
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            IXUIList pages = uiBehaviour.m_List_CheckPage;
            while (pages.Count < PageCount && null != pages.AddListItem())
            {
            }
            for (int i = 0; i < pages.Count; ++i)
            {
                pages.GetItemByIndex(i).Id = i;
            }
            Award.Instance.SendMsgReqActivityRewardList();
            Award.Instance.SendMsgReqAwardList((int)EServerActivityType.EServerActivityType_NewUser);
            Award.Instance.SendMsgReqAwardList((int)EServerActivityType.EServerActivityType_LevelUp);
            Award.Instance.SendMsgReqGrowPlanInfo();
            Refresh();
        }

        protected override void OnRefresh()
        {
            IXUIGroup[] groups = Groups();
            for (int i = 0; i < groups.Length; ++i)
            {
                groups[i].SetVisible(i == m_nCurPage);
            }
            uiBehaviour.m_List_CheckPage.SetSelectedIndex(m_nCurPage);
            SetCheckPageDot(AwardType.Levelup);
            RefreshInviteCodeAward();
            RefreshPhonePage();
            RefreshRebateLabels();
            Award award = Award.Instance;
            List<ServerActivityNode> nodes;
            int n = 0;
            if (award.m_AwardDic.TryGetValue((int)EServerActivityType.EServerActivityType_LevelUp, out nodes))
            {
                for (; n < nodes.Count; ++n)
                {
                    DataLevelupreward data = DataLeveluprewardManager.Instance.GetDataByID(nodes[n].m_wActivityInTableID);
                    FillRow(uiBehaviour.m_Function4_List, n, nodes[n].m_wActivityInTableID, nodes[n], data == null ? "" : data.Lv.ToString(), nodes[n].m_btAlderGet > 0, OnLevelupGetClick);
                }
            }
            HideRows(uiBehaviour.m_Function4_List, n);
            n = 0;
            if (award.m_AwardDic.TryGetValue((int)EServerActivityType.EServerActivityType_NewUser, out nodes))
            {
                for (; n < nodes.Count; ++n)
                {
                    DataNewserverreward data = DataNewserverrewardManager.Instance.GetDataByID(nodes[n].m_wActivityInTableID);
                    FillRow(uiBehaviour.m_Function5_List, n, nodes[n].m_wActivityInTableID, nodes[n], data == null ? "" : nodes[n].m_dwAchieveNum + "/" + data.LoginDay, nodes[n].m_btAlderGet > 0, OnNewServerGetClick);
                }
            }
            HideRows(uiBehaviour.m_Function5_List, n);
            List<DataActivityreward> acts = DataActivityrewardManager.Instance.DataList;
            for (n = 0; n < award.m_ActivityRewardList.Count; ++n)
            {
                ActivityRewardNode node = award.m_ActivityRewardList[n];
                FillRow(uiBehaviour.m_Function7_List, n, node.m_btID, node, node.m_btID > 0 && node.m_btID <= acts.Count ? acts[node.m_btID - 1].Name : "", node.m_nState == EActivityRewardGetType.EARGT_ALDER_GET, OnApPointGetClick);
            }
            HideRows(uiBehaviour.m_Function7_List, n);
            List<DataGrowplan> plan = DataGrowplanManager.Instance.DataList;
            for (n = 0; n < plan.Count; ++n)
            {
                FillRow(uiBehaviour.m_Function1_List, n, n + 1, plan[n], plan[n].NeedLevel.ToString(), award.IsGrowPlanAlreadyGet(n + 1), OnGrowPlanClick);
            }
            List<AchieveNode> achieves = Achievement.Instance.m_AchieveShowList;
            for (n = 0; n < achieves.Count; ++n)
            {
                DataChallenge data = DataChallengeManager.Instance.GetDataById(achieves[n].m_wAchieveID);
                FillRow(uiBehaviour.m_Function6_List, n, achieves[n].m_wAchieveID, achieves[n], achieves[n].m_wAchieveNum + "/" + (data == null ? 0 : data.NeedNum), false, OnAchieveGetClick);
            }
            HideRows(uiBehaviour.m_Function6_List, n);
        }

        // Row i of a page's list (added when missing) for one award: its id, data and text; its take button shows until taken.
        private static void FillRow(IXUIList list, int i, int id, object data, string text, bool taken, ButtonClickEventHandler onGet)
        {
            IXUIListItem item = list.GetItemByIndex(i) ?? list.AddListItem();
            item.SetVisible(true);
            item.Id = id;
            item.Data = data;
            item.SetText("Label_Num", text);
            IXUIButton get = item.GetUIObject("Button_Get") as IXUIButton;
            if (get != null)
            {
                get.SetVisible(!taken);
                get.RegisterClickEventHandler(onGet);
            }
        }

        private static void HideRows(IXUIList list, int from)
        {
            for (int i = from; i < list.Count; ++i)
            {
                list.GetItemByIndex(i).SetVisible(false);
            }
        }

        // The phone-credit page: today's credit and bind gold, the days drawn; the draw button shows until today's draw.
        private void RefreshPhonePage()
        {
            PhoneAward phone = PhoneAward.Instance;
            PtcG2CNty_PhoneChargeInfo info = phone.PhoneActiviytInfo;
            uiBehaviour.m_Label_F0.SetText(info == null ? "" : info.m_dwPhoneCharge.ToString());
            uiBehaviour.m_Label_F0_Finish.SetText(info == null ? "" : info.m_dwBindGold.ToString());
            uiBehaviour.m_Label_F0_Already_Time.SetText(info == null ? "" : info.m_btPhoneChargeDays.ToString());
            uiBehaviour.m_Button_R_F0_Award.SetVisible(phone.ActivityOpened() && !phone.TodayDrawn());
            uiBehaviour.m_Sprite_Already_Time.SetVisible(phone.TodayDrawn());
        }

        // The rebate pages: the daily and the timed rebate's periods and what the player has charged and spent in them.
        private void RefreshRebateLabels()
        {
            Award award = Award.Instance;
            DlgAwardBehaviour b = uiBehaviour;
            b.m_Label_F2_Time.SetText(award.m_sDailyStartTime);
            b.m_Label_F2_LastTime.SetText(award.m_sDailyEndTime);
            b.m_Label_F3_Time.SetText(award.m_sRebateStartTime);
            b.m_Label_F3_LastTime.SetText(award.m_sRebateEndTime);
            b.m_Label_F7_Time.SetText(award.m_sRebateStartTime);
            b.m_Label_F7_LastTime.SetText(award.m_sRebateEndTime);
            b.m_Label_F9_Time.SetText(award.m_sRebateStartTime);
            if (award.m_DailyRebateInfo != null)
            {
                b.m_Label_F2_Already.SetText(award.m_DailyRebateInfo.m_dwuGold.ToString());
            }
            if (award.m_TimeRebateInfo != null)
            {
                b.m_Label_F3_Already.SetText(award.m_TimeRebateInfo.m_dwuGold.ToString());
                b.m_Label_F9_Gold.SetText(award.m_TimeRebateInfo.m_dwuGold.ToString());
                b.m_Label_F9_RenGold.SetText(award.m_TimeRebateInfo.m_dwuRedYB.ToString());
            }
        }

        private IXUIGroup[] Groups()
        {
            DlgAwardBehaviour b = uiBehaviour;
            return new IXUIGroup[] { b.m_Function0, b.m_Function1, b.m_Function2, b.m_Function3, b.m_Function4,
                b.m_Function5, b.m_Function6, b.m_Function7, b.m_Function8, b.m_Function9 };
        }

        private bool OnPageSelect(IXUIListItem item)
        {
            m_nCurPage = item.Id;
            Refresh();
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

        // The page lists follow the logic classes' data; each refresh redraws the page dots.
        public void RefreshApPointList(bool bReset)
        {
            Refresh();
        }

        public void RefreshNewServerAwardList(bool bReset)
        {
            Refresh();
        }

        public void RefreshLevelupAwardList(bool bReset)
        {
            Refresh();
        }

        public void RefreshGrowPlanAward(bool bReset)
        {
            Refresh();
        }

        public void RefreshAchieveList()
        {
            Refresh();
        }

        public void RefreshInviteCodeAward()
        {
            if (!IsVisibleAndPrepared())
            {
                return;
            }
            RoleInviteCode code = RoleInviteCode.singleton;
            uiBehaviour.m_Group_Man.SetVisible(code.HasAward());
            uiBehaviour.m_Label_F8_My.SetText(App.Tiles.AwardManager.Instance().getInviteCode());
            uiBehaviour.m_Label_F8_SuccessNum.SetText(App.Tiles.AwardManager.Instance().getInviteSuccessNum().ToString());
            uiBehaviour.m_Button_R_F8_Input.SetVisible(!App.Tiles.AwardManager.Instance().getIsRegisteredBySomeone());
            List<DataInviteaward> awards = DataInviteawardManager.Instance.DataList;
            for (int i = 0; i < awards.Count; ++i)
            {
                FillRow(uiBehaviour.m_Function8_List, i, awards[i].ID, awards[i], awards[i].PeopleTarget.ToString(), false, OnInviteAwardClick);
            }
        }

        public void SetGrowPlanBuyInfo()
        {
            Refresh();
        }

        // Every page's dot (the type names the page the caller changed; all are drawn again).
        public void SetCheckPageDot(AwardType type)
        {
            if (!IsVisibleAndPrepared())
            {
                return;
            }
            Award award = Award.Instance;
            bool[] canGet = { PhoneAward.Instance.ActivityOpened() && !PhoneAward.Instance.TodayDrawn(), award.CanGetGrowPlanAward(), false, false,
                award.CanGetLevelupAward(), award.CanGetNewServerAward(), Achievement.Instance.ContainCanGet(), award.CanGetApPoint(),
                RoleInviteCode.singleton.HasAward(), false };
            for (int i = 0; i < canGet.Length; ++i)
            {
                IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(i);
                IXUIObject dot = item == null ? null : item.GetUIObject("Sprite_Dot");
                if (null != dot)
                {
                    dot.SetVisible(canGet[i]);
                }
            }
        }

        public bool IsPlayingAwardAnim()
        {
            return IsVisible() && Time.time < m_fAwardAnimEnd;
        }

        // Asks for the charge rebate (sale) info; the answer comes to OnChargeInfo.
        public void SendReqForSale()
        {
            Client.Instance.Network.Send(new PtcC2GReq_ChargeInfo());
        }

        public void OnChargeInfo(PtcG2CAck_ChargeInfo msg)
        {
            Award award = Award.Instance;
            award.m_DailyRebateInfo = msg.m_oDaliyConsumer;
            award.m_TimeRebateInfo = msg.m_oTimeConsumer;
            award.m_sRebateStartTime = Define.GetStringFromOctets(msg.m_strTimeStart);
            award.m_sRebateEndTime = Define.GetStringFromOctets(msg.m_strTimeEnd);
            award.m_sDailyStartTime = Define.GetStringFromOctets(msg.m_strDaliyStart);
            award.m_sDailyEndTime = Define.GetStringFromOctets(msg.m_strDaliyEnd);
            Refresh();
        }
    }
}
