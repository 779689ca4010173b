// Stand-in of the game server: the Game.Msg family's requests (ship expedition, magic box, board game, platform VIP,
// another player's profile), answered from the role's state and the shipped tables (csv/expedition/...).
using System.Collections.Generic;
using System.IO;
using Game.Msg;

namespace GameServer.Jobs
{
    public static class MsgFamilyHandlers
    {
        public const int ExpeditionOpenLevel = 1;
        public const int ShipCount = 3;
        public const byte DepositarySlots = 20;
        public const uint RichRollPrice = 500;
        public const int RichBossType = 2;
        // Money for one recruit of quality 3, 4, 5 once the free ones are used.
        private static readonly Dictionary<byte, ushort> RecruitCost = new Dictionary<byte, ushort> { { 3, 100 }, { 4, 300 }, { 5, 1000 } };
        private static readonly System.Random s_Rand = new System.Random();

        public static void Register(World w)
        {
            w.MsgHandlers[MsgClientReqExpeditionInfo.Type] = (c, p, b) => c.Send(new MsgServerAckExpeditionInfo { m_stExpeditionData = Expedition(p), m_uiCurTime = (uint)World.Now() });
            w.MsgHandlers[MsgClientReqExpeditionRecruitInfo.Type] = (c, p, b) => { MsgClientReqExpeditionRecruitInfo r = new MsgClientReqExpeditionRecruitInfo(); r.Deserialize(b); c.Send(RecruitInfo(p, r.m_ebtType)); };
            w.MsgHandlers[MsgClientReqExpeditionRecruit.Type] = OnRecruit;
            w.MsgHandlers[MsgClientReqExpeditionTaskBegin.Type] = OnTaskBegin;
            w.MsgHandlers[MsgClientReqRichManInfo.Type] = (c, p, b) => c.Send(RichInfo(p));
            w.MsgHandlers[MsgClientReqDice.Type] = OnDice;
            w.MsgHandlers[MsgClientReqRichManRecharge.Type] = OnRichRecharge;
            w.MsgHandlers[MsgClientReqRichManAutoBuy.Type] = (c, p, b) => { MsgClientReqRichManAutoBuy r = new MsgClientReqRichManAutoBuy(); r.Deserialize(b); p.RichAutoBuy = r.m_bSet; c.Send(new MsgServerAckRichManAutoBuy { m_bSet = r.m_bSet }); };
            w.MsgHandlers[Core.PlayerDetailRequest.TypeId] = OnPlayerDetail;
            w.MsgHandlers[MsgClientReqPtVIPInfo.Type] = (c, p, b) => c.Send(VipInfo(p));
            w.MsgHandlers[MsgClientReqPtVIPAward.Type] = OnVipAward;
            w.MsgHandlers[MsgClientReqExtendPtVIPTime.Type] = OnVipCard;
            w.MsgHandlers[MsgClientReqMagicBox.Type] = OnMagicBox;
        }

        // The magic box's recipe (config/magicrecipe.csv: id, name, slot items, slots, runes, runes needed, buy item, item
        // made): the main items name bag stacks of its slot items (a stack once for each unit), one for each slot, and the
        // rune a stack of one of its runes holding enough; for the items' worth (item.csv Value) they are taken and the item
        // made. A recipe whose items are missing is refused and takes nothing.
        private static void OnMagicBox(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            MsgClientReqMagicBox r = new MsgClientReqMagicBox();
            r.Deserialize(b);
            string[] f = System.Array.Find(File.ReadAllLines(Program.ConfigFile("magicrecipe.csv")), l => l.Split(',')[0] == r.m_uiFormulaID.ToString())?.Split(',');
            MsgServerMagicBoxResult res = new MsgServerMagicBoxResult { m_ebtResult = (byte)eMagicBoxResult.eMagic_Box_No_Formula };
            if (f == null)
            {
                c.Send(res);
                return;
            }
            List<ulong> main = new List<ulong>(r.m_aulMainUID).FindAll(u => u != 0);
            List<string> slotItems = new List<string>(f[2].Split(';')), runes = new List<string>(f[4].Split(';'));
            client.protocol.CItemData rune = p.FindPocketItem(r.m_ulSubUID);
            ulong cost = 0;
            main.ForEach(u => cost += Worth(p.FindPocketItem(u)));
            if (main.Count != int.Parse(f[3]) || !main.TrueForAll(u => { client.protocol.CItemData it = p.FindPocketItem(u); return it != null && slotItems.Contains(it.m_oItemBase.m_dwItemID.ToString()) && it.m_oItemBase.m_wItemCount >= main.FindAll(x => x == u).Count; }))
                res.m_ebtResult = (byte)eMagicBoxResult.eMagic_Box_Not_Enough_Main;
            else if (rune == null || !runes.Contains(rune.m_oItemBase.m_dwItemID.ToString()) || rune.m_oItemBase.m_wItemCount < int.Parse(f[5]))
                res.m_ebtResult = (byte)eMagicBoxResult.eMagic_Box_Not_Enough_Sub;
            else if (p.Money < (cost += Worth(rune)))
                res.m_ebtResult = (byte)eMagicBoxResult.eMagic_Box_Not_Enough_Money;
            else
            {
                List<client.protocol.CItemData> changed = new List<client.protocol.CItemData>();
                main.ForEach(u => { client.protocol.CItemData it = p.FindPocketItem(u); it.m_oItemBase.m_wItemCount--; changed.Add(p.SlotView(it.m_oItemBase.m_btBagIndex)); });
                rune.m_oItemBase.m_wItemCount -= ushort.Parse(f[5]);
                changed.Add(p.SlotView(rune.m_oItemBase.m_btBagIndex));
                List<client.protocol.CItemData> made = GearHandlers.Give(p, uint.Parse(f[7]), 1);
                changed.AddRange(made);
                p.Money -= cost;
                GameServer.JobHandlers.SendItems(c, changed);
                GameServer.JobHandlers.SendMoney(c, p);
                res.m_ebtResult = (byte)eMagicBoxResult.eMagic_Box_Success;
                res.m_ulOutComeUID = made[0].m_oItemBase.m_qwUniqID;
            }
            c.Send(res);
        }

        private static ulong Worth(client.protocol.CItemData it)
        {
            Dictionary<string, string> row = it == null ? null : GearHandlers.Row("item.csv", "ID", it.m_oItemBase.m_dwItemID);
            return row == null ? 0 : ulong.Parse(row["Value"]);
        }

        // A message of the other version's classes (Core.PlayerInfoReply, ...): its fields in their Catalog.ItemInfo
        // stream are the body.
        private sealed class ItemInfoMsg : MsgBase
        {
            private readonly byte[] m_Body;

            public ItemInfoMsg(ushort type, Catalog.ItemInfo body)
            {
                SetMsgType(type);
                m_Body = body.GetBytes();
            }

            public override void Serialize(Game.DynamicPacket packet)
            {
                packet.Write(m_Body, m_Body.Length);
            }
        }

        // The profile of the player the request names, in the order Core.PlayerInfoReply reads it: name, profession,
        // level, guild, appearance, the worn equipment (part, item, guid, count), each worn part's boost level and gem
        // tier (the inlaid gems' item.csv ItemLevel summed), and no ship summary.
        private static void OnPlayerDetail(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            Core.PlayerDetailRequest r = new Core.PlayerDetailRequest();
            r.Deserialize(b);
            PlayerState other = c.World.FindRole(r.player);
            if (other == null)
            {
                return;
            }
            List<byte> parts = new List<byte>();
            for (byte i = 0; i < other.Equips.Length; i++)
            {
                if (other.Equips[i] != null)
                {
                    parts.Add(i);
                }
            }
            Catalog.ItemInfo body = new Catalog.ItemInfo();
            body.Write(other.Name);
            body.Write((uint)other.Profession);
            body.Write((uint)other.Level);
            body.Write(other.Guild == null ? 0u : other.Guild.Id);
            body.Write(0);
            body.Write(0);
            body.Write((ushort)parts.Count);
            foreach (byte part in parts)
            {
                client.protocol.ItemBase item = other.Equips[part].m_oItemBase;
                body.Write(part);
                body.Write(item.m_dwItemID);
                body.Write((long)item.m_qwUniqID);
                body.Write((uint)item.m_wItemCount);
            }
            body.Write((ushort)parts.Count);
            foreach (byte part in parts)
            {
                client.protocol.ItemDetail_Equip detail = other.Equips[part].m_oItemDetail as client.protocol.ItemDetail_Equip;
                int gemTier = 0;
                foreach (uint gem in detail == null ? new List<uint>() : detail.m_oVecGemID)
                {
                    Dictionary<string, string> row = gem == 0 ? null : GearHandlers.Row("item.csv", "ID", gem);
                    gemTier += row == null ? 0 : DungeonHandlers.Int(row, "ItemLevel");
                }
                body.Write(part);
                body.Write(other.Equips[part].m_oItemBase.m_dwItemID);
                body.Write(detail == null ? 0 : detail.m_btBoostLvl);
                body.Write(gemTier);
            }
            body.Write(false);
            body.Write(false);
            body.Write(0u);
            body.Write(0u);
            body.Write(0u);
            body.Write((ushort)0);
            c.Send(new ItemInfoMsg(Core.PlayerInfoReply.TypeId, body));
        }

        private static MsgServerAckPtVIPInfo VipInfo(PlayerState p)
        {
            return new MsgServerAckPtVIPInfo { m_uiAwardInfo = p.PtVipAwards, m_uiExpireTime = p.PtVipExpire };
        }

        // A period gift is given to a member once; a non-member's claim is refused (result 1).
        private static void OnVipAward(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            MsgClientReqPtVIPAward r = new MsgClientReqPtVIPAward();
            r.Deserialize(b);
            bool given = p.PtVipExpire > World.Now() && (p.PtVipAwards & (1u << r.m_ebtPeriod)) == 0;
            if (given)
            {
                p.PtVipAwards |= 1u << r.m_ebtPeriod;
            }
            c.Send(new MsgServerAckPtVIPAward { m_ebtPeriod = r.m_ebtPeriod, m_ebtResult = (byte)(given ? 0 : 1) });
        }

        // A VIP card is a payment: an order is opened as for a recharge, never paid, so nothing is credited and the info
        // answered still tells no membership.
        private static void OnVipCard(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            MsgClientReqExtendPtVIPTime r = new MsgClientReqExtendPtVIPTime();
            r.Deserialize(b);
            p.Orders.Add((ulong)p.Orders.Count + 1);
            World.Log("VIP card " + r.m_ebtLevel + " asked by " + p.Name + " (unpaid: no payment is ever taken)");
            c.Send(VipInfo(p));
        }

        // On entering the world: the board game's state (the rolls left count among the awards waiting, Reward), and the
        // expedition opens at its level.
        public static void SendOnEnter(Connection c, PlayerState p)
        {
            c.Send(RichInfo(p));
            if (p.Level >= ExpeditionOpenLevel)
            {
                c.Send(new MsgServerNotifyExpeditionOpen { m_ebtOpenType = (byte)EExpeditionOpenType.eExpeditionOpenType_StepOne });
            }
        }

        private static ExpeditionData Expedition(PlayerState p)
        {
            if (p.Expedition == null)
            {
                p.Expedition = new ExpeditionData { m_btLevel = 1, m_btActionPoint = 10, m_btDepositarySlotNum = DepositarySlots };
                for (int i = 0; i < ShipCount; i++)
                {
                    p.Expedition.m_oVecShip.Add(new ExpeditionShipData { m_usID = (ushort)i, m_btCurCabinNum = 1 });
                }
                foreach (Dictionary<string, string> row in DungeonHandlers.Table(Path.Combine("expedition", "expeditiontask.csv")))
                {
                    p.Expedition.m_oVecTaskList.Add((uint)DungeonHandlers.Int(row, "TaskID"));
                }
            }
            byte free = 0;
            foreach (byte n in p.RecruitFree.Values)
            {
                free += n;
            }
            p.Expedition.m_btRecruitTimes = free;
            return p.Expedition;
        }

        private static MsgServerAckExpeditionRecruitInfo RecruitInfo(PlayerState p, byte type)
        {
            MsgServerAckExpeditionRecruitInfo info = new MsgServerAckExpeditionRecruitInfo
            {
                m_ebtType = type, m_usQuality3RepeatCost = RecruitCost[3], m_usQuality4RepeatCost = RecruitCost[4], m_usQuality5RepeatCost = RecruitCost[5],
            };
            foreach (KeyValuePair<byte, byte> q in p.RecruitFree)
            {
                info.m_oVecRecuritList.Add(new ExpeditionRecruitData { m_btQuality = q.Key, m_btFreeTimes = q.Value });
            }
            return info;
        }

        // A ship not at work goes exploring an area of csv/expedition/expeditionarea.csv for the hours asked, or takes a
        // task of the player's list (csv/expedition/expeditiontask.csv) whose combat, explore and wisdom it meets.
        private static void OnTaskBegin(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            MsgClientReqExpeditionTaskBegin req = new MsgClientReqExpeditionTaskBegin();
            req.Deserialize(b);
            ExpeditionData data = Expedition(p);
            ExpeditionShipData ship = req.m_btShipId < data.m_oVecShip.Count ? data.m_oVecShip[req.m_btShipId] : null;
            bool explore = req.m_ebtTaskType == (byte)EExpeditionTaskType.eExpeditionTaskType_Explore;
            Dictionary<string, string> task = DungeonHandlers.Table(Path.Combine("expedition", "expeditiontask.csv")).Find(r => DungeonHandlers.Int(r, "TaskID") == req.m_usTaskId);
            int[] need = task == null ? new int[0] : GrowthHandlers.Ints(task, "RequirementParameter");
            bool ok = ship != null && !ship.m_bIsTaskDoing && ship.m_btDefiniteTime == 0 && (explore
                ? req.m_btDefiniteTime > 0 && DungeonHandlers.Table(Path.Combine("expedition", "expeditionarea.csv")).Exists(r => DungeonHandlers.Int(r, "AreaID") == req.m_btAreaId && DungeonHandlers.Int(r, "BlockID") == req.m_btBlockId)
                : need.Length >= 3 && data.m_oVecTaskList.Contains(req.m_usTaskId) && ship.m_usCombat >= need[0] && ship.m_usExplore >= need[1] && ship.m_usWisdom >= need[2]);
            MsgServerAckExpeditionTaskBegin ack = new MsgServerAckExpeditionTaskBegin { m_ebtResult = (byte)(ok ? 0 : 1), m_btShipId = req.m_btShipId, m_usTaskId = explore ? (ushort)0 : req.m_usTaskId };
            if (ok)
            {
                ack.m_uiWorkStartTime = ship.m_uiWorkStartTime = (uint)World.Now();
                if (explore)
                {
                    ack.m_btAreaId = ship.m_btAreaId = req.m_btAreaId;
                    ack.m_btBlockId = ship.m_btBlockId = req.m_btBlockId;
                    ship.m_btDefiniteTime = req.m_btDefiniteTime;
                }
                else
                {
                    ship.m_bIsTaskDoing = true;
                    ship.m_usTaskId = req.m_usTaskId;
                }
            }
            c.Send(ack);
        }

        // One recruit (free while the quality has free ones left) or ten paid ones, of the asked quality, from the
        // level-1 rows of that quality in csv/expedition/expeditionmonster.csv, into the depositary while it has room.
        private static void OnRecruit(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            MsgClientReqExpeditionRecruit req = new MsgClientReqExpeditionRecruit();
            req.Deserialize(b);
            MsgServerAckExpeditionRecruit ack = new MsgServerAckExpeditionRecruit();
            List<Dictionary<string, string>> rows = DungeonHandlers.Table(Path.Combine("expedition", "expeditionmonster.csv"))
                .FindAll(r => DungeonHandlers.Int(r, "Quality") == req.m_btQuality && DungeonHandlers.Int(r, "MonsterRank") == 1);
            ExpeditionData data = Expedition(p);
            int count = req.m_bRepeat ? 10 : 1;
            byte free;
            p.RecruitFree.TryGetValue(req.m_btQuality, out free);
            ushort cost;
            RecruitCost.TryGetValue(req.m_btQuality, out cost);
            ulong price = !req.m_bRepeat && free > 0 ? 0 : cost * (ulong)count;
            if (rows.Count == 0 || data.m_oVecMonsterDepositary.Count + count > data.m_btDepositarySlotNum || p.Money < price)
            {
                c.Send(ack);
                return;
            }
            if (price == 0)
            {
                p.RecruitFree[req.m_btQuality] = (byte)(free - 1);
            }
            else
            {
                p.Money -= price;
                JobHandlers.SendMoney(c, p);
            }
            for (int i = 0; i < count; i++)
            {
                Dictionary<string, string> row = rows[s_Rand.Next(rows.Count)];
                ExpeditionMonsterData monster = new ExpeditionMonsterData { m_ulGUID = p.NextMonsterGuid++, m_usID = (ushort)DungeonHandlers.Int(row, "MonsterID"), m_usLevel = 1, m_btExpeditionRank = 1 };
                data.m_oVecMonsterDepositary.Add(monster);
                ack.m_oVecRecuritList.Add(monster);
                c.Send(new MsgServerNotifyExpeditionAddMonster { m_stMonster = monster });
            }
            c.Send(ack);
        }
    
        // The board's squares, as the client reads them (Resources/config/rich.txt: type, repeat, item ids, ...).
        private static List<string[]> RichBoard()
        {
            string file = Program.ConfigFile(Path.Combine("..", "..", "..", "Resources", "config", "rich.txt"));
            List<string[]> rows = new List<string[]>();
            foreach (string line in file == null ? new string[0] : File.ReadAllLines(file))
            {
                string[] cols = line.Split('\t');
                if (cols.Length >= 7)
                {
                    rows.Add(cols);
                }
            }
            return rows;
        }

        private static MsgServerAckRichManInfo RichInfo(PlayerState p)
        {
            return new MsgServerAckRichManInfo { m_btCurPoint = p.RichPoint, m_btCurStep = p.RichStep, m_btEnterTimes = p.RichEnterTimes, m_bAutoBuy = p.RichAutoBuy };
        }

        // A roll of 1-6 (a bought one when none is left and auto-buy is on): the token walks on, the square's first
        // item goes into the bag, a boss square counts an entry. Without a roll the state comes back unchanged.
        private static void OnDice(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            List<string[]> board = RichBoard();
            if (board.Count == 0 || (p.RichPoint == 0 && (!p.RichAutoBuy || p.Money < RichRollPrice)))
            {
                c.Send(new MsgServerAckDice { m_btCurPoint = p.RichPoint, m_btCurStep = p.RichStep, m_btEnterTimes = p.RichEnterTimes });
                return;
            }
            if (p.RichPoint == 0)
            {
                p.Money -= RichRollPrice;
                JobHandlers.SendMoney(c, p);
            }
            else
            {
                p.RichPoint--;
            }
            p.RichStep = (byte)(p.RichStep + s_Rand.Next(1, 7));
            string[] square = board[(p.RichStep - 1) % board.Count];
            uint item;
            uint.TryParse(square[2].Split(',')[0], out item);
            if (item != 0)
            {
                JobHandlers.SendItems(c, p.AddItem(item, 1));
            }
            if (square[0] == RichBossType.ToString())
            {
                p.RichEnterTimes++;
            }
            c.Send(new MsgServerAckDice { m_btCurPoint = p.RichPoint, m_uiBonusItemId = item, m_btCurStep = p.RichStep, m_btEnterTimes = p.RichEnterTimes });
        }

        // Rolls bought with money.
        private static void OnRichRecharge(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            MsgClientReqRichManRecharge req = new MsgClientReqRichManRecharge();
            req.Deserialize(b);
            ulong price = (ulong)RichRollPrice * req.m_btPoint;
            bool ok = req.m_btPoint > 0 && p.Money >= price;
            if (ok)
            {
                p.Money -= price;
                p.RichPoint += req.m_btPoint;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new MsgServerAckRichManRecharge { m_bSuccess = ok, m_btCurPoint = p.RichPoint });
        }
    }
}
