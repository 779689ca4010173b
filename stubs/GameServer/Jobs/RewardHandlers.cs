// Stand-in of the game server: sign-in, online-time rewards, server notices, achievements, the award window's awards
// (activity, level-up and new-server awards, growth plan, phone credit), invite and gift codes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using client.protocol;

namespace GameServer.Jobs
{
    public static class RewardHandlers
    {
        public const uint GrowPlanGold = 1000, RewardMoney = 1000;
        // The server's opening time, from which the new-server awards count.
        private static readonly uint s_Opened = (uint)World.Now();

        public static void Register(World w)
        {
            Handler enter = w.Handlers[1010];
            w.Handlers[1010] = (w2, c, m) =>
            {
                enter(w2, c, m);
                if (c.InWorld && c.Role != null)
                {
                    c.Send(OnlineInfo(c.Role));
                    c.Send(PhoneInfo(c.Role));
                    SendNotices(c);
                }
            };
            w.Handlers[6040] = JobHandlers.InWorld((c, p, m) => c.Send(LoginData(p)));
            w.Handlers[6042] = JobHandlers.InWorld(OnDailyLogin);
            w.Handlers[90250] = JobHandlers.InWorld(OnOnlineReward);
            w.Handlers[6330] = JobHandlers.InWorld(OnAchieveList);
            w.Handlers[6334] = JobHandlers.InWorld(OnAchieveReward);
            w.Handlers[6780] = JobHandlers.InWorld(OnGrowPlanInfo);
            w.Handlers[6782] = JobHandlers.InWorld(OnBuyGrowPlan);
            w.Handlers[6784] = JobHandlers.InWorld(OnGrowPlanAward);
            w.Handlers[6343] = JobHandlers.InWorld(OnActivityRewardList);
            w.Handlers[6345] = JobHandlers.InWorld(OnActivityReward);
            w.Handlers[6770] = JobHandlers.InWorld(OnServerAwardList);
            w.Handlers[6772] = JobHandlers.InWorld(OnServerAward);
            w.Handlers[90257] = (world, c, m) => { if (c.Role != null) c.Send(InviteInfo(world, c.Role)); };
            w.Handlers[90255] = (world, c, m) => { if (c.InWorld && c.Role != null) OnUseInviteCard(world, c, c.Role, (PtcC2GReq_UseInviteCard)m); };
            w.Handlers[90259] = (world, c, m) => { if (c.InWorld && c.Role != null) OnInviteNumReward(world, c, c.Role, (PtcC2GReq_GetInviteNumReward)m); };
            w.Handlers[1215] = JobHandlers.InWorld(OnCheckCard);
            // No JD card promotion runs on this server, and nothing the player paid was ever credited.
            w.Handlers[6786] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GetJDCardInfo { m_btIsOpen = 0, m_dwMyAddGold = 0 }));
            w.Handlers[90150] = JobHandlers.InWorld(OnDrawPhoneCharge);
            w.Handlers[90152] = JobHandlers.InWorld(OnPhoneNumber);
        }

        // The phone-credit promotion (data/phonecharge.csv): one draw a day, day n of the player's draws giving row n's
        // phone credit (for which the player then names a number) or bind gold; open while a row is left.
        private static string[] PhoneRow(int day)
        {
            return ServerData("phonecharge.csv").Find(r => r.Length >= 3 && int.Parse(r[0]) == day);
        }

        private static PtcG2CNty_PhoneChargeInfo PhoneInfo(PlayerState p)
        {
            bool drawn = p.PhoneDrawDay == DateTime.Now.Date;
            string[] row = PhoneRow(drawn ? p.PhoneDays : p.PhoneDays + 1);
            return new PtcG2CNty_PhoneChargeInfo
            {
                m_bIsOpen = row != null, m_bIsAccept = drawn, m_btPhoneChargeDays = (byte)p.PhoneDays,
                m_dwPhoneCharge = row == null ? 0 : uint.Parse(row[1]), m_dwBindGold = row == null ? 0 : uint.Parse(row[2]),
            };
        }

        private static void OnDrawPhoneCharge(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CNty_PhoneChargeInfo info = PhoneInfo(p);
            PtcG2CRes_DrawPhoneCharge res = new PtcG2CRes_DrawPhoneCharge();
            if (info.m_bIsAccept) res.m_nResult = EMsgResult.WM_PHONECHARGE_ALREADYDRAWED;
            else if (!info.m_bIsOpen) res.m_nResult = EMsgResult.WM_PHONECHARGE_OUTOFTIME;
            else
            {
                p.PhoneDrawDay = DateTime.Now.Date;
                p.PhoneDays++;
                p.PhoneChargeOwed += info.m_dwPhoneCharge;
                res.m_dwPhoneCharge = info.m_dwPhoneCharge;
                res.m_dwBindGold = info.m_dwBindGold;
                DungeonHandlers.Give(c, p, 0, 0, info.m_dwBindGold, new List<ClientItemBrief>());
            }
            c.Send(res);
            c.Send(PhoneInfo(p));
        }

        // The number for the credit drawn: all digits, and the credit the player is owed; it is recorded for the credit.
        private static void OnPhoneNumber(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_PhoneNumber req = (PtcC2GReq_PhoneNumber)m;
            string number = Encoding.UTF8.GetString(req.m_strPhoneNumber.getBytes()).TrimEnd('\0');
            PtcG2CRes_PhoneChargeResult res = new PtcG2CRes_PhoneChargeResult { m_nResult = EMsgResult.WM_MSG_RESULT_FAIL };
            if (p.PhoneChargeOwed > 0 && req.m_dwPhoneCharge == p.PhoneChargeOwed && number.Length > 0 && number.All(char.IsDigit))
            {
                res.m_nResult = EMsgResult.WM_MSG_RESULT_SUCCESS;
                p.PhoneCredits.Add(number + ":" + p.PhoneChargeOwed);
                p.PhoneChargeOwed = 0;
            }
            c.Send(res);
        }

        // The activity rewards (activity/activityreward.csv, by row number), each taken once.
        private static void OnActivityRewardList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_ActivityRewardList res = new PtcG2CRes_ActivityRewardList();
            for (int id = 1; id <= DungeonHandlers.Table(Path.Combine("activity", "activityreward.csv")).Count; id++)
            {
                res.m_oVecList.Add(new ActivityRewardNode { m_btID = (byte)id, m_nState = p.ActivityRewardsGot.Contains(id) ? EActivityRewardGetType.EARGT_ALDER_GET : EActivityRewardGetType.EARGT_CAN_GET });
            }
            c.Send(res);
        }

        private static void OnActivityReward(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_GetActivityReward)m).m_btID;
            PtcG2CRes_GetActivityReward res = new PtcG2CRes_GetActivityReward { m_btID = id };
            if (id < 1 || id > DungeonHandlers.Table(Path.Combine("activity", "activityreward.csv")).Count) res.m_nResult = EMsgResult.WM_ACTIVITYREWARD_NOT_OPEN;
            else if (!p.ActivityRewardsGot.Add(id)) res.m_nResult = EMsgResult.WM_ACTIVITYREWARD_ALDER_GET;
            else DungeonHandlers.Give(c, p, RewardMoney, 0, 0, new List<ClientItemBrief>());
            c.Send(res);
        }

        // The new-server (0) and level-up (1) awards: a new-server row is reached on its login day at its level, a
        // level-up row at its level; each is taken once.
        private static List<Dictionary<string, string>> ServerAwards(byte type)
        {
            return DungeonHandlers.Table(Path.Combine("rewardintegration", type == 0 ? "newserverreward.csv" : "levelupreward.csv"));
        }

        private static void OnServerAwardList(Connection c, PlayerState p, Protocol m)
        {
            byte type = ((PtcC2GReq_ServerActivityList)m).m_btActivityType;
            PtcG2CRes_ServerAchieveList res = new PtcG2CRes_ServerAchieveList { m_btActivityType = type, m_dwStartServerTime = s_Opened, m_dwServerCurTime = (uint)World.Now() };
            foreach (Dictionary<string, string> row in ServerAwards(type))
            {
                ushort id = (ushort)DungeonHandlers.Int(row, "ID");
                res.m_oVecRList.Add(new ServerActivityNode { m_wActivityInTableID = id, m_dwAchieveNum = type == 0 ? p.LoginDays : p.Level, m_btAlderGet = (byte)(p.ServerAwardsGot.Contains(type << 16 | id) ? 1 : 0) });
            }
            c.Send(res);
        }

        private static void OnServerAward(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GetServerAchieveReward req = (PtcC2GReq_GetServerAchieveReward)m;
            PtcG2CRes_GetServerAchieveReward res = new PtcG2CRes_GetServerAchieveReward { m_btActivityType = req.m_btActivityType, m_wActivityInTableID = req.m_wActivityInTableID };
            Dictionary<string, string> row = ServerAwards(req.m_btActivityType).Find(r => DungeonHandlers.Int(r, "ID") == req.m_wActivityInTableID);
            bool reached = row != null && (req.m_btActivityType == 0
                ? p.LoginDays >= DungeonHandlers.Int(row, "LoginDay") && p.Level >= DungeonHandlers.Int(row, "NeedLv") && p.LoginDays >= DungeonHandlers.Int(row, "Charge")
                : p.Level >= DungeonHandlers.Int(row, "Lv"));
            if (row == null) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ACTIVE;
            else if (!reached) res.m_nResult = EMsgResult.WM_MSG_RESULT_CANNOT_GET_ACTIVE_AWARD;
            else if (!p.ServerAwardsGot.Add(req.m_btActivityType << 16 | req.m_wActivityInTableID)) res.m_nResult = EMsgResult.WM_MSG_RESULT_ACTIVE_AWARD_ALDER_GET;
            else DungeonHandlers.Give(c, p, RewardMoney, 0, 0, new List<ClientItemBrief>());
            c.Send(res);
        }

        // A file of the stand-in's own data (stubs/GameServer/data: what a server keeps and a client never ships).
        public static List<string[]> ServerData(string name)
        {
            List<string[]> rows = new List<string[]>();
            string rel = Path.Combine("stubs", "GameServer", "data", name);
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string file = Path.Combine(d.FullName, rel);
                    if (File.Exists(file))
                    {
                        string[] lines = File.ReadAllLines(file);
                        for (int i = 1; i < lines.Length; i++) rows.Add(lines[i].Split(','));
                        return rows;
                    }
                }
            }
            return rows;
        }

        // The operator's notices (data/servernotice.csv), sent to a player entering the world: a text line or a scroll-bar line.
        private static void SendNotices(Connection c)
        {
            foreach (string[] n in ServerData("servernotice.csv"))
            {
                if (n.Length < 3) continue;
                uint color = uint.Parse(n[1]);
                if (n[0] == "scroll") c.Send(new PtcG2CNtf_ScrollBar { m_dwColor = color, m_strContent = JobHandlers.Utf8(n[2]) });
                else c.Send(new PtcG2CNtf_ShowText { m_dwColor = color, m_strContent = JobHandlers.Utf8(n[2]) });
            }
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

        // One reward row's items (fields <id><n>/<num><n> of signin7day-like rows), real items only.
        private static List<ClientItemBrief> RowItems(Dictionary<string, string> row, string id, string num, int count)
        {
            List<ClientItemBrief> items = new List<ClientItemBrief>();
            for (int i = 1; i <= count; i++)
            {
                int item = DungeonHandlers.Int(row, id + i);
                if (item != 0) items.Add(new ClientItemBrief { m_dwItemID = (uint)item, m_dwItemNum = (uint)DungeonHandlers.Int(row, num + i) });
            }
            return items;
        }

        // The month table's reward (signin/signin_m<month>.csv) of a row: money, experience, bound diamonds and an item, times n.
        private static void GiveMonthRow(Connection c, PlayerState p, Dictionary<string, string> row, uint n)
        {
            List<ClientItemBrief> items = new List<ClientItemBrief>();
            if (DungeonHandlers.Int(row, "ItemId") != 0) items.Add(new ClientItemBrief { m_dwItemID = (uint)DungeonHandlers.Int(row, "ItemId"), m_dwItemNum = n * (uint)DungeonHandlers.Int(row, "ItemNum") });
            DungeonHandlers.Give(c, p, n * (uint)DungeonHandlers.Int(row, "Money"), n * (uint)DungeonHandlers.Int(row, "Exp"), n * (uint)DungeonHandlers.Int(row, "BandGold"), items);
        }

        // Week: one sign a day, the next day of signin/signin7day.csv once the player has logged in that many days and has
        // its level. Month: today's day is free, an earlier day of the month a make-up for ResignDiamondCost diamonds, a
        // later one refused; a VIP-double row doubles the day's reward.
        private static void OnDailyLogin(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_DailyLogin req = (PtcC2GReq_DailyLogin)m;
            PtcG2CRes_DailyLogin res = new PtcG2CRes_DailyLogin { m_btLoginType = req.m_btLoginType };
            DateTime today = DateTime.Now.Date;
            if (req.m_btLoginType == 0)
            {
                int day = p.WeekLogin + 1;
                Dictionary<string, string> row = DungeonHandlers.Table(Path.Combine("signin", "signin7day.csv")).Find(r => DungeonHandlers.Int(r, "SignDays") == day);
                if (p.WeekSignDay == today || p.WeekLogin >= 7) res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_ALDERGET;
                else if (row == null || p.LoginDays < day || p.Level < DungeonHandlers.Int(row, "NeedLv")) res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_OTHER;
                else
                {
                    p.WeekSignDay = today;
                    p.WeekLogin++;
                    DungeonHandlers.Give(c, p, 0, 0, 0, RowItems(row, "ShowItemID", "Num", 5));
                }
            }
            else
            {
                int idx = req.m_btLoginIndex;
                uint cost = (uint)SoloHandlers.Config("ResignDiamondCost");
                List<Dictionary<string, string>> rows = DungeonHandlers.Table(Path.Combine("signin", "signin_m" + today.Month + ".csv"));
                if (idx >= 31 || idx > today.Day - 1)
                    res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_OTHER;
                else if ((p.MonthLogin & (1u << idx)) != 0)
                    res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_ALDERGET;
                else if (idx < today.Day - 1 && p.Gold < cost)
                    res.m_nResult = EDailyLoginErrorType.EDAILYLOGINERRORTYPE_NOGOLD;
                else
                {
                    if (idx < today.Day - 1) p.Gold -= cost;
                    p.MonthLogin |= 1u << idx;
                    Dictionary<string, string> day = rows.Find(r => DungeonHandlers.Int(r, "Type") == 1 && DungeonHandlers.Int(r, "SignDays") == idx + 1);
                    bool twice = rows.Exists(r => DungeonHandlers.Int(r, "Type") == 3 && DungeonHandlers.Int(r, "SignDays") == idx + 1 && p.VipLevel >= DungeonHandlers.Int(r, "VipLv"));
                    if (day != null) GiveMonthRow(c, p, day, twice ? 2u : 1u);
                    JobHandlers.SendMoney(c, p);
                }
            }
            PtcG2CRes_MyDailyLoginData data = LoginData(p);
            res.m_btWeekLogin = data.m_btWeekLogin;
            res.m_dwMonthLogin = data.m_dwMonthLogin;
            c.Send(res);
        }

        // The online rewards of onlineaward.csv in turn: reward n once the player has been online its TimeTarget minutes.
        private static Dictionary<string, string> OnlineRow(uint id)
        {
            return DungeonHandlers.Table("onlineaward.csv").Find(r => DungeonHandlers.Int(r, "ID") == id);
        }

        private static PtcG2CNtf_OnlineRewardInfo OnlineInfo(PlayerState p)
        {
            uint minutes = (uint)(DateTime.Now - p.OnlineSince).TotalMinutes;
            Dictionary<string, string> row = OnlineRow(p.OnlineRewardId);
            return new PtcG2CNtf_OnlineRewardInfo { m_dwCanGetRewardID = p.OnlineRewardId, m_dwCurOnlineTime = minutes, m_bCanGetReward = row != null && minutes >= DungeonHandlers.Int(row, "TimeTarget") };
        }

        private static void OnOnlineReward(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GetOnlineReward req = (PtcC2GReq_GetOnlineReward)m;
            PtcG2CNtf_OnlineRewardInfo info = OnlineInfo(p);
            Dictionary<string, string> row = OnlineRow(p.OnlineRewardId);
            PtcG2CRes_GetOnlineReward res = new PtcG2CRes_GetOnlineReward();
            if (req.m_dwRewardID < p.OnlineRewardId) res.m_nResult = EMsgResult.WM_ONLINEREWARD_ALREADY_GET;
            else if (req.m_dwRewardID != p.OnlineRewardId || !info.m_bCanGetReward) res.m_nResult = EMsgResult.WM_ONLINEREWARD_NOT_AVALIABLE;
            else
            {
                p.OnlineRewardId++;
                List<ClientItemBrief> items = new List<ClientItemBrief>();
                string[] ids = row["ItemID"].Split(';'), nums = row["ItemNum"].Split(';');
                for (int i = 0; i < ids.Length && i < nums.Length; i++)
                {
                    if (ids[i] != "") items.Add(new ClientItemBrief { m_dwItemID = uint.Parse(ids[i]), m_dwItemNum = uint.Parse(nums[i]) });
                }
                p.Gold += (uint)DungeonHandlers.Int(row, "GoldAward");
                DungeonHandlers.Give(c, p, (uint)DungeonHandlers.Int(row, "MoneyAward"), (uint)DungeonHandlers.Int(row, "ExpAward"), 0, items);
            }
            res.m_dwCanGetRewardID = p.OnlineRewardId;
            res.m_dwCurOnlineTime = info.m_dwCurOnlineTime;
            c.Send(res);
        }

        // The achievements of challenge.csv, each reached at the level its NeedNum names.
        private static void OnAchieveList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_AchieveList res = new PtcG2CRes_AchieveList();
            foreach (Dictionary<string, string> row in DungeonHandlers.Table("challenge.csv"))
            {
                ushort id = (ushort)DungeonHandlers.Int(row, "Id");
                res.m_oVecRList.Add(new AchieveNode { m_wAchieveID = id, m_wAchieveNum = (ushort)Math.Min(p.Level, DungeonHandlers.Int(row, "NeedNum")), m_btAlderGet = (byte)(p.Achieves.Contains(id) ? 1 : 0) });
            }
            c.Send(res);
        }

        private static void OnAchieveReward(Connection c, PlayerState p, Protocol m)
        {
            ushort id = ((PtcC2GReq_GetAchieveReward)m).m_wAchieveID;
            Dictionary<string, string> row = DungeonHandlers.Table("challenge.csv").Find(r => DungeonHandlers.Int(r, "Id") == id);
            PtcG2CRes_GetAchieveReward res = new PtcG2CRes_GetAchieveReward { m_wAchieveID = id };
            if (row == null || p.Level < DungeonHandlers.Int(row, "NeedNum"))
                res.m_nResult = EAchieveErrorType.EACHIEVEERRORTYPE_CANNOTGET;
            else if (!p.Achieves.Add(id))
                res.m_nResult = EAchieveErrorType.EACHIEVEERRORTYPE_ALDERGET;
            else
            {
                p.Money += RewardMoney;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // The growth plan (rewardintegration/growplan.csv): bought for GrowPlanGold diamonds at the first row's level and VIP
        // level; then each row's award is taken once at its level.
        private static List<Dictionary<string, string>> GrowPlan()
        {
            return DungeonHandlers.Table(Path.Combine("rewardintegration", "growplan.csv"));
        }

        private static void OnGrowPlanInfo(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_MyGrowPlanInfo res = new PtcG2CRes_MyGrowPlanInfo { m_btIsBuyGrowPlan = (byte)(p.GrowPlanBought ? 1 : 0) };
            for (int i = 1; i <= GrowPlan().Count; i++) res.m_oVecGetAwardTeag.Add((byte)(p.GrowPlanTaken.Contains(i) ? 1 : 0));
            c.Send(res);
        }

        private static void OnGrowPlanAward(Connection c, PlayerState p, Protocol m)
        {
            byte index = ((PtcC2GReq_GetGrowPlanAward)m).m_btIndex;
            List<Dictionary<string, string>> plan = GrowPlan();
            PtcG2CRes_GetGrowPlanAward res = new PtcG2CRes_GetGrowPlanAward { m_btIndex = index };
            if (!p.GrowPlanBought) res.m_nResult = EMsgResult.WM_GROWPLAN_NOT_BUY_GROW_PLAN;
            else if (index < 1 || index > plan.Count || p.Level < DungeonHandlers.Int(plan[index - 1], "NeedLevel")) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL;
            else if (!p.GrowPlanTaken.Add(index)) res.m_nResult = EMsgResult.WM_GROWPLAN_ALDER_GET_GROW_PLAN;
            else DungeonHandlers.Give(c, p, RewardMoney, 0, 0, new List<ClientItemBrief>());
            c.Send(res);
        }

        private static void OnBuyGrowPlan(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_BuyMyGrowPlan res = new PtcG2CRes_BuyMyGrowPlan();
            Dictionary<string, string> first = GrowPlan().Count > 0 ? GrowPlan()[0] : null;
            if (p.GrowPlanBought) res.m_nResult = EMsgResult.WM_GROWPLAN_ALDER_BUY_GROW_PLAN;
            else if (first == null || p.Level < DungeonHandlers.Int(first, "NeedLevel")) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL;
            else if (p.VipLevel < DungeonHandlers.Int(first, "NeedVipLv")) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL;
            else if (p.Gold < GrowPlanGold) res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            else
            {
                p.Gold -= GrowPlanGold;
                p.GrowPlanBought = true;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        private static List<PlayerState> AllRoles(World w)
        {
            List<PlayerState> all = new List<PlayerState>();
            foreach (Account a in w.Accounts.Values) all.AddRange(a.Roles.FindAll(r => !r.Deleted));
            return all;
        }

        // The player's own code is the role id; it tells whether the player was invited, how many players this code
        // invited, and which count rewards (invitecode/inviteaward.csv) were taken.
        private static PtcG2CRes_SelfInviteCardInfo InviteInfo(World w, PlayerState p)
        {
            PtcG2CRes_SelfInviteCardInfo res = new PtcG2CRes_SelfInviteCardInfo
            {
                m_dwInviteCard = p.RoleId, m_bIsInvited = p.InvitedBy != 0, m_dwCurInviteNum = (uint)AllRoles(w).FindAll(r => r.InvitedBy == p.RoleId).Count,
            };
            foreach (Dictionary<string, string> row in DungeonHandlers.Table(Path.Combine("invitecode", "inviteaward.csv")))
            {
                uint id = (uint)DungeonHandlers.Int(row, "ID");
                res.m_oVecAchieveList.Add(new InviteAchievement { m_dwID = id, m_bAchieved = p.InviteRewardsGot.Contains(id) });
            }
            return res;
        }

        // An invite code is the inviting role's id: it must name another existing role, once per player; the invited
        // player gets the reward of invitecode/invitecode.csv, and the inviter's count grows.
        private static void OnUseInviteCard(World w, Connection c, PlayerState p, PtcC2GReq_UseInviteCard req)
        {
            PtcG2CRes_UseInviteCard res = new PtcG2CRes_UseInviteCard();
            PlayerState inviter = AllRoles(w).Find(r => r.RoleId == req.m_dwInviteCard);
            if (req.m_dwInviteCard == p.RoleId) res.m_nResult = EMsgResult.WM_INVITE_SELF_ERROR;
            else if (inviter == null) res.m_nResult = EMsgResult.WM_INVITECARD_NOT_FOUND;
            else if (p.InvitedBy != 0) res.m_nResult = EMsgResult.WM_INVITECARD_USED;
            else
            {
                p.InvitedBy = req.m_dwInviteCard;
                foreach (Dictionary<string, string> row in DungeonHandlers.Table(Path.Combine("invitecode", "invitecode.csv")))
                {
                    p.Gold += (uint)DungeonHandlers.Int(row, "Gold");
                    List<ClientItemBrief> items = new List<ClientItemBrief>();
                    if (DungeonHandlers.Int(row, "ItemID") != 0) items.Add(new ClientItemBrief { m_dwItemID = (uint)DungeonHandlers.Int(row, "ItemID"), m_dwItemNum = (uint)DungeonHandlers.Int(row, "ItemNum") });
                    DungeonHandlers.Give(c, p, (uint)DungeonHandlers.Int(row, "Money"), 0, 0, items);
                }
                if (inviter.Online != null) inviter.Online.Send(InviteInfo(w, inviter));
            }
            c.Send(res);
        }

        // A count reward (its row's item) is taken once, when as many players as its PeopleTarget used the player's code.
        private static void OnInviteNumReward(World w, Connection c, PlayerState p, PtcC2GReq_GetInviteNumReward req)
        {
            Dictionary<string, string> row = DungeonHandlers.Table(Path.Combine("invitecode", "inviteaward.csv")).Find(r => DungeonHandlers.Int(r, "ID") == req.m_dwID);
            PtcG2CRes_GetInviteNumReward res = new PtcG2CRes_GetInviteNumReward();
            if (row == null || InviteInfo(w, p).m_dwCurInviteNum < DungeonHandlers.Int(row, "PeopleTarget")) res.m_nResult = EMsgResult.WM_INVITE_NUM_NOT_ENOUGH;
            else if (!p.InviteRewardsGot.Add(req.m_dwID)) res.m_nResult = EMsgResult.WM_INVITE_ACHIEVEMENT_ALREADY_GET;
            else
            {
                List<ClientItemBrief> items = new List<ClientItemBrief>();
                if (DungeonHandlers.Int(row, "ItemID") != 0) items.Add(new ClientItemBrief { m_dwItemID = (uint)DungeonHandlers.Int(row, "ItemID"), m_dwItemNum = (uint)DungeonHandlers.Int(row, "ItemNum") });
                DungeonHandlers.Give(c, p, 0, 0, 0, items);
            }
            c.Send(res);
            c.Send(InviteInfo(w, p));
        }

        // A gift code is valid if the server issued it (data/giftcode.csv) and the player has not used it: its items are
        // granted; any other code gets 361.
        private static void OnCheckCard(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_CheckCard req = (PtcC2GReq_CheckCard)m;
            string code = Encoding.UTF8.GetString(req.m_strCardNum.getBytes()).TrimEnd('\0');
            PtcG2CRes_CheckCard res = new PtcG2CRes_CheckCard { m_strCardNum = JobHandlers.Utf8(code), m_wResult = 361 };
            string[] card = ServerData("giftcode.csv").Find(r => r.Length >= 3 && r[0] == code);
            if (card != null && p.UsedCards.Add(code))
            {
                res.m_wResult = 0;
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, uint.Parse(card[1]), uint.Parse(card[2])));
            }
            c.Send(res);
        }
    }
}
