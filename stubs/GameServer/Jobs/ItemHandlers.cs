// Stand-in of the game server: equipment (wear, remove, enhance) and the leaderboards of the player in world.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class ItemHandlers
    {
        public const ulong BoostCostPerLevel = 100;
        public const byte BoostMax = 20;
        private static readonly string[] PartNames = { "weapon", "armour", "shoe", "neck", "ring", "belt", "dress", "amulet", "sangreal" };
        private static Dictionary<uint, int> s_Parts;

        public static void Register(World w)
        {
            w.Handlers[2005] = JobHandlers.InWorld(OnOperateEquip);
            w.Handlers[2001] = JobHandlers.InWorld(OnBoostEquip);
            w.Handlers[2142] = JobHandlers.InWorld(OnOtherItemReturn);
            w.Handlers[6300] = JobHandlers.InWorld(OnRankList);
            w.Handlers[6302] = JobHandlers.InWorld(OnPlayerRank);
            w.Handlers[2022] = JobHandlers.InWorld(OnBuyBag);
        }

        // The pocket's slots bought up to the one asked, each at its buybag.csv row's gold (Kind 1, the pocket; Index, the
        // slot; the shipped rows are all Type 2, gold); refused when a slot has no row or the gold falls short.
        private static void OnBuyBag(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_BuyBag req = (PtcC2GReq_BuyBag)m;
            int from = p.Pocket.Length;
            List<Dictionary<string, string>> rows = DungeonHandlers.Table("buybag.csv").FindAll(r => DungeonHandlers.Int(r, "Kind") == req.m_btbagType + 1
                && DungeonHandlers.Int(r, "Index") >= from && DungeonHandlers.Int(r, "Index") <= req.m_btbagIndex);
            uint price = 0;
            rows.ForEach(r => price += (uint)DungeonHandlers.Int(r, "Price"));
            if (req.m_btbagType != 0 || req.m_btbagIndex < from || rows.Count != req.m_btbagIndex + 1 - from || p.Gold < price)
            {
                c.Send(new PtcG2CReq_Result { m_wresult = (ushort)(p.Gold < price ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_FAIL) });
                return;
            }
            p.Gold -= price;
            Array.Resize(ref p.Pocket, req.m_btbagIndex + 1);
            JobHandlers.SendMoney(c, p);
            c.Send(new PtcG2CRes_BagSizeChange { m_btbagType = req.m_btbagType, m_wbagSize = (ushort)p.Pocket.Length });
        }

        // The part of an equipment item, from the shipped equip table (csv/equip/equip.csv: ItemID, EquipType, ...).
        public static int PartOf(uint itemId)
        {
            if (s_Parts == null)
            {
                s_Parts = new Dictionary<uint, int>();
                string file = Program.ConfigFile(Path.Combine("csv", "equip", "equip.csv"));
                string[] lines = file == null ? new string[0] : File.ReadAllLines(file);
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] f = lines[i].Split(',');
                    uint id;
                    if (f.Length > 1 && uint.TryParse(f[0], out id))
                    {
                        s_Parts[id] = Array.IndexOf(PartNames, f[1]);
                    }
                }
            }
            int part;
            return s_Parts.TryGetValue(itemId, out part) ? part : -1;
        }

        public static void SendEquips(Connection c, PlayerState p)
        {
            PtcG2CReq_EquipChange ntf = new PtcG2CReq_EquipChange();
            ntf.m_oVecequipchange.AddRange(Array.FindAll(p.Equips, e => e != null));
            if (ntf.m_oVecequipchange.Count > 0)
            {
                c.Send(ntf);
            }
        }

        private static void OnOperateEquip(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GRes_OperateEquip req = (PtcC2GRes_OperateEquip)m;
            if (req.m_bIsPutOn)
            {
                CItemData item = p.FindPocketItem(req.m_qwequipGUID);
                int part = item == null ? -1 : PartOf(item.m_oItemBase.m_dwItemID);
                if (part < 0)
                {
                    c.Send(new PtcG2CReq_Result { m_wresult = (ushort)EMsgResult.WM_MSG_RESULT_FAIL });
                    return;
                }
                byte slot = item.m_oItemBase.m_btBagIndex;
                CItemData old = p.Equips[part];
                p.Pocket[slot] = old;
                if (old != null)
                {
                    old.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Pocket;
                    old.m_oItemBase.m_btBagIndex = slot;
                }
                item.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Equip;
                item.m_oItemBase.m_btBagIndex = (byte)part;
                p.Equips[part] = item;
                JobHandlers.SendItems(c, new List<CItemData> { p.SlotView(slot) });
                c.Send(new PtcG2CReq_EquipChange { m_oVecequipchange = new List<CItemData> { item } });
                return;
            }
            int worn = Array.FindIndex(p.Equips, e => e != null && e.m_oItemBase.m_qwUniqID == req.m_qwequipGUID);
            int free = Array.FindIndex(p.Pocket, it => it == null || it.m_oItemBase.m_wItemCount == 0);
            if (worn < 0 || free < 0)
            {
                c.Send(new PtcG2CReq_Result { m_wresult = (ushort)(worn < 0 ? EMsgResult.WM_MSG_RESULT_FAIL : EMsgResult.WM_MSG_RESULT_BAG_IS_FULL) });
                return;
            }
            CItemData off = p.Equips[worn];
            p.Equips[worn] = null;
            off.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Pocket;
            off.m_oItemBase.m_btBagIndex = (byte)free;
            p.Pocket[free] = off;
            c.Send(new PtcG2CRes_PickOffEquip { m_oVecpart = new List<byte> { (byte)worn } });
            JobHandlers.SendItems(c, new List<CItemData> { off });
        }

        // One boost level (ten with m_bIsBoost10) for money: (level + 1) * BoostCostPerLevel each.
        private static void OnBoostEquip(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GRes_BoostEquip req = (PtcC2GRes_BoostEquip)m;
            CItemData item = req.m_bIsBag ? p.FindPocketItem(req.m_qwequipGUID) : Array.Find(p.Equips, e => e != null && e.m_oItemBase.m_qwUniqID == req.m_qwequipGUID);
            ItemDetail_Equip detail = item == null ? null : item.m_oItemDetail as ItemDetail_Equip;
            if (detail == null)
            {
                c.Send(new PtcG2CReq_Result { m_wresult = (ushort)EMsgResult.WM_MSG_RESULT_FAIL });
                return;
            }
            PtcG2CRes_EquipUpgradeResult res = new PtcG2CRes_EquipUpgradeResult();
            EMsgResult stop = EMsgResult.WM_MSG_RESULT_SUCCESS;
            for (int i = 0; i < (req.m_bIsBoost10 ? 10 : 1); i++)
            {
                ulong cost = (detail.m_btBoostLvl + 1UL) * BoostCostPerLevel;
                if (detail.m_btBoostLvl >= BoostMax)
                {
                    stop = EMsgResult.WM_MSG_RESULT_BOOST_MAX;
                    break;
                }
                if (p.Money < cost)
                {
                    stop = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY;
                    break;
                }
                p.Money -= cost;
                detail.m_btBoostLvl++;
                res.m_oVecresult.Add((byte)EMsgResult.WM_MSG_RESULT_BOOST_SUCCESS);
            }
            if (res.m_oVecresult.Count > 0)
            {
                if (req.m_bIsBag)
                {
                    JobHandlers.SendItems(c, new List<CItemData> { item });
                }
                else
                {
                    c.Send(new PtcG2CReq_EquipChange { m_oVecequipchange = new List<CItemData> { item } });
                }
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
                c.Send(res);
            }
            if (stop != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                c.Send(new PtcG2CReq_Result { m_wresult = (ushort)stop });
            }
        }

        // An item whose item.csv row has OtherCanReturn gives OtherReturnItemNum of OtherReturnItemID for each one returned.
        private static void OnOtherItemReturn(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_OtherItemReturn req = (PtcC2GReq_OtherItemReturn)m;
            CItemData item = p.FindPocketItem(req.m_qwItemGUID);
            Dictionary<string, string> row = item == null ? null : GearHandlers.Row("item.csv", "ID", item.m_oItemBase.m_dwItemID);
            uint back = (uint)DungeonHandlers.Int(row, "OtherReturnItemID"), count = Math.Max(1u, req.m_dwCount);
            // What comes back needs a place: a stack of it, a free slot, or the slot that the whole stack returned frees.
            bool room = item == null || item.m_oItemBase.m_wItemCount == count || p.FreeSlots() > 0
                || Array.Exists(p.Pocket, it => it != null && it.m_oItemBase.m_wItemCount > 0 && it.m_oItemBase.m_dwItemID == back);
            EErrorCode r = row == null || DungeonHandlers.Int(row, "OtherCanReturn") == 0 || back == 0 || item.m_oItemBase.m_wItemCount < count
                ? EErrorCode.ERROR_ITEMOTHER_RETURN_NOTSUPPORT : room ? EErrorCode.ERROR_SUCCESS : EErrorCode.ERROR_BAGFULL;
            if (r == EErrorCode.ERROR_SUCCESS)
            {
                item.m_oItemBase.m_wItemCount -= (ushort)count;
                List<CItemData> changed = new List<CItemData> { p.SlotView(item.m_oItemBase.m_btBagIndex) };
                changed.AddRange(GearHandlers.Give(p, back, count * (uint)DungeonHandlers.Int(row, "OtherReturnItemNum")));
                JobHandlers.SendItems(c, changed);
            }
            c.Send(new PtcG2CRes_OtherItemReturn { m_wResult = (ushort)r });
        }

        // All roles ranked by level or fight power (other lists: by fight power too).
        private static List<PlayerState> Ranked(Connection c, ERankListType type)
        {
            List<PlayerState> all = new List<PlayerState>();
            foreach (Account a in c.World.Accounts.Values)
            {
                all.AddRange(a.Roles.FindAll(r => !r.Deleted));
            }
            all.Sort((x, y) => type == ERankListType.ERANKLISTTYPE_LEVEL && x.Level != y.Level ? y.Level.CompareTo(x.Level) : y.FightPower.CompareTo(x.FightPower));
            return all;
        }

        private static void OnRankList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_RankList req = (PtcC2GReq_RankList)m;
            PtcG2CRes_RankList res = new PtcG2CRes_RankList { m_nListType = req.m_nListType, m_btPage = req.m_btPage, m_btItemCount = req.m_btItemCount };
            List<PlayerState> all = Ranked(c, req.m_nListType);
            int per = Math.Max(1, (int)req.m_btItemCount);
            for (int i = req.m_btPage * per; i < all.Count && i < (req.m_btPage + 1) * per; i++)
            {
                PlayerState r = all[i];
                res.m_oVecRList.Add(new RankListNode
                {
                    m_strPlayerName = JobHandlers.Utf8(r.Name), m_dwPlayerID = r.RoleId, m_btPlayerLevel = (byte)r.Level,
                    m_dwPlayerValue = req.m_nListType == ERankListType.ERANKLISTTYPE_LEVEL ? r.Level : r.FightPower,
                    m_wPlayerProfession = r.Profession, m_dwPlayerFightPower = r.FightPower, m_btPlayerOnline = (byte)(r.Online != null ? 1 : 0),
                });
            }
            c.Send(res);
        }

        private static void OnPlayerRank(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GetPlayerRank req = (PtcC2GReq_GetPlayerRank)m;
            int rank = Ranked(c, req.m_nListType).FindIndex(r => r.RoleId == req.m_dwPlayerID);
            c.Send(new PtcG2CRes_GetPlayerRank { m_nListType = req.m_nListType, m_dwPlayerID = req.m_dwPlayerID, m_nRank = rank < 0 ? -1 : rank + 1 });
        }
    }
}
