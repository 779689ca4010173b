/*
 * Keeps the client's copy of the player's pets and turns pet actions into network requests and
 * server replies into local changes. A single shared instance holds a bag list and a storage list
 * of pet records, filled wholesale by the refresh-list reply and then patched by add, update,
 * remove and per-feature replies. Request methods check local data first (index range, cooldown,
 * money, items, level caps) and only then send a message. Reply handlers deserialize a packet,
 * change the matching record, and refresh dialogs that are visible. The battle, default and unite
 * pets are not stored separately: each is found by scanning the bag for a position byte that the
 * reply handlers set.
 */
namespace Game
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    /// <summary>
    /// Built only through the private constructor and reached through Instance, so every caller
    /// shares the same lists, selection index, cooldown table and cached unite data.
    /// </summary>
    internal class RolePet
    {
        public const int ErrorIndex = -1;
        /// <summary>
        /// Time.time of the last strengthen request that was actually sent; StrengthenPet compares
        /// against it to enforce StrengthenCD.
        /// </summary>
        private float m_LastStrengthenTime;
        public const int PetRebirthItemNeedNum = 1;
        public const int PetRebirthPriceBase = 500;
        /// <summary>
        /// Created when the type is first used; the constructor does nothing, so the lists start
        /// empty until a refresh-list reply arrives.
        /// </summary>
        private static readonly RolePet m_Instance = new RolePet();
        public const int MaxBaseBuyNum = 10;
        public const int MaxLevelBagNum = 5;
        public const int BaseBagNum = 3;
        public const int MaxPetSkillNum = 6;
        /// <summary>
        /// Minimum gap in seconds between two sent strengthen requests; a request made sooner is
        /// refused with a fly-text message.
        /// </summary>
        private const float StrengthenCD = 0.5f;
        /// <summary>
        /// Seconds a pet must wait after the server reports it with call-back reason 1; GetPetCD
        /// counts down from this value.
        /// </summary>
        public const float PetCD = 20f;
        /// <summary>
        /// Runtime character id of the pet in the scene (a uint from the set-battle reply), not the
        /// ulong database id used in the lists; BattlePet resolves it through CharacterManager, and
        /// 0 is stored after a call-back.
        /// </summary>
        private uint m_BattlePetId = 0;
        /// <summary>
        /// Pets at the bag, battle, default and unite positions all live in this one list (see
        /// GetPets); the index-based properties and the selection index all refer to positions in
        /// it.
        /// </summary>
        private List<Game.Msg.PetData> m_BagPets = new List<Game.Msg.PetData>();
        /// <summary>
        /// Cached unite attribute reply; CheckPetUniteAttrData compares its database id with the
        /// current unite pet to decide whether to ask again, and the CurUnite properties read from
        /// it.
        /// </summary>
        private Msg.MsgServerAckUnitePetAttrData m_CurUnitePetAttrData;
        /// <summary>
        /// Maps a pet's database id to the Time.time at which the server reported it with call-back
        /// reason 1; entries are overwritten on the next such report and removed when the pet is
        /// removed.
        /// </summary>
        private Dictionary<ulong, float> m_PetDeadTimes = new Dictionary<ulong, float>();
        private List<Game.Msg.PetData> m_StoragePets = new List<Game.Msg.PetData>();
        /// <summary>
        /// -1 means no selection has been resolved yet; the CurSelectPetIndex getter replaces it
        /// lazily with the battle pet index, or 0 if the bag has any pets.
        /// </summary>
        private int m_CurSelectPetIndex = -1;
        /// <summary>
        /// Index into the bag list chosen for attribute transfer; -1 means none, and the transfer
        /// success reply sets it back to -1.
        /// </summary>
        public int UniteTrasSelectPetIndex = -1;

        private RolePet()
        {
        }

        /// <summary>
        /// Returns true as soon as one bag pet has any of its four unite levels above 1; null
        /// entries are skipped, and an empty bag gives false.
        /// </summary>
        public bool IsExistedIntegratePet()
        {
            for (int i = 0; i < this.m_BagPets.Count; i++)
            {
                Game.Msg.PetData data = this.m_BagPets[i];
                if (data != null)
                {
                    if ((((data.m_usUniteAttackLevel > 1) || (data.m_usUniteDefenceLevel > 1)) || (data.m_usUniteHitDodgeLevel > 1)) || (data.m_usUniteHpLevel > 1))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sums the four unite levels minus 4, then adds one for each of the four attributes whose
        /// upgrade row exists and whose SealLv the pet's level has reached. Example: levels 2, 1, 3
        /// and 1 give 7 - 4 = 3; if the pet's level meets the SealLv of two of the four rows, the
        /// result is 5. A null pet gives 0.
        /// </summary>
        public static int GetShowIntegrateLevel(Game.Msg.PetData pet)
        {
            if (pet == null)
            {
                return 0;
            }
            int num = (((pet.m_usUniteAttackLevel + pet.m_usUniteDefenceLevel) + pet.m_usUniteHitDodgeLevel) + pet.m_usUniteHpLevel) - 4;
            // The first argument picks the table for each attribute in the order the calls pair
            // them: 3 with attack, 2 with defence, 4 with hit-dodge and 1 with hp; the level
            // argument selects the row.
            DataPetSoulUpgrade upgradeData = Game.UI.DlgPetSoulUpgrade.GetUpgradeData(3, pet.m_usUniteAttackLevel);
            if ((upgradeData != null) && (pet.m_btLevel >= upgradeData.SealLv))
            {
                num++;
            }
            upgradeData = Game.UI.DlgPetSoulUpgrade.GetUpgradeData(2, pet.m_usUniteDefenceLevel);
            if ((upgradeData != null) && (pet.m_btLevel >= upgradeData.SealLv))
            {
                num++;
            }
            upgradeData = Game.UI.DlgPetSoulUpgrade.GetUpgradeData(4, pet.m_usUniteHitDodgeLevel);
            if ((upgradeData != null) && (pet.m_btLevel >= upgradeData.SealLv))
            {
                num++;
            }
            upgradeData = Game.UI.DlgPetSoulUpgrade.GetUpgradeData(1, pet.m_usUniteHpLevel);
            if ((upgradeData != null) && (pet.m_btLevel >= upgradeData.SealLv))
            {
                num++;
            }
            return num;
        }

        /// <summary>
        /// Remaining cooldown for a pet, or 0. Example: a death recorded at Time.time 100 and a
        /// call at 112 give 20 - 12 = 8; at 125 the difference is -5, so 0 is returned. Id 0 and
        /// pets with no recorded death also give 0.
        /// </summary>
        public float GetPetCD(ulong id)
        {
            if (id != 0L)
            {
                float num;
                if (this.m_PetDeadTimes.TryGetValue(id, out num))
                {
                    float f = PetCD - (Time.time - num);
                    if (f > 0f)
                    {
                        return f;
                    }
                }
            }
            return 0f;
        }

        /// <summary>
        /// Counts slots where both the hole value and the skill id are positive, stopping at the
        /// shorter of the two lists. Example: holes [1, 1, 0] and skills [5, 0, 7] count only slot
        /// 0, giving 1. A null pet gives 0.
        /// </summary>
        public int GetPetSkillNum(Game.Msg.PetData pet)
        {
            if (pet == null)
            {
                return 0;
            }
            int num = 0;
            for (int i = 0; (i < pet.m_oVecSkillHole.Count) && (i < pet.m_oVecSkill.Count); i++)
            {
                if ((pet.m_oVecSkillHole[i] > 0) && (pet.m_oVecSkill[i] > 0))
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Clears only the two pet lists; the selection index, battle id, death times, cached unite
        /// data and the counters set by the refresh reply keep their values.
        /// </summary>
        public void Reset()
        {
            this.m_BagPets.Clear();
            this.m_StoragePets.Clear();
        }

        /// <summary>
        /// Orders by power from highest to lowest, because it compares rhs with lhs. A null entry
        /// sorts before any non-null one, and the reference check makes two nulls or the same
        /// object equal.
        /// </summary>
        private int ComparePet(Game.Msg.PetData lhs, Game.Msg.PetData rhs)
        {
            if (object.ReferenceEquals(lhs, rhs))
            {
                return 0;
            }
            if (lhs == null)
            {
                return -1;
            }
            if (rhs == null)
            {
                return 1;
            }
            return rhs.m_uiPetPower.CompareTo(lhs.m_uiPetPower);
        }

        /// <summary>
        /// Sorts the bag by power and then moves the selection index so it points at the same pet
        /// as before the sort. Example: powers 100, 300, 200 with the 200 pet selected at index 2
        /// become 300, 200, 100, and the selection moves to index 1. Nothing happens when the bag
        /// is empty or nothing is selected.
        /// </summary>
        public void SortPets()
        {
            if ((this.m_BagPets.Count <= 0) || (this.CurSelectPet == null))
            {
                return;
            }
            // The database id is saved before sorting because the sort moves records and the old
            // index would then point at another pet.
            ulong selectedId = this.CurSelectPet.m_ulDBID;
            // List.Sort is not stable, so pets with equal power may end up in either order.
            this.m_BagPets.Sort(new Comparison<Game.Msg.PetData>(this.ComparePet));
            for (int i = 0; i < this.m_BagPets.Count; i++)
            {
                if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_ulDBID == selectedId))
                {
                    // Goes through the CurSelectPetIndex setter, which refreshes the pet function
                    // dialog only when the index really changes.
                    this.CurSelectPetIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends a set-battle request for the bag pet at the given index. An index out of range, a
        /// null entry or a pet still on cooldown ends the call silently; the local state changes
        /// only when OnMsgServerPetSetBattle arrives.
        /// </summary>
        public void SetBattlePet(int index)
        {
            if ((index < 0) || (index >= this.m_BagPets.Count))
            {
                return;
            }
            if (this.m_BagPets[index] == null)
            {
                return;
            }
            if (this.GetPetCD(this.m_BagPets[index].m_ulDBID) > 0f)
            {
                return;
            }
            Game.Msg.MsgClientPetSetBattle msg = new Game.Msg.MsgClientPetSetBattle();
            msg.m_ulDBID = this.m_BagPets[index].m_ulDBID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Looks the pet up by database id, makes it the current selection and then sends through
        /// the index overload. The selection moves even when that overload then refuses because the
        /// pet is on cooldown.
        /// </summary>
        public void SetBattlePet(ulong id)
        {
            if (this.GetPetDataById(id, Game.Msg.EPetPosition.ePetPos_Bag) == null)
            {
                return;
            }
            for (int i = 0; i < this.m_BagPets.Count; i++)
            {
                if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_ulDBID == id))
                {
                    this.CurSelectPetIndex = i;
                    break;
                }
            }
            // Passes the current selection rather than the loop index, so the overload always acts
            // on the pet that was just selected.
            this.SetBattlePet(this.CurSelectPetIndex);
        }

        /// <summary>
        /// Sends the call-back request and records the current battle pet's database id as the last
        /// battle pet; the battle pet's position and the scene character are cleared only in
        /// OnMsgServerPetCallBack.
        /// </summary>
        public void CallBackPet()
        {
            Game.Msg.MsgClientPetCallBack msg = new Game.Msg.MsgClientPetCallBack();
            Client.Instance.Network.Send(msg);
            this.LastBattlePetId = this.BattlePetData.m_ulDBID;
        }

        /// <summary>
        /// Handles the set-battle reply: stores the runtime character id, marks the bag pet with
        /// the reply's database id as position 2 (the value BattlePetIndex scans for), and shows a
        /// success text when the runtime id is non-zero.
        /// </summary>
        public void OnMsgServerPetSetBattle(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetSetBattle msg = new Game.Msg.MsgServerPetSetBattle();
            msg.Deserialize(packet);
            // Stored before the bag loop so BattlePet can resolve the scene character even when no
            // bag entry matches the reply's database id.
            this.m_BattlePetId = msg.m_uiID;
            for (int i = 0; i < this.m_BagPets.Count; i++)
            {
                if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_ulDBID == msg.m_ulDBID))
                {
                    this.m_BagPets[i].m_btPosition = 2;
                    break;
                }
            }
            if (msg.m_uiID != 0)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Pet_BattleSuccess"));
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Adds the pet from the reply to the bag for bag, battle and default positions, or to
        /// storage for the storage position; any other position value adds it nowhere. The record
        /// is appended, so it goes at the end of the list whatever its power.
        /// </summary>
        public void OnMsgServerPetAddPet(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetAddPet msg = new Game.Msg.MsgServerPetAddPet();
            msg.Deserialize(packet);
            switch ((Game.Msg.EPetPosition)msg.m_stPet.m_btPosition)
            {
                case Game.Msg.EPetPosition.ePetPos_Bag:
                case Game.Msg.EPetPosition.ePetPos_Battle:
                case Game.Msg.EPetPosition.ePetPos_Default:
                    this.m_BagPets.Add(msg.m_stPet);
                    break;
                case Game.Msg.EPetPosition.ePetPos_Storage:
                    this.m_StoragePets.Add(msg.m_stPet);
                    break;
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Replaces the stored record with the reply's record in place, finding it by database id
        /// inside the list that matches the new position. If the pet is not in that list, the reply
        /// is dropped without change.
        /// </summary>
        public void OnMsgServerPetUpdatePet(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetUpdatePet msg = new Game.Msg.MsgServerPetUpdatePet();
            msg.Deserialize(packet);
            Game.Msg.EPetPosition position = (Game.Msg.EPetPosition)msg.m_stPet.m_btPosition;
            // Position 4 goes to the bag list through GetPets, so updates for the unite pet
            // replace bag entries as well.
            int index = this.GetIndex(msg.m_stPet.m_ulDBID, position);
            List<Game.Msg.PetData> pets = this.GetPets(position);
            if ((index < 0) || (index >= pets.Count))
            {
                return;
            }
            pets[index] = msg.m_stPet;
            if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
            }
            // Only an update for a pet at position 4 (the value UnitePetIndex scans for) refreshes
            // the soul upgrade dialog, which works on the unite pet.
            if ((msg.m_stPet.m_btPosition == 4) && Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Handles the call-back reply: removes the scene character, clears the runtime id, records
        /// the last battle pet, and sets its position back to 0 so BattlePetIndex no longer finds
        /// it. Reason 3 shows a success text; reason 1 starts the cooldown.
        /// </summary>
        public void OnMsgServerPetCallBack(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetCallBack msg = new Game.Msg.MsgServerPetCallBack();
            msg.Deserialize(packet);
            if (this.BattlePet != null)
            {
                CharacterManager.Instance.RemoveChareacter(this.BattlePet.Id);
                this.m_BattlePetId = 0;
            }
            // Must run before the position is set to 0, because BattlePetData finds the pet by
            // position 2 and would return null afterwards.
            if (this.BattlePetData != null)
            {
                this.LastBattlePetId = this.BattlePetData.m_ulDBID;
                this.BattlePetData.m_btPosition = 0;
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
            if (msg.m_ebtReason == 3)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Pet_CallBackSuccess"));
            }
            else if (msg.m_ebtReason == 1)
            {
                // Keyed by LastBattlePetId, set just above from the pet that was in battle, so
                // GetPetCD for that pet now counts down PetCD seconds from this moment.
                this.m_PetDeadTimes[this.LastBattlePetId] = Time.time;
            }
        }

        /// <summary>
        /// Sends a remove request only for a pet found in the bag; storage pets and unknown ids are
        /// ignored. The list changes only when OnMsgServerPetRemove confirms.
        /// </summary>
        public void FreePet(ulong id)
        {
            if (this.GetPetDataById(id, Game.Msg.EPetPosition.ePetPos_Bag) == null)
            {
                return;
            }
            Game.Msg.MsgClientPetRemove msg = new Game.Msg.MsgClientPetRemove();
            msg.m_ulDBID = id;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Results 0 and 5 remove the pet from the bag, drop its cooldown entry and refresh the
        /// function dialog; every in-range result except 5 also shows its text, so 0 both removes
        /// and shows a message.
        /// </summary>
        public void OnMsgServerPetRemove(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetRemove msg = new Game.Msg.MsgServerPetRemove();
            msg.Deserialize(packet);
            if ((msg.m_ebtResult == 0) || (msg.m_ebtResult == 5))
            {
                for (int i = 0; i < this.m_BagPets.Count; i++)
                {
                    if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_ulDBID == msg.m_ulDBID))
                    {
                        // Keeps the selection on the same pet or its nearest neighbour. Example
                        // with 5 pets and selection 2: removing index 1 moves the selection to 1,
                        // so the same pet stays selected; removing index 2 leaves 2, now the next
                        // pet; with selection 4 removing index 4 moves it to 3. With one pet left
                        // the index stays 0 and CurSelectPet then gives null.
                        if ((i < this.CurSelectPetIndex) || ((i == this.CurSelectPetIndex) && (i == (this.m_BagPets.Count - 1)) && (this.m_BagPets.Count > 1)))
                        {
                            // Runs before RemoveAt so the setter's range check is made against the
                            // count before removal; the new value is always smaller, so it passes.
                            this.CurSelectPetIndex -= 1;
                        }
                        this.m_BagPets.RemoveAt(i);
                        break;
                    }
                }
                if (this.m_PetDeadTimes.ContainsKey(msg.m_ulDBID))
                {
                    this.m_PetDeadTimes.Remove(msg.m_ulDBID);
                }
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
            }
            // Result 5 removes the pet above but shows no text, and results beyond the name table
            // show nothing.
            if ((msg.m_ebtResult < Game.Msg.EnumName.ePetRemoveResultName.Length) && (msg.m_ebtResult != 5))
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetRemoveResultName[msg.m_ebtResult]));
            }
        }

        /// <summary>
        /// Handles the full list reply: sets the bag size, bought-slot count and luck values, and
        /// takes the reply's two lists as the new bag and storage lists. The selection index is not
        /// reset, so it may now point at a different pet or past the end, in which case
        /// CurSelectPet returns null.
        /// </summary>
        public void OnMsgServerPetRefreshList(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetRefreshList msg = new Game.Msg.MsgServerPetRefreshList();
            msg.Deserialize(packet);
            this.MaxNum = msg.m_btPetBagSize;
            this.BuyBagNum = msg.m_btPetBagBuySize;
            // The lists from the message are used directly, not copied, so later changes to
            // BagPets change the lists held by this reply object.
            this.m_BagPets = msg.m_oVecBagPet;
            this.m_StoragePets = msg.m_oVecStoragePet;
            this.MaxLucky = msg.m_usMaxLuckyRebirthStep;
            this.CurLucky = msg.m_usCurLuckyRebirthStep;
            this.LuckyIndex = (int)msg.m_uiLuckyIndex;
            if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Checks the selected pet in order: max level, money, material for the chosen boost type,
        /// then the 0.5 s gap, and sends only if all pass. The max level is read from the last row
        /// of the strengthen table, so that row must hold the highest level.
        /// </summary>
        public void StrengthenPet(Game.Msg.ePetBoostType type)
        {
            Game.Msg.PetData pet = Instance.CurSelectPet;
            if (pet == null)
            {
                return;
            }
            DataPetstrengthen maxData = null;
            if (DataPetstrengthenManager.Instance.DataList.Count > 0)
            {
                maxData = DataPetstrengthenManager.Instance.DataList[DataPetstrengthenManager.Instance.DataList.Count - 1];
            }
            if (maxData == null)
            {
                return;
            }
            // A pet whose strengthen level is at or above the last row's level gets the max-level
            // text; an empty table ends the call without any text.
            if (pet.m_btStrengthLvl >= maxData.Level)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStrengthen_MaxLevel"));
                return;
            }
            DataPetstrengthen data = DataPetstrengthenManager.Instance.GetDataByLevel(pet.m_btStrengthLvl);
            // The money check runs before the null check below, so a missing row ends the call
            // silently while a row whose price is too high shows the money text.
            if ((data != null) && (data.Money > Game.Logic.RoleBag.Instance.Money))
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Not_EnoughMoney"));
                return;
            }
            if (data == null)
            {
                return;
            }
            if (type == Game.Msg.ePetBoostType.ePetCommonBoost)
            {
                int commonNum = 0;
                // Item counts are summed over all ids in the row, so any mix of the listed items
                // can meet the count. Example: CommonNum 3 with 1 of one id and 2 of another
                // passes.
                foreach (int itemId in data.CommonItemID)
                {
                    commonNum += Game.Logic.RoleBag.Instance.GetItemNum(itemId);
                }
                if (commonNum < data.CommonNum)
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStrengthen_NotEnoughMaterial"));
                    return;
                }
            }
            else if (type == Game.Msg.ePetBoostType.ePetEnsureBoost)
            {
                int ensureNum = 0;
                foreach (int itemId in data.EnsureItemID)
                {
                    ensureNum += Game.Logic.RoleBag.Instance.GetItemNum(itemId);
                }
                if (ensureNum < data.EnsureNum)
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStrengthen_NotEnoughMaterial"));
                    return;
                }
            }
            // Example: a send at Time.time 10.0 and a new request at 10.2 gives 0.2, less than
            // 0.5, so it is refused and the timestamp stays at 10.0; a request at 10.6 goes out.
            if ((Time.time - this.m_LastStrengthenTime) < StrengthenCD)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStrengthen_TooQuick"));
                return;
            }
            // Updated only here, after every check has passed, so refused requests do not restart
            // the gap.
            this.m_LastStrengthenTime = Time.time;
            Game.Msg.MsgClientPetStrengthen msg = new Game.Msg.MsgClientPetStrengthen();
            msg.m_ulPetID = pet.m_ulDBID;
            msg.m_ebtBoostType = (byte)type;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Results 0 and 1 refresh the function dialog and open the success dialog; other results
        /// show their text when in range, and 6 and 7 also open the dialog in its failed form. The
        /// pet's new level arrives through the update-pet reply.
        /// </summary>
        public void OnMsgServerPetStrengthen(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetStrengthen msg = new Game.Msg.MsgServerPetStrengthen();
            msg.Deserialize(packet);
            if ((msg.m_ebtResult == 0) || (msg.m_ebtResult == 1))
            {
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
                Game.UI.DlgBase<Game.UI.DlgSuccess, DlgSuccessBehaviour>.singleton.Show(true);
                return;
            }
            if (msg.m_ebtResult < Game.Msg.EnumName.ePetStrengthenName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetStrengthenName[msg.m_ebtResult]));
            }
            if ((msg.m_ebtResult == 6) || (msg.m_ebtResult == 7))
            {
                Game.UI.DlgBase<Game.UI.DlgSuccess, DlgSuccessBehaviour>.singleton.Show(false);
            }
        }

        /// <summary>
        /// Sends an open-socket request with no local checks; the hole index is narrowed to a byte.
        /// </summary>
        public void SkillHole(ulong petId, int holeIndex)
        {
            Game.Msg.MsgClientPetOpenSkillSocket msg = new Game.Msg.MsgClientPetOpenSkillSocket();
            msg.m_ulDBID = petId;
            msg.m_btIndex = (byte)holeIndex;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On result 0 writes the new hole type into the bag pet's hole list, only for indexes from
        /// 1 up to the list length minus 1; other results show their text when in range.
        /// </summary>
        public void OnMsgServerPetOpenSkillSocket(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetOpenSkillSocket msg = new Game.Msg.MsgServerPetOpenSkillSocket();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == 0)
            {
                Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
                if ((pet != null) && (msg.m_btIndex > 0) && (msg.m_btIndex < pet.m_oVecSkillHole.Count))
                {
                    pet.m_oVecSkillHole[msg.m_btIndex] = msg.m_ebtType;
                    if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                    }
                }
            }
            else if (msg.m_ebtResult < Game.Msg.EnumName.ePetOpenSkillSocketName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetOpenSkillSocketName[msg.m_ebtResult]));
            }
        }

        /// <summary>
        /// Checks the hole index against MaxPetSkillNum (0 to 5), a non-zero item id and that the
        /// bag pet exists; a hole value of 0 shows the invalid-socket text instead of sending.
        /// </summary>
        public void SkillStudy(ulong petId, ulong itemId, int holeIndex)
        {
            if ((holeIndex < 0) || (holeIndex >= MaxPetSkillNum))
            {
                return;
            }
            if (itemId == 0L)
            {
                return;
            }
            Game.Msg.PetData pet = this.GetPetDataById(petId, Game.Msg.EPetPosition.ePetPos_Bag);
            if (pet == null)
            {
                return;
            }
            if (pet.m_oVecSkillHole[holeIndex] == 0)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("ePatchSkillSocketInvalid"));
                return;
            }
            Game.Msg.MsgClientPetPatchSkill msg = new Game.Msg.MsgClientPetPatchSkill();
            msg.m_btSkillHole = (byte)holeIndex;
            msg.m_ulPetID = petId;
            msg.m_ulItemID = itemId;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On result 0 writes the learned skill id into the reported slot and closes the study
        /// dialog; an unknown pet or a slot past the skill list ends the call without any change.
        /// </summary>
        public void OnMsgServerPetPatchSkill(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetPatchSkill msg = new Game.Msg.MsgServerPetPatchSkill();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == 0)
            {
                Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
                if (pet == null)
                {
                    return;
                }
                if (msg.m_btSocketIndex >= pet.m_oVecSkill.Count)
                {
                    return;
                }
                pet.m_oVecSkill[msg.m_btSocketIndex] = msg.m_uiSkillID;
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
                if (Game.UI.DlgBase<Game.UI.DlgPetSkillStudy, DlgPetSkillStudyBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetSkillStudy, DlgPetSkillStudyBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_ebtResult < Game.Msg.EnumName.ePetPatchSkillName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetPatchSkillName[msg.m_ebtResult]));
            }
        }

        /// <summary>
        /// Copies the reply's current experience, narrowed from ulong to uint, into the bag pet;
        /// unknown ids are ignored and no dialog is refreshed.
        /// </summary>
        public void OnMsgServerPetAddExp(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetAddExp msg = new Game.Msg.MsgServerPetAddExp();
            msg.Deserialize(packet);
            Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
            if (pet != null)
            {
                pet.m_uiExp = (uint)msg.m_ulCurValue;
            }
        }

        /// <summary>
        /// Sends a star-experience request for the selected pet, feeding the given item id and
        /// count; the count is narrowed to a byte. Pets already at the StarMax of their table row
        /// get a text instead, and a missing row or no selection ends the call.
        /// </summary>
        public void ReqPetStar(ulong itemId, int num, Game.Msg.ePetAddStarSubType type)
        {
            if (this.CurSelectPet == null)
            {
                return;
            }
            DataPet data = DataPetManager.Instance.GetDataByID((int)this.CurSelectPet.m_uiPetID);
            if (data == null)
            {
                return;
            }
            if (this.CurSelectPet.m_btStarLevel >= data.StarMax)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStar_ReachTop"));
                return;
            }
            Game.Msg.MsgClientPetAddStarExp msg = new Game.Msg.MsgClientPetAddStarExp();
            msg.m_ulMainUID = this.CurSelectPet.m_ulDBID;
            msg.m_ulSubUID = itemId;
            msg.m_btSubNum = (byte)num;
            msg.m_ebtType = (byte)type;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On result 0 copies star experience, star level and fatigue into the bag pet, reselects
        /// it and refreshes the star dialog; other results show their text when in range.
        /// </summary>
        public void OnMsgServerPetAddStarExp(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetAddStarExp msg = new Game.Msg.MsgServerPetAddStarExp();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == 0)
            {
                Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
                if (pet != null)
                {
                    pet.m_uiStarExp = msg.m_uiCurExp;
                    pet.m_btStarLevel = msg.m_btCurStar;
                    pet.m_btFeedFatigue = msg.m_btCurFatigue;
                    // The loop does not stop early, so if the id appears twice the later index is
                    // kept; the setter refreshes the function dialog only when the index changes.
                    for (int i = 0; i < this.m_BagPets.Count; i++)
                    {
                        if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_ulDBID == msg.m_ulDBID))
                        {
                            this.CurSelectPetIndex = i;
                        }
                    }
                    if (Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.Refresh();
                    }
                }
            }
            else if (msg.m_ebtResult < Game.Msg.EnumName.eAddStarExpResultName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.eAddStarExpResultName[msg.m_ebtResult]));
            }
        }

        /// <summary>
        /// A selected pet with zero fatigue gets a text instead of a request; otherwise the
        /// recovery type is narrowed to a byte and sent.
        /// </summary>
        public void ReqRecoverFatigue(Game.Msg.eFatigueRecoverType type)
        {
            if (this.CurSelectPet.m_btFeedFatigue == 0)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStar_NoFatigue"));
                return;
            }
            Game.Msg.MsgClientPetRecoverFatigue msg = new Game.Msg.MsgClientPetRecoverFatigue();
            msg.m_ulDBID = this.CurSelectPet.m_ulDBID;
            msg.m_ebtType = (byte)type;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On result 0 stores the new fatigue and refreshes the star dialog, then returns; other
        /// results show one of three texts, and results outside those three show nothing.
        /// </summary>
        public void OnMsgServerPetRecoverFatigue(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetRecoverFatigue msg = new Game.Msg.MsgServerPetRecoverFatigue();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == 0)
            {
                Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
                if (pet != null)
                {
                    pet.m_btFeedFatigue = msg.m_btCurFatigue;
                    if (Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.Refresh();
                    }
                }
                return;
            }
            switch ((Game.Msg.eFatigueRecoverResult)msg.m_ebtResult)
            {
                case Game.Msg.eFatigueRecoverResult.eFatigueRecoverIsBattle:
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStar_FatigueRecoverIsBattle"));
                    break;
                case Game.Msg.eFatigueRecoverResult.eFatigueRecoverIsNoNeed:
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStar_FatigueRecoverIsNoNeed"));
                    break;
                case Game.Msg.eFatigueRecoverResult.eFatigueRecoverNotEnoughItem:
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStar_NotEnoughMoney"));
                    break;
            }
        }

        /// <summary>
        /// Sends a change-socket-type request for the selected pet with no local checks on the
        /// index.
        /// </summary>
        public void ReqChangeSkillHole(int index)
        {
            if (this.CurSelectPet == null)
            {
                return;
            }
            Game.Msg.MsgClientPetChangeSkillSocketType msg = new Game.Msg.MsgClientPetChangeSkillSocketType();
            msg.m_ulDBID = this.CurSelectPet.m_ulDBID;
            msg.m_btIndex = (byte)index;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success sets the new hole type and clears the skill in that slot to 0, since changing
        /// the type removes the learned skill; the function dialog refreshes only if it shows the
        /// same pet. Success shows its text even when the index is out of range and nothing
        /// changed.
        /// </summary>
        public void OnMsgServerPetChangeSkillSocketType(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetChangeSkillSocketType msg = new Game.Msg.MsgServerPetChangeSkillSocketType();
            msg.Deserialize(packet);
            Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
            if (pet == null)
            {
                return;
            }
            switch ((Game.Msg.ePetChangeSocketType)msg.m_ebtResult)
            {
                case Game.Msg.ePetChangeSocketType.ePetChangeSocketTypeSuccess:
                    if ((msg.m_btIndex < pet.m_oVecSkillHole.Count) && (msg.m_btIndex < pet.m_oVecSkill.Count))
                    {
                        pet.m_oVecSkillHole[msg.m_btIndex] = msg.m_ebtType;
                        pet.m_oVecSkill[msg.m_btIndex] = 0;
                        if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible() && (this.CurSelectPet != null) && (this.CurSelectPet.m_ulDBID == msg.m_ulDBID))
                        {
                            Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                        }
                    }
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetSkill_ChangeSkillSuccess"));
                    break;
                case Game.Msg.ePetChangeSocketType.ePetChangeSocketTypeIsBattle:
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetSkill_ChangeSkillHoleIsBattle"));
                    break;
                case Game.Msg.ePetChangeSocketType.ePetChangeSocketTypeNotEnoughItem:
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetSkill_ChangeSkillHoleNotEnoughItem"));
                    break;
                case Game.Msg.ePetChangeSocketType.ePetChangeSocketTypeNotEnoughMoney:
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetSkill_ChangeSkillHoleNotEnoughMoney"));
                    break;
            }
        }

        /// <summary>
        /// Counts the player's items over every charm of type 15 and sends the rebirth request only
        /// when the total reaches PetRebirthItemNeedNum (1). Id 0 and pets not in the bag end the
        /// call silently.
        /// </summary>
        public void ReqPetRebirth(ulong id)
        {
            if (id == 0L)
            {
                return;
            }
            Game.Msg.PetData pet = this.GetPetDataById(id, Game.Msg.EPetPosition.ePetPos_Bag);
            if (pet == null)
            {
                return;
            }
            List<DataCharm> charms = DataCharmManager.Instance.GetDataListByCharmType(15);
            int itemNum = 0;
            foreach (DataCharm charm in charms)
            {
                if (charm != null)
                {
                    itemNum += Game.Logic.RoleBag.Instance.GetItemNum(charm.ID);
                }
            }
            if (itemNum < PetRebirthItemNeedNum)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("ePetRebirthNotEnoughItem"));
                return;
            }
            Game.Msg.MsgClientPetRebirth msg = new Game.Msg.MsgClientPetRebirth();
            msg.m_ulDBID = pet.m_ulDBID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Results 0 and 4 store the offered nature, quality, growth rate and luck values and open
        /// the reborn select dialog; every non-zero in-range result also shows its text, so 4 both
        /// opens the dialog and shows a message.
        /// </summary>
        public void OnMsgServerPetRebirth(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetRebirth msg = new Game.Msg.MsgServerPetRebirth();
            msg.Deserialize(packet);
            if ((msg.m_ebtResult == 0) || (msg.m_ebtResult == 4))
            {
                this.RebornPetId = msg.m_ulDBID;
                this.RebornNature = msg.m_btNature;
                this.RebornQuality = msg.m_btQuality;
                this.RebornGrowthRate = msg.m_usGrowthRate;
                this.MaxLucky = msg.m_usMaxLuckyRebirthStep;
                this.CurLucky = msg.m_usCurLuckyRebirthStep;
                this.LuckyIndex = (int)msg.m_uiLuckyIndex;
                Game.UI.DlgBase<Game.UI.DlgPetRebornSelect, DlgPetRebornSelectBehaviour>.singleton.SetVisible(true);
            }
            if ((msg.m_ebtResult != 0) && (msg.m_ebtResult < Game.Msg.EnumName.ePetRebirthResultName.Length))
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetRebirthResultName[msg.m_ebtResult]));
            }
        }

        /// <summary>
        /// Sends the keep or take choice only while the stored offer looks valid: nature below 6,
        /// quality below 5 and growth rate above 0. True is sent as 1 and false as 0.
        /// </summary>
        public void RebornChoose(bool newAttr)
        {
            if ((Instance.RebornNature < 6) && (Instance.RebornQuality < 5) && (Instance.RebornGrowthRate > 0))
            {
                Game.Msg.MsgClientSetPetRebirthResult msg = new Game.Msg.MsgClientSetPetRebirthResult();
                msg.m_ulDBID = this.RebornPetId;
                msg.m_ebtResult = newAttr ? (byte)1 : (byte)0;
                Client.Instance.Network.Send(msg);
            }
        }

        /// <summary>
        /// Sets nature 6, quality 5 and growth rate 0, values that fail the test in RebornChoose,
        /// so a second choice cannot be sent until a new rebirth reply stores a fresh offer. The
        /// packet body is not read.
        /// </summary>
        public void OnMsgServerSetPetRebirthResult(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            this.RebornNature = 6;
            this.RebornQuality = 5;
            this.RebornGrowthRate = 0;
            Game.UI.DlgBase<Game.UI.DlgPetRebornSelect, DlgPetRebornSelectBehaviour>.singleton.RefreshByChoose = true;
            Game.UI.DlgBase<Game.UI.DlgPetRebornSelect, DlgPetRebornSelectBehaviour>.singleton.Refresh();
            Game.UI.DlgBase<Game.UI.DlgPetReborn, DlgPetRebornBehaviour>.singleton.Refresh();
        }

        /// <summary>
        /// The name is sent as UTF-8 bytes, and OnMsgServerPetRename decodes the reply the same
        /// way.
        /// </summary>
        public void ChangeName(string name)
        {
            if (this.CurSelectPet == null)
            {
                return;
            }
            Game.Msg.MsgClientPetRename msg = new Game.Msg.MsgClientPetRename();
            msg.m_ulDBID = this.CurSelectPet.m_ulDBID;
            msg.m_abtName = Encoding.UTF8.GetBytes(name);
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores the decoded name on the bag pet; storage pets and unknown ids are not updated and
        /// no dialog is refreshed.
        /// </summary>
        public void OnMsgServerPetRename(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetRename msg = new Game.Msg.MsgServerPetRename();
            msg.Deserialize(packet);
            Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
            if (pet != null)
            {
                pet.m_strName = Encoding.UTF8.GetString(msg.m_abtName);
            }
        }

        /// <summary>
        /// Sends a back-to-egg request for the selected pet; removing it from the bag is left to
        /// the server's other replies.
        /// </summary>
        public void RestroePet()
        {
            if (this.CurSelectPet == null)
            {
                return;
            }
            Game.Msg.MsgClientPetBackToEgg msg = new Game.Msg.MsgClientPetBackToEgg();
            msg.m_ulDBID = this.CurSelectPet.m_ulDBID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Shows only the result text; the pet lists are not changed here.
        /// </summary>
        public void OnMsgServerPetBackToEgg(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetBackToEgg msg = new Game.Msg.MsgServerPetBackToEgg();
            msg.Deserialize(packet);
            Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetBackToEggResultName[msg.m_ebtResult]));
        }

        /// <summary>
        /// Requires a selected pet whose star experience has reached the table's StarUpNeedExp.
        /// With null ids and StarLimit 0 it checks money against StarLimitNum and sends without sub
        /// ids; with null ids and another StarLimit it opens the selection dialog so the ids can be
        /// chosen; with ids it sends them.
        /// </summary>
        public void ReqBreakThrough(List<ulong> ids)
        {
            if (this.CurSelectPet == null)
            {
                return;
            }
            DataPet data = DataPetManager.Instance.GetDataByID((int)this.CurSelectPet.m_uiPetID);
            if (data == null)
            {
                return;
            }
            if (this.CurSelectPet.m_uiStarExp < data.StarUpNeedExp)
            {
                return;
            }
            if (ids == null)
            {
                if (data.StarLimit == 0)
                {
                    if (Game.Logic.RoleBag.Instance.Money < data.StarLimitNum)
                    {
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("PetStarBreak_ErrorMoney"));
                        return;
                    }
                    Game.Msg.MsgClientPetAddStar moneyMsg = new Game.Msg.MsgClientPetAddStar();
                    moneyMsg.m_ulMainUID = this.CurSelectPet.m_ulDBID;
                    Client.Instance.Network.Send(moneyMsg);
                    return;
                }
                Game.UI.DlgBase<Game.UI.DlgPetStarSelect, DlgPetStarSelectBehaviour>.singleton.SetVisible(true);
                return;
            }
            // The caller's list is placed in the message directly, not copied.
            Game.Msg.MsgClientPetAddStar msg = new Game.Msg.MsgClientPetAddStar();
            msg.m_ulMainUID = this.CurSelectPet.m_ulDBID;
            msg.m_oVecSubUID = ids;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On result 0 copies star values into the bag pet, refreshes the function dialog when the
        /// star dialog is open on the same pet, and opens the success dialog; the result text is
        /// shown for every result.
        /// </summary>
        public void OnMsgServerPetAddStar(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetAddStar msg = new Game.Msg.MsgServerPetAddStar();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == 0)
            {
                Game.Msg.PetData pet = this.GetPetDataById(msg.m_ulDBID, Game.Msg.EPetPosition.ePetPos_Bag);
                if (pet != null)
                {
                    pet.m_uiStarExp = msg.m_uiCurExp;
                    pet.m_btStarLevel = msg.m_btCurStar;
                    pet.m_btFeedFatigue = msg.m_btCurFatigue;
                }
                if (Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.IsVisible() && (this.CurSelectPet != null) && (this.CurSelectPet.m_ulDBID == msg.m_ulDBID))
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
                Game.UI.DlgBase<Game.UI.DlgSuccess, DlgSuccessBehaviour>.singleton.Show(true);
            }
            Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.eAddStarResultName[msg.m_ebtResult]));
        }

        /// <summary>
        /// Looks up the price for the next purchase by the number of slots bought so far and passes
        /// an unsent size-up message to the confirmation box together with that price. No row for
        /// the current count ends the call.
        /// </summary>
        public void BuyBag()
        {
            DataPetstorageUnlock data = DataPetstorageUnlockManager.Instance.GetDataByCount(this.BuyBagNum);
            if (data == null)
            {
                return;
            }
            Game.Msg.MsgClientPetBagSizeUp msg = new Game.Msg.MsgClientPetBagSizeUp();
            Game.UI.DlgBase<Game.UI.Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(string.Format(LocalString.Instance.Get("MessageBoxContent_BuyPetBag"), data.Price), LocalString.Instance.Get("MessageBoxTitle_BuyPetBag"), msg, 0f, Game.UI.Dlg_MessageBox.MessageBoxReturn.No);
        }

        /// <summary>
        /// On result 0 stores the new bag size and bought-slot count and refreshes the pet select
        /// dialog; other results show their text when in range.
        /// </summary>
        public void OnMsgServerPetBagSizeChange(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerPetBagSizeChange msg = new Game.Msg.MsgServerPetBagSizeChange();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == 0)
            {
                this.MaxNum = msg.m_btNewSize;
                this.BuyBagNum = msg.m_btNewBuySize;
                Game.UI.DlgBase<Game.UI.DlgPetSelect, DlgPetSelectBehaviour>.singleton.Refresh();
                return;
            }
            if (msg.m_ebtResult < Game.Msg.EnumName.ePetBagSizeChangeName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ePetBagSizeChangeName[msg.m_ebtResult]));
            }
        }

        /// <summary>
        /// Returns the record at the index in the list for the given position, or null when the
        /// index is out of range; -1 from GetIndex therefore gives null.
        /// </summary>
        public Game.Msg.PetData GetPetDataByIndex(int index, Game.Msg.EPetPosition type)
        {
            List<Game.Msg.PetData> pets = this.GetPets(type);
            if ((index < 0) || (index >= pets.Count))
            {
                return null;
            }
            return pets[index];
        }

        /// <summary>
        /// Looks up in the list chosen by position, so a pet stored in the bag is not found when
        /// the storage position is passed, and the other way round.
        /// </summary>
        public Game.Msg.PetData GetPetDataById(ulong dbid, Game.Msg.EPetPosition type)
        {
            int index = this.GetIndex(dbid, type);
            return this.GetPetDataByIndex(index, type);
        }

        /// <summary>
        /// Bag, battle, default and unite positions share the bag list; storage has its own list;
        /// any other value gives null.
        /// </summary>
        private List<Game.Msg.PetData> GetPets(Game.Msg.EPetPosition type)
        {
            switch (type)
            {
                case Game.Msg.EPetPosition.ePetPos_Bag:
                case Game.Msg.EPetPosition.ePetPos_Battle:
                case Game.Msg.EPetPosition.ePetPos_Default:
                case Game.Msg.EPetPosition.ePetPos_Unite:
                    return this.m_BagPets;
                case Game.Msg.EPetPosition.ePetPos_Storage:
                    return this.m_StoragePets;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Linear search by database id; returns the first match, or -1 when none matches.
        /// </summary>
        private int GetIndex(ulong dbId, Game.Msg.EPetPosition type)
        {
            List<Game.Msg.PetData> pets = this.GetPets(type);
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i].m_ulDBID == dbId)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks the index, cooldown and the configured level limit, then, if the chosen pet is
        /// the battle pet, sends a call-back first; if another pet is united, sends an un-unite
        /// first; finally sends the unite request. The earlier messages are sent before the unite
        /// request on the same connection.
        /// </summary>
        public void SetUnitePet(int index)
        {
            if ((index < 0) || (index >= this.m_BagPets.Count))
            {
                return;
            }
            if (this.m_BagPets[index] == null)
            {
                return;
            }
            if (this.GetPetCD(this.m_BagPets[index].m_ulDBID) > 0f)
            {
                return;
            }
            if (this.m_BagPets[index].m_btLevel < GameConfig.Instance.PetIntegrateLimitLevel)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("DlgPet_SetIntegrate_LevelLimit"), GameConfig.Instance.PetIntegrateLimitLevel));
                return;
            }
            // Choosing the pet that is in battle calls it back rather than refusing the request.
            if ((this.BattlePetData != null) && (index == this.BattlePetIndex))
            {
                this.CallBackPet();
            }
            // Choosing the pet that is already united skips the un-unite, so only the unite
            // request is sent again.
            if ((this.UnitePetData != null) && (index != this.UnitePetIndex))
            {
                this.UnUnitePet();
            }
            Game.Msg.MsgClientReqUnitePet msg = new Game.Msg.MsgClientReqUnitePet();
            msg.m_ulDBID = this.m_BagPets[index].m_ulDBID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Sends the un-unite request only when a bag pet is marked with the unite position.
        /// </summary>
        public void UnUnitePet()
        {
            if (this.UnitePetData == null)
            {
                return;
            }
            Game.Msg.MsgClientReqUnUnitePet msg = new Game.Msg.MsgClientReqUnUnitePet();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Shows the result text for any in-range result; only result 0 marks the bag pet as
        /// position 4, which UnitePetIndex and UnitePetData scan for, and refreshes the pet and
        /// integrate dialogs.
        /// </summary>
        public void OnMsgServerAckUnitePet(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerAckUnitePet msg = new Game.Msg.MsgServerAckUnitePet();
            msg.Deserialize(packet);
            if (msg.m_esbResult < Game.Msg.EnumName.EPetUniteResultName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.EPetUniteResultName[msg.m_esbResult]));
            }
            if (msg.m_esbResult != 0)
            {
                return;
            }
            for (int i = 0; i < this.m_BagPets.Count; i++)
            {
                if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_ulDBID == msg.m_ulDBID))
                {
                    this.m_BagPets[i].m_btPosition = 4;
                    break;
                }
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
            if (Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Asks for unite attributes only when a unite pet exists and the cache is empty or belongs
        /// to another pet, so repeated calls for the same pet send nothing.
        /// </summary>
        public void CheckPetUniteAttrData()
        {
            if (this.UnitePetData != null)
            {
                if ((this.m_CurUnitePetAttrData == null) || (this.UnitePetData.m_ulDBID != this.m_CurUnitePetAttrData.m_ulDBID))
                {
                    Game.Msg.MsgClientReqUnitePetAttrData msg = new Game.Msg.MsgClientReqUnitePetAttrData();
                    Client.Instance.Network.Send(msg);
                }
            }
        }

        /// <summary>
        /// Replaces the whole cache with this reply; the power and attribute properties below read
        /// from it.
        /// </summary>
        public void OnMsgServerAckUnitePetAttrData(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerAckUnitePetAttrData msg = new Game.Msg.MsgServerAckUnitePetAttrData();
            msg.Deserialize(packet);
            this.m_CurUnitePetAttrData = msg;
            if (Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Sets the current unite pet's position to 0 whatever the reply holds, so UnitePetData
        /// gives null from then on; the cached attribute reply is kept.
        /// </summary>
        public void OnMsgServerAckUnUnitePet(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerAckUnUnitePet msg = new Game.Msg.MsgServerAckUnUnitePet();
            msg.Deserialize(packet);
            if (this.UnitePetData != null)
            {
                this.UnitePetData.m_btPosition = 0;
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
            if (Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Shows the result text, and on result 0 while the soul upgrade dialog is open writes the
        /// new level and experience for the reported attribute into the bag pet, then plays the
        /// success effect.
        /// </summary>
        public void OnMsgServerAckAddUniteExp(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerAckAddUniteExp msg = new Game.Msg.MsgServerAckAddUniteExp();
            msg.Deserialize(packet);
            if (msg.m_esbResult < Game.Msg.EnumName.EAddUniteExpResultName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.EAddUniteExpResultName[msg.m_esbResult]));
            }
            if ((msg.m_esbResult == 0) && Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.IsVisible())
            {
                for (int i = 0; i < this.m_BagPets.Count; i++)
                {
                    Game.Msg.PetData pet = this.m_BagPets[i];
                    if ((pet != null) && (pet.m_ulDBID == msg.m_ulDBID))
                    {
                        // Only the attribute named by the reply's type is changed; a type outside
                        // the four cases leaves the pet as it was.
                        switch ((Game.Msg.EPetUniteAttrType)msg.m_esbType)
                        {
                            case Game.Msg.EPetUniteAttrType.ePetUniteAttr_Attack:
                                pet.m_usUniteAttackLevel = msg.m_usLevel;
                                pet.m_uiUniteAttackExp = msg.m_uiExp;
                                break;
                            case Game.Msg.EPetUniteAttrType.ePetUniteAttr_Defence:
                                pet.m_usUniteDefenceLevel = msg.m_usLevel;
                                pet.m_uiUniteDefenceExp = msg.m_uiExp;
                                break;
                            case Game.Msg.EPetUniteAttrType.ePetUniteAttr_HitAndDodge:
                                pet.m_usUniteHitDodgeLevel = msg.m_usLevel;
                                pet.m_uiUniteHitDodgeExp = msg.m_uiExp;
                                break;
                            case Game.Msg.EPetUniteAttrType.ePetUniteAttr_MaxHp:
                                pet.m_usUniteHpLevel = msg.m_usLevel;
                                pet.m_uiUniteHpExp = msg.m_uiExp;
                                break;
                        }
                        break;
                    }
                }
                Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.ShowSuccess();
                if (Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.Refresh();
                }
            }
            else
            {
                // Reached for any non-zero result, and also for result 0 while the soul upgrade
                // dialog is hidden; in that case no local level is written.
                Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Shows the result text; on result 0 clears the transfer selection and refreshes the
        /// transfer dialog if it is open.
        /// </summary>
        public void OnMsgServerAckTransferUniteAttr(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            Game.Msg.MsgServerAckTransferUniteAttr msg = new Game.Msg.MsgServerAckTransferUniteAttr();
            msg.Deserialize(packet);
            if (msg.m_esbResult < Game.Msg.EnumName.ETransferUniteAttrResultName.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ETransferUniteAttrResultName[msg.m_esbResult]));
            }
            if (msg.m_esbResult == 0)
            {
                this.UniteTrasSelectPetIndex = -1;
                if (Game.UI.DlgBase<Game.UI.DlgPetIntegrateTrans, DlgPetIntegrateTransBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetIntegrateTrans, DlgPetIntegrateTransBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// Offered growth rate from the last rebirth reply; 0 after a choice reply, which blocks
        /// RebornChoose.
        /// </summary>
        public int RebornGrowthRate { get; private set; }

        /// <summary>
        /// Offered nature from the last rebirth reply; 6 after a choice reply, which blocks
        /// RebornChoose.
        /// </summary>
        public int RebornNature { get; private set; }

        /// <summary>
        /// Offered quality from the last rebirth reply; 5 after a choice reply, which blocks
        /// RebornChoose.
        /// </summary>
        public int RebornQuality { get; private set; }

        /// <summary>
        /// Looks up the pet from the last rebirth reply in the bag each time it is read; null if it
        /// is no longer there.
        /// </summary>
        public Game.Msg.PetData RebornPet
        {
            get
            {
                return this.GetPetDataById(this.RebornPetId, Game.Msg.EPetPosition.ePetPos_Bag);
            }
        }

        public ulong RebornPetId { get; private set; }

        /// <summary>
        /// Looks up the last called-back pet in the bag each time it is read; null if it has been
        /// removed or the id is still 0.
        /// </summary>
        public Game.Msg.PetData LastBattlePet
        {
            get
            {
                return this.GetPetDataById(this.LastBattlePetId, Game.Msg.EPetPosition.ePetPos_Bag);
            }
        }

        /// <summary>
        /// Set both when the call-back request is sent and when the reply arrives; it keys the
        /// cooldown entry for call-back reason 1.
        /// </summary>
        public ulong LastBattlePetId { get; private set; }

        /// <summary>
        /// Returns the live list, not a copy; it is the same list that the selection and position
        /// indexes refer to.
        /// </summary>
        public List<Game.Msg.PetData> BagPets
        {
            get
            {
                return this.m_BagPets;
            }
        }

        /// <summary>
        /// Resolved through CharacterManager on each read; null when no character has that runtime
        /// id or the character is not a Pet.
        /// </summary>
        public Pet BattlePet
        {
            get
            {
                return (CharacterManager.Instance.FindCharacter(this.m_BattlePetId) as Pet);
            }
        }

        /// <summary>
        /// Index of the first bag pet with position 2, or -1; position 2 is set by the set-battle
        /// reply and cleared by the call-back reply.
        /// </summary>
        public int BattlePetIndex
        {
            get
            {
                for (int i = 0; i < this.m_BagPets.Count; i++)
                {
                    if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_btPosition == 2))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Bag record of the battle pet, or null when no bag pet has position 2.
        /// </summary>
        public Game.Msg.PetData BattlePetData
        {
            get
            {
                int battlePetIndex = this.BattlePetIndex;
                if ((battlePetIndex >= 0) && (battlePetIndex < this.m_BagPets.Count))
                {
                    return this.m_BagPets[battlePetIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Number of extra bag slots bought so far; BuyBag uses it to pick the price row for the
        /// next purchase.
        /// </summary>
        public int BuyBagNum { get; private set; }

        public int CurLucky { get; private set; }

        /// <summary>
        /// The getter resolves -1 on first read: the battle pet index if there is one, else 0 for a
        /// non-empty bag; with an empty bag -1 stays. The setter ignores values out of range or
        /// equal to the current one, and otherwise stores the value and refreshes the function
        /// dialog if it is visible.
        /// </summary>
        public int CurSelectPetIndex
        {
            get
            {
                if (this.m_CurSelectPetIndex == -1)
                {
                    // BattlePetIndex is evaluated twice here, each time by a fresh scan of the
                    // bag.
                    if (this.BattlePetIndex != -1)
                    {
                        this.m_CurSelectPetIndex = this.BattlePetIndex;
                    }
                    else if (this.m_BagPets.Count > 0)
                    {
                        this.m_CurSelectPetIndex = 0;
                    }
                }
                return this.m_CurSelectPetIndex;
            }
            set
            {
                if (((value >= 0) && (value < this.m_BagPets.Count)) && (this.m_CurSelectPetIndex != value))
                {
                    this.m_CurSelectPetIndex = value;
                    if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Reads CurSelectPetIndex, so a first read can fix the selection; returns null when the
        /// index is -1 or past the end, for example after the bag shrinks.
        /// </summary>
        public Game.Msg.PetData CurSelectPet
        {
            get
            {
                int curSelectPetIndex = this.CurSelectPetIndex;
                if ((curSelectPetIndex >= 0) && (curSelectPetIndex < this.m_BagPets.Count))
                {
                    return this.m_BagPets[curSelectPetIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Bag pet chosen for attribute transfer, or null when the index is -1 or out of range.
        /// </summary>
        public Game.Msg.PetData UniteTrasSelectPet
        {
            get
            {
                if ((this.UniteTrasSelectPetIndex >= 0) && (this.UniteTrasSelectPetIndex < this.m_BagPets.Count))
                {
                    return this.m_BagPets[this.UniteTrasSelectPetIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Index of the first bag pet with position 3, or -1 if none.
        /// </summary>
        public int DefaultPetIndex
        {
            get
            {
                for (int i = 0; i < this.m_BagPets.Count; i++)
                {
                    if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_btPosition == 3))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Bag record of the default pet, or null when no bag pet has position 3.
        /// </summary>
        public Game.Msg.PetData DefaultPetData
        {
            get
            {
                int defaultPetIndex = this.DefaultPetIndex;
                if ((defaultPetIndex >= 0) && (defaultPetIndex < this.m_BagPets.Count))
                {
                    return this.m_BagPets[defaultPetIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Index of the first bag pet with position 4, or -1; position 4 is set by the unite reply
        /// and cleared by the un-unite reply.
        /// </summary>
        public int UnitePetIndex
        {
            get
            {
                for (int i = 0; i < this.m_BagPets.Count; i++)
                {
                    if ((this.m_BagPets[i] != null) && (this.m_BagPets[i].m_btPosition == 4))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Bag record of the unite pet, or null; SetUnitePet, UnUnitePet and CheckPetUniteAttrData
        /// all decide from it.
        /// </summary>
        public Game.Msg.PetData UnitePetData
        {
            get
            {
                int unitePetIndex = this.UnitePetIndex;
                if ((unitePetIndex >= 0) && (unitePetIndex < this.m_BagPets.Count))
                {
                    return this.m_BagPets[unitePetIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Fight power from the cached unite attribute reply, or 0 before any reply; the cache may
        /// belong to a pet that is no longer united.
        /// </summary>
        public uint CurUnitePetPower
        {
            get
            {
                if (this.m_CurUnitePetAttrData == null)
                {
                    return 0;
                }
                return this.m_CurUnitePetAttrData.m_uiFightPower;
            }
        }

        /// <summary>
        /// Unite skill attributes from the cached reply, or null before any reply.
        /// </summary>
        public Game.Msg.PetUniteAttrData CurUniteAttrData
        {
            get
            {
                if (this.m_CurUnitePetAttrData == null)
                {
                    return null;
                }
                return this.m_CurUnitePetAttrData.m_stUniteSkillAttr;
            }
        }

        /// <summary>
        /// Nature skill attributes from the cached reply, or null before any reply.
        /// </summary>
        public Game.Msg.PetUniteAttrData CurNatureSkillAttrData
        {
            get
            {
                if (this.m_CurUnitePetAttrData == null)
                {
                    return null;
                }
                return this.m_CurUnitePetAttrData.m_stNatureSkillAttr;
            }
        }

        /// <summary>
        /// Luck cap from the last refresh-list or rebirth reply; CurLucky and LuckyIndex are
        /// updated together with it.
        /// </summary>
        public int MaxLucky { get; private set; }

        public static RolePet Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Returns the live storage list, not a copy; the refresh-list reply replaces it with the
        /// message's list.
        /// </summary>
        public List<Game.Msg.PetData> StoragetPets
        {
            get
            {
                return this.m_StoragePets;
            }
        }

        /// <summary>
        /// Bag size from the last refresh-list or bag-size reply.
        /// </summary>
        public int MaxNum { get; private set; }

        public int LuckyIndex { get; private set; }


        public enum PetAttackType
        {
            Physics = 1,
            Magic = 2
        }
    }
}
