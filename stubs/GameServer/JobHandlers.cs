// Stand-in of the game server: chat, bag, mail, friends, shop, team and (unpaid) recharge requests of the player in world.
using System;
using System.Collections.Generic;
using System.Text;
using client.protocol;

namespace GameServer
{
    public static class JobHandlers
    {
        public const uint WorldChatCost = 100;
        public const uint MailCost = 100;
        public const uint SellPricePerUnit = 10;
        public const int MaxRelations = 50;
        private static ulong s_NextUniq = 1;


        public static void Register(World w)
        {
            Dictionary<uint, Handler> h = w.Handlers;
            h[6050] = InWorld(OnSay);
            h[6129] = InWorld(OnCount);
            h[2000] = InWorld(OnUseItem);
            h[2018] = InWorld(OnSellItem);
            h[1018] = InWorld(OnSortBag);
            h[1063] = InWorld(OnSendMail);
            h[1071] = InWorld((c, p, m) => { ClientMail mail = p.Mails.Find(x => x.m_dwMailID == ((PtcC2GNtf_ReadMail)m).m_dwMailID); if (mail != null) mail.m_oMail.m_btMailState = 1; });
            h[1067] = InWorld(OnDelMail);
            h[1069] = InWorld(OnTakeMail);
            h[1072] = InWorld(OnDelAllMail);
            h[1074] = InWorld(OnTakeAllMail);
            h[6100] = InWorld(OnRelationList);
            h[6106] = InWorld(OnMakeRelation);
            h[6123] = InWorld(OnDelRelation);
            h[1076] = InWorld(OnCommodityList);
            h[1078] = InWorld(OnShopBuy);
            h[2100] = InWorld(OnCreateTeam);
            h[2111] = InWorld((c, p, m) => LeaveTeam(p));
            h[2114] = InWorld(OnDissolveTeam);
            // Recharge: an order is opened for a row of diamond.csv for the channel's pay call, but the stand-in takes no
            // payment: no order is ever confirmed and nothing is credited (ChargedIndexes stays empty).
            h[1187] = InWorld(OnCharge);
            h[3029] = (w2, c, m) => c.Send(new PtcG2CAck_ConfirmCharge { m_btResult = 1, m_qwOrderID = ((PtcC2GReq_ConfirmCharge)m).m_qwOrderID });
            h[3009] = InWorld((c, p, m) => c.Send(new PtcG2CAck_ChargeInfo { m_bFirstCharge = p.ChargedIndexes.Count == 0 }));
            // The first-recharge state (Game.Msg family): recharged once a charge was credited (never here), bonus not taken.
            w.MsgHandlers[Game.Msg.MsgClientReqFirstRechargeInfo.Type] = (c, p, body) =>
            {
                if (p != null) c.Send(new Game.Msg.MsgServerNotifyFirstRechargeInfo { m_bHaveRecharge = p.ChargedIndexes.Count > 0, m_bHaveGotBonus = false });
            };
            // Per diamond row: 0 while the row's first-charge bonus is still due, else 1.
            h[1189] = InWorld((c, p, m) =>
            {
                PtcG2CRes_FirstCharge res = new PtcG2CRes_FirstCharge();
                foreach (Dictionary<string, string> row in GameServer.Jobs.DungeonHandlers.Table("diamond.csv"))
                {
                    res.m_oVecFirstList.Add(p.ChargedIndexes.Contains(GameServer.Jobs.DungeonHandlers.Int(row, "Index")) ? 1u : 0u);
                }
                c.Send(res);
            });
            h[1300] = (w2, c, m) => c.Send(new PtcG2CRes_MonthCharge { m_dwMonthCharge = 0 });
        }

        private static void OnCharge(Connection c, PlayerState p, Protocol m)
        {
            byte index = ((PtcC2GReq_Charge)m).m_btIndex;
            bool known = GameServer.Jobs.DungeonHandlers.Table("diamond.csv").Exists(r => GameServer.Jobs.DungeonHandlers.Int(r, "Index") == index);
            PtcG2CRes_Charge res = new PtcG2CRes_Charge { m_wResult = (ushort)(known ? 0 : 1), m_btIndex = index };
            if (known)
            {
                p.Orders.Add(s_NextUniq);
                res.m_qwOrderID = s_NextUniq++;
                World.Log("charge order " + res.m_qwOrderID + " for diamond row " + index + " by " + p.Name + " (unpaid: no payment is ever taken)");
            }
            c.Send(res);
        }

        public static Handler InWorld(Action<Connection, PlayerState, Protocol> a)
        {
            return (w, c, m) =>
            {
                if (c.InWorld && c.Role != null)
                {
                    a(c, c.Role, m);
                }
                else
                {
                    World.Log("request " + m.GetMsgType() + " outside the world ignored");
                }
            };
        }

        public static Octets Utf8(string s)
        {
            return new Octets(Encoding.UTF8.GetBytes(s ?? ""));
        }

        public static void SendItems(Connection c, List<CItemData> items)
        {
            if (items.Count > 0)
            {
                PtcG2CReq_ItemChange ntf = new PtcG2CReq_ItemChange();
                ntf.m_oVecitemchange.AddRange(items);
                c.Send(ntf);
            }
        }

        // The items got since the last call, each told as new (the city HUD's shortcut offers those the client picks);
        // items got in a stage wait for the return to the city, whose HUD drops what it is told while hidden.
        public static void SendNewItems(Connection c, PlayerState p)
        {
            p.NewItems.ForEach(it => c.Send(new PtcG2CNtf_GetNewItem { m_oitem = it }));
            p.NewItems.Clear();
        }

        public static void SendAttr(Connection c, ERoleAttribute attr, long value)
        {
            PtcG2CNtf_EAttrChange ntf = new PtcG2CNtf_EAttrChange();
            ntf.m_oVecVecAttr.Add(new PlayerAttrInfo { m_dwAttrType = (uint)attr, m_llAttrValue = value });
            c.Send(ntf);
        }

        public static void SendMoney(Connection c, PlayerState p)
        {
            SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
            SendAttr(c, ERoleAttribute.ERA_GOLD, p.Gold);
            SendAttr(c, ERoleAttribute.ERA_LOCK_GOLD, p.LockGold);
        }

        // ---- bag ----
        public static void SendBag(Connection c)
        {
            PtcG2CRes_PlayerBag bag = new PtcG2CRes_PlayerBag();
            bag.m_oPlayerBag.m_oVecCurEnabled.Add((ushort)c.Role.Pocket.Length);
            bag.m_oPlayerBag.m_oVecCurEnabled.Add(PlayerState.EquipSize);
            bag.m_oPlayerBag.m_oVecCurEnabled.Add(PlayerState.PetBagSize);
            bag.m_oPlayerBag.m_oVecPackItems.AddRange(c.Role.PetBagItems());
            for (byte i = 0; i < c.Role.Pocket.Length; ++i)
            {
                CItemData item = c.Role.GetPocketItem(i);
                if (item != null)
                {
                    bag.m_oPlayerBag.m_oVecPackItems.Add(item);
                }
            }
            c.Send(bag);
            GameServer.Jobs.ItemHandlers.SendEquips(c, c.Role);
        }

        public static List<CItemData> AddItems(PlayerState p, uint itemId, uint count)
        {
            List<CItemData> changed = p.AddItem(itemId, count);
            foreach (CItemData it in changed)
            {
                if (it.m_oItemBase.m_qwUniqID == 0)
                {
                    it.m_oItemBase.m_qwUniqID = s_NextUniq++;
                }
            }
            return changed;
        }

        private static void OnUseItem(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_UseItem req = (PtcC2GReq_UseItem)m;
            CItemData item = req.m_btbagtype == (byte)ECurSelBag.ECurSelBag_Pocket ? p.GetPocketItem(req.m_btitemIndex) : null;
            ushort count = Math.Max((ushort)1, req.m_wusecount);
            if (item == null || item.m_oItemBase.m_wItemCount < count)
            {
                World.Log("use item: slot " + req.m_btitemIndex + " holds too few");
                return;
            }
            if (!Jobs.GrowthHandlers.UsePetStar(c, p, item.m_oItemBase.m_dwItemID, count))
            {
                return;
            }
            item.m_oItemBase.m_wItemCount -= count;
            List<CItemData> changed = new List<CItemData> { p.SlotView(req.m_btitemIndex) };
            // A chest (item.csv's subtype) gives, each one opened, its rows of the stand-in's loot table (data/chestloot.csv).
            Dictionary<string, string> row = GameServer.Jobs.GearHandlers.Row("item.csv", "ID", item.m_oItemBase.m_dwItemID);
            PtcG2CNtf_UseChestResult chest = row != null && row["ItemSubType"] == "chest" ? new PtcG2CNtf_UseChestResult() : null;
            foreach (string[] loot in chest == null ? new List<string[]>() : GameServer.Jobs.RewardHandlers.ServerData("chestloot.csv").FindAll(r => r[0] == row["ID"]))
            {
                uint id = uint.Parse(loot[1]), num = uint.Parse(loot[2]) * count;
                changed.AddRange(AddItems(p, id, num));
                chest.m_oVecReceiveItems.Add(new ClientItemBrief { m_dwItemID = id, m_dwItemNum = num });
            }
            SendItems(c, changed);
            c.Send((Protocol)chest ?? new PtcG2CNtf_UseItemOver { m_dwItemID = item.m_oItemBase.m_dwItemID });
        }

        private static void OnSellItem(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_ItemSell req = (PtcC2GReq_ItemSell)m;
            CItemData item = req.m_btbagtype == (byte)ECurSelBag.ECurSelBag_Pocket ? p.GetPocketItem(req.m_btitemIndex) : null;
            if (item == null)
            {
                return;
            }
            p.Money += (ulong)item.m_oItemBase.m_wItemCount * SellPricePerUnit;
            item.m_oItemBase.m_wItemCount = 0;
            SendItems(c, new List<CItemData> { p.SlotView(req.m_btitemIndex) });
            SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
        }

        // Merges stacks of one item and packs the items to the front of the bag.
        private static void OnSortBag(Connection c, PlayerState p, Protocol m)
        {
            List<CItemData> items = new List<CItemData>();
            for (byte i = 0; i < p.Pocket.Length; ++i)
            {
                CItemData it = p.GetPocketItem(i);
                CItemData same = it == null ? null : items.Find(x => x.m_oItemBase.m_dwItemID == it.m_oItemBase.m_dwItemID
                    && x.m_oItemBase.m_wItemCount + it.m_oItemBase.m_wItemCount <= ushort.MaxValue);
                if (same != null)
                {
                    same.m_oItemBase.m_wItemCount += it.m_oItemBase.m_wItemCount;
                }
                else if (it != null)
                {
                    items.Add(it);
                }
                p.Pocket[i] = null;
            }
            items.Sort((a, b) => a.m_oItemBase.m_dwItemID.CompareTo(b.m_oItemBase.m_dwItemID));
            PtcG2CRes_SortItem res = new PtcG2CRes_SortItem();
            for (int i = 0; i < items.Count; ++i)
            {
                items[i].m_oItemBase.m_btBagIndex = (byte)i;
                p.Pocket[i] = items[i];
                res.m_oVecitemchange.Add(items[i]);
            }
            c.Send(res);
        }

        // ---- chat ----
        private static void OnSay(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_Say req = (PtcC2GReq_Say)m;
            PtcG2CRes_Say res = new PtcG2CRes_Say { m_nResult = EChatErrorType.ECHATERRORTYPE_SUC, m_dwHTime = (uint)World.Now() };
            PtcG2CNtf_RecSay say = new PtcG2CNtf_RecSay
            {
                m_dwSenderID = p.RoleId,
                m_strSenderName = Utf8(p.Name),
                m_nChannel = req.m_nChannel,
                m_strText = req.m_strText,
                m_dwHTime = res.m_dwHTime,
                m_oVoice = req.m_oVoice,
                m_dwTimeStamp = req.m_dwTimeStamp,
                m_btTotalNum = req.m_btTotalNum,
                m_btCurNum = req.m_btCurNum,
            };
            List<Connection> to = new List<Connection>();
            switch (req.m_nChannel)
            {
                case EChatChannel.ECHATCHANNEL_WORLD:
                    if (p.FreeWorldChats > 0)
                    {
                        p.FreeWorldChats--;
                    }
                    else if (p.Money >= WorldChatCost)
                    {
                        p.Money -= WorldChatCost;
                        SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
                    }
                    else
                    {
                        res.m_nResult = EChatErrorType.ECHATERRORTYPE_NOCD;
                        break;
                    }
                    // The sender shows its own line on success; the others in the world get it pushed.
                    to = c.World.Connections.FindAll(x => x != c && x.InWorld);
                    break;
                case EChatChannel.ECHATCHANNEL_WHISPER:
                    PlayerState target = c.World.FindRole(req.m_dwRecerID) ?? c.World.FindRole(LoginHandlers.Text(req.m_strRecerName));
                    if (target == null || target.Online == null || target == p)
                    {
                        res.m_nResult = EChatErrorType.ECHATERRORTYPE_NOTFINDPLAYER;
                        break;
                    }
                    res.m_strRecerName = Utf8(target.Name);
                    to.Add(target.Online);
                    break;
                case EChatChannel.ECHATCHANNEL_GUILD:
                    if (p.Guild == null)
                    {
                        res.m_nResult = EChatErrorType.ECHATERRORTYPE_NOINGUILD;
                        break;
                    }
                    if (p.GagUntil > World.Now())
                    {
                        // A member muted by the guild's officers (the member list's speak time) may not speak there.
                        res.m_nResult = EChatErrorType.ECHATERRORTYPE_GMFORBID;
                        break;
                    }
                    to = p.Guild.Members.FindAll(x => x != p && x.Online != null && x.Online.InWorld).ConvertAll(x => x.Online);
                    break;
                default:
                    res.m_nResult = EChatErrorType.ECHATERRORTYPE_GMFORBID;
                    break;
            }
            c.Send(res);
            if (res.m_nResult == EChatErrorType.ECHATERRORTYPE_SUC)
            {
                foreach (Connection other in to)
                {
                    other.Send(say);
                }
            }
        }

        private static void OnCount(Connection c, PlayerState p, Protocol m)
        {
            ECountType type = ((PtcC2GReq_Count)m).m_nCountType;
            c.Send(new PtcG2CRes_Count { m_nCountType = type, m_dwCount = type == ECountType.ECOUNTTYPEE_FREEWORLD ? p.FreeWorldChats : WorldChatCost });
        }

        // ---- mail ----
        public static void SendMailList(Connection c)
        {
            PtcG2CNtf_MailList list = new PtcG2CNtf_MailList();
            list.m_oVecMailList.AddRange(c.Role.Mails);
            c.Send(list);
        }

        private static bool HasAccessory(ClientMail mail)
        {
            return mail.m_oMail.m_oItem.m_oItemBase.m_wItemCount > 0 || mail.m_oMail.m_dwGold > 0 || mail.m_oMail.m_dwMoney > 0;
        }

        private static void OnSendMail(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_SendMail req = (PtcC2GReq_SendMail)m;
            PlayerState target = c.World.FindRole(req.m_dwTargetID);
            CItemData item = null;
            if (req.m_qwUniqID != 0)
            {
                item = Array.Find(p.Pocket, it => it != null && it.m_oItemBase.m_qwUniqID == req.m_qwUniqID && it.m_oItemBase.m_wItemCount > 0);
            }
            if (target == null || target.Deleted || target == p || p.Money < MailCost
                || (req.m_qwUniqID != 0 && (item == null || item.m_oItemBase.m_wItemCount < Math.Max(1u, req.m_dwCount))))
            {
                c.Send(new PtcG2CRes_SendMail { m_wResult = 1 });
                return;
            }
            ClientMail mail = new ClientMail { m_dwMailID = c.World.NextMailId++ };
            mail.m_oMail.m_dwSenderID = p.RoleId;
            mail.m_oMail.m_dwTargetID = target.RoleId;
            mail.m_oMail.m_dwCreatedTime = (uint)World.Now();
            mail.m_oMail.m_strSenderName = Utf8(p.Name);
            mail.m_oMail.m_strTitle = req.m_strTitle;
            mail.m_oMail.m_strContent = req.m_strContent;
            mail.m_oMail.m_oItem = PlayerState.NewItem(0, 0, 0, 0);
            if (item != null)
            {
                ushort count = (ushort)Math.Max(1u, req.m_dwCount);
                item.m_oItemBase.m_wItemCount -= count;
                mail.m_oMail.m_oItem = PlayerState.NewItem(0, 0, item.m_oItemBase.m_dwItemID, count);
                SendItems(c, new List<CItemData> { p.SlotView(item.m_oItemBase.m_btBagIndex) });
            }
            p.Money -= MailCost;
            SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
            target.Mails.Insert(0, mail);
            c.Send(new PtcG2CRes_SendMail { m_wResult = 0 });
            if (target.Online != null)
            {
                target.Online.Send(new PtcG2CNtf_RecvMail { m_oMail = mail });
            }
        }

        private static void OnDelMail(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_DelMail)m).m_dwMailID;
            int n = p.Mails.RemoveAll(x => x.m_dwMailID == id);
            c.Send(new PtcG2CRes_DelMail { m_dwMailID = id, m_wResult = (ushort)(n > 0 ? 0 : 1) });
        }

        private static void OnDelAllMail(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_DelAllMail res = new PtcG2CRes_DelAllMail();
            foreach (ClientMail mail in p.Mails.FindAll(x => !HasAccessory(x)))
            {
                res.m_oVecMailList.Add(mail.m_dwMailID);
                p.Mails.Remove(mail);
            }
            c.Send(res);
        }

        // Moves the attachment of one mail into the bag and the wallet; false when the bag has no room.
        private static bool TakeAccessory(Connection c, PlayerState p, ClientMail mail, List<CItemData> changed)
        {
            ItemBase b = mail.m_oMail.m_oItem.m_oItemBase;
            if (b.m_wItemCount > 0)
            {
                if (p.FreeSlots() == 0 && Array.Find(p.Pocket, it => it != null && it.m_oItemBase.m_dwItemID == b.m_dwItemID) == null)
                {
                    return false;
                }
                changed.AddRange(AddItems(p, b.m_dwItemID, b.m_wItemCount));
            }
            p.Money += mail.m_oMail.m_dwMoney;
            p.Gold += mail.m_oMail.m_dwGold;
            mail.m_oMail.m_oItem = PlayerState.NewItem(0, 0, 0, 0);
            mail.m_oMail.m_dwMoney = 0;
            mail.m_oMail.m_dwGold = 0;
            return true;
        }

        private static void OnTakeMail(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_GetMailAccessory)m).m_dwMailID;
            ClientMail mail = p.Mails.Find(x => x.m_dwMailID == id);
            List<CItemData> changed = new List<CItemData>();
            bool ok = mail != null && HasAccessory(mail) && TakeAccessory(c, p, mail, changed);
            SendItems(c, changed);
            if (ok)
            {
                SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_GetMailAccessory { m_dwMailID = id, m_wResult = (ushort)(ok ? 0 : 1) });
        }

        private static void OnTakeAllMail(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GetAllMailAccessory res = new PtcG2CRes_GetAllMailAccessory();
            List<CItemData> changed = new List<CItemData>();
            foreach (ClientMail mail in p.Mails)
            {
                if (HasAccessory(mail) && TakeAccessory(c, p, mail, changed))
                {
                    res.m_oVecMailList.Add(mail.m_dwMailID);
                }
            }
            SendItems(c, changed);
            SendMoney(c, p);
            c.Send(res);
        }

        // ---- friends ----
        private static void OnRelationList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_RelationList res = new PtcG2CRes_RelationList { m_btMood = p.Mood, m_btTeag1 = p.Tag1, m_btTeag2 = p.Tag2, m_btTeag3 = p.Tag3, m_strDecl = Utf8(p.Decl) };
            foreach (RelationInfo r in p.Relations)
            {
                PlayerState other = c.World.FindRole(r.m_dwPlayerID);
                r.m_btOnLine = (byte)(other != null && other.Online != null ? 1 : 0);
                if (other != null)
                {
                    r.m_btlevel = (byte)other.Level;
                    r.m_dwFightPower = other.FightPower;
                    Jobs.SocialHandlers.Profile(r, other);
                }
                res.m_oVecRList.Add(r);
            }
            c.Send(res);
        }

        private static void OnMakeRelation(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_MakeRelation req = (PtcC2GReq_MakeRelation)m;
            PlayerState other = req.m_dwPlayerID != 0 ? c.World.FindRole(req.m_dwPlayerID) : c.World.FindRole(LoginHandlers.Text(req.m_strPlayerName));
            PtcG2CRes_MakeRelation res = new PtcG2CRes_MakeRelation { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_SUCCESS };
            RelationInfo old = other == null ? null : p.Relations.Find(r => r.m_dwPlayerID == other.RoleId);
            if (other == null || other == p || other.Deleted)
            {
                res.m_nResult = ERelationErrorType.ERELATIONERRORTYPE_OTHER;
            }
            else if (old != null && old.m_wRelation == req.m_wMkaeType)
            {
                res.m_nResult = ERelationErrorType.ERELATIONERRORTYPE_ALDERMAKE;
            }
            else if (old == null && p.Relations.Count >= MaxRelations)
            {
                res.m_nResult = ERelationErrorType.ERELATIONERRORTYPE_MAXNUM;
            }
            else if (req.m_wMkaeType == (ushort)ERelationType.ERELATIONTYPE_FRIEND)
            {
                Jobs.SocialHandlers.AskFriend(c, p, other);
                return;
            }
            else
            {
                p.Relations.Remove(old);
                RelationInfo info = other.ToRelation(req.m_wMkaeType);
                p.Relations.Add(info);
                res.m_dwPlayerID = other.RoleId;
                c.Send(res);
                c.Send(new PtcG2CNtf_UpdateRelation { m_oRInfo = info });
                return;
            }
            c.Send(res);
        }

        private static void OnDelRelation(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_DelRelation req = (PtcC2GReq_DelRelation)m;
            int n = p.Relations.RemoveAll(r => r.m_dwPlayerID == req.m_dwPlayerID && r.m_wRelation == req.m_wMkaeType);
            c.Send(new PtcG2CRes_DelRelation { m_nResult = n > 0 ? ERelationErrorType.ERELATIONERRORTYPE_SUCCESS : ERelationErrorType.ERELATIONERRORTYPE_OTHER });
        }

        // ---- shop ----
        // The shop's goods are the rows of shopcommodity.csv: id, item, price, bound (lock) gold (1) or gold, daily
        // limit (0: none), goods type (eShopType, the shop tab that lists it).
        private static List<Dictionary<string, string>> Commodities()
        {
            return Jobs.DungeonHandlers.Table("shopcommodity.csv");
        }

        private static CommodityInfo Commodity(PlayerState p, Dictionary<string, string> row)
        {
            uint bought, id = (uint)Jobs.DungeonHandlers.Int(row, "ID");
            p.DayBought.TryGetValue(id, out bought);
            return new CommodityInfo
            {
                m_dwID = id, m_dwItemId = (uint)Jobs.DungeonHandlers.Int(row, "ItemId"), m_dwPrice = (uint)Jobs.DungeonHandlers.Int(row, "Price"), m_dwRebate = 100,
                m_btBindGold = (byte)Jobs.DungeonHandlers.Int(row, "BindGold"), m_dwDayLimit = (uint)Jobs.DungeonHandlers.Int(row, "DayLimit"), m_dwDayCount = bought,
                m_dwGoodsType = (uint)Jobs.DungeonHandlers.Int(row, "GoodsType"),
            };
        }

        private static void OnCommodityList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_CommodityList res = new PtcG2CRes_CommodityList();
            foreach (Dictionary<string, string> row in Commodities())
            {
                res.m_oVecCommodityList.Add(Commodity(p, row));
            }
            c.Send(res);
        }

        private static void OnShopBuy(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_ShopBuyItem req = (PtcC2GReq_ShopBuyItem)m;
            Dictionary<string, string> row = Commodities().Find(r => Jobs.DungeonHandlers.Int(r, "ID") == req.m_dwCommodityID);
            PtcG2CRes_ShopBuyItem res = new PtcG2CRes_ShopBuyItem { m_dwCommodityID = req.m_dwCommodityID };
            if (row == null || req.m_dwCount == 0)
            {
                res.m_wResult = 196;
                c.Send(res);
                return;
            }
            CommodityInfo info = Commodity(p, row);
            ulong cost = (ulong)info.m_dwPrice * info.m_dwRebate / 100 * req.m_dwCount;
            bool bound = info.m_btBindGold == 1;
            if (info.m_dwDayLimit > 0 && info.m_dwDayCount + req.m_dwCount > info.m_dwDayLimit)
            {
                res.m_wResult = 197;
            }
            else if (cost > (bound ? p.LockGold : p.Gold))
            {
                res.m_wResult = (ushort)(bound ? 419 : 195);
            }
            else if (p.FreeSlots() == 0 && Array.Find(p.Pocket, it => it != null && it.m_oItemBase.m_dwItemID == info.m_dwItemId) == null)
            {
                res.m_wResult = 9;
            }
            else
            {
                if (bound) p.LockGold -= (uint)cost; else p.Gold -= (uint)cost;
                p.DayBought[info.m_dwID] = info.m_dwDayCount + req.m_dwCount;
                res.m_dwDayCount = info.m_dwDayCount + req.m_dwCount;
                SendItems(c, AddItems(p, info.m_dwItemId, req.m_dwCount));
                SendAttr(c, bound ? ERoleAttribute.ERA_LOCK_GOLD : ERoleAttribute.ERA_GOLD, bound ? p.LockGold : p.Gold);
            }
            c.Send(res);
        }

        // ---- team ----
        // The team as one member sees it: the other members, the leader first (the client adds itself).
        public static PtcG2CRes_TeamInfo TeamInfo(Team t, PlayerState to)
        {
            PtcG2CRes_TeamInfo res = new PtcG2CRes_TeamInfo
            {
                m_btChapterIndex = t.Chapter, m_btStageIndex = t.Stage, m_btDiffIndex = t.Diff, m_dwLeaderID = t.LeaderId,
            };
            foreach (PlayerState member in t.Members)
            {
                if (member != to)
                {
                    res.m_oVecMemberInfo.Insert(member.RoleId == t.LeaderId ? 0 : res.m_oVecMemberInfo.Count, member.ToTeamMember());
                }
            }
            return res;
        }

        public static void SendTeamInfo(Team t)
        {
            foreach (PlayerState member in t.Members)
            {
                if (member.Online != null)
                {
                    member.Online.Send(TeamInfo(t, member));
                }
            }
        }

        private static void ToMembers(Team t, Protocol msg)
        {
            foreach (PlayerState member in t.Members)
            {
                if (member.Online != null)
                {
                    member.Online.Send(msg);
                }
            }
        }

        private static void OnCreateTeam(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_CreateTeam req = (PtcC2GReq_CreateTeam)m;
            if (p.Team == null)
            {
                p.Team = new Team { Chapter = req.m_btChapterIndex, Stage = req.m_btStageIndex, Diff = req.m_btDiffIndex, LeaderId = p.RoleId };
                p.Team.Members.Add(p);
            }
            c.Send(TeamInfo(p.Team, p));
        }

        private static void LeaveTeam(PlayerState p)
        {
            Team t = p.Team;
            if (t == null)
            {
                return;
            }
            PtcG2CRes_Leaveteam left = new PtcG2CRes_Leaveteam { m_dwPlayerID = p.RoleId, m_bIsKick = false };
            ToMembers(t, left);
            t.Members.Remove(p);
            p.Team = null;
            if (t.Members.Count > 0 && t.LeaderId == p.RoleId)
            {
                t.LeaderId = t.Members[0].RoleId;
                SendTeamInfo(t);
            }
        }

        private static void OnDissolveTeam(Connection c, PlayerState p, Protocol m)
        {
            Team t = p.Team;
            if (t == null || t.LeaderId != p.RoleId)
            {
                return;
            }
            ToMembers(t, new PtcG2CRes_TeamDissolve());
            foreach (PlayerState member in t.Members)
            {
                member.Team = null;
            }
            t.Members.Clear();
        }
    }
}
