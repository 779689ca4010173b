// Stand-in of the game server: the main story quest (accept, turn in, next quest) read from the shipped quest file, and
// the daily tasks of daily.csv (progress from the day's dungeon runs, rewards, the share).
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class QuestHandlers
    {
        // What the server needs of a quest of config/task/task.data (layout of the client's Task.Load).
        public class Quest
        {
            public uint Id, NeedMoney, Money, Exp, Next;
            public readonly List<KeyValuePair<uint, byte>> Items = new List<KeyValuePair<uint, byte>>();
        }

        public static readonly Dictionary<uint, Quest> Quests = Load();

        public static void Register(World w)
        {
            Handler enter = w.Handlers[1010];
            w.Handlers[1010] = (w2, c, m) =>
            {
                enter(w2, c, m);
                if (c.InWorld && c.Role != null && Quests.ContainsKey(c.Role.MainTaskId))
                {
                    c.Send(new PtcG2CNtf_PowerAccept { m_wTaskID = c.Role.MainTaskId, m_ntaskstatus = c.Role.MainTaskStatus });
                }
            };
            w.Handlers[6004] = JobHandlers.InWorld(OnAccept);
            w.Handlers[6000] = JobHandlers.InWorld(OnGetNextTask);
            w.Handlers[6030] = JobHandlers.InWorld((c, p, m) => c.Send(DailyList(p)));
            w.Handlers[6033] = JobHandlers.InWorld(OnDailyTaskGetItem);
            w.Handlers[6792] = JobHandlers.InWorld(OnShareDailyTask);
        }

        private static Dictionary<uint, Quest> Load()
        {
            Dictionary<uint, Quest> quests = new Dictionary<uint, Quest>();
            string file = Program.ConfigFile(Path.Combine("task", "task.data"));
            if (file == null)
            {
                return quests;
            }
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.ReadInt32();
                int n = r.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    Quest q = new Quest { Id = r.ReadUInt32() };
                    r.ReadBytes(4 + 3 + 43 + 2 + 8 + 40 + 4);
                    q.NeedMoney = r.ReadUInt32();
                    r.ReadBytes(4 + 1 + 12 + 8);
                    r.ReadBytes(r.ReadInt32());
                    q.Money = r.ReadUInt32();
                    q.Exp = r.ReadUInt32();
                    for (int k = 0; k < 10; k++)
                    {
                        uint item = r.ReadUInt32();
                        byte count = r.ReadByte();
                        if (item != 0)
                        {
                            q.Items.Add(new KeyValuePair<uint, byte>(item, count));
                        }
                    }
                    q.Next = r.ReadUInt32();
                    r.ReadBytes(5);
                    quests[q.Id] = q;
                }
            }
            return quests;
        }

        private static void OnAccept(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_Accept req = (PtcC2GReq_Accept)m;
            PtcG2CRes_Accept res = new PtcG2CRes_Accept { m_wTaskID = req.m_wTaskID };
            Quest q;
            if (req.m_wTaskID != p.MainTaskId || !Quests.TryGetValue(p.MainTaskId, out q) || p.MainTaskStatus != ECurTaskStatus.TASKMSGSTATUS_CANACCEPT)
            {
                res.m_nResult = EAcceptTaskStatus.EACCEPTTASKSTATUS_ALDER_ACCEPT;
            }
            else
            {
                p.MainTaskStatus = p.Money >= q.NeedMoney ? ECurTaskStatus.TASKMSGSTATUS_CANFINSH : ECurTaskStatus.TASKMSGSTATUS_ACCEPTED;
                res.m_nResult = p.MainTaskStatus == ECurTaskStatus.TASKMSGSTATUS_CANFINSH ? EAcceptTaskStatus.EACCEPTTASKSTATUS_SUCCESSCANFINISH : EAcceptTaskStatus.EACCEPTTASKSTATUS_SUCCESS;
            }
            c.Send(res);
        }

        // Turn in: the conditions are checked again now; the reward is paid and the next quest offered.
        private static void OnGetNextTask(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GetNextTask res = new PtcG2CRes_GetNextTask { m_wNextTaskID = p.MainTaskId };
            Quest q;
            if (!Quests.TryGetValue(p.MainTaskId, out q))
            {
                res.m_nResult = EGetNextTaskStatus.EGETNEXTTASKSTATUS_NOTASK;
            }
            else if (p.MainTaskStatus == ECurTaskStatus.TASKMSGSTATUS_CANACCEPT || p.Money < q.NeedMoney)
            {
                res.m_nResult = EGetNextTaskStatus.EGETNEXTTASKSTATUS_CAN_NOT_FINISH;
            }
            else
            {
                List<CItemData> changed = new List<CItemData>();
                foreach (KeyValuePair<uint, byte> it in q.Items)
                {
                    changed.AddRange(JobHandlers.AddItems(p, it.Key, it.Value));
                }
                p.Money += q.Money;
                p.FinishedTasks.Add(p.MainTaskId);
                p.MainTaskId = (ushort)q.Next;
                p.MainTaskStatus = ECurTaskStatus.TASKMSGSTATUS_CANACCEPT;
                res.m_wNextTaskID = p.MainTaskId;
                JobHandlers.SendItems(c, changed);
                JobHandlers.SendMoney(c, p);
                Levels.AddExp(c, p, q.Exp);
            }
            c.Send(res);
        }

        // ---- daily tasks ----
        public const uint DailyRewardMoney = 1000;

        // A daily task's progress: the day's runs of its dungeons (daily.csv EctypeId), up to its MaxNeedNum.
        private static int DailyProgress(PlayerState p, Dictionary<string, string> row)
        {
            int runs = 0;
            foreach (string id in row["EctypeId"].Split(';'))
            {
                ushort times;
                if (id != "" && p.EctypeDayTimes.TryGetValue(int.Parse(id), out times)) runs += times;
            }
            return System.Math.Min(runs, DungeonHandlers.Int(row, "MaxNeedNum"));
        }

        private static PtcG2CRes_DailyTaskList DailyList(PlayerState p)
        {
            PtcG2CRes_DailyTaskList res = new PtcG2CRes_DailyTaskList();
            foreach (Dictionary<string, string> row in DungeonHandlers.Table("daily.csv"))
            {
                ushort id = (ushort)DungeonHandlers.Int(row, "Id");
                res.m_oVecDailyTaskList.Add(new DailyTaskNode { m_wID = id, m_btTValue = (byte)DailyProgress(p, row), m_btAlderGet = (byte)(p.DailyTasks.Contains(id) ? 1 : 0) });
            }
            return res;
        }

        // A done task's reward is taken once a day.
        private static void OnDailyTaskGetItem(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_DailyTaskGetItem req = (PtcC2GReq_DailyTaskGetItem)m;
            PtcG2CRes_DailyTaskGetItem res = new PtcG2CRes_DailyTaskGetItem { m_wID = req.m_wID, m_btIsGetPointItem = req.m_btIsGetPointItem };
            Dictionary<string, string> row = DungeonHandlers.Table("daily.csv").Find(r => DungeonHandlers.Int(r, "Id") == req.m_wID);
            if (req.m_btIsGetPointItem != 0 || row == null || DailyProgress(p, row) < DungeonHandlers.Int(row, "MaxNeedNum"))
                res.m_nResult = EMsgResult.WM_DAILYTASK_NO_NUMBER;
            else if (!p.DailyTasks.Add(req.m_wID))
                res.m_nResult = EMsgResult.WM_DAILYTASK_ALDER_GET;
            else
                DungeonHandlers.Give(c, p, DailyRewardMoney, 0, 0, new List<ClientItemBrief>());
            c.Send(res);
        }

        // The day's share (the channel's share call reported done) is counted once.
        private static void OnShareDailyTask(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_ShareDailyTask res = new PtcG2CRes_ShareDailyTask();
            if (p.DailyShared) res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            p.DailyShared = true;
            c.Send(res);
        }
    }
}
