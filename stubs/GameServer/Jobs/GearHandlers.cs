// Stand-in of the game server: equipment star-up and return, gems, holy equipment, costumes and titles.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class GearHandlers
    {
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> s_Tables = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        private static readonly Random s_Rand = new Random();

        public static void Register(World w)
        {
            w.Handlers[2015] = JobHandlers.InWorld(OnStarUp);
            w.Handlers[2010] = JobHandlers.InWorld(OnReturn);
            w.Handlers[2008] = JobHandlers.InWorld(OnGemInsert);
            w.Handlers[2009] = JobHandlers.InWorld((c, p, m) => { PtcC2GRes_GemPickOff r = (PtcC2GRes_GemPickOff)m; PickOff(c, p, r.m_qwequipGUID, r.m_bIsBag, r.m_dwGemID); });
            w.Handlers[2019] = JobHandlers.InWorld((c, p, m) => { PtcC2GReq_GemPickOffAll r = (PtcC2GReq_GemPickOffAll)m; PickOff(c, p, r.m_qwequipGUID, r.m_bIsBag, 0); });
            w.Handlers[2007] = JobHandlers.InWorld((c, p, m) => Compose(c, p, ((PtcC2GRes_GemCompose)m).m_dwGemID, false));
            w.Handlers[2145] = JobHandlers.InWorld((c, p, m) => Compose(c, p, ((PtcC2GReq_OneKeyGemCompose)m).m_dwGemID, true));
            w.Handlers[6341] = JobHandlers.InWorld(OnUnbandGem);
            w.Handlers[90261] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_HolyEquipInfo { m_oVecholyequip = Worn(p) }));
            w.Handlers[90263] = JobHandlers.InWorld(OnPutOnHoly);
            w.Handlers[90265] = JobHandlers.InWorld(OnPutOffHoly);
            w.Handlers[90271] = JobHandlers.InWorld(OnBoostHoly);
            w.Handlers[90275] = JobHandlers.InWorld(OnStarUpHoly);
            w.Handlers[90273] = JobHandlers.InWorld(OnEnchantHoly);
            w.Handlers[90267] = JobHandlers.InWorld(OnRecastHoly);
            w.Handlers[90269] = JobHandlers.InWorld(OnSureRecastHoly);
            w.Handlers[90277] = JobHandlers.InWorld(OnDecomposeHoly);
            w.Handlers[2026] = JobHandlers.InWorld(OnPutOnDress);
            w.Handlers[6350] = JobHandlers.InWorld(OnTitleList);
            w.Handlers[6352] = JobHandlers.InWorld(OnSetCurTitle);
        }

        // A row of a shipped table (csv/<path>), by the value of its key column; columns by name without type.
        public static Dictionary<string, string> Row(string path, string keyColumn, long key)
        {
            Dictionary<string, Dictionary<string, string>> t;
            string name = path + "#" + keyColumn;
            if (!s_Tables.TryGetValue(name, out t))
            {
                t = new Dictionary<string, Dictionary<string, string>>();
                foreach (Dictionary<string, string> row in DungeonHandlers.Table(path))
                {
                    string k;
                    if (row.TryGetValue(keyColumn, out k))
                    {
                        t[k] = row;
                    }
                }
                s_Tables[name] = t;
            }
            Dictionary<string, string> r;
            return t.TryGetValue(key.ToString(), out r) ? r : null;
        }

        private static int Int(Dictionary<string, string> row, string col)
        {
            int v;
            return row != null && row.ContainsKey(col) && int.TryParse(row[col], out v) ? v : 0;
        }

        private static int[] Ints(Dictionary<string, string> row, string col)
        {
            return row == null || !row.ContainsKey(col) || row[col] == "" ? new int[0] : Array.ConvertAll(row[col].Split(';'), int.Parse);
        }

        private static void Fail(Connection c, EMsgResult r)
        {
            c.Send(new PtcG2CReq_Result { m_wresult = (ushort)r });
        }

        private static CItemData FindEquip(PlayerState p, ulong guid, bool inBag)
        {
            return inBag ? p.FindPocketItem(guid) : Array.Find(p.Equips, e => e != null && e.m_oItemBase.m_qwUniqID == guid);
        }

        private static void SendEquip(Connection c, CItemData item, bool inBag)
        {
            if (inBag)
            {
                JobHandlers.SendItems(c, new List<CItemData> { item });
            }
            else
            {
                c.Send(new PtcG2CReq_EquipChange { m_oVecequipchange = new List<CItemData> { item } });
            }
        }

        // Takes count of an item id from the pocket (bound ones first); false, taking nothing, when too few.
        internal static bool Take(Connection c, PlayerState p, uint itemId, int count)
        {
            List<CItemData> has = new List<CItemData>(Array.FindAll(p.Pocket, it => it != null && it.m_oItemBase.m_wItemCount > 0 && it.m_oItemBase.m_dwItemID == itemId));
            int total = 0;
            has.ForEach(it => total += it.m_oItemBase.m_wItemCount);
            if (total < count)
            {
                return false;
            }
            List<CItemData> changed = new List<CItemData>();
            foreach (CItemData it in has)
            {
                int n = Math.Min(count, it.m_oItemBase.m_wItemCount);
                it.m_oItemBase.m_wItemCount -= (ushort)n;
                count -= n;
                changed.Add(p.SlotView(it.m_oItemBase.m_btBagIndex));
                if (count == 0)
                {
                    break;
                }
            }
            JobHandlers.SendItems(c, changed);
            return true;
        }

        // Puts items in the pocket as the player gets them (an equipment or holy equipment item gets its own detail; a holy one
        // has its SlotNum empty enchant slots).
        public static List<CItemData> Give(PlayerState p, uint itemId, uint count)
        {
            List<CItemData> got = JobHandlers.AddItems(p, itemId, count);
            Dictionary<string, string> row = Row("holyequip/holyequip.csv", "ID", itemId);
            foreach (CItemData it in got)
            {
                if (row != null && !(it.m_oItemDetail is ItemDetail_HolyEquip))
                {
                    it.m_oItemBase.m_wItemType = (ushort)EItemType.WM_ITEM_TYPE_HOLYEQUIP;
                    it.m_oItemDetail = new ItemDetail_HolyEquip { m_oVecRandAttrs = RollAttrs(row), m_oVecHolySkillBooks = new List<uint>(new uint[Int(row, "SlotNum")]) };
                }
                else if (ItemHandlers.PartOf(itemId) >= 0 && !(it.m_oItemDetail is ItemDetail_Equip))
                {
                    it.m_oItemBase.m_wItemType = (ushort)EItemType.WM_ITEM_TYPE_EQUIP;
                    it.m_oItemDetail = new ItemDetail_Equip();
                }
            }
            return got;
        }

        // Attribute values rolled within the growth range of a holy equipment row.
        private static List<uint> RollAttrs(Dictionary<string, string> row)
        {
            int[] min = Ints(row, "Attr_GrowthMin"), max = Ints(row, "Attr_GrowthMax");
            List<uint> attrs = new List<uint>();
            for (int i = 0; i < min.Length && i < max.Length; i++)
            {
                attrs.Add((uint)s_Rand.Next(min[i], max[i] + 1));
            }
            return attrs;
        }

        // One star (ten with m_bIsStarUp10) for the money and star stones of the star level's equip/starup.csv row, up to
        // the MaxStarupLv of the role's level (growthup/level.csv).
        private static void OnStarUp(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_StarUpEquip req = (PtcC2GReq_StarUpEquip)m;
            CItemData item = FindEquip(p, req.m_qwequipGUID, req.m_bIsBag);
            ItemDetail_Equip d = item == null ? null : item.m_oItemDetail as ItemDetail_Equip;
            if (d == null)
            {
                Fail(c, EMsgResult.WM_MSG_RESULT_CANT_STARUP);
                return;
            }
            PtcG2CRes_EquipUpgradeResult res = new PtcG2CRes_EquipUpgradeResult();
            EMsgResult stop = EMsgResult.WM_MSG_RESULT_SUCCESS;
            int max = Int(Row("growthup/level.csv", "Level", p.Level), "MaxStarupLv");
            for (int i = 0; i < (req.m_bIsStarUp10 ? 10 : 1); i++)
            {
                Dictionary<string, string> row = Row("equip/starup.csv", "StarLv", d.m_btStarlvl);
                ulong cost = (ulong)Int(row, "StarUpMoney");
                uint stone = (uint)Int(row, "StarItemId");
                int stones = Int(row, "StarItemNums");
                stop = row == null || d.m_btStarlvl >= max ? EMsgResult.WM_MSG_RESULT_STARUP_MAX : p.Money < cost ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY
                    : stones > 0 && !Take(c, p, stone, stones) ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
                if (stop != EMsgResult.WM_MSG_RESULT_SUCCESS)
                {
                    break;
                }
                p.Money -= cost;
                d.m_btStarlvl++;
                res.m_oVecresult.Add((byte)EMsgResult.WM_MSG_RESULT_STARUP_SUCCESS);
            }
            if (res.m_oVecresult.Count > 0)
            {
                SendEquip(c, item, req.m_bIsBag);
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
                c.Send(res);
            }
            if (stop != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                Fail(c, stop);
            }
        }

        // Return takes the equipment for what the tip's confirm counts: the ReturnMoney and ReturnItem of its equip row,
        // of its boost level (equip/boost.csv) and of its star level (equip/starup.csv).
        private static void OnReturn(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GRes_EquipReturn req = (PtcC2GRes_EquipReturn)m;
            CItemData item = FindEquip(p, req.m_qwequipGUID, req.m_bIsBag);
            ItemDetail_Equip d = item == null ? null : item.m_oItemDetail as ItemDetail_Equip;
            if (d == null)
            {
                Fail(c, EMsgResult.WM_ITEM_NO_RETURN);
                return;
            }
            Dictionary<string, string>[] rows = { Row("equip/equip.csv", "ItemID", item.m_oItemBase.m_dwItemID), Row("equip/boost.csv", "BoostLv", d.m_btBoostLvl), Row("equip/starup.csv", "StarLv", d.m_btStarlvl) };
            string[] nums = { "ReturnItemNum", "ReturnItemNums", "ReturnItemNums" };
            List<CItemData> changed = new List<CItemData>();
            if (req.m_bIsBag)
            {
                item.m_oItemBase.m_wItemCount = 0;
                changed.Add(p.SlotView(item.m_oItemBase.m_btBagIndex));
            }
            else
            {
                int part = Array.IndexOf(p.Equips, item);
                p.Equips[part] = null;
                c.Send(new PtcG2CRes_PickOffEquip { m_oVecpart = new List<byte> { (byte)part } });
            }
            for (int i = 0; i < rows.Length; i++)
            {
                p.Money += (ulong)Int(rows[i], "ReturnMoney");
                if (Int(rows[i], "ReturnItem") > 0 && Int(rows[i], nums[i]) > 0)
                {
                    changed.AddRange(Give(p, (uint)Int(rows[i], "ReturnItem"), (uint)Int(rows[i], nums[i])));
                }
            }
            JobHandlers.SendItems(c, changed);
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
            Fail(c, EMsgResult.WM_MSG_RESULT_SUCCESS);
        }

        // Inlays the gem of pocket slot m_btGemIndex into the equipment (one gem per equipment level step, up to 4).
        private static void OnGemInsert(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GRes_GemInsert req = (PtcC2GRes_GemInsert)m;
            CItemData item = FindEquip(p, req.m_qwequipGUID, req.m_bIsBag);
            ItemDetail_Equip d = item == null ? null : item.m_oItemDetail as ItemDetail_Equip;
            CItemData gem = p.GetPocketItem(req.m_btGemIndex);
            if (d == null || gem == null || Row("equip/gem.csv", "ItemID", gem.m_oItemBase.m_dwItemID) == null)
            {
                Fail(c, EMsgResult.WM_MSG_RESULT_NO_GEM);
                return;
            }
            if (d.m_oVecGemID.Count >= 4)
            {
                Fail(c, EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GEM_HOLE);
                return;
            }
            gem.m_oItemBase.m_wItemCount--;
            d.m_oVecGemID.Add(gem.m_oItemBase.m_dwItemID);
            d.m_btGemNums = (byte)d.m_oVecGemID.Count;
            // The equipment first: the bag's change then redraws the inlay window over the new gems.
            SendEquip(c, item, req.m_bIsBag);
            JobHandlers.SendItems(c, new List<CItemData> { p.SlotView(req.m_btGemIndex) });
        }

        // Takes one gem (gemId) or all (gemId 0) out of the equipment back into the pocket.
        private static void PickOff(Connection c, PlayerState p, ulong guid, bool inBag, uint gemId)
        {
            CItemData item = FindEquip(p, guid, inBag);
            ItemDetail_Equip d = item == null ? null : item.m_oItemDetail as ItemDetail_Equip;
            List<uint> off = d == null ? new List<uint>() : gemId == 0 ? new List<uint>(d.m_oVecGemID) : d.m_oVecGemID.FindAll(g => g == gemId).GetRange(0, Math.Min(1, d.m_oVecGemID.FindAll(g => g == gemId).Count));
            if (off.Count == 0 || p.FreeSlots() < off.Count)
            {
                Fail(c, off.Count == 0 ? EMsgResult.WM_MSG_RESULT_NO_GEM : EMsgResult.WM_MSG_RESULT_BAG_IS_FULL);
                return;
            }
            List<CItemData> changed = new List<CItemData>();
            foreach (uint g in off)
            {
                d.m_oVecGemID.Remove(g);
                changed.AddRange(Give(p, g, 1));
            }
            d.m_btGemNums = (byte)d.m_oVecGemID.Count;
            SendEquip(c, item, inBag);
            JobHandlers.SendItems(c, changed);
        }

        // GemComposeNum gems of one kind make one GemComposeTarget (oneKey: as many as the pocket allows).
        private static void Compose(Connection c, PlayerState p, uint gemId, bool oneKey)
        {
            Dictionary<string, string> row = Row("equip/gem.csv", "ItemID", gemId);
            int need = Int(row, "GemComposeNum"), target = Int(row, "GemComposeTarget");
            int made = 0;
            while (need > 0 && target > 0 && Take(c, p, gemId, need))
            {
                JobHandlers.SendItems(c, Give(p, (uint)target, 1));
                made++;
                if (!oneKey)
                {
                    break;
                }
            }
            Fail(c, made > 0 ? EMsgResult.WM_MSG_GEM_COMPOSE_SUCCESS : EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GEM);
        }

        // A bound gem (status bit 1) becomes unbound for its UnbandGold.
        private static void OnUnbandGem(Connection c, PlayerState p, Protocol m)
        {
            CItemData gem = p.FindPocketItem(((PtcC2GReq_UnbandGem)m).m_qwitemGUID);
            Dictionary<string, string> row = gem == null ? null : Row("equip/gem.csv", "ItemID", gem.m_oItemBase.m_dwItemID);
            EMsgResult r = row == null ? EMsgResult.WM_UNBANDGEM_NOITEM : (gem.m_oItemBase.m_btStatus & 1) == 0 ? EMsgResult.WM_UNBANDGEM_ALDER_UNBAND
                : p.Gold < Int(row, "UnbandGold") ? EMsgResult.WM_UNBANDGEM_NOGOLD : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Gold -= (uint)Int(row, "UnbandGold");
                gem.m_oItemBase.m_btStatus &= 0xFE;
                JobHandlers.SendItems(c, new List<CItemData> { gem });
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_GOLD, p.Gold);
            }
            c.Send(new PtcG2CRes_UnbandGem { m_nResult = r });
        }

        private static List<CItemData> Worn(PlayerState p)
        {
            return new List<CItemData>(Array.FindAll(p.HolyEquips, e => e != null));
        }

        private static int HolyPart(uint itemId)
        {
            return Array.IndexOf(new[] { "holyweapon", "holygrail", "holyrelic", "holyportrait" }, Row("holyequip/holyequip.csv", "ID", itemId) is Dictionary<string, string> r ? r["Type"] : null);
        }

        private static void OnPutOnHoly(Connection c, PlayerState p, Protocol m)
        {
            CItemData item = p.FindPocketItem(((PtcC2GReq_PutOnHolyEquip)m).m_qwguid);
            int part = item == null ? -1 : HolyPart(item.m_oItemBase.m_dwItemID);
            EMsgResult r = p.Level < PlayerState.SystemOpenLevel[18] ? EMsgResult.WM_HOLYEQUIP_SYSTEM_NOT_OPEN : part < 0 ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                byte slot = item.m_oItemBase.m_btBagIndex;
                CItemData old = p.HolyEquips[part];
                p.Pocket[slot] = old;
                if (old != null)
                {
                    old.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Pocket;
                    old.m_oItemBase.m_btBagIndex = slot;
                }
                p.HolyEquips[part] = item;
                JobHandlers.SendItems(c, new List<CItemData> { p.SlotView(slot) });
            }
            c.Send(new PtcG2CRes_PutOnHolyEquip { m_nResult = r, m_oVecholyequip = Worn(p) });
        }

        private static void OnPutOffHoly(Connection c, PlayerState p, Protocol m)
        {
            ulong guid = ((PtcC2GReq_PutOffHolyEquip)m).m_qwguid;
            int part = Array.FindIndex(p.HolyEquips, e => e != null && e.m_oItemBase.m_qwUniqID == guid);
            int free = Array.FindIndex(p.Pocket, it => it == null || it.m_oItemBase.m_wItemCount == 0);
            EMsgResult r = part < 0 ? EMsgResult.WM_MSG_RESULT_NO_ITEM : free < 0 ? EMsgResult.WM_MSG_RESULT_BAG_IS_FULL : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                CItemData off = p.HolyEquips[part];
                p.HolyEquips[part] = null;
                off.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Pocket;
                off.m_oItemBase.m_btBagIndex = (byte)free;
                p.Pocket[free] = off;
                JobHandlers.SendItems(c, new List<CItemData> { off });
            }
            c.Send(new PtcG2CRes_PutOffHolyEquip { m_nResult = r, m_oVecholyequip = Worn(p) });
        }

        private static CItemData FindHoly(PlayerState p, ulong guid, bool inBag)
        {
            CItemData it = inBag ? p.FindPocketItem(guid) : Array.Find(p.HolyEquips, e => e != null && e.m_oItemBase.m_qwUniqID == guid);
            return it != null && it.m_oItemDetail is ItemDetail_HolyEquip ? it : null;
        }

        private static void Changed(Connection c, PlayerState p, CItemData item, bool inBag)
        {
            if (inBag)
            {
                JobHandlers.SendItems(c, new List<CItemData> { item });
            }
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
        }

        // One boost level for the CostMoney and CostItem1/2 (id;count) of the level's holyequip/holyboost.csv row, while the
        // table has a row for the next level.
        private static void OnBoostHoly(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_BoostHolyEquip req = (PtcC2GReq_BoostHolyEquip)m;
            CItemData item = FindHoly(p, req.m_qwGuid, req.m_bInBag);
            ItemDetail_HolyEquip d = item == null ? null : (ItemDetail_HolyEquip)item.m_oItemDetail;
            Dictionary<string, string> row = d == null ? null : Row("holyequip/holyboost.csv", "BoostLv", d.m_btBoostLvl);
            ulong cost = (ulong)Int(row, "CostMoney");
            int[] item1 = Ints(row, "CostItem1"), item2 = Ints(row, "CostItem2");
            EMsgResult r = d == null ? EMsgResult.WM_MSG_RESULT_NO_ITEM : row == null || Row("holyequip/holyboost.csv", "BoostLv", d.m_btBoostLvl + 1) == null ? EMsgResult.WM_HOLYEQUIP_BOOSTLV_MAX
                : p.Money < cost ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY : !Has(p, item1) || !Has(p, item2) ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Money -= cost;
                foreach (int[] cost2 in new[] { item1, item2 })
                {
                    if (cost2.Length >= 2)
                    {
                        Take(c, p, (uint)cost2[0], cost2[1]);
                    }
                }
                d.m_btBoostLvl++;
                Changed(c, p, item, req.m_bInBag);
            }
            c.Send(new PtcG2CRes_BoostHolyEquip { m_nResult = r, m_bInBag = req.m_bInBag, m_oHolyEquip = item });
        }

        // Whether the pocket holds the count of an item (id;count); an empty cost is held.
        private static bool Has(PlayerState p, int[] cost)
        {
            int total = 0;
            Array.ForEach(p.Pocket, it => total += it != null && cost.Length >= 2 && it.m_oItemBase.m_dwItemID == cost[0] ? it.m_oItemBase.m_wItemCount : 0);
            return cost.Length < 2 || total >= cost[1];
        }

        // Star-up turns the item into its NextStarItemID for the StarUpCostItem (id;count) of its row.
        private static void OnStarUpHoly(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_StarUpHolyEquip req = (PtcC2GReq_StarUpHolyEquip)m;
            CItemData item = FindHoly(p, req.m_qwGuid, req.m_bInBag);
            Dictionary<string, string> row = item == null ? null : Row("holyequip/holyequip.csv", "ID", item.m_oItemBase.m_dwItemID);
            int next = Int(row, "NextStarItemID");
            int[] cost = Ints(row, "StarUpCostItem");
            EMsgResult r = row == null ? EMsgResult.WM_MSG_RESULT_NO_ITEM : next == 0 ? EMsgResult.WM_HOLYEQUIP_STARLV_MAX
                : cost.Length >= 2 && !Take(c, p, (uint)cost[0], cost[1]) ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                item.m_oItemBase.m_dwItemID = (uint)next;
                Changed(c, p, item, req.m_bInBag);
            }
            c.Send(new PtcG2CRes_StarUpHolyEquip { m_nResult = r, m_bInBag = req.m_bInBag, m_oHolyEquip = item });
        }

        // A holy skill book from the pocket goes into an enchant slot (slots open with the Slot_BoostLv of the row).
        private static void OnEnchantHoly(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_EnchantHolyEquip req = (PtcC2GReq_EnchantHolyEquip)m;
            CItemData item = FindHoly(p, req.m_qwHolyEquipGuid, req.m_bInBag);
            CItemData book = p.FindPocketItem(req.m_qwHolyBookGuid);
            int[] open = item == null ? new int[0] : Ints(Row("holyequip/holyequip.csv", "ID", item.m_oItemBase.m_dwItemID), "Slot_BoostLv");
            ItemDetail_HolyEquip d = item == null ? null : (ItemDetail_HolyEquip)item.m_oItemDetail;
            EMsgResult r = d == null || book == null || Row("holyequip/holyskillbook.csv", "ItemID", book.m_oItemBase.m_dwItemID) == null ? EMsgResult.WM_MSG_RESULT_NO_ITEM
                : req.m_btSlotIndex >= open.Length ? EMsgResult.WM_HOLYEQUIP_ENCHANT_PART_ILLEGAL
                : d.m_btBoostLvl < open[req.m_btSlotIndex] ? EMsgResult.WM_HOLYEQUIP_ENCHANT_NO_ENOUGH_BOOST : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                while (d.m_oVecHolySkillBooks.Count <= req.m_btSlotIndex)
                {
                    d.m_oVecHolySkillBooks.Add(0);
                }
                d.m_oVecHolySkillBooks[req.m_btSlotIndex] = book.m_oItemBase.m_dwItemID;
                book.m_oItemBase.m_wItemCount--;
                JobHandlers.SendItems(c, new List<CItemData> { p.SlotView(book.m_oItemBase.m_btBagIndex) });
                Changed(c, p, item, req.m_bInBag);
            }
            c.Send(new PtcG2CRes_EnchantHolyEquip { m_nResult = r, m_bInBag = req.m_bInBag, m_oHolyEquip = item });
        }

        // Recast rolls new attribute values (within the row's growth range) for the row's RecastCostMoney; they wait for the
        // confirm.
        private static void OnRecastHoly(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_RecastHolyEquip req = (PtcC2GReq_RecastHolyEquip)m;
            CItemData item = FindHoly(p, req.m_qwGuid, req.m_bInBag);
            Dictionary<string, string> row = item == null ? null : Row("holyequip/holyequip.csv", "ID", item.m_oItemBase.m_dwItemID);
            PtcG2CRes_RecastHolyEquip res = new PtcG2CRes_RecastHolyEquip { m_bInBag = req.m_bInBag, m_qwGuid = req.m_qwGuid };
            res.m_nResult = row == null ? EMsgResult.WM_MSG_RESULT_NO_ITEM : p.Money < (ulong)Int(row, "RecastCostMoney") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (res.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Money -= (ulong)Int(row, "RecastCostMoney");
                res.m_oVecRandomAttrs = RollAttrs(row);
                res.m_dwBornSkillID = ((ItemDetail_HolyEquip)item.m_oItemDetail).m_dwBornSkillID;
                p.PendingRecasts[req.m_qwGuid] = res.m_oVecRandomAttrs;
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
            }
            c.Send(res);
        }

        private static void OnSureRecastHoly(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_SureRecastHolyEquip req = (PtcC2GReq_SureRecastHolyEquip)m;
            CItemData item = FindHoly(p, req.m_qwGuid, req.m_bInBag);
            List<uint> attrs;
            EMsgResult r = item != null && p.PendingRecasts.TryGetValue(req.m_qwGuid, out attrs) ? EMsgResult.WM_MSG_RESULT_SUCCESS : EMsgResult.WM_HOLYEQUIP_SURERECAST_FAIL;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                ((ItemDetail_HolyEquip)item.m_oItemDetail).m_oVecRandAttrs = p.PendingRecasts[req.m_qwGuid];
                p.PendingRecasts.Remove(req.m_qwGuid);
                Changed(c, p, item, req.m_bInBag);
            }
            c.Send(new PtcG2CRes_SureRecastHolyEquip { m_nResult = r, m_bInBag = req.m_bInBag, m_oHolyEquip = item });
        }

        // Decomposing an unworn holy equipment gives its ReturnItem (id;count).
        private static void OnDecomposeHoly(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_DecomposeHolyEquip req = (PtcC2GReq_DecomposeHolyEquip)m;
            CItemData item = req.m_bInBag ? FindHoly(p, req.m_qwGuid, true) : null;
            EMsgResult r = item == null ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (item != null)
            {
                int[] back = Ints(Row("holyequip/holyequip.csv", "ID", item.m_oItemBase.m_dwItemID), "ReturnItem");
                item.m_oItemBase.m_wItemCount = 0;
                List<CItemData> changed = new List<CItemData> { p.SlotView(item.m_oItemBase.m_btBagIndex) };
                if (back.Length >= 2)
                {
                    changed.AddRange(Give(p, (uint)back[0], (uint)back[1]));
                }
                JobHandlers.SendItems(c, changed);
            }
            c.Send(new PtcG2CRes_DecomposeHolyEquip { m_nResult = r });
        }

        // The role's time-limited costumes with their end times, told on entering the world.
        public static void SendDresses(Connection c, PlayerState p)
        {
            PtcG2CRes_PlayerDress res = new PtcG2CRes_PlayerDress();
            foreach (KeyValuePair<ushort, uint> d in p.Dresses)
            {
                res.m_oVecDressData.Add(new DressData { m_wDressID = d.Key, m_dwUseTime = d.Value, m_dwServerTime = (uint)World.Now() });
            }
            c.Send(res);
        }

        // Wears a costume the VIP level allows or a time-limited one still owned; dress 0 takes the costume off.
        private static void OnPutOnDress(Connection c, PlayerState p, Protocol m)
        {
            ushort id = ((PtcC2GReq_PutOnDress)m).m_wDressID;
            Dictionary<string, string> row = Row("equip/dress.csv", "DressID", id);
            uint end;
            bool owned = p.Dresses.TryGetValue(id, out end) && end > World.Now();
            if (id != 0 && (row == null || (Int(row, "Limit") != 0 ? !owned : Int(row, "NeedVipLv") > p.VipLevel)))
            {
                Fail(c, Int(row, "Limit") != 0 ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL);
                return;
            }
            p.DressId = id;
            c.Send(new PtcG2CRes_DressShowChange { m_dwPlayerID = p.RoleId, m_wDressID = id });
        }

        private static void OnTitleList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_TitleList res = new PtcG2CRes_TitleList { m_btCurTitleID = p.CurTitle };
            foreach (KeyValuePair<byte, uint> t in p.Titles)
            {
                res.m_oVecRList.Add(new TitleNode { m_btTitleID = t.Key, m_dwEndTime = t.Value });
            }
            c.Send(res);
        }

        // Only an owned title whose time has not run out may become the current one (0 clears it).
        private static void OnSetCurTitle(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_SetCurTitle)m).m_btTitleID;
            uint end;
            bool ok = id == 0 || (p.Titles.TryGetValue(id, out end) && (end == 0 || end > World.Now()));
            if (ok)
            {
                p.CurTitle = id;
                c.Send(new PtcG2CNtf_PlayerUpdateFacade { m_dwPlayerID = p.RoleId, m_btTitleID = id });
            }
            c.Send(new PtcG2CRes_SetCurTitle { m_nResult = ok ? ETitleErrorType.ETITLEERRORTYPE_SUCCESS : ETitleErrorType.ETITLEERRORTYPE_OTHERERROR, m_btTitleID = id });
        }
    }
}
