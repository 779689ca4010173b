// Stand-in of the game server: the main story quest (accept, turn in, next quest) read from the shipped quest file.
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
    }
}
