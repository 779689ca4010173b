// Stand-in of the game server: sign-in, online-time rewards, achievements, daily tasks, growth plan, invite and gift codes.
using System;
using System.Text;
using client.protocol;

namespace GameServer.Jobs
{
    public static class RewardHandlers
    {
        public const uint MakeUpSignGold = 10, GrowPlanGold = 1000, OnlineRewardMinutes = 10, RewardMoney = 1000;
        public const byte GrowPlanVip = 2;

        public static void Register(World w)
        {
            w.Handlers[6040] = JobHandlers.InWorld((c, p, m) => c.Send(LoginData(p)));
            w.Handlers[6042] = JobHandlers.InWorld(OnDailyLogin);
            w.Handlers[90250] = JobHandlers.InWorld(OnOnlineReward);
            w.Handlers[6330] = JobHandlers.InWorld(OnAchieveList);
            w.Handlers[6334] = JobHandlers.InWorld(OnAchieveReward);
            w.Handlers[6030] = JobHandlers.InWorld(OnDailyTaskList);
            w.Handlers[6033] = JobHandlers.InWorld(OnDailyTaskGetItem);
            w.Handlers[6780] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_MyGrowPlanInfo { m_btIsBuyGrowPlan = (byte)(p.GrowPlanBought ? 1 : 0) }));
            w.Handlers[6782] = JobHandlers.InWorld(OnBuyGrowPlan);
            w.Handlers[90255] = (world, c, m) => { if (c.InWorld && c.Role != null) OnUseInviteCard(world, c, c.Role, (PtcC2GReq_UseInviteCard)m); };
            w.Handlers[1215] = JobHandlers.InWorld(OnCheckCard);
            // No JD card promotion runs on this server, and nothing the player paid was ever credited.
            w.Handlers[6786] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GetJDCardInfo { m_btIsOpen = 0, m_dwMyAddGold = 0 }));
            // Nor a phone-credit promotion: nothing to draw, and no phone number is ever topped up.
            w.Handlers[90150] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_DrawPhoneCharge { m_nResult = EMsgResult.WM_MSG_RESULT_FAIL }));
            w.Handlers[90152] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_PhoneChargeResult { m_nResult = EMsgResult.WM_MSG_RESULT_FAIL }));
        }

        private static PtcG2CRes_MyDailyLoginData LoginData(PlayerState p)
        {
            DateTime now = DateTime.Now;
            uint month = p.MonthLogin & 0x7FFFFFFF;
            if ((p.MonthLogin & (1u << (now.Day - 1))) != 0) month |= 0x80000000;
            return new PtcG2CRes_MyDailyLoginData
            {
                m_btWeekLogin = p.WeekLogin, m_dwMonthLogin = month, m_dwSTime = (uint)World.Now(),
                m_btIsOpenDaysSignin = 1, m_btIsOpenMonthSignin = 1,
                m_dwNewDayOffTime = (uint)new DateTimeOffset(now.Date.AddDays(1)).ToUnixTimeSeconds(), m_btAllLoginDay = (byte)p.LoginDays,
            };
        }

        // Week: one sign a day up to 7. Month: today's day is free, an earlier day of the month is a gold make-up, a later one is refused.
        private static void OnDailyLogin(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_DailyLogin req = (PtcC2GReq_DailyLogin)m;
            PtcG2CRes_DailyLogin res = new PtcG2CRes_DailyLogin { m_btLoginType = req.m_btLoginType };
            DateTime today = DateTime.Now.Date;
            if (req.m_btLoginType == 0)
            {
                res.m_nResult = p.WeekSignDay == today || p.WeekLogin >= 7 ? EDailyLoginErrorType.EDAILYLOGINERRORTYPE_ALDERGET : EDailyLoginErrorType.EDAILYLOGINERRORTYPE_SUCCESS;
                if (res.m_nResult == EDailyLoginErrorType.EDAILYLOGINERRORTYPE_SUCCESS)
                {
                    p.WeekSignDay = today;
                    p.WeekLogin++;
                    p.Money += RewardMoney;
                    JobHandlers.SendMoney(c, p);
                }
            }
            else
            {
                int idx = req.m_btLoginIndex;
                if (idx >= 31 || idx > today.Day - 1)
                    res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_OTHER;
                else if ((p.MonthLogin & (1u << idx)) != 0)
                    res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_ALDERGET;
                else if (idx < today.Day - 1 && p.Gold < MakeUpSignGold)
                    res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_NOGOLD;
                else
                {
                    if (idx < today.Day - 1) p.Gold -= MakeUpSignGold;
                    p.MonthLogin |= 1u << idx;
                    // VIP players get the day's reward twice.
                    p.Money += RewardMoney * (p.VipLevel > 0 ? 2u : 1u);
                    JobHandlers.SendMoney(c, p);
                }
            }
            PtcG2CRes_MyDailyLoginData data = LoginData(p);
            res.m_btWeekLogin = data.m_btWeekLogin;
            res.m_dwMonthLogin = data.m_dwMonthLogin;
            c.Send(res);
        }

        // Reward n is due after n * 10 minutes online.
        private static void OnOnlineReward(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GetOnlineReward req = (PtcC2GReq_GetOnlineReward)m;
            uint minutes = (uint)(DateTime.Now - p.OnlineSince).TotalMinutes;
            PtcG2CRes_GetOnlineReward res = new PtcG2CRes_GetOnlineReward();
            if (req.m_dwRewardID != p.OnlineRewardId || minutes < p.OnlineRewardId * OnlineRewardMinutes)
            {
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            }
            else
            {
                p.OnlineRewardId++;
                p.Money += RewardMoney;
                JobHandlers.SendMoney(c, p);
            }
            res.m_dwCanGetRewardID = p.OnlineRewardId;
            res.m_dwCurOnlineTime = minutes;
            c.Send(res);
        }

        // Achievement 1 is reached at level 1, achievement 2 at level 10.
        private static ushort AchieveNeed(ushort id) { return (ushort)(id == 1 ? 1 : 10); }

        private static void OnAchieveList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_AchieveList res = new PtcG2CRes_AchieveList();
            foreach (var a in p.Achieves)
            {
                res.m_oVecRList.Add(new AchieveNode { m_wAchieveID = a.Key, m_wAchieveNum = (ushort)Math.Min(p.Level, AchieveNeed(a.Key)), m_btAlderGet = (byte)(a.Value ? 1 : 0) });
            }
            c.Send(res);
        }

        private static void OnAchieveReward(Connection c, PlayerState p, Protocol m)
        {
            ushort id = ((PtcC2GReq_GetAchieveReward)m).m_wAchieveID;
            bool got;
            PtcG2CRes_GetAchieveReward res = new PtcG2CRes_GetAchieveReward { m_wAchieveID = id };
            if (!p.Achieves.TryGetValue(id, out got) || p.Level < AchieveNeed(id))
                res.m_nResult = EAchieveErrorType.EACHIEVEERRORTYPE_CANNOTGET;
            else if (got)
                res.m_nResult = EAchieveErrorType.EACHIEVEERRORTYPE_ALDERGET;
            else
            {
                p.Achieves[id] = true;
                p.Money += RewardMoney;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // Daily task 1 is done on entering the world; task 2 needs a dungeon run this stand-in never records.
        private static void OnDailyTaskList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_DailyTaskList res = new PtcG2CRes_DailyTaskList();
            foreach (var t in p.DailyTasks)
            {
                res.m_oVecDailyTaskList.Add(new DailyTaskNode { m_wID = t.Key, m_btTValue = (byte)(t.Key == 1 ? 1 : 0), m_btAlderGet = (byte)(t.Value ? 1 : 0) });
            }
            c.Send(res);
        }

        private static void OnDailyTaskGetItem(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_DailyTaskGetItem req = (PtcC2GReq_DailyTaskGetItem)m;
            bool got;
            PtcG2CRes_DailyTaskGetItem res = new PtcG2CRes_DailyTaskGetItem { m_wID = req.m_wID, m_btIsGetPointItem = req.m_btIsGetPointItem };
            if (!p.DailyTasks.TryGetValue(req.m_wID, out got) || req.m_wID != 1)
                res.m_nResult = EMsgResult.WM_DAILYTASK_NO_NUMBER;
            else if (got)
                res.m_nResult = EMsgResult.WM_DAILYTASK_ALDER_GET;
            else
            {
                p.DailyTasks[req.m_wID] = true;
                p.Money += RewardMoney;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        private static void OnBuyGrowPlan(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_BuyMyGrowPlan res = new PtcG2CRes_BuyMyGrowPlan();
            if (p.GrowPlanBought) res.m_nResult = EMsgResult.WM_GROWPLAN_ALDER_BUY_GROW_PLAN;
            else if (p.VipLevel < GrowPlanVip) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL;
            else if (p.Gold < GrowPlanGold) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            else
            {
                p.Gold -= GrowPlanGold;
                p.GrowPlanBought = true;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // An invite code is the inviting role's id: it must name another existing role, once per player.
        private static void OnUseInviteCard(World w, Connection c, PlayerState p, PtcC2GReq_UseInviteCard req)
        {
            PtcG2CRes_UseInviteCard res = new PtcG2CRes_UseInviteCard();
            bool found = false;
            foreach (Account a in w.Accounts.Values)
            {
                found |= a.Roles.Exists(r => r.RoleId == req.m_dwInviteCard && !r.Deleted);
            }
            if (req.m_dwInviteCard == p.RoleId) res.m_nResult = EMsgResult.WM_INVITE_SELF_ERROR;
            else if (!found) res.m_nResult = EMsgResult.WM_INVITECARD_NOT_FOUND;
            else if (p.InvitedBy != 0) res.m_nResult = EMsgResult.WM_INVITECARD_USED;
            else p.InvitedBy = req.m_dwInviteCard;
            c.Send(res);
        }

        // A card is valid only if this server issued it to the player and it is unused; none is issued by default.
        private static void OnCheckCard(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_CheckCard req = (PtcC2GReq_CheckCard)m;
            string code = Encoding.UTF8.GetString(req.m_strCardNum.getBytes());
            PtcG2CRes_CheckCard res = new PtcG2CRes_CheckCard { m_strCardNum = JobHandlers.Utf8(code), m_wResult = 361 };
            if (p.IssuedCards.Remove(code))
            {
                res.m_wResult = 0;
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, 23015, 1));
            }
            c.Send(res);
        }
    }
}
