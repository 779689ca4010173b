using System;
using Game.Logic;
using Game.UI;
using GameServer;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 67-79: recharge, growth plan, sign-in, online rewards, achievements, daily tasks, invite and gift codes.
    [Collection("Game")]
    public class RewardJobsTests
    {
        private static T Locked<T>(Func<PlayerState, T> f)
        {
            lock (InWorld.Server.Lock) { return f(InWorld.Role); }
        }

        // 67: a top-up opens an order on the server, but nothing is paid, so no gold is credited.
        [Fact]
        public void RechargeOpensAnOrderButCreditsNothing()
        {
            InWorld.Enter();
            uint gold = Locked(p => p.Gold);
            Payment.Instance.Charge(1);
            Assert.True(InWorld.Pump(() => Locked(p => p.Orders.Count) > 0));
            InWorld.Pump(() => false, 30);
            Assert.Equal(gold, Locked(p => p.Gold));
        }

        // 70 rule: the growth plan stays closed below its VIP level, whatever gold the player has.
        [Fact]
        public void GrowPlanNeedsVipLevel()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { InWorld.Role.Gold += 5000; }
            uint gold = Locked(p => p.Gold);
            Award.Instance.SendMsgBuyGrowPlan();
            InWorld.Pump(() => false, 30);
            Assert.False(Award.Instance.m_bAlreadyBuyGrowPlan);
            Assert.Equal(gold, Locked(p => p.Gold));
        }

        // 72: the weekly sign-in counts once a day.
        [Fact]
        public void WeekSignInOncePerDay()
        {
            InWorld.Enter();
            RoleSignIn.Instance.SendReqForLoginData();
            Assert.True(InWorld.Pump(() => RoleSignIn.Instance.MyLoginInfo != null));
            RoleSignIn.Instance.SendReqForWeekSignIn();
            Assert.True(InWorld.Pump(() => RoleSignIn.Instance.MyLoginInfo.m_btWeekLogin == 1));
            RoleSignIn.Instance.SendReqForWeekSignIn();
            InWorld.Pump(() => false, 30);
            Assert.Equal(1, Locked(p => (int)p.WeekLogin));
        }

        // 72: today's month day signs for free; an earlier day needs gold for the make-up.
        [Fact]
        public void MonthSignInTodayFreeMakeUpNeedsGold()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { InWorld.Role.Gold = 0; }
            RoleSignIn.Instance.SendReqForMonthTodaySignIn();
            int today = DateTime.Now.Day - 1;
            Assert.True(InWorld.Pump(() => (Locked(p => p.MonthLogin) & (1u << today)) != 0));
            if (today > 0)
            {
                RoleSignIn.Instance.SendReqForMonthSignIn(0);
                InWorld.Pump(() => false, 30);
                Assert.Equal(0u, Locked(p => p.MonthLogin) & 1u);
            }
        }

        // 73 rule: an online reward asked for before its time is refused.
        [Fact]
        public void OnlineRewardNotYetDue()
        {
            InWorld.Enter();
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_GetOnlineReward { m_dwRewardID = 1 });
            InWorld.Pump(() => false, 30);
            Assert.Equal(1u, Locked(p => p.OnlineRewardId));
        }

        // 74: a reached achievement's reward is taken once.
        [Fact]
        public void AchievementRewardTakenOnce()
        {
            InWorld.Enter();
            Achievement.Instance.SendMsgReqAchieveList();
            Assert.True(InWorld.Pump(() => Achievement.Instance.m_AchieveList != null && Achievement.Instance.m_AchieveList.Count == 2));
            InWorld.Pump(() => false, 30);
            ulong money = Locked(p => p.Money);
            Achievement.Instance.SendMsgReqAchieveReward(Achievement.Instance.m_AchieveList.Find(n => n.m_wAchieveID == 1));
            Assert.True(InWorld.Pump(() => Locked(p => p.Achieves[1])));
            Assert.Equal(money + 1000, Locked(p => p.Money));
            Achievement.Instance.SendMsgReqAchieveReward(new client.protocol.AchieveNode { m_wAchieveID = 2 });
            InWorld.Pump(() => false, 30);
            Assert.False(Locked(p => p.Achieves[2]));
        }

        // 75: the HUD's daily button lists the daily tasks; a done task's reward is taken.
        [Fact]
        public void DailyTaskRewardTaken()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_EveryDay");
            Assert.True(InWorld.Pump(() => DlgBase<DlgTask, DlgTaskBehaviour>.singleton.IsVisible()));
            RoleTask.Instance.SendReqForGetDailyAward(1);
            Assert.True(InWorld.Pump(() => Locked(p => p.DailyTasks[1])));
            DlgBase<DlgTask, DlgTaskBehaviour>.singleton.SetVisible(false);
        }

        // Sets the server's main quest and tells the client, as the server does on entering the world.
        private static void SetMainQuest(ushort id, client.protocol.ECurTaskStatus status, RoleTask.TaskAcceptState seen)
        {
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.MainTaskId = id;
                InWorld.Role.MainTaskStatus = status;
                InWorld.Role.Online.Send(new client.protocol.PtcG2CNtf_PowerAccept { m_wTaskID = id, m_ntaskstatus = status });
            }
            Assert.True(InWorld.Pump(() => RoleTask.Instance.MainTaskId == id && RoleTask.Instance.MainTaskStatus == seen));
        }

        // The HUD's task hint walks the player to the quest's NPC, whose talk opens on arrival.
        private static void WalkToQuestNpc(string npc)
        {
            DlgNpcTalk talk = DlgNpcTalk.singleton;
            talk.SetVisible(false);
            PlayerRole.Instance.CanTriggerNpcDialog = true;
            InWorld.Run("click DlgMe_1 m_Button_Task");
            Assert.True(InWorld.Pump(() => talk.IsVisible() && talk.Prepared && talk.TalkType == DlgNpcTalk.DialogType.Task && talk.uiBehaviour.m_Label_NpcName.GetText() == npc, 1500));
            InWorld.Run("wait DlgNpcTalk");
        }

        // 75: the guide gives the main quest, the smith takes it in and pays its reward, and the next quest follows.
        [Fact]
        public void MainQuestAcceptedTurnedInAndNextOffered()
        {
            InWorld.Enter(true);
            SetMainQuest(1, client.protocol.ECurTaskStatus.TASKMSGSTATUS_CANACCEPT, RoleTask.TaskAcceptState.Acceptable);
            ulong money = Locked(p => p.Money);
            WalkToQuestNpc("Old Guide");
            InWorld.Run("click DlgNpcTalk m_Button_Next");
            InWorld.Run("click DlgNpcTalk m_Button_Next");
            Assert.True(InWorld.Pump(() => RoleTask.Instance.MainTaskStatus == RoleTask.TaskAcceptState.Compelte && !DlgNpcTalk.singleton.IsVisible()));
            Assert.Equal(client.protocol.ECurTaskStatus.TASKMSGSTATUS_CANFINSH, Locked(p => p.MainTaskStatus));
            WalkToQuestNpc("Smith");
            InWorld.Run("click DlgNpcTalk m_Button_Next");
            Assert.True(InWorld.Pump(() => RoleTask.Instance.MainTaskId == 2 && DlgNpcTalk.singleton.TalkType == DlgNpcTalk.DialogType.Reward));
            Assert.Equal("500", DlgNpcTalk.singleton.uiBehaviour.m_Label_Money1.GetText());
            Assert.Equal(money + 500, Locked(p => p.Money));
            Assert.Equal(2, Locked(p => (int)p.MainTaskId));
            InWorld.Run("click DlgNpcTalk m_Button_Next");
            Assert.True(InWorld.Pump(() => !DlgNpcTalk.singleton.IsVisible()));
        }

        // 75 rule: a quest whose condition (money) is not met is not taken in; it stays accepted and pays nothing.
        [Fact]
        public void MainQuestNotMetIsNotTakenIn()
        {
            InWorld.Enter(true);
            SetMainQuest(2, client.protocol.ECurTaskStatus.TASKMSGSTATUS_ACCEPTED, RoleTask.TaskAcceptState.Accepted);
            ulong money = Locked(p => p.Money);
            lock (InWorld.Server.Lock) { InWorld.Role.Money = 1000; }
            WalkToQuestNpc("Old Guide");
            InWorld.Run("click DlgNpcTalk m_Button_Next");
            Assert.True(InWorld.Pump(() => !DlgNpcTalk.singleton.IsVisible()));
            Assert.Equal(RoleTask.TaskAcceptState.Accepted, RoleTask.Instance.MainTaskStatus);
            Assert.Equal(2, Locked(p => (int)p.MainTaskId));
            Assert.Equal(1000ul, Locked(p => p.Money));
            lock (InWorld.Server.Lock) { InWorld.Role.Money = money; }
        }

        // 71: a phone number entered for the phone-credit reward is refused: no promotion runs, nothing is credited.
        [Fact]
        public void PhoneCreditNumberRefused()
        {
            InWorld.Enter();
            uint gold = Locked(p => p.Gold);
            DlgAwardInfo.singleton.SetVisible(true);
            InWorld.Run("wait DlgAwardInfo");
            InWorld.Run("type DlgAwardInfo m_Input_Other 13800000000");
            InWorld.Run("click DlgAwardInfo m_Button_Ok");
            InWorld.Pump(() => false, 30);
            Assert.False(PhoneAward.Instance.ActivityOpened());
            Assert.Equal(gold, Locked(p => p.Gold));
            InWorld.Run("click DlgAwardInfo m_Button_Close");
        }

        // 76: the player's own code comes from the server; an unknown or own code is refused.
        [Fact]
        public void InviteCodeUnknownOrOwnRefused()
        {
            InWorld.Enter();
            RoleInviteCode.singleton.SendReqForInvited(999999);
            RoleInviteCode.singleton.SendReqForInvited(Locked(p => p.RoleId));
            InWorld.Pump(() => false, 30);
            Assert.Equal(0u, Locked(p => p.InvitedBy));
        }

        // 77: a gift code the server never issued is refused and grants nothing.
        [Fact]
        public void GiftCodeNeverIssuedIsRefused()
        {
            InWorld.Enter();
            int slots = Locked(p => p.FreeSlots());
            DlgBase<DlgMediaCard, DlgMediaCardBehaviour>.singleton.SetVisible(true);
            Assert.True(InWorld.Pump(() => DlgBase<DlgMediaCard, DlgMediaCardBehaviour>.singleton.Prepared));
            InWorld.Run("type DlgMediaCard m_Input_Other ABCDEF123456");
            InWorld.Run("click DlgMediaCard m_Button_Change");
            InWorld.Pump(() => false, 30);
            Assert.Equal(slots, Locked(p => p.FreeSlots()));
            Assert.True(DlgBase<DlgMediaCard, DlgMediaCardBehaviour>.singleton.IsVisible());
            DlgBase<DlgMediaCard, DlgMediaCardBehaviour>.singleton.SetVisible(false);
        }
            // 68: the HUD's first-charge button shows the offer; the server's list of first charges is empty, as nothing
        // was ever paid, and the offer's top-up button leads to the top-up window.
        [Fact]
        public void FirstChargeOfferWithNothingCharged()
        {
            InWorld.Enter();
            uint gold = Locked(p => p.Gold);
            InWorld.Run("click DlgJoyStick3 m_Button_First");
            Assert.True(InWorld.Pump(() => DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton.IsVisible()));
            Payment.Instance.SendReqForFirstChargeInfo();
            Assert.True(InWorld.Pump(() => Payment.Instance.FirstChargeInfo != null));
            Assert.Empty(Payment.Instance.FirstChargeInfo.m_oVecFirstList);
            DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton.OnShowCharge(null);
            Assert.True(InWorld.Pump(() => DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.IsVisible()));
            Assert.Equal(gold, Locked(p => p.Gold));
            DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton.OnButtonClose(null);
            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.SetVisible(false);
        }

        // 69: the top-up window's VIP button shows the player's VIP level 0; a VIP-0 player may not claim the VIP
        // gifts, and the month card reports nothing charged.
        [Fact]
        public void VipZeroPlayerIsRefused()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_TopUp");
            Assert.True(InWorld.Pump(() => DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.IsVisible()));
            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.OnVipClick(null);
            Assert.True(InWorld.Pump(() => DlgVip.singleton.IsVisible()));
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("m_Label_MyVip (XUILabel): 0"), 100));
            Assert.False(B.VipService.Instance().CanGetDailyAward(PeriodActivityType.vipDaily));
            Vip.Instance.m_dwMonthCharge = 1;
            Vip.Instance.SendMsgReqMonthCharge();
            Assert.True(InWorld.Pump(() => Vip.Instance.m_dwMonthCharge == 0));
            DlgVip.singleton.SetVisible(false);
            DlgVipFeedback.singleton.SetVisible(false);
            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.SetVisible(false);
        }

        // 71: the JD card promotion is not running on this server, so its window stays closed.
        [Fact]
        public void JDCardPromotionClosed()
        {
            InWorld.Enter();
            RoleJDCard.Instance.JDCardInfo = null;
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_GetJDCardInfo());
            Assert.True(InWorld.Pump(() => RoleJDCard.Instance.JDCardInfo != null));
            Assert.Equal(0, RoleJDCard.Instance.JDCardInfo.m_btIsOpen);
            InWorld.Pump(() => false, 10);
            Assert.False(DlgJDcard.singleton.IsVisible());
        }
            // 78: the information center lists the notices inside their date window and drops the expired one.
        [Fact]
        public void InformationCenterListsActiveNotices()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Information");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("Maintenance done"), 100));
            Assert.DoesNotContain("Expired notice", InWorld.Run("show"));
            DlgBase<DlgInformationCenter, DlgInformationCenterBehaviour>.singleton.SetVisible(false);
        }
    }
}
