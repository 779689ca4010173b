using System;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using GameServer;
using Xunit;

namespace Game.Tests
{
    using static RewardJobsTests;

    // JOBS.md 67-79: recharge and first charge, VIP pages, sign-in, online rewards, notices and the notify list, daily tasks,
    // invite and gift codes. The tests here share the class's role; those that need a role that nothing else touched are in
    // the Reward classes below.
    [Collection("Game")]
    public class RewardJobsTests
    {
        internal static T Locked<T>(Func<PlayerState, T> f)
        {
            lock (InWorld.Server.Lock) { return f(InWorld.Role); }
        }

        internal static int Count(uint itemId)
        {
            return Locked(p => (int)p.CountItem(itemId));
        }

        // How many of the system messages now showing (the fly-text dialog's) read the text of `key`.
        private static int Shown(string key)
        {
            string text = LocalString.Instance.Get(key);
            IXUIList list = DlgFlyText.singleton.uiBehaviour.m_List_FlyTextSystemInfo;
            int shown = 0;
            for (int i = 0; i < list.Count; i++)
            {
                foreach (XUILabel label in list.GetItemByIndex(i).gameObject.GetComponentsInChildren<XUILabel>(true))
                {
                    shown += label.IsVisible() && label.GetText() == text ? 1 : 0;
                }
            }
            return shown;
        }

        // Sends a request (send) and pumps until the client shows the server's answer, the system message of `key`.
        internal static bool Answered(string key, Action send)
        {
            int before = Shown(key);
            send();
            return InWorld.Pump(() => Shown(key) > before);
        }

        // Pumps until a guard of the client against quick repeats lets the next one through: `seconds` passed on `clock`
        // since the time in the owner's field.
        private static void GuardPassed(object owner, string field, Func<float> clock, float seconds)
        {
            System.Reflection.FieldInfo last = owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(InWorld.Pump(() => clock() > (float)last.GetValue(owner) + seconds, 100));
        }

        // The client sends a charge at most once a second (Payment's own guard).
        private static void ChargeAllowed()
        {
            GuardPassed(Payment.Instance, "m_LastSendPaymentMsgTime", () => UnityEngine.Time.realtimeSinceStartup, 1f);
        }

        // The HUD's sale button takes one click in half a second (a guard it shares with the activity and boss buttons).
        internal static void ClickSale()
        {
            GuardPassed(DlgJoyStick3.singleton, "m_fLastClickTime", () => UnityEngine.Time.time, 0.5f);
            InWorld.Run("click DlgJoyStick3 m_Button_Sale");
        }

        // 72 rule: a later day of the month is refused.
        [Fact]
        public void MonthSignOfALaterDayRefused()
        {
            InWorld.Enter();
            int today = DateTime.Now.Day - 1;
            uint signed = Locked(p => p.MonthLogin);
            if (today < 30)
            {
                Assert.True(Answered("SIGNIN_MONTH_OTHER", () => RoleSignIn.Instance.SendReqForMonthSignIn((byte)(today + 1))));
            }
            Assert.Equal(signed, Locked(p => p.MonthLogin));
        }

        // 73 rule: the next reward asked for before its time online is refused.
        [Fact]
        public void OnlineRewardNotYetDue()
        {
            InWorld.Enter();
            uint next = Locked(p => p.OnlineRewardId);
            Assert.True(Answered("OnlineAward_Not_Avaliable", () => Client.Instance.Network.Send(new client.protocol.PtcC2GReq_GetOnlineReward { m_dwRewardID = next + 1 })));
            Assert.Equal(next, Locked(p => p.OnlineRewardId));
        }

        // 77 rule (the code window has no opener): an issued gift code (data/giftcode.csv) gives its items once; a
        // code never issued is refused. A code taken closes the window: it is opened again for the next code.
        [Fact]
        public void GiftCodeIssuedOnceWrongRefused()
        {
            InWorld.Enter();
            int potions = Count(1001);
            DlgMediaCard card = DlgBase<DlgMediaCard, DlgMediaCardBehaviour>.singleton;
            string[] codes = { "HERO-GIFT", "HERO-GIFT", "ABCDEF123456" };
            string[] answers = { "MediaCard_Success", "MediaCard_NOT_EXIST", "MediaCard_NOT_EXIST" };
            for (int i = 0; i < codes.Length; i++)
            {
                if (!card.IsVisible())
                {
                    card.SetVisible(true);
                    InWorld.Run("wait DlgMediaCard 50");
                }
                InWorld.Run("type DlgMediaCard m_Input_Other " + codes[i]);
                Assert.True(Answered(answers[i], () => InWorld.Run("click DlgMediaCard m_Button_Change")));
                Assert.Equal(potions + 5, Count(1001));
            }
            InWorld.Run("click DlgMediaCard m_Button_Close");
            Assert.Equal(potions + 5, Count(1001));
        }

        // 67: the HUD's top-up window lists diamond.csv's rows (month card first); a row clicked asks the server for an order,
        // which the platform's pay call takes; nothing is paid, so no diamond arrives and the balance shows 0.
        [Fact]
        public void RechargeOrderedFromTheTopUpWindowStaysUnpaid()
        {
            InWorld.Enter();
            uint gold = Locked(p => p.Gold);
            int orders = Locked(p => p.Orders.Count);
            InWorld.Run("click DlgJoyStick3 m_Button_TopUp");
            Assert.Matches("^DlgTopUp visible", InWorld.Run("wait DlgTopUp 50"));
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("[1] 60 diamonds 6 yuan First time: 60 diamonds more")));
            ChargeAllowed();
            Assert.StartsWith("clicked", InWorld.Run("click DlgTopUp m_List_Recharge[1]"));
            Assert.True(InWorld.Pump(() => Locked(p => p.Orders.Count) == orders + 1));
            Assert.Equal(gold, Locked(p => p.Gold));
            Assert.Equal(gold, RoleBag.Instance.Gold);
            Assert.Contains("m_Label_Gold (XUILabel): " + gold, InWorld.Run("show"));
            InWorld.Run("click DlgTopUp m_Button_Close");
        }

        // 67 rule: a charge of an index that no diamond row has is refused without an order.
        [Fact]
        public void RechargeOfAnUnknownRowRefused()
        {
            InWorld.Enter();
            int orders = Locked(p => p.Orders.Count);
            ChargeAllowed();
            Assert.True(Answered("Payment_Failed", () => Payment.Instance.Charge(9)));
            Assert.Equal(orders, Locked(p => p.Orders.Count));
        }

        // 68: the HUD's first-charge button shows the offer of firstpayaward.csv; the server's first-charge list has each
        // diamond row's bonus still due (nothing was ever paid); the offer's top-up button leads to the top-up window.
        [Fact]
        public void FirstChargeOfferWithNothingCharged()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_First");
            Assert.Matches("^DlgFirstTopup visible", InWorld.Run("wait DlgFirstTopup 50"));
            // firstpayaward.csv's four items and the profession's own (profession 1: the iron sword).
            string offer = InWorld.Run("show");
            Assert.Contains("[0] 10 Small Potion", offer);
            Assert.Contains("[4] 1 Iron Sword", offer);
            InWorld.Run("click DlgFirstTopup m_Button_TopUp");
            Assert.Matches("^DlgTopUp visible", InWorld.Run("wait DlgTopUp 50"));
            Assert.True(InWorld.Pump(() => Payment.Instance.FirstChargeInfo != null));
            Assert.Equal(new uint[] { 0, 0, 0 }, Payment.Instance.FirstChargeInfo.m_oVecFirstList.ToArray());
            InWorld.Run("click DlgTopUp m_Button_Close");
            InWorld.Run("click DlgFirstTopup m_Button_Close");
        }

        // Into the first stage from the city (its dungeon HUD shows), play() there, then the stage's result, a reward card
        // and back to the city.
        public static void InFirstStage(Action play)
        {
            DungeonJobsTests.OpenTheFirstStage();
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick2 300"));
            play();
            FinishTheStage();
        }

        public static void FinishTheStage()
        {
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWin 1500"));
            InWorld.Run("click DlgEctypeWin m_Button_GoOn");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAwardCard 300"));
            InWorld.Run("click DlgAwardCard m_CardList[2]");
            Assert.True(InWorld.Pump(() => Game.Common.Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible(), 1500));
        }

        // 68: in a dungeon, the HUD's first-recharge button asks the first-recharge state (older message family): nothing
        // recharged, the bonus not taken, so the first-recharge offer opens; its recharge button leads to the recharge window.
        [Fact]
        public void FirstRechargeOfferFromTheDungeonHud()
        {
            InWorld.Enter();
            InFirstStage(() =>
            {
                InWorld.Run("click DlgMe m_ImageButton_FirstBlood");
                Assert.Matches("^DlgRechargeFirstBlood visible", InWorld.Run("wait DlgRechargeFirstBlood 100"));
                Assert.False(Reward.Instance.HaveRecharge);
                InWorld.Run("click DlgRechargeFirstBlood m_Button_Recharge");
                Assert.Matches("^DlgRecharge visible", InWorld.Run("wait DlgRecharge 50"));
                // 67: it lists diamond.csv's products; a row clicked orders its charge, which stays unpaid.
                Assert.Contains("[1] 60 diamonds 6 yuan", InWorld.Run("show"));
                int orders = Locked(p => p.Orders.Count);
                uint gold = Locked(p => p.Gold);
                Assert.Equal("clicked DlgRecharge.m_List_Recharge[1]", InWorld.Run("click DlgRecharge m_List_Recharge[1]"));
                Assert.True(InWorld.Pump(() => Locked(p => p.Orders.Count) == orders + 1));
                Assert.Equal(gold, Locked(p => p.Gold));
                InWorld.Run("click DlgRecharge m_Button_Close");
            });
        }

        // 69: the top-up window's VIP button shows the VIP window with the player's level 0; its pages are their own
        // dialogs; the platform-VIP info says no membership, so the period gifts may not be claimed, and a card bought is an
        // unpaid order, not a membership.
        [Fact]
        public void VipPagesForAVipZeroPlayer()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_TopUp");
            Assert.Matches("^DlgTopUp visible", InWorld.Run("wait DlgTopUp 50"));
            InWorld.Run("click DlgTopUp m_Button_VIP");
            Assert.Matches("^DlgVip visible", InWorld.Run("wait DlgVip 50"));
            Assert.Contains("m_Label_MyVip (XUILabel): 0", InWorld.Run("show"));
            // The window asks the platform-VIP info: no card, no membership.
            Assert.True(InWorld.Pump(() => B.VipService.Instance().Info != null));
            Assert.Equal(0u, B.VipService.Instance().Info.m_uiExpireTime);
            InWorld.Run("click DlgVip m_Checkbox_VIP_Reward");
            Assert.Matches("^DlgVipReward visible", InWorld.Run("wait DlgVipReward 50"));
            ulong money = Locked(p => p.Money);
            InWorld.Run("click DlgVipReward m_Button_Get_Daily");
            InWorld.Run("click DlgVip m_Checkbox_VIP_Buy");
            Assert.Matches("^DlgVipBuy visible", InWorld.Run("wait DlgVipBuy 50"));
            Assert.False(DlgVipReward.singleton.IsVisible());
            InWorld.Run("click DlgVipBuy m_Button_Buy");
            Assert.Matches("^Dlg_MessageBox visible", InWorld.Run("wait Dlg_MessageBox 50"));
            int orders = Locked(p => p.Orders.Count);
            InWorld.Run("click Dlg_MessageBox m_Button_OK");
            Assert.True(InWorld.Pump(() => Locked(p => p.Orders.Count) == orders + 1));
            Assert.Equal(0u, Locked(p => p.PtVipExpire | p.PtVipAwards));
            Assert.Equal(0, Locked(p => (int)p.VipLevel));
            Assert.Equal(money, Locked(p => p.Money));
            Assert.False(B.VipService.Instance().CanGetDailyAward(PeriodActivityType.vipDiamond));
            InWorld.Run("click DlgVip m_Button_Cancel");
            Assert.False(DlgVipBuy.singleton.IsVisible());
            InWorld.Run("click DlgTopUp m_Button_Close");
        }

        // The NPC that took a quest in gives the next one too: the player, still beside it, gets its talk again (the quest
        // that follows) and closes it.
        internal static void CloseTheNextQuestsTalk()
        {
            DlgNpcTalk talk = DlgNpcTalk.singleton;
            Assert.True(InWorld.Pump(() => talk.IsVisible() && talk.Prepared && talk.TalkType == DlgNpcTalk.DialogType.Task));
            InWorld.Run("click DlgNpcTalk m_Button_Close");
            Assert.True(InWorld.Pump(() => !talk.IsVisible()));
        }

        // The HUD's task hint walks the player to the quest's NPC, whose talk opens on arrival.
        internal static void WalkToQuestNpc(string npc)
        {
            DlgNpcTalk talk = DlgNpcTalk.singleton;
            InWorld.Run("click DlgMe_1 m_Button_Task");
            Assert.True(InWorld.Pump(() => talk.IsVisible() && talk.Prepared && talk.TalkType == DlgNpcTalk.DialogType.Task && talk.uiBehaviour.m_Label_NpcName.GetText() == npc, 1500));
            InWorld.Run("wait DlgNpcTalk");
        }

        internal static string OpenAwardPage(int page)
        {
            ClickSale();
            Assert.Matches("^DlgAward visible", InWorld.Run("wait DlgAward 50"));
            InWorld.Run("select DlgAward m_List_CheckPage " + page);
            return InWorld.Run("show");
        }

        // 74: the award window's achievement page lists challenge.csv's first achievement (reached at level 1); its take
        // button takes it, and the next one (level 10) follows in its row.
        [Fact]
        public void AchievementRewardTaken()
        {
            InWorld.Enter();
            OpenAwardPage(6);
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("[0] 1/1")));
            ulong money = Locked(p => p.Money);
            InWorld.Run("click DlgAward m_Function6_List[0]/Button_Get");
            Assert.True(InWorld.Pump(() => Locked(p => p.Achieves.Contains(1))));
            Assert.True(InWorld.Pump(() => System.Text.RegularExpressions.Regex.IsMatch(InWorld.Run("show"), @"m_Function6_List \(XUIList\)\s+\[0\] \d+/10\s")));
            Assert.Equal(money + GameServer.Jobs.RewardHandlers.RewardMoney, Locked(p => p.Money));
            InWorld.Run("click DlgAward m_Button_Close");
        }

        // 78: the information center lists the notices inside their date window and drops the expired one.
        [Fact]
        public void InformationCenterListsActiveNotices()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Information");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("Maintenance done"), 100));
            Assert.DoesNotContain("Expired notice", InWorld.Run("show"));
            InWorld.Run("click DlgInformationCenter m_Button_Close");
        }
    }

    // What a new role finds: the month calendar popping up on entering, the week's first day, the server's notices (they scroll
    // away some 20 s after entering), a daily task and awards not yet reached. Its own role: no other test may sign, clear a
    // stage, take an award or pass time first.
    [Collection("Game")]
    public class RewardNewRoleJobsTests
    {
        // 72: the month calendar pops up on entering the city and signs today; the HUD's week sign-in takes the first
        // day's gift of signin7day (two potions); a second sign the same day is refused.
        [Fact]
        public void SignsInOnTheMonthAndWeekCalendars()
        {
            InWorld.Enter();
            int today = DateTime.Now.Day - 1;
            Assert.Matches("^DlgSignInMonth visible", InWorld.Run("wait DlgSignInMonth 300"));
            InWorld.Run("click DlgSignInMonth m_Button_Get");
            Assert.True(InWorld.Pump(() => RoleSignIn.Instance.IsTodayMonthSigned()));
            Assert.NotEqual(0u, Locked(p => p.MonthLogin) & (1u << today));
            InWorld.Run("click DlgSignInMonth m_Button_Close");
            int potions = Count(1001);
            InWorld.Run("click DlgJoyStick3 m_Button_SignInWeek");
            Assert.Matches("^DlgSignInWeek visible", InWorld.Run("wait DlgSignInWeek 50"));
            InWorld.Run("click DlgSignInWeek m_Button_Get");
            Assert.True(InWorld.Pump(() => RoleSignIn.Instance.MyLoginInfo.m_btWeekLogin == 1));
            Assert.Equal(potions + 2, Count(1001));
            // Signed, the week's button is off: a second click the same day sends nothing.
            Assert.False(((XUIButton)DlgSignInWeek.singleton.uiBehaviour.m_Button_Get).IsEnable());
            InWorld.Run("click DlgSignInWeek m_Button_Get");
            Assert.Equal(1, Locked(p => (int)p.WeekLogin));
            Assert.Equal(potions + 2, Count(1001));
            InWorld.Run("click DlgSignInWeek m_Button_Close");
        }

        // 78: the server's two notices (data/servernotice.csv) arrive on entering: a text line and a scroll-bar line;
        // the HUD's notice button lists the notify-center rows that apply (free draw, daily tasks, achievement).
        [Fact]
        public void ServerNoticesAndTheNotifyList()
        {
            InWorld.Enter();
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("Notice: The world boss wakes at eight tonight")));
            InWorld.Run("click DlgMe_1 m_Button_Flash");
            Assert.Matches("^DlgInform visible", InWorld.Run("wait DlgInform 50"));
            string shown = InWorld.Run("show");
            Assert.Contains("Daily tasks are waiting", shown);
            Assert.Contains("A free draw is ready", shown);
            // 74: challenge.csv's first achievement is reached at level 1; its reward waits.
            Assert.Contains("An achievement reward is ready", shown);
            // The daily tasks' row leads to the task window.
            System.Text.RegularExpressions.Match row = System.Text.RegularExpressions.Regex.Match(shown, @"\[(\d+)\] Daily tasks are waiting");
            Assert.StartsWith("clicked", InWorld.Run("click DlgInform m_List_Inform[" + row.Groups[1].Value + "]"));
            Assert.Matches("^DlgTask visible", InWorld.Run("wait DlgTask 50"));
            InWorld.Run("click DlgTask m_Button_Close");
            if (DlgInform.singleton.IsVisible())
            {
                InWorld.Run("click DlgMe_1 m_Button_Flash");
            }
        }

        // 75 rule: a task not done is refused its reward.
        [Fact]
        public void DailyTaskNotDoneIsRefused()
        {
            InWorld.Enter();
            ulong money = Locked(p => p.Money);
            Assert.True(Answered("DailyTask_No_Number", () => RoleTask.Instance.SendReqForGetDailyAward(1)));
            Assert.Equal(money, Locked(p => p.Money));
            Assert.Empty(Locked(p => p.DailyTasks));
        }

        // 70, 71, 74 rules: an award is taken once and only when reached; the phone credit is drawn once a day.
        [Fact]
        public void AwardsTakenOnceAndOnlyWhenReached()
        {
            InWorld.Enter();
            ulong money = Locked(p => p.Money);
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_DrawPhoneCharge());
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_DrawPhoneCharge());
            Award.Instance.SendMsgReqGetAward(0, 1);
            Award.Instance.SendMsgReqGetAward(0, 1);
            Award.Instance.SendMsgReqGetAward(1, 1);
            // The server answers in turn: the achievement's refusal is the last answer.
            Assert.True(Answered("Achieve_Award_Cant_Get", () => Achievement.Instance.SendMsgReqAchieveReward(new client.protocol.AchieveNode { m_wAchieveID = 2 })));
            Assert.True(PhoneAward.Instance.TodayDrawn());
            Assert.Equal(new[] { 1 }, Locked(p => System.Linq.Enumerable.ToArray(p.ServerAwardsGot)));
            Assert.Equal(money + GameServer.Jobs.RewardHandlers.RewardMoney, Locked(p => p.Money));
            Assert.Empty(Locked(p => p.Achieves));
            Assert.Equal(1, Locked(p => p.PhoneDays));
        }
    }

    // Awards of a role that has no diamonds (no stage cleared): the month make-up paid with the first online reward, the growth
    // plan refused, the phone credit and the level-up award.
    [Collection("Game")]
    public class RewardNoDiamondsJobsTests
    {
        // Yesterday's make-up button on the month calendar (the page before when today opens its page), then the prompt's OK.
        private static void MakeUpYesterday()
        {
            int row = (DateTime.Now.Day - 1) % 5 - 1;
            if (row < 0)
            {
                InWorld.Run("click DlgSignInMonth m_Button_Left");
                row = 4;
            }
            Assert.StartsWith("clicked", InWorld.Run("click DlgSignInMonth m_Group_Day[" + row + "]/Button_1"));
            Assert.Matches("^Dlg_MessageBox visible", InWorld.Run("wait Dlg_MessageBox 50"));
            InWorld.Run("click Dlg_MessageBox m_Button_OK");
        }

        // 72-73: yesterday's make-up on the month calendar is refused without diamonds; the HUD's online reward (the first
        // row of onlineaward.csv: 20 diamonds, due at once) pays for it, and the make-up then signs yesterday.
        [Fact]
        public void MonthMakeUpPaidWithTheOnlineRewardsDiamonds()
        {
            InWorld.Enter();
            uint yesterday = 1u << (DateTime.Now.Day - 2);
            // The calendar pops up on entering until it is closed; then the HUD's sign-in button opens it.
            if (!RoleSignIn.Instance.ShowMonthSignIn && !DlgSignInMonth.singleton.IsVisible())
            {
                InWorld.Run("click DlgJoyStick3 m_Button_SignIn");
            }
            Assert.Matches("^DlgSignInMonth visible", InWorld.Run("wait DlgSignInMonth 300"));
            if (DateTime.Now.Day == 1)
            {
                return;
            }
            Assert.True(Answered("SIGNIN_MONTH_NOGOLD", MakeUpYesterday));
            Assert.Equal(0u, Locked(p => p.MonthLogin) & yesterday);
            InWorld.Run("click DlgSignInMonth m_Button_Close");
            Assert.True(InWorld.Pump(() => RoleOnlineAward.singleton.Opened));
            InWorld.Run("click DlgJoyStick3 m_Button_OnlineAward");
            Assert.Matches("^DlgOnlineAward visible", InWorld.Run("wait DlgOnlineAward 50"));
            Assert.Contains("m_Label_0Num (XUILabel): 20", InWorld.Run("show"));
            InWorld.Run("click DlgOnlineAward m_Button_Ok");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Gold == 20));
            Assert.Equal(2u, Locked(p => p.OnlineRewardId));
            // While the next one is not yet due (the server's notice of it may come after the gold), the window lists
            // every reward, the taken one marked.
            Assert.True(InWorld.Pump(() => RoleOnlineAward.singleton.AwardInfo.m_dwCanGetRewardID == 2));
            InWorld.Run("click DlgJoyStick3 m_Button_OnlineAward");
            Assert.Matches("^DlgOnlineAward visible", InWorld.Run("wait DlgOnlineAward 50"));
            Assert.Matches(@"\[0\] 20 OnlineAward_Accepted(.|\n)*\[1\] 3 OnlineAward_NotAccepted(.|\n)*\[2\] 2000 ", InWorld.Run("show"));
            InWorld.Run("click DlgOnlineAward m_Button_Close");
            InWorld.Run("click DlgJoyStick3 m_Button_SignIn");
            Assert.Matches("^DlgSignInMonth visible", InWorld.Run("wait DlgSignInMonth 50"));
            MakeUpYesterday();
            Assert.True(InWorld.Pump(() => RoleSignIn.Instance.IsSigned(DateTime.Now.Day - 1)));
            Assert.NotEqual(0u, Locked(p => p.MonthLogin) & yesterday);
            Assert.Equal(20u - (uint)GameConfig.Instance.ResignDiamondCost, Locked(p => p.Gold));
            InWorld.Run("click DlgSignInMonth m_Button_Close");
        }

        // 71: the award window's phone-credit page draws the first day's award (phone credit), asks for the number, which
        // is sent for the credit; the draw button is gone for the day.
        [Fact]
        public void PhoneCreditDrawnAndTheNumberSent()
        {
            InWorld.Enter();
            Assert.Contains("m_Label_F0 (XUILabel): 10", OpenAwardPage(0));
            InWorld.Run("click DlgAward m_Button_R_F0_Award");
            Assert.Matches("^DlgAwardInfo visible", InWorld.Run("wait DlgAwardInfo 100"));
            InWorld.Run("type DlgAwardInfo m_Input_Other 13800000000");
            InWorld.Run("click DlgAwardInfo m_Button_Ok");
            Assert.True(InWorld.Pump(() => !DlgAwardInfo.singleton.IsVisible()));
            Assert.Equal(new[] { "13800000000:10" }, Locked(p => p.PhoneCredits.ToArray()));
            Assert.False(DlgAward.singleton.uiBehaviour.m_Button_R_F0_Award.IsVisible());
            Assert.Contains("m_Label_F0_Already_Time (XUILabel): 1", InWorld.Run("show"));
            InWorld.Run("click DlgAward m_Button_Close");
        }

        // 70: the HUD's sale button opens the award window, whose pages list the growth plan, level-up, new-server and
        // activity rewards; the plan's buy is refused without its diamonds; the level-up award of level 12, reached by
        // the main quests, is taken and shows as taken.
        [Fact]
        public void AwardWindowListsItsPagesAndALevelUpAwardIsTaken()
        {
            InWorld.Enter();
            OpenAwardPage(1);
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("[1] Evening Meal")));
            string shown = InWorld.Run("show");
            Assert.Matches(@"m_Function1_List \(XUIList\)\s+\[0\] 1\s", shown);
            Assert.Matches(@"m_Function4_List \(XUIList\)\s+\[0\] 12\s+Label_Num \(XUILabel\): 12\s+Button_Get \(XUIButton\)\s+\[1\] 30", shown);
            Assert.Matches(@"m_Function5_List \(XUIList\)\s+\[0\] 1/1\s", shown);
            InWorld.Run("click DlgAward m_Function1_List[0]/Button_Get");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("GrowPlan_BuyResult_NoEnoughGold")));
            Assert.False(Locked(p => p.GrowPlanBought));
            InWorld.Run("click DlgAward m_Button_Close");
            InWorld.PlayToLevel(12);
            CloseTheNextQuestsTalk();
            ulong money = Locked(p => p.Money);
            OpenAwardPage(4);
            Assert.True(InWorld.Pump(() => Award.Instance.CanGetLevelupAward()));
            Assert.StartsWith("clicked", InWorld.Run("click DlgAward m_Function4_List[0]/Button_Get"));
            Assert.True(InWorld.Pump(() => Locked(p => p.ServerAwardsGot.Contains(1 << 16 | 1))));
            Assert.True(InWorld.Pump(() => !Award.Instance.CanGetLevelupAward()));
            Assert.Matches(@"m_Function4_List \(XUIList\)\s+\[0\] 12\s+Label_Num \(XUILabel\): 12\s+Button_Get \(XUIButton\) hidden", InWorld.Run("show"));
            Assert.Equal(money + GameServer.Jobs.RewardHandlers.RewardMoney, Locked(p => p.Money));
            InWorld.Run("click DlgAward m_Button_Close");
        }
    }

    // What a role that has played nothing yet does: its first main quest and its first stage of the day (a daily task); the
    // invite code's second account.
    [Collection("Game")]
    public class RewardUnplayedJobsTests
    {
        // 75: the guide gives the main quest, the smith takes it in and pays its reward, and the next quest follows.
        [Fact]
        public void MainQuestAcceptedTurnedInAndNextOffered()
        {
            InWorld.Enter();
            Assert.True(InWorld.Pump(() => RoleTask.Instance.MainTaskId == 1 && RoleTask.Instance.MainTaskStatus == RoleTask.TaskAcceptState.Acceptable));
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
            CloseTheNextQuestsTalk();
        }

        // 75: the HUD's daily button lists the day's tasks of daily.csv with their progress; the first one's go button
        // leads to its dungeon, and once the stage is cleared the task is done and its button takes the reward.
        [Fact]
        public void DailyTaskDoneAndItsRewardTaken()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_EveryDay");
            Assert.Matches("^DlgTask visible", InWorld.Run("wait DlgTask 50"));
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("[1] 0/3 20")));
            Assert.Contains("[0] 0/1 10", InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgTask m_List_Task[0]/Button_Seek"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWorld 500"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeWorld m_List_Pass01[0]"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeEntry 100"));
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            FinishTheStage();
            ulong money = Locked(p => p.Money);
            InWorld.Run("click DlgJoyStick3 m_Button_EveryDay");
            Assert.Matches("^DlgTask visible", InWorld.Run("wait DlgTask 50"));
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains("[0] 1/1 10")));
            Assert.StartsWith("clicked", InWorld.Run("click DlgTask m_List_Task[0]/Button_Seek"));
            Assert.True(InWorld.Pump(() => Locked(p => p.DailyTasks.Contains(1))));
            Assert.Equal(money + GameServer.Jobs.QuestHandlers.DailyRewardMoney, Locked(p => p.Money));
            InWorld.Run("click DlgTask m_Button_Close");
        }

        // The invitation tab of the social page (the HUD's strengthen button opens the main window).
        private static string OpenInvitation()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            Assert.Matches("^DlgMain visible", InWorld.Run("wait DlgMain 50"));
            InWorld.Run("click DlgMain m_Checkbox_Social");
            Assert.Matches("^DlgFunctionSocial visible", InWorld.Run("wait DlgFunctionSocial 50"));
            InWorld.Run("click DlgFunctionSocial m_Checkbox_Invitation");
            Assert.Matches("^DlgInvitation visible", InWorld.Run("wait DlgInvitation 50"));
            return InWorld.Run("show");
        }

        private static string OpenInvitePage()
        {
            ClickSale();
            Assert.Matches("^DlgAward visible", InWorld.Run("wait DlgAward 50"));
            InWorld.Run("select DlgAward m_List_CheckPage 8");
            return InWorld.Run("show");
        }

        // 76 (the second account's role, once the code is entered, is the class's role for the tests after this one): the invitation tab of the social page shows the player's own code; another player enters it on the award
        // window's invite page (after an unknown code and their own, both refused), gets invitecode.csv's reward and
        // counts for the code's owner; the page then takes no other code.
        [Fact]
        public void InviteCodeEnteredOnTheInvitePage()
        {
            InWorld.Enter();
            uint inviter = Locked(p => p.RoleId);
            string invitation = OpenInvitation();
            Assert.Contains("m_Label_InvitationID (XUILabel): " + inviter, invitation);
            // The count rewards of inviteaward.csv as the tab's reward rows: five potions, one chest.
            Assert.Matches(@"m_List_Award \(XUIList\)\s+\[0\]\s+S\d+ \(XUIList\)\s+\[0\] 5\s[^\[]+\[1\]\s+S\d+ \(XUIList\)\s+\[0\] 1\s", invitation);
            InWorld.Run("click DlgMain m_Button_Close");
            InWorld.Enter(true);
            int chests = Count(1003);
            Assert.Contains("m_Label_F8_My (XUILabel): " + Locked(p => p.RoleId), OpenInvitePage());
            uint[] codes = { 999999u, Locked(p => p.RoleId), inviter };
            string[] answers = { "InviteCode_NotFound", "InviteCode_SelfInvaild", "InviteCode_InvitedSuccess" };
            for (int i = 0; i < codes.Length; i++)
            {
                InWorld.Run("type DlgAward m_Input_Other " + codes[i]);
                Assert.True(Answered(answers[i], () => InWorld.Run("click DlgAward m_Button_R_F8_Input")));
            }
            Assert.True(InWorld.Pump(() => App.Tiles.AwardManager.Instance().getIsRegisteredBySomeone()));
            Assert.Equal(chests + 1, Count(1003));
            Assert.Equal(inviter, Locked(p => p.InvitedBy));
            lock (InWorld.Server.Lock)
            {
                Assert.Single(InWorld.Server.Accounts.Values, a => a.Roles.Exists(r => r.InvitedBy == inviter));
            }
            Assert.False(DlgAward.singleton.uiBehaviour.m_Button_R_F8_Input.IsVisible());
            InWorld.Run("click DlgAward m_Button_Close");
        }
    }

    // The main quest's rule, on its own role: it sets the role's quest and money on the server, and its talk walks the
    // role to the guide, too far from the gatekeeper for the dungeon walk of the tests that share a role.
    [Collection("Game")]
    public class RewardMainQuestRuleJobsTests
    {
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

        // 75 rule: a quest whose condition (money) is not met is not taken in; it stays accepted and pays nothing.
        [Fact]
        public void MainQuestNotMetIsNotTakenIn()
        {
            InWorld.Enter();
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
    }
}
