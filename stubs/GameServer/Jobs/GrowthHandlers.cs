// Stand-in of the game server: skills learn and upgrade, brave level promotion and pets.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class GrowthHandlers
    {
        public static void Register(World w)
        {
            w.Handlers[2060] = JobHandlers.InWorld(OnSkillLevel);
            w.Handlers[6339] = JobHandlers.InWorld(OnBraveLevelUp);
            w.MsgHandlers[Game.Msg.MsgClientReqFighterPowerAward.Type] = OnPowerAward;
            w.Handlers[90107] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_NewPetTeamPosInfo { m_btPosInfo = p.PetPosInfo }));
            w.Handlers[90111] = JobHandlers.InWorld(OnPetFight);
            w.Handlers[90122] = JobHandlers.InWorld(OnPetRest);
            w.Handlers[90140] = JobHandlers.InWorld(OnPetFightList);
            w.Handlers[90146] = JobHandlers.InWorld(OnUnlockTeamPos);
            w.Handlers[90113] = JobHandlers.InWorld(OnPetLevelUp);
            w.Handlers[90144] = JobHandlers.InWorld(OnPetStarUp);
            w.Handlers[90115] = JobHandlers.InWorld(OnPetQuality);
            w.Handlers[90142] = JobHandlers.InWorld(OnPetRecycle);
            w.Handlers[90117] = JobHandlers.InWorld(OnPetPutOnEquip);
            w.Handlers[90134] = JobHandlers.InWorld(OnPetComposeEquip);
            w.Handlers[90136] = JobHandlers.InWorld(OnPetDecomposeEquip);
            w.Handlers[1050] = JobHandlers.InWorld(OnPetFollow);
        }

        // Rows of a shipped table (csv/<path>) as column name -> cell.
        public static List<Dictionary<string, string>> Table(params string[] path)
        {
            return DungeonHandlers.Table(Path.Combine(path));
        }

        private static Dictionary<string, string> Row(string table, string file, Func<Dictionary<string, string>, bool> match)
        {
            return Table(table, file).Find(r => match(r));
        }

        private static int Int(Dictionary<string, string> row, string col)
        {
            int v;
            return row != null && row.ContainsKey(col) && int.TryParse(row[col], out v) ? v : 0;
        }

        public static int[] Ints(Dictionary<string, string> row, string col)
        {
            return row == null || !row.ContainsKey(col) ? new int[0] : Array.ConvertAll(row[col].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        }

        // What the client holds of this player's growth when entering the world.
        public static void SendOnEnter(Connection c, PlayerState p)
        {
            PtcG2CRes_PlayerSkill skills = new PtcG2CRes_PlayerSkill();
            foreach (KeyValuePair<byte, byte> g in p.SkillGroups)
            {
                skills.m_oVecGroupData.Add(new GroupData { m_btGroupID = g.Key, m_btlevel = g.Value });
            }
            c.Send(skills);
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_BRAVE, p.BraveLevel);
            c.Send(new PtcG2CNtf_NewAllPetList { m_oVecPetList = p.Pets, m_oVecFightPetList = new List<uint>(p.FightPets), m_oVecUnlockRelationList = p.PetRelations });
            SendPowerAward(c, p);
        }

        // The power award's notice (on entering and when the power rises): the highest power, the awards of the
        // power-award table (powerrank.csv, by Rank) whose LvUpPower it reaches, and those taken.
        public static void SendPowerAward(Connection c, PlayerState p)
        {
            p.HighestPower = Math.Max(p.HighestPower, p.FightPower);
            int reached = 0;
            foreach (Dictionary<string, string> row in DungeonHandlers.Table(Path.Combine("powerrank", "powerrank.csv")))
            {
                if (Int(row, "LvUpPower") <= p.HighestPower) reached = Math.Max(reached, Int(row, "Rank"));
            }
            c.Send(new Game.Msg.MsgServerNotifyFighterPowerAward { m_usPowerAwardID = (ushort)reached, m_ulAwardBit = p.PowerAwards, m_uiHighestPower = p.HighestPower });
        }

        // Taking a reached award gives its items once.
        private static void OnPowerAward(Connection c, PlayerState p, Game.DynamicPacket b)
        {
            Game.Msg.MsgClientReqFighterPowerAward req = new Game.Msg.MsgClientReqFighterPowerAward();
            req.Deserialize(b);
            Dictionary<string, string> row = Row("powerrank", "powerrank.csv", r => Int(r, "Rank") == req.m_usAwardID);
            Game.Msg.EGetFighterPowerAwardResult res = row == null || req.m_usAwardID >= 64 || Int(row, "LvUpPower") > p.HighestPower ? Game.Msg.EGetFighterPowerAwardResult.eGetFighterPowerAwardResult_AwardInvalid
                : (p.PowerAwards >> req.m_usAwardID & 1) != 0 ? Game.Msg.EGetFighterPowerAwardResult.eGetFighterPowerAwardResult_HaveGot : Game.Msg.EGetFighterPowerAwardResult.eGetFighterPowerAwardResult_Success;
            if (res == Game.Msg.EGetFighterPowerAwardResult.eGetFighterPowerAwardResult_Success)
            {
                p.PowerAwards |= 1UL << req.m_usAwardID;
                int[] ids = Ints(row, "LvUpItemID"), nums = Ints(row, "LvUpItemNum");
                for (int i = 0; i < ids.Length && i < nums.Length; i++)
                {
                    JobHandlers.SendItems(c, JobHandlers.AddItems(p, (uint)ids[i], (uint)nums[i]));
                }
            }
            c.Send(new Game.Msg.MsgServerAckFighterPowerAward { m_ebtResult = (byte)res });
            SendPowerAward(c, p);
        }

        private static void Refuse(Connection c, EMsgResult r)
        {
            c.Send(new PtcG2CReq_Result { m_wresult = (ushort)r });
        }

        // One level up of a skill group: the learnskill row of the next level, its player level and costs.
        private static void OnSkillLevel(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_SkillLevel req = (PtcC2GReq_SkillLevel)m;
            byte cur;
            Dictionary<string, string> row = Row("skill", "learnskill.csv", r => Int(r, "Profession") == p.Profession && Int(r, "SkillGroupID") == req.m_btGroupID && Int(r, "SkillGroupLv") == req.m_btGroupLv);
            if (row == null || !p.SkillGroups.TryGetValue(req.m_btGroupID, out cur) || req.m_btGroupLv != cur + 1)
            {
                Refuse(c, EMsgResult.WM_MSG_RESULT_FAIL);
                return;
            }
            EMsgResult why = p.Level < Int(row, "PlayerLv") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL
                : p.Money < (ulong)Int(row, "CostMoney") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY
                : p.LockGold < Int(row, "CostGold") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (why != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                Refuse(c, why);
                return;
            }
            p.Money -= (ulong)Int(row, "CostMoney");
            p.LockGold -= (uint)Int(row, "CostGold");
            p.SkillGroups[req.m_btGroupID] = req.m_btGroupLv;
            JobHandlers.SendMoney(c, p);
            c.Send(new PtcG2CRes_SkillGroup { m_btGroupID = req.m_btGroupID, m_btGroupLv = req.m_btGroupLv });
        }

        // Promotion to the next rank: the fight power and items the current rank's row asks for.
        private static void OnBraveLevelUp(Connection c, PlayerState p, Protocol m)
        {
            Dictionary<string, string> row = Row("powerrank", "powerrank.csv", r => Int(r, "Rank") == p.BraveLevel);
            int[] ids = Ints(row, "LvUpItemID"), nums = Ints(row, "LvUpItemNum");
            EMsgResult r = row == null || Row("powerrank", "powerrank.csv", x => Int(x, "Rank") == p.BraveLevel + 1) == null ? EMsgResult.WM_MSG_RESULT_FAIL
                : p.FightPower < Int(row, "LvUpPower") ? EMsgResult.WM_MSG_RESULT_FAIL : EMsgResult.WM_MSG_RESULT_SUCCESS;
            for (int i = 0; i < ids.Length && i < nums.Length && r == EMsgResult.WM_MSG_RESULT_SUCCESS; i++)
            {
                if (p.CountItem((uint)ids[i]) < nums[i]) r = EMsgResult.WM_MSG_RESULT_NO_ITEM;
            }
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                List<CItemData> changed = new List<CItemData>();
                for (int i = 0; i < ids.Length && i < nums.Length; i++)
                {
                    changed.AddRange(p.TakeItem((uint)ids[i], (uint)nums[i]));
                }
                p.BraveLevel++;
                JobHandlers.SendItems(c, changed);
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_BRAVE, p.BraveLevel);
            }
            c.Send(new PtcG2CRes_BraveLevelUp { m_nResult = r });
        }

        private static NewClientPetInfo Pet(PlayerState p, uint petId)
        {
            return p.Pets.Find(x => x.m_dwPetID == petId);
        }

        private static bool PosOpen(PlayerState p, int index)
        {
            return index >= 0 && index < PlayerState.PetTeamSize && (p.PetPosInfo & (1 << index)) != 0;
        }

        private static void OnPetFight(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_NewPetFight req = (PtcC2GReq_NewPetFight)m;
            EMsgResult r = Pet(p, req.m_dwPetID) == null || !PosOpen(p, req.m_btPetPos) ? EMsgResult.WM_MSG_RESULT_FAIL : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                int was = p.FightPets.IndexOf(req.m_dwPetID);
                if (was >= 0) p.FightPets[was] = p.FightPets[req.m_btPetPos];
                p.FightPets[req.m_btPetPos] = req.m_dwPetID;
            }
            c.Send(new PtcG2CRes_NewPetFight { m_nResult = r, m_oVecFightPetList = new List<uint>(p.FightPets) });
        }

        private static void OnPetRest(Connection c, PlayerState p, Protocol m)
        {
            int at = p.FightPets.IndexOf(((PtcC2GReq_NewPetRest)m).m_dwPetID);
            if (at >= 0) p.FightPets[at] = 0;
            c.Send(new PtcG2CRes_NewPetRest { m_nResult = at >= 0 ? EMsgResult.WM_MSG_RESULT_SUCCESS : EMsgResult.WM_MSG_RESULT_FAIL, m_oVecFightPetList = new List<uint>(p.FightPets) });
        }

        // The whole line-up at once (one-key fight): own pets on open slots only.
        private static void OnPetFightList(Connection c, PlayerState p, Protocol m)
        {
            List<uint> want = ((PtcC2GReq_NewPetFightList)m).m_oVecFightPetList;
            bool ok = want.Count <= PlayerState.PetTeamSize;
            for (int i = 0; i < want.Count && ok; i++)
            {
                ok = want[i] == 0 || (Pet(p, want[i]) != null && PosOpen(p, i) && want.IndexOf(want[i]) == i);
            }
            if (ok)
            {
                for (int i = 0; i < PlayerState.PetTeamSize; i++) p.FightPets[i] = i < want.Count ? want[i] : 0;
            }
            c.Send(new PtcG2CRes_NewPetFight { m_nResult = ok ? EMsgResult.WM_MSG_RESULT_SUCCESS : EMsgResult.WM_MSG_RESULT_FAIL, m_oVecFightPetList = new List<uint>(p.FightPets) });
        }

        // Slot m_btTeamPos (from 1) for the gold of its petteam row.
        private static void OnUnlockTeamPos(Connection c, PlayerState p, Protocol m)
        {
            int pos = ((PtcC2GReq_NewPetUnlockTeamPos)m).m_btTeamPos;
            Dictionary<string, string> row = Row("pet", "petteam.csv", r => Int(r, "PetOrder") == pos);
            EMsgResult r = row == null || PosOpen(p, pos - 1) ? EMsgResult.WM_MSG_RESULT_FAIL
                : p.Level < Int(row, "NeedLevel") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL
                : p.Gold < Int(row, "CostGold") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Gold -= (uint)Int(row, "CostGold");
                p.PetPosInfo |= (byte)(1 << (pos - 1));
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_NewPetUnlockTeamPos { m_nResult = r, m_btPosInfo = p.PetPosInfo });
        }

        // Money (and item) of the petlevelup row of the pet's level; not above the role's level.
        private static void OnPetLevelUp(Connection c, PlayerState p, Protocol m)
        {
            NewClientPetInfo pet = Pet(p, ((PtcC2GReq_NewPetLevelUp)m).m_dwPetID);
            Dictionary<string, string> row = pet == null ? null : Row("pet", "petlevelup.csv", r => Int(r, "Level") == pet.m_btLevel);
            Dictionary<string, string> next = pet == null ? null : Row("pet", "petlevelup.csv", r => Int(r, "Level") == pet.m_btLevel + 1);
            uint item = (uint)Int(row, "LevelUpItemId"), num = (uint)Int(row, "LevelUpItemNum");
            EMsgResult r = row == null || next == null ? EMsgResult.WM_MSG_RESULT_FAIL
                : pet.m_btLevel >= p.Level ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL
                : p.Money < (ulong)Int(row, "LevelUpMoney") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY
                : item != 0 && p.CountItem(item) < num ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Money -= (ulong)Int(row, "LevelUpMoney");
                if (item != 0) JobHandlers.SendItems(c, p.TakeItem(item, num));
                pet.m_btLevel++;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_NewPetLevelUp { m_nResult = r, m_dwPetID = pet == null ? 0 : pet.m_dwPetID, m_btPetLevel = pet == null ? (byte)0 : pet.m_btLevel });
        }

        // Souls and money of the petstar row of the pet's star (as DlgPetTip reads it); the next star must exist.
        private static void OnPetStarUp(Connection c, PlayerState p, Protocol m)
        {
            NewClientPetInfo pet = Pet(p, ((PtcC2GReq_NewPetStarUp)m).m_dwPetID);
            Dictionary<string, string> row = pet == null ? null : Row("pet", "petstar.csv", r => Int(r, "StarLevel") == pet.m_btStar);
            EMsgResult r = row == null || Row("pet", "petstar.csv", x => Int(x, "StarLevel") == pet.m_btStar + 1) == null ? EMsgResult.WM_MSG_RESULT_STARUP_MAX
                : pet.m_dwSoulNum < Int(row, "NeedSoul") ? EMsgResult.WM_MSG_RESULT_STARUP_NO_ENOUGH_STAR
                : p.Money < (ulong)Int(row, "NeedMoney") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Money -= (ulong)Int(row, "NeedMoney");
                pet.m_dwSoulNum -= (uint)Int(row, "NeedSoul");
                pet.m_btStar++;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_NewPetStarUp { m_nResult = r, m_dwPetID = pet == null ? 0 : pet.m_dwPetID, m_btStarLevel = pet == null ? (byte)0 : pet.m_btStar, m_dwSoulNum = pet == null ? 0 : pet.m_dwSoulNum });
        }

        // A pet star stone (item.csv ItemSubType petstar) raises the stars of the role's first pet that the stones keep
        // within its pet.csv StarMax, a star a stone, told by the star notice; false (nothing used) when no pet can take them.
        public static bool UsePetStar(Connection c, PlayerState p, uint itemId, ushort count)
        {
            if (DungeonHandlers.Table("item.csv").Find(r => Int(r, "ID") == itemId && r["ItemSubType"] == "petstar") == null) return true;
            NewClientPetInfo pet = p.Pets.Find(x => x.m_btStar + count <= Int(Row("pet", "pet.csv", r => Int(r, "ID") == x.m_dwPetID), "StarMax"));
            if (pet == null) return false;
            pet.m_btStar += (byte)count;
            c.Send(new PtcG2CNty_NewPetStar { m_dwPetID = pet.m_dwPetID, m_btStarLevel = pet.m_btStar, m_dwSoulNum = pet.m_dwSoulNum });
            return true;
        }

        // The petquality row of the pet's quality names the equipment of each slot; all worn -> next quality.
        private static void OnPetQuality(Connection c, PlayerState p, Protocol m)
        {
            NewClientPetInfo pet = Pet(p, ((PtcC2GReq_NewPetUpgradeQuality)m).m_dwPetID);
            int[] need = Ints(pet == null ? null : Row("pet", "petquality.csv", r => Int(r, "Quality") == pet.m_btQuality), "NeedItem");
            bool next = pet != null && Row("pet", "petquality.csv", r => Int(r, "Quality") == pet.m_btQuality + 1) != null;
            EMsgResult r = !next ? EMsgResult.WM_MSG_RESULT_FAIL
                : pet.m_btEquipInfo != (1 << need.Length) - 1 ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                pet.m_btQuality++;
                pet.m_btEquipInfo = 0;
            }
            c.Send(new PtcG2CRes_NewPetUpgradeQuality { m_nResult = r, m_dwPetID = pet == null ? 0 : pet.m_dwPetID, m_btPetQuality = pet == null ? (byte)0 : pet.m_btQuality });
        }

        // Slot m_btEquipPos (from 1) takes the quality row's item from the pet bag.
        private static void OnPetPutOnEquip(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_NewPetPutOnEquip req = (PtcC2GReq_NewPetPutOnEquip)m;
            NewClientPetInfo pet = Pet(p, req.m_dwPetID);
            int[] need = Ints(pet == null ? null : Row("pet", "petquality.csv", r => Int(r, "Quality") == pet.m_btQuality), "NeedItem");
            int slot = req.m_btEquipPos - 1;
            uint item = slot >= 0 && slot < need.Length ? (uint)need[slot] : 0;
            Dictionary<string, string> equip = Row("pet", "petequip.csv", r => Int(r, "ID") == item);
            EMsgResult r = equip == null || (pet.m_btEquipInfo & (1 << slot)) != 0 ? EMsgResult.WM_MSG_RESULT_FAIL
                : pet.m_btLevel < Int(equip, "NeedPetLevel") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL
                : p.CountPetItem(item) == 0 ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                JobHandlers.SendItems(c, p.TakePetItem(item, 1));
                pet.m_btEquipInfo |= (byte)(1 << slot);
            }
            c.Send(new PtcG2CRes_NewPetPutOnEquip { m_nResult = r, m_dwPetID = req.m_dwPetID, m_btPetEquip = pet == null ? (byte)0 : pet.m_btEquipInfo });
        }

        // The petsynthesis row of the target: up to four materials and money.
        private static void OnPetComposeEquip(Connection c, PlayerState p, Protocol m)
        {
            uint target = ((PtcC2GReq_NewPetComposeEquip)m).m_dwTargetItemID;
            Dictionary<string, string> row = Row("pet", "petsynthesis.csv", r => Int(r, "ID") == target);
            EMsgResult r = row == null || p.FreeSlots() == 0 ? EMsgResult.WM_MSG_RESULT_FAIL
                : p.Money < (ulong)Int(row, "CostMoney") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY : EMsgResult.WM_MSG_RESULT_SUCCESS;
            for (int i = 1; i <= 4 && r == EMsgResult.WM_MSG_RESULT_SUCCESS; i++)
            {
                if (p.CountItem((uint)Int(row, "Item" + i + "Id")) < Int(row, "Item" + i + "Num")) r = EMsgResult.WM_MSG_RESULT_NO_ITEM;
            }
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                List<CItemData> changed = new List<CItemData>();
                for (int i = 1; i <= 4; i++)
                {
                    if (Int(row, "Item" + i + "Id") != 0) changed.AddRange(p.TakeItem((uint)Int(row, "Item" + i + "Id"), (uint)Int(row, "Item" + i + "Num")));
                }
                p.Money -= (ulong)Int(row, "CostMoney");
                changed.AddRange(p.AddPetItem(target, 1));
                JobHandlers.SendItems(c, changed);
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_NewPetComposeEquip { m_nResult = r });
        }

        // Pet equipment back into its petequip row's return material.
        private static void OnPetDecomposeEquip(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_NewPetDecomposeEquip req = (PtcC2GReq_NewPetDecomposeEquip)m;
            CItemData item = p.PetBagItems().Find(it => it.m_oItemBase.m_qwUniqID == req.m_qwItemGuid);
            Dictionary<string, string> row = item == null ? null : Row("pet", "petequip.csv", r => Int(r, "ID") == item.m_oItemBase.m_dwItemID);
            EMsgResult r = row == null || req.m_dwNum == 0 ? EMsgResult.WM_MSG_RESULT_FAIL
                : p.CountPetItem(item.m_oItemBase.m_dwItemID) < req.m_dwNum ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                List<CItemData> changed = p.TakePetItem(item.m_oItemBase.m_dwItemID, req.m_dwNum);
                changed.AddRange(JobHandlers.AddItems(p, (uint)Int(row, "ReturnId"), (uint)Int(row, "ReturnNum") * req.m_dwNum));
                JobHandlers.SendItems(c, changed);
            }
            c.Send(new PtcG2CRes_NewPetDecomposeEquip { m_nResult = r });
        }

        // Back to level 1 with the row's return money (the paid way is not granted: payment answers unpaid).
        private static void OnPetRecycle(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_NewPetRecycle req = (PtcC2GReq_NewPetRecycle)m;
            NewClientPetInfo pet = Pet(p, req.m_dwPetID);
            Dictionary<string, string> row = pet == null ? null : Row("pet", "petlevelup.csv", r => Int(r, "Level") == pet.m_btLevel);
            EMsgResult r = row == null || pet.m_btLevel <= 1 ? EMsgResult.WM_MSG_RESULT_FAIL
                : req.m_bIsPay && p.Gold < Int(row, "ReturnCost") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Gold -= req.m_bIsPay ? (uint)Int(row, "ReturnCost") : 0;
                p.Money += (ulong)Int(row, req.m_bIsPay ? "PayReturnMoney" : "ReturnMoney");
                pet.m_btLevel = 1;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_NewPetRecycle { m_nResult = r, m_dwPetID = pet == null ? 0 : pet.m_dwPetID, m_btPetLevel = pet == null ? (byte)0 : pet.m_btLevel });
        }

        private static void OnPetFollow(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_PetFollow)m).m_dwPetID;
            bool ok = id == 0 || Pet(p, id) != null;
            if (ok) p.FollowPet = id;
            c.Send(new PtcG2CRes_PetFollow { m_dwPetID = p.FollowPet, m_btResult = (byte)(ok ? 0 : 1) });
        }
    }
}
