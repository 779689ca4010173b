/*
 * The award dialog: one page per Function group (page n shows FunctionN), picked by ShowAward or the
 * check-page list. The logic classes (Award, Achievement, RoleInviteCode) hold the data and call the
 * Refresh members when their answers arrive; a page's dot on the check-page list tells whether it has
 * an award to take. The charge rebate info (sale) is asked for on entering the world.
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
        private bool m_bPlayingAwardAnim = false;

        public override string fileName { get { return "DlgAward.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
            m_nCurPage = 0;
            m_bPlayingAwardAnim = false;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_List_CheckPage.RegisterListOnSelectEventHandler(OnPageSelect);
            uiBehaviour.m_List_CheckPage.RegisterListOnClickEventHandler(OnPageSelect);
            uiBehaviour.m_Button_R_F8_Input.RegisterClickEventHandler(OnInviteInputClick);
            uiBehaviour.m_Button_R_F8_Copy.RegisterClickEventHandler(OnInviteCopyClick);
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

        // A count reward row's button asks for its reward (the row carries the inviteaward row).
        private bool OnInviteAwardClick(IXUIButton button)
        {
            IXUIListItem item = button.parent as IXUIListItem;
            DataInviteaward row = item == null ? null : item.Data as DataInviteaward;
            if (row != null)
            {
                RoleInviteCode.singleton.SendReqForGetAccAward((uint)row.ID);
            }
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
            SetGrowPlanBuyInfo();
            SetCheckPageDot(AwardType.Levelup);
            RefreshInviteCodeAward();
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
            IXUIList rows = uiBehaviour.m_Function8_List;
            List<DataInviteaward> awards = DataInviteawardManager.Instance.DataList;
            for (int i = 0; i < awards.Count; ++i)
            {
                IXUIListItem item = rows.GetItemByIndex(i) ?? rows.AddListItem();
                item.Data = awards[i];
                item.SetText("Label_Num", awards[i].PeopleTarget.ToString());
                IXUIButton get = item.GetUIObject("Button_Get") as IXUIButton;
                if (get != null)
                {
                    get.RegisterClickEventHandler(OnInviteAwardClick);
                }
            }
        }

        public void SetGrowPlanBuyInfo()
        {
            SetCheckPageDot(AwardType.GrowPlan);
        }

        public void SetCheckPageDot(AwardType type)
        {
            if (!IsVisibleAndPrepared())
            {
                return;
            }
            IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex((int)type);
            if (null == item)
            {
                return;
            }
            bool bCanGet = false;
            switch (type)
            {
                case AwardType.GrowPlan: bCanGet = Award.Instance.CanGetGrowPlanAward(); break;
                case AwardType.Levelup: bCanGet = Award.Instance.CanGetLevelupAward(); break;
            }
            IXUIObject dot = item.GetUIObject("Sprite_Dot");
            if (null != dot)
            {
                dot.SetVisible(bCanGet);
            }
        }


        public bool IsPlayingAwardAnim()
        {
            return m_bPlayingAwardAnim && IsVisible();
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
