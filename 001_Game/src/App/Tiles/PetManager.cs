/*
 * Keeps one shared record of the player's companions: a main list, a reserve list, selection
 * indexes, per-pet release cooldowns and a cached integration snapshot. Request methods check
 * local conditions (selection, cooldowns, item counts, level caps) before building a network
 * message and sending it through the network manager. The matching Handle methods decode each
 * server reply from an EquipSoulData payload, write the result into the lists or fields, and then
 * refresh whichever pet dialogs are visible or show a localized fly-text line picked by the
 * reply's result code. Everything goes through the eagerly created singleton returned by
 * Instance().
 */
using System.Collections.Generic;

namespace App.Tiles
{
    /// <summary>
    /// One process-wide instance holds all pet state. The constructor is private, so callers reach
    /// it only through Instance().
    /// </summary>
    internal partial class PetManager
    {
        public enum PetSlotKind
        {
            /// <summary>
            /// Reserve takes the implicit value 2, one after Active.
            /// </summary>
            Active = 1,
            Reserve
        }

        public const int InvalidIndex = -1;
        public const int Unit = 1;
        public const int MaxPetCount = 500;
        public const int SkillSlotCount = 10;
        public const int StarLevelCap = 5;
        public const int MaxIntegrateSlots = 3;
        /// <summary>
        /// The same value as the literal 6 that RequestSkillEquip uses to bound slot indexes.
        /// </summary>
        public const int MaxSkillSlots = 6;
        /// <summary>
        /// The same value as the literal 0.5 seconds that RequestPetUpgrade uses to throttle
        /// upgrade requests.
        /// </summary>
        private const float UpgradeInterval = 0.5f;
        /// <summary>
        /// The same value as the literal 20 seconds used in GetCooldownRemaining.
        /// </summary>
        public const float ReleaseCooldownSeconds = 20f;
        /// <summary>
        /// Time.time of the last upgrade request that was actually sent. Only a request that passes
        /// the throttle updates it.
        /// </summary>
        private float lastUpgradeTime;
        /// <summary>
        /// Main list, ordered as the server sent it or as SortAndReselect left it. selectedIndex,
        /// pendingIndex and the Find*Index scans all index into this list. HandlePetListSync
        /// replaces the whole reference.
        /// </summary>
        private List<global::f.PetData> pets = new List<global::f.PetData>();
        /// <summary>
        /// Holds pets whose kind routes them away from the main list. Both HandlePetAdded and
        /// GetPetList send kind Reserve here.
        /// </summary>
        private List<global::f.PetData> reservePets = new List<global::f.PetData>();
        /// <summary>
        /// Pet id mapped to the Time.time when that pet left battle with result code 1.
        /// GetCooldownRemaining reads it, and HandlePetRemoved drops the entry.
        /// </summary>
        private Dictionary<ulong, float> dismissTimes = new Dictionary<ulong, float>();
        /// <summary>
        /// -1 means not chosen yet. SelectedIndex() fills it in lazily the first time it is read.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Public and not bounds-checked on assignment. PendingPet() treats any out-of-range value
        /// as no pet, and a successful transfer reply resets it to -1.
        /// </summary>
        public int pendingIndex = -1;
        /// <summary>
        /// Actor-registry id of the spawned battle pet. HandleFightPetSet sets it, and
        /// HandleFightingPetCleared sets it back to 0 once the entity is removed.
        /// </summary>
        private uint fightingEntityId;
        /// <summary>
        /// Last integration snapshot from the server. RequestIntegrateInfo compares its PetId with
        /// the integrating pet's id so it can skip a request when the cache already matches.
        /// </summary>
        private global::App.Messages.PetIntegrateInfo integrateInfo;
        /// <summary>
        /// Kept apart from selectedIndex. It holds an id, which still points at the right pet after
        /// the list is re-sorted or replaced. It is set whenever a pet leaves battle.
        /// </summary>
        private ulong selectedPetId;
        private ulong secondaryPetId;
        /// <summary>
        /// The eight counters below are written only from reply handlers (list sync, reborn start
        /// and result, pet select result). RequestFightToggle and ConfirmPetRelease then read them
        /// back as gates and lookup keys.
        /// </summary>
        private int strength;
        private int agility;
        private int intellect;
        private int vitality;
        private int spirit;
        private int growth;
        private int talent;
        private int wisdom;

        private static readonly PetManager instance = new PetManager();

        private PetManager()
        {
        }

        public ulong SelectedPetId()
        {
            return selectedPetId;
        }

        private void SetSelectedPetId(ulong value)
        {
            selectedPetId = value;
        }

        /// <summary>
        /// Looks the stored id up in the main list. It returns null when the id is 0 or that pet is
        /// no longer present.
        /// </summary>
        public global::f.PetData SelectedPet()
        {
            return GetPetById(SelectedPetId(), global::f.PetState.Owned);
        }

        public ulong SecondaryPetId()
        {
            return secondaryPetId;
        }

        private void SetSecondaryPetId(ulong value)
        {
            secondaryPetId = value;
        }

        /// <summary>
        /// Resolves the id that HandleRebornStart stored, also through the main list.
        /// </summary>
        public global::f.PetData SecondaryPet()
        {
            return GetPetById(SecondaryPetId(), global::f.PetState.Owned);
        }

        public int Strength()
        {
            return strength;
        }

        private void SetStrength(int value)
        {
            strength = value;
        }

        public int Agility()
        {
            return agility;
        }

        private void SetAgility(int value)
        {
            agility = value;
        }

        public int Intellect()
        {
            return intellect;
        }

        private void SetIntellect(int value)
        {
            intellect = value;
        }

        public int Vitality()
        {
            return vitality;
        }

        private void SetVitality(int value)
        {
            vitality = value;
        }

        public int Spirit()
        {
            return spirit;
        }

        private void SetSpirit(int value)
        {
            spirit = value;
        }

        public int Growth()
        {
            return growth;
        }

        private void SetGrowth(int value)
        {
            growth = value;
        }

        public int Talent()
        {
            return talent;
        }

        private void SetTalent(int value)
        {
            talent = value;
        }

        public int Wisdom()
        {
            return wisdom;
        }

        private void SetWisdom(int value)
        {
            wisdom = value;
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made by the caller show up here directly.
        /// </summary>
        public List<global::f.PetData> Pets()
        {
            return pets;
        }

        public List<global::f.PetData> ReservePets()
        {
            return reservePets;
        }

        /// <summary>
        /// The 'as' cast gives null if the entity is missing or is not a Pet.
        /// </summary>
        public global::Flags.Pet SelectedPetItem()
        {
            return global::Flags.ActorRegistry.Instance.GetEntity(fightingEntityId) as global::Flags.Pet;
        }

        /// <summary>
        /// Linear scan for the first pet whose m_State is 2. HandleFightPetSet writes that value and
        /// HandleFightingPetCleared clears it back to 0. Returns -1 if no pet has it.
        /// </summary>
        public int FindFightingIndex()
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_State == 2)
                {
                    return i;
                }
            }
            return -1;
        }

        public global::f.PetData FightingPet()
        {
            // Each FindFightingIndex call rescans the list, so this getter walks it up to three
            // times. The range check also covers the -1 result.
            if (FindFightingIndex() < 0 || FindFightingIndex() >= pets.Count)
            {
                return null;
            }
            return pets[FindFightingIndex()];
        }

        /// <summary>
        /// Same scan as FindFightingIndex, but matches m_State equal to 3.
        /// </summary>
        public int FindRestingIndex()
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_State == 3)
                {
                    return i;
                }
            }
            return -1;
        }

        public global::f.PetData RestingPet()
        {
            if (FindRestingIndex() < 0 || FindRestingIndex() >= pets.Count)
            {
                return null;
            }
            return pets[FindRestingIndex()];
        }

        /// <summary>
        /// Matches m_State equal to 4, the value that HandleIntegrateResult writes on success and
        /// HandleIntegrateCancel resets to 0.
        /// </summary>
        public int FindIntegratingIndex()
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_State == 4)
                {
                    return i;
                }
            }
            return -1;
        }

        public global::f.PetData IntegratingPet()
        {
            if (FindIntegratingIndex() < 0 || FindIntegratingIndex() >= pets.Count)
            {
                return null;
            }
            return pets[FindIntegratingIndex()];
        }

        /// <summary>
        /// Lazy default: the first read picks the fighting pet's index, otherwise index 0. With an
        /// empty list it stays -1 and is tried again on the next call.
        /// </summary>
        public int SelectedIndex()
        {
            if (selectedIndex == -1)
            {
                if (FindFightingIndex() != -1)
                {
                    selectedIndex = FindFightingIndex();
                }
                else if (pets.Count > 0)
                {
                    selectedIndex = 0;
                }
            }
            return selectedIndex;
        }

        /// <summary>
        /// Rejects indexes out of range and ones equal to the current selection. So the function
        /// dialog refreshes only when the selection actually moves, for example from 2 to 3, and
        /// not on a repeat call with 3.
        /// </summary>
        public void SelectIndex(int index)
        {
            if (index >= 0 && index < pets.Count && selectedIndex != index)
            {
                selectedIndex = index;
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// Index-based counterpart of SelectedPet(). It runs through SelectedIndex(), so calling it
        /// can set the default selection as a side effect.
        /// </summary>
        public global::f.PetData SelectedPetByIndex()
        {
            if (SelectedIndex() < 0 || SelectedIndex() >= pets.Count)
            {
                return null;
            }
            return pets[SelectedIndex()];
        }

        public global::f.PetData PendingPet()
        {
            if (pendingIndex < 0 || pendingIndex >= pets.Count)
            {
                return null;
            }
            return pets[pendingIndex];
        }

        /// <summary>
        /// Remaining time is 20 minus the seconds since the pet left battle, floored at 0. Example:
        /// dismissed at Time.time 100. At 105 it returns 15. At 125 the raw value is -5, so it
        /// returns 0. Id 0 and ids with no record also return 0.
        /// </summary>
        public float GetCooldownRemaining(ulong petId)
        {
            if (petId == 0L)
            {
                return 0f;
            }
            if (dismissTimes.TryGetValue(petId, out float dismissTime))
            {
                float remaining = 20f - (UnityEngine.Time.time - dismissTime);
                if (!(remaining > 0f))
                {
                    return 0f;
                }
                return remaining;
            }
            return 0f;
        }

        /// <summary>
        /// Counts only skill slots where both m_SkillIds and m_SkillSources are positive. The loop stops at the
        /// shorter list, so an extra entry in one list is ignored. A null pet gives 0.
        /// </summary>
        public int CountLearnedSkills(global::f.PetData pet)
        {
            if (pet == null)
            {
                return 0;
            }
            int count = 0;
            for (int i = 0; i < pet.m_SkillIds.Count && i < pet.m_SkillSources.Count; i++)
            {
                if (pet.m_SkillIds[i] > 0 && pet.m_SkillSources[i] > 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Empties both lists in place. Selection indexes, cooldowns and the integration cache are
        /// left as they are.
        /// </summary>
        public void ClearPets()
        {
            pets.Clear();
            reservePets.Clear();
        }

        /// <summary>
        /// Sorts by m_Power in descending order, with nulls before any pet. Example: m_Power 3 and 7 gives
        /// second.m_Power.CompareTo(first.m_Power) = 7.CompareTo(3) = 1, so the pet with 7 sorts first.
        /// </summary>
        private int ComparePets(global::f.PetData first, global::f.PetData second)
        {
            if (first == second)
            {
                return 0;
            }
            if (first == null)
            {
                return -1;
            }
            if (second == null)
            {
                return 1;
            }
            return second.m_Power.CompareTo(first.m_Power);
        }

        /// <summary>
        /// The selected pet's id is captured before the sort because sorting moves entries under
        /// selectedIndex. Afterwards the id is searched for again and selected at its new position.
        /// If nothing is selected the list is not sorted at all.
        /// </summary>
        public void SortAndReselect()
        {
            if (pets.Count <= 0 || SelectedPetByIndex() == null)
            {
                return;
            }
            ulong petId = SelectedPetByIndex().m_PetId;
            pets.Sort(ComparePets);
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_PetId == petId)
                {
                    // If the pet ends up at its old index, SelectIndex sees no change and does not
                    // refresh the dialog.
                    SelectIndex(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Sends nothing for a bad index, a null entry, or a pet still inside its 20-second
        /// cooldown. There is no other local feedback.
        /// </summary>
        public void RequestPetRelease(int index)
        {
            if (index >= 0 && index < pets.Count && pets[index] != null && !(GetCooldownRemaining(pets[index].m_PetId) > 0f))
            {
                global::M.PetReleaseRequest message = new global::M.PetReleaseRequest();
                message.PetId = pets[index].m_PetId;
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        /// <summary>
        /// Does nothing unless the id is in the main list. Otherwise it moves the selection to that
        /// pet and then sends the same request as RequestPetRelease for the resulting
        /// SelectedIndex(). The cooldown check inside RequestPetRelease still applies.
        /// </summary>
        public void SelectPetById(ulong petId)
        {
            if (GetPetById(petId, global::f.PetState.Owned) == null)
            {
                return;
            }
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_PetId == petId)
                {
                    SelectIndex(i);
                    break;
                }
            }
            RequestPetRelease(SelectedIndex());
        }

        /// <summary>
        /// The fighting pet's id is stored as the selected id right after sending, so that pet can
        /// still be found once its battle state is cleared. This reads FightingPet() and depends on
        /// a fighting pet existing.
        /// </summary>
        public void RequestDismissFighting()
        {
            global::M.PetDismissRequest message = new global::M.PetDismissRequest();
            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            SetSelectedPetId(FightingPet().m_PetId);
        }

        /// <summary>
        /// Records the spawned entity id and marks the named pet with m_State = 2, which
        /// FindFightingIndex then finds. The notice is shown only for a nonzero entity id. The pet
        /// dialog is refreshed either way.
        /// </summary>
        public void HandleFightPetSet(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetFightingNotify message = new global::M.PetFightingNotify();
            message.Decode(data);
            fightingEntityId = message.EntityId;
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_PetId == message.PetId)
                {
                    pets[i].m_State = 2;
                    break;
                }
            }
            if (message.EntityId != 0)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString931()));
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// The pet's own m_State value, cast to PetState, chooses the list. Owned, Fighting and Resting go to the main
        /// list and Reserve goes to the reserve list. Any other kind is not stored, but the dialog
        /// still refreshes.
        /// </summary>
        public void HandlePetAdded(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetAddedNotify message = new global::M.PetAddedNotify();
            message.Decode(data);
            switch ((global::f.PetState)message.Pet.m_State)
            {
                case global::f.PetState.Owned:
                case global::f.PetState.Fighting:
                case global::f.PetState.Resting:
                    pets.Add(message.Pet);
                    break;
                case global::f.PetState.Reserve:
                    reservePets.Add(message.Pet);
                    break;
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// The reply's kind picks both the list and the search. A pet not found gives -1, which
        /// fails the range check, so the reply is dropped without refreshing anything.
        /// </summary>
        public void HandlePetUpdated(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetUpdatedNotify message = new global::M.PetUpdatedNotify();
            message.Decode(data);
            int index = IndexOfPet(message.Pet.m_PetId, (global::f.PetState)message.Pet.m_State);
            List<global::f.PetData> list = GetPetList((global::f.PetState)message.Pet.m_State);
            if (index >= 0 && index < list.Count)
            {
                // Replaces the whole entry, so any reference a caller held to the old PetData no
                // longer reflects later updates.
                list[index] = message.Pet;
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
                if (message.Pet.m_State == 4 && Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// Order matters. The selected id must be taken from FightingPet() before m_State is reset to 0,
        /// because after the reset FightingPet() no longer finds the pet. The cooldown recorded
        /// below then uses that stored id.
        /// </summary>
        public void HandleFightingPetCleared(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetLeftBattleNotify message = new global::M.PetLeftBattleNotify();
            message.Decode(data);
            if (SelectedPetItem() != null)
            {
                // The registry entity is removed through the key returned by f() on the
                // EntityBase cast. Clearing fightingEntityId afterwards stops SelectedPetItem()
                // from returning a stale entity.
                global::Flags.ActorRegistry.Instance.RemoveEntity(SelectedPetItem().f());
                fightingEntityId = 0u;
            }
            if (FightingPet() != null)
            {
                SetSelectedPetId(FightingPet().m_PetId);
                FightingPet().m_State = 0;
            }
            if (Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPet, DlgPetBehaviour>.singleton.Refresh();
            }
            if (message.Reason == 3)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString932()));
            }
            else if (message.Reason == 1)
            {
                // Only result code 1 starts the release cooldown. Code 3 shows a notice instead,
                // and other codes leave both the timers and messages alone.
                dismissTimes[SelectedPetId()] = UnityEngine.Time.time;
            }
        }

        /// <summary>
        /// Sends only for ids present in the main list. The list itself changes only when
        /// HandlePetRemoved gets the reply.
        /// </summary>
        public void RequestPetRemove(ulong petId)
        {
            if (GetPetById(petId, global::f.PetState.Owned) != null)
            {
                global::M.PetRemoveRequest message = new global::M.PetRemoveRequest();
                message.PetId = petId;
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        public void HandlePetRemoved(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetRemovedNotify message = new global::M.PetRemovedNotify();
            message.Decode(data);
            // Codes 0 and 5 both remove the pet and its cooldown entry. Any code below
            // PetConfig.PetRemoveResultKeys.Length except 5 also shows the matching text, so code 0 removes the pet
            // and shows text, while 5 removes it silently.
            if (message.Result == 0 || message.Result == 5)
            {
                for (int i = 0; i < pets.Count; i++)
                {
                    if (pets[i] != null && pets[i].m_PetId == message.PetId)
                    {
                        // Removing an entry before the selection moves the selected pet down one, so
                        // the selection steps back with it. Removing the selected last entry would leave
                        // the selection one past the end, so when more than one pet remains it steps
                        // back too. Example: 3 pets with index 2 selected, removing index 0 or 2 selects 1.
                        if (i < SelectedIndex() || (i == SelectedIndex() && i == pets.Count - 1 && pets.Count > 1))
                        {
                            SelectIndex(SelectedIndex() - 1);
                        }
                        pets.RemoveAt(i);
                        break;
                    }
                }
                if (dismissTimes.ContainsKey(message.PetId))
                {
                    dismissTimes.Remove(message.PetId);
                }
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
            }
            if (message.Result < global::Codes.PetConfig.PetRemoveResultKeys.Length && message.Result != 5)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetRemoveResultKeys[(int)message.Result]));
            }
        }

        /// <summary>
        /// Takes the message's lists as the new pet and reserve lists and copies five counters.
        /// selectedIndex and pendingIndex are kept as they were, so they now index into the new
        /// list.
        /// </summary>
        public void HandlePetListSync(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetListNotify message = new global::M.PetListNotify();
            message.Decode(data);
            SetTalent((int)message.Talent);
            SetWisdom((int)message.Wisdom);
            pets = message.Pets;
            reservePets = message.ReservePets;
            SetVitality((int)message.Vitality);
            SetSpirit((int)message.Spirit);
            SetGrowth((int)message.Growth);
            if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
            {
                Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Checks run in this order: a selected pet, the max level taken from the last
        /// IntensifyData entry, the level's tier requirement against the player's TierA(), enough
        /// items for the chosen type, and finally the throttle. Each failure shows a fly-text line
        /// and sends nothing.
        /// </summary>
        public void RequestPetUpgrade(global::Gameplay2.Visibility type)
        {
            global::f.PetData pet = Instance().SelectedPetByIndex();
            if (pet == null)
            {
                return;
            }
            global::D.IntensifyData maxLevel = null;
            if (global::D.IntensifyDataManager.a().GetAll().Count > 0)
            {
                maxLevel = global::D.IntensifyDataManager.a().GetAll()[global::D.IntensifyDataManager.a().GetAll().Count - 1];
            }
            if (maxLevel == null)
            {
                return;
            }
            // A pet whose m_IntensifyLevel has reached the GetLevel() value of the final level entry cannot go higher.
            if (pet.m_IntensifyLevel >= maxLevel.GetLevel())
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString933()));
                return;
            }
            global::D.IntensifyData levelData = global::D.IntensifyDataManager.a().A(pet.m_IntensifyLevel);
            if (levelData != null && levelData.GetMoney() > global::App.Tiles.PlayerData2.Instance().TierA())
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString934()));
                return;
            }
            // Type Value0 counts items from levelData.GetCommonItemIds() against GetCommonNum(). Type Value1 counts items
            // from GetEnsureItemIds() against GetEnsureNum(). Counts from all listed item definitions add up. Example: 2 of
            // one item and 3 of another meet a requirement of 5.
            if (type == global::Gameplay2.Visibility.Value0)
            {
                int count = 0;
                foreach (int item in levelData.GetCommonItemIds())
                {
                    count += global::App.Tiles.PlayerData2.Instance().CountItemsByDefinition(item);
                }
                if (count < levelData.GetCommonNum())
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString935()));
                    return;
                }
            }
            else if (type == global::Gameplay2.Visibility.Value1)
            {
                int count2 = 0;
                foreach (int item2 in levelData.GetEnsureItemIds())
                {
                    count2 += global::App.Tiles.PlayerData2.Instance().CountItemsByDefinition(item2);
                }
                if (count2 < levelData.GetEnsureNum())
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString935()));
                    return;
                }
            }
            // Throttle of 0.5 seconds. If the last send was at 10.0, a call at 10.3 only shows a
            // notice and does not move lastUpgradeTime, while a call at 10.6 sends and stores
            // 10.6.
            if (UnityEngine.Time.time - lastUpgradeTime < 0.5f)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString936()));
            }
            else
            {
                lastUpgradeTime = UnityEngine.Time.time;
                global::M.PetUpgradeRequest message = new global::M.PetUpgradeRequest();
                message.PetId = pet.m_PetId;
                // The enum value goes into one byte, so only values from 0 to 255 keep their
                // meaning.
                message.UpgradeType = (byte)type;
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        public void HandleSkillLearnResult(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetUpgradeResultNotify message = new global::M.PetUpgradeResultNotify();
            message.Decode(data);
            // Codes 0 and 1 both count as success. For other codes the text is shown when the code
            // indexes PetConfig.PetStrengthenResultKeys, and the success dialog is set to failed only for 6 and 7.
            if (message.Result == 0 || message.Result == 1)
            {
                if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
                Game.UI.DlgBase<Game.UI.DlgSuccess, DlgSuccessBehaviour>.singleton.SetResult(true);
            }
            else
            {
                if (message.Result < global::Codes.PetConfig.PetStrengthenResultKeys.Length)
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetStrengthenResultKeys[(int)message.Result]));
                }
                if (message.Result == 6 || message.Result == 7)
                {
                    Game.UI.DlgBase<Game.UI.DlgSuccess, DlgSuccessBehaviour>.singleton.SetResult(false);
                }
            }
        }

        /// <summary>
        /// Nothing is checked locally. The slot index is cast to a byte, so 256 is sent as 0.
        /// </summary>
        public void RequestSkillSlotChange(ulong petId, int slot)
        {
            global::M.PetSkillSlotRequest message = new global::M.PetSkillSlotRequest();
            message.PetId = petId;
            message.Slot = (byte)slot;
            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
        }

        /// <summary>
        /// On code 0, writes SkillId into the m_SkillIds slot Slot of the pet in the main list. The pet is found
        /// with GetPetById, and slot Slot has to be greater than 0 and less than m_SkillIds.Count. Nonzero
        /// codes below PetConfig.PetOpenSkillSocketResultKeys.Length show their text.
        /// </summary>
        public void HandlePetExpUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetSkillSlotResultNotify message = new global::M.PetSkillSlotResultNotify();
            message.Decode(data);
            if (message.Result == 0)
            {
                global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
                if (pet != null && message.Slot > 0 && message.Slot < pet.m_SkillIds.Count)
                {
                    pet.m_SkillIds[message.Slot] = message.SkillId;
                    if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                    }
                }
            }
            else if (message.Result < global::Codes.PetConfig.PetOpenSkillSocketResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetOpenSkillSocketResultKeys[(int)message.Result]));
            }
        }

        /// <summary>
        /// Slots 0 to 5 are accepted, and skill item id 0 means nothing chosen. A pet whose m_SkillIds is
        /// 0 for the target slot gets a notice and no request is sent.
        /// </summary>
        public void RequestSkillEquip(ulong petId, ulong skillItemId, int slot)
        {
            if (slot < 0 || slot >= 6 || skillItemId == 0)
            {
                return;
            }
            global::f.PetData pet = GetPetById(petId, global::f.PetState.Owned);
            if (pet != null)
            {
                if (pet.m_SkillIds[slot] == 0)
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString937()));
                }
                else
                {
                    global::M.PetSkillEquipRequest message = new global::M.PetSkillEquipRequest();
                    message.Slot = (byte)slot;
                    message.PetId = petId;
                    message.SkillItemId = skillItemId;
                    global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
                }
            }
        }

        /// <summary>
        /// On code 0, writes Source into the pet's m_SkillSources at slot Slot. It refreshes the function dialog
        /// and closes the skill study dialog, which only happens when the slot is in range.
        /// </summary>
        public void HandleSkillUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetSkillUpdateNotify message = new global::M.PetSkillUpdateNotify();
            message.Decode(data);
            if (message.Result == 0)
            {
                global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
                if (pet != null && message.Slot >= 0 && message.Slot < pet.m_SkillSources.Count)
                {
                    pet.m_SkillSources[message.Slot] = message.Source;
                    if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                    }
                    if (Game.UI.DlgBase<Game.UI.DlgPetSkillStudy, DlgPetSkillStudyBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetSkillStudy, DlgPetSkillStudyBehaviour>.singleton.SetVisible(false);
                    }
                }
            }
            else if (message.Result < global::Codes.PetConfig.PetPatchSkillResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetPatchSkillResultKeys[(int)message.Result]));
            }
        }

        /// <summary>
        /// Only the m_Exp field is overwritten. No dialog refreshes here.
        /// </summary>
        public void HandlePetQualityUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetExpNotify message = new global::M.PetExpNotify();
            message.Decode(data);
            global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
            if (pet != null)
            {
                pet.m_Exp = (uint)message.Exp;
            }
        }

        /// <summary>
        /// Sends nothing once the pet's m_StarExp reaches the D() limit of its PetTable template, which is
        /// looked up from m_TemplateId. The material count and trigger are each cast to one byte, so a count
        /// of 300 is sent as 44.
        /// </summary>
        public void RequestPetEvolve(ulong materialId, int materialCount, global::Gameplay2.Trigger trigger)
        {
            if (SelectedPetByIndex() == null)
            {
                return;
            }
            global::D.PetTemplate template = global::D.PetTable.a().A((int)SelectedPetByIndex().m_TemplateId);
            if (template == null)
            {
                return;
            }
            if (SelectedPetByIndex().m_StarExp >= template.D())
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString938()));
                return;
            }
            global::M.PetEvolveRequest message = new global::M.PetEvolveRequest();
            message.PetId = SelectedPetByIndex().m_PetId;
            message.MaterialItemId = materialId;
            message.MaterialCount = (byte)materialCount;
            message.Trigger = (byte)trigger;
            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
        }

        /// <summary>
        /// On code 0, copies m_Star, m_StarExp and m_FeedFatigue into the pet and selects it. The loop does not break, so
        /// if an id appears twice, the last matching index ends up selected.
        /// </summary>
        public void HandleStarUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::M.PetEvolveResultNotify message = new global::M.PetEvolveResultNotify();
            message.Decode(data);
            if (message.Result == 0)
            {
                global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
                if (pet != null)
                {
                    pet.m_Star = message.Star;
                    pet.m_StarExp = message.StarExp;
                    pet.m_FeedFatigue = message.FeedFatigue;
                    for (int j = 0; j < pets.Count; j++)
                    {
                        if (pets[j] != null && pets[j].m_PetId == message.PetId)
                        {
                            SelectIndex(j);
                        }
                    }
                    if (Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.Refresh();
                    }
                }
            }
            else if (message.Result < global::Codes.PetConfig.AddStarExpResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.AddStarExpResultKeys[(int)message.Result]));
            }
        }

        /// <summary>
        /// A pet whose m_FeedFatigue is 0 gets a notice and no request. The channel is cast to one byte. This
        /// reads SelectedPetByIndex() directly and expects a pet to be selected.
        /// </summary>
        public void RequestPetFeed(global::Gameplay2.Channel channel)
        {
            if (SelectedPetByIndex().m_FeedFatigue == 0)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString939()));
                return;
            }
            global::App.Messages.PetFeedRequest message = new global::App.Messages.PetFeedRequest();
            message.PetId = SelectedPetByIndex().m_PetId;
            message.Channel = (byte)channel;
            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
        }

        /// <summary>
        /// Result code 0 writes the new m_FeedFatigue value and refreshes the star dialog. Nonzero codes map
        /// through Ability, and only Value1, Value2 and Value3 produce a message.
        /// </summary>
        public void HandleTrainingUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetTrainingUpdate message = new global::App.Messages.PetTrainingUpdate();
            message.Decode(data);
            if (message.Result == 0)
            {
                global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
                if (pet != null)
                {
                    pet.m_FeedFatigue = message.NewValue;
                    if (Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.Refresh();
                    }
                }
            }
            else
            {
                switch ((global::Gameplay2.Ability)message.Result)
                {
                    case global::Gameplay2.Ability.Value3:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString940()));
                        break;
                    case global::Gameplay2.Ability.Value2:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString941()));
                        break;
                    case global::Gameplay2.Ability.Value1:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString942()));
                        break;
                }
            }
        }

        /// <summary>
        /// The mode is sent as one byte and is not checked locally.
        /// </summary>
        public void RequestPetTrainingMode(int mode)
        {
            if (SelectedPetByIndex() != null)
            {
                global::App.Messages.PetTrainingModeRequest message = new global::App.Messages.PetTrainingModeRequest();
                message.PetId = SelectedPetByIndex().m_PetId;
                message.Mode = (byte)mode;
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        /// <summary>
        /// Results are shown only for pets found in the main list. Outcome Learned writes SkillId into m_SkillIds and
        /// resets m_SkillSources to 0 for that slot. The function dialog refreshes only when this pet is the
        /// selected one, and the notice is shown even when the slot is out of range.
        /// </summary>
        public void HandleSkillTrainUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetSkillTrainUpdate message = new global::App.Messages.PetSkillTrainUpdate();
            message.Decode(data);
            global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
            if (pet != null)
            {
                switch ((global::Gameplay2.PetSkillTrainResult)message.Outcome)
                {
                    case global::Gameplay2.PetSkillTrainResult.Learned:
                        if (message.Slot >= 0 && message.Slot < pet.m_SkillIds.Count && message.Slot < pet.m_SkillSources.Count)
                        {
                            pet.m_SkillIds[message.Slot] = message.SkillValue;
                            pet.m_SkillSources[message.Slot] = 0u;
                            if (Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.IsVisible() && SelectedPetByIndex() != null && SelectedPetByIndex().m_PetId == message.PetId)
                            {
                                Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                            }
                        }
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString943()));
                        break;
                    case global::Gameplay2.PetSkillTrainResult.B:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString946()));
                        break;
                    case global::Gameplay2.PetSkillTrainResult.b:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString944()));
                        break;
                    case global::Gameplay2.PetSkillTrainResult.a:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString945()));
                        break;
                }
            }
        }

        /// <summary>
        /// Needs at least one item, summed over every definition that Records.CharmTable.Instance().GetCharmsByType(15)
        /// returns. Null entries in that result are skipped. The request carries only the pet id.
        /// </summary>
        public void RequestPetIntegrate(ulong petId)
        {
            if (petId == 0L)
            {
                return;
            }
            global::f.PetData pet = GetPetById(petId, global::f.PetState.Owned);
            if (pet == null)
            {
                return;
            }
            List<global::Records.CharmRecord> items = global::Records.CharmTable.Instance().GetCharmsByType(15);
            int count = 0;
            foreach (global::Records.CharmRecord item in items)
            {
                if (item != null)
                {
                    count += global::App.Tiles.PlayerData2.Instance().CountItemsByDefinition(item.GetItemId());
                }
            }
            if (count < 1)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString947()));
                return;
            }
            global::App.Messages.PetIntegrateRequest message = new global::App.Messages.PetIntegrateRequest();
            message.PetId = pet.m_PetId;
            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
        }

        /// <summary>
        /// Codes 0 and 4 store the secondary pet id and six counters, then open the reborn
        /// selection dialog. Any nonzero code below PetConfig.PetRebirthResultKeys.Length then shows its text.
        /// </summary>
        public void HandleRebornStart(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetRebornStart message = new global::App.Messages.PetRebornStart();
            message.Decode(data);
            if (message.Result == 0 || message.Result == 4)
            {
                SetSecondaryPetId(message.SecondPetId);
                SetStrength((int)message.Strength);
                SetAgility((int)message.Agility);
                SetIntellect((int)message.Intellect);
                SetVitality((int)message.Vitality);
                SetSpirit((int)message.Spirit);
                SetGrowth((int)message.Growth);
                Game.UI.DlgBase<Game.UI.DlgPetRebornSelect, DlgPetRebornSelectBehaviour>.singleton.SetVisible(true);
            }
            if (message.Result != 0 && message.Result < global::Codes.PetConfig.PetRebirthResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetRebirthResultKeys[(int)message.Result]));
            }
        }

        /// <summary>
        /// HandleRebornResult sets these three counters to exactly 6, 5 and 0, which fails this
        /// guard. So after a result, toggle requests stay blocked until a new HandleRebornStart
        /// stores fresh values.
        /// </summary>
        public void RequestFightToggle(bool enable)
        {
            if (Instance().Strength() >= 6 || Instance().Agility() >= 5 || Instance().Intellect() <= 0)
            {
                return;
            }
            global::App.Messages.PetFightToggleRequest message = new global::App.Messages.PetFightToggleRequest();
            message.PetId = SecondaryPetId();
            if (enable)
            {
                message.Enable = 1;
            }
            else
            {
                message.Enable = 0;
            }
            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
        }

        /// <summary>
        /// Sets the counters that close the RequestFightToggle guard, and does so whatever the
        /// payload contains. The payload itself is never decoded.
        /// </summary>
        public void HandleRebornResult(global::Flags.EquipSoulData data)
        {
            if (data != null)
            {
                SetStrength(6);
                SetAgility(5);
                SetIntellect(0);
                Game.UI.DlgBase<Game.UI.DlgPetRebornSelect, DlgPetRebornSelectBehaviour>.singleton.SetRefreshByChoose(true);
                Game.UI.DlgBase<Game.UI.DlgPetRebornSelect, DlgPetRebornSelectBehaviour>.singleton.Refresh();
                Game.UI.DlgBase<Game.UI.DlgPetReborn, DlgPetRebornBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// The name is sent as UTF-8 bytes, so the byte count can exceed the character count. For
        /// example, "é" takes 2 bytes.
        /// </summary>
        public void RequestPetRename(string name)
        {
            if (SelectedPetByIndex() != null)
            {
                global::App.Messages.PetRenameRequest message = new global::App.Messages.PetRenameRequest();
                message.PetId = SelectedPetByIndex().m_PetId;
                message.Name = System.Text.Encoding.UTF8.GetBytes(name);
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        /// <summary>
        /// Decodes the UTF-8 bytes back to a string for a pet in the main list. Unknown ids are
        /// ignored.
        /// </summary>
        public void HandlePetNameUpdate(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetNameUpdate message = new global::App.Messages.PetNameUpdate();
            message.Decode(data);
            global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
            if (pet != null)
            {
                pet.m_Name = System.Text.Encoding.UTF8.GetString(message.Name);
            }
        }

        public void RequestPetDetails()
        {
            if (SelectedPetByIndex() != null)
            {
                global::App.Messages.PetDetailsRequest message = new global::App.Messages.PetDetailsRequest();
                message.PetId = SelectedPetByIndex().m_PetId;
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        /// <summary>
        /// The code indexes PetConfig.PetBackToEggResultKeys directly, with no range check first.
        /// </summary>
        public void HandleErrorMessage(global::Flags.EquipSoulData data)
        {
            if (data != null)
            {
                global::App.Messages.PetErrorNotice message = new global::App.Messages.PetErrorNotice();
                message.Decode(data);
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetBackToEggResultKeys[(int)message.Code]));
            }
        }

        /// <summary>
        /// Requires the pet's m_Star to be at least the template's e() value. With no material list, a
        /// template whose g() is 0 sends a plain request once TierA() meets H(), and any other
        /// template opens the star material selection dialog. A non-null list is sent as given,
        /// even an empty one.
        /// </summary>
        public void RequestPetStarUpgrade(List<ulong> materialIds)
        {
            if (SelectedPetByIndex() != null)
            {
                global::D.PetTemplate template = global::D.PetTable.a().A((int)SelectedPetByIndex().m_TemplateId);
                if (template != null && SelectedPetByIndex().m_Star >= template.e())
                {
                    if (materialIds == null)
                    {
                        if (template.g() == 0)
                        {
                            if (global::App.Tiles.PlayerData2.Instance().TierA() < template.H())
                            {
                                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString948()));
                                return;
                            }
                            global::App.Messages.PetStarUpgradeRequest message = new global::App.Messages.PetStarUpgradeRequest();
                            message.PetId = SelectedPetByIndex().m_PetId;
                            global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
                        }
                        else
                        {
                            Game.UI.DlgBase<Game.UI.DlgPetStarSelect, DlgPetStarSelectBehaviour>.singleton.SetVisible(true);
                        }
                    }
                    else
                    {
                        global::App.Messages.PetStarUpgradeRequest message2 = new global::App.Messages.PetStarUpgradeRequest();
                        message2.PetId = SelectedPetByIndex().m_PetId;
                        message2.MaterialIds = materialIds;
                        global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message2);
                    }
                }
            }
        }

        /// <summary>
        /// The text for the result code is shown on success and on failure alike. On code 0 the
        /// pet's star fields are updated and the success dialog is set. The function dialog
        /// refreshes only while the star dialog is visible and the reply is for the selected pet.
        /// </summary>
        public void HandleStarUpgradeResult(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetStarUpgradeResult message = new global::App.Messages.PetStarUpgradeResult();
            message.Decode(data);
            if (message.Result == 0)
            {
                global::f.PetData pet = GetPetById(message.PetId, global::f.PetState.Owned);
                if (pet != null)
                {
                    pet.m_Star = message.hra;
                    pet.m_StarExp = message.hrb;
                    pet.m_FeedFatigue = message.B;
                }
                if (Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.IsVisible() && SelectedPetByIndex().m_PetId == message.PetId)
                {
                    Game.UI.DlgBase<Game.UI.DlgPetFunction, DlgPetFunctionBehaviour>.singleton.Refresh();
                }
                Game.UI.DlgBase<Game.UI.DlgSuccess, DlgSuccessBehaviour>.singleton.SetResult(true);
            }
            Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.AddStarResultKeys[(int)message.Result]));
        }

        /// <summary>
        /// The release cost entry is looked up with the current Wisdom counter. If found, a message
        /// box is opened with text formatted from info.a() and an empty request message PetReleaseRequest. Nothing
        /// is sent from here.
        /// </summary>
        public void ConfirmPetRelease()
        {
            global::D.PetBagUnlockRow info = global::D.PetBagUnlockTable.Instance().GetRow(Wisdom());
            if (info != null)
            {
                global::App.Messages.PetReleaseRequest message = new global::App.Messages.PetReleaseRequest();
                Game.UI.DlgBase<Game.UI.Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.A(string.Format(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString949()), info.GetPrice()), global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString950()), message, 0f, Game.UI.Dlg_MessageBox.MessageBoxReturn.B);
            }
        }

        /// <summary>
        /// Code 0 stores the talent and wisdom counters and refreshes the pet select dialog.
        /// Nonzero codes that index PetConfig.PetBagSizeChangeResultKeys show their text.
        /// </summary>
        public void HandlePetSelectResult(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetSelectResult message = new global::App.Messages.PetSelectResult();
            message.Decode(data);
            if (message.Result == 0)
            {
                SetTalent((int)message.Talent);
                SetWisdom((int)message.Wisdom);
                Game.UI.DlgBase<Game.UI.DlgPetSelect, DlgPetSelectBehaviour>.singleton.Refresh();
            }
            else if (message.Result >= 0 && message.Result < global::Codes.PetConfig.PetBagSizeChangeResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetBagSizeChangeResultKeys[message.Result]));
            }
        }

        /// <summary>
        /// Any index outside the chosen list, including -1, gives null. This is how GetPetById
        /// turns a missing id into null.
        /// </summary>
        public global::f.PetData GetPetAt(int index, global::f.PetState kind)
        {
            List<global::f.PetData> list = GetPetList(kind);
            if (index >= 0 && index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        public global::f.PetData GetPetById(ulong petId, global::f.PetState kind)
        {
            int index = IndexOfPet(petId, kind);
            return GetPetAt(index, kind);
        }

        /// <summary>
        /// Kinds Owned, Fighting, Resting and Integrating share the main list and Reserve maps to the reserve list. Any other
        /// kind gives null.
        /// </summary>
        private List<global::f.PetData> GetPetList(global::f.PetState kind)
        {
            switch (kind)
            {
                case global::f.PetState.Owned:
                case global::f.PetState.Fighting:
                case global::f.PetState.Resting:
                case global::f.PetState.Integrating:
                    return pets;
                case global::f.PetState.Reserve:
                    return reservePets;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Linear search by m_PetId that returns the first match or -1.
        /// </summary>
        private int IndexOfPet(ulong petId, global::f.PetState kind)
        {
            List<global::f.PetData> list = GetPetList(kind);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].m_PetId == petId)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same index and cooldown gate as RequestPetRelease. The pet's m_Level also has to reach the
        /// value from ClientState.GetColumns(), otherwise a message with that value is shown.
        /// Before sending, it dismisses the pet if it is fighting and cancels integration if a
        /// different pet is integrating.
        /// </summary>
        public void RequestSoulUpgrade(int index)
        {
            if (index >= 0 && index < pets.Count && pets[index] != null && !(GetCooldownRemaining(pets[index].m_PetId) > 0f))
            {
                if (pets[index].m_Level < global::Platform.ClientState.GetInstance().GetColumns())
                {
                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Localization.StringTable.GetString951()), global::Platform.ClientState.GetInstance().GetColumns()));
                }
                else
                {
                    if (FightingPet() != null && index == FindFightingIndex())
                    {
                        RequestDismissFighting();
                    }
                    if (IntegratingPet() != null && index != FindIntegratingIndex())
                    {
                        RequestIntegrateCancel();
                    }
                    global::App.Messages.PetSendIntegrateRequest message = new global::App.Messages.PetSendIntegrateRequest();
                    message.PetId = pets[index].m_PetId;
                    global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
                }
            }
        }

        /// <summary>
        /// Sends a cancel only while some pet in the main list has m_State equal to 4.
        /// </summary>
        public void RequestIntegrateCancel()
        {
            if (IntegratingPet() != null)
            {
                global::App.Messages.PetIntegrateCancelRequest message = new global::App.Messages.PetIntegrateCancelRequest();
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        /// <summary>
        /// The text for the result code is shown first, whenever the code indexes PetConfig.PetUniteResultKeys. Only
        /// code 0 goes on to mark the pet with m_State = 4 and refresh the pet and integration dialogs.
        /// </summary>
        public void HandleIntegrateResult(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetIntegrateResult message = new global::App.Messages.PetIntegrateResult();
            message.Decode(data);
            if (message.Result < global::Codes.PetConfig.PetUniteResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.PetUniteResultKeys[(int)message.Result]));
            }
            if (message.Result != 0)
            {
                return;
            }
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].m_PetId == message.PetId)
                {
                    pets[i].m_State = 4;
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
        /// Requests a snapshot only when a pet is integrating and the cache is empty or belongs to
        /// a different pet. This avoids resending for the same pet.
        /// </summary>
        public void RequestIntegrateInfo()
        {
            if (IntegratingPet() != null && (integrateInfo == null || IntegratingPet().m_PetId != integrateInfo.PetId))
            {
                global::App.Messages.PetIntegrateInfoRequest message = new global::App.Messages.PetIntegrateInfoRequest();
                global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
            }
        }

        /// <summary>
        /// Replaces the cache whatever it held before, then refreshes the integration dialog if it
        /// is visible.
        /// </summary>
        public void HandleIntegrateInfo(global::Flags.EquipSoulData data)
        {
            if (data != null)
            {
                global::App.Messages.PetIntegrateInfo message = new global::App.Messages.PetIntegrateInfo();
                message.Decode(data);
                integrateInfo = message;
                if (Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// The decoded message is not read. Any non-null payload resets the integrating pet to
        /// state 0.
        /// </summary>
        public void HandleIntegrateCancel(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetIntegrateCancelled message = new global::App.Messages.PetIntegrateCancelled();
            message.Decode(data);
            if (IntegratingPet() != null)
            {
                IntegratingPet().m_State = 0;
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
        /// Returns 0 until the first snapshot arrives. The two material getters below return null
        /// in that case.
        /// </summary>
        public uint IntegrateId()
        {
            if (integrateInfo != null)
            {
                return integrateInfo.IntegrateId;
            }
            return 0u;
        }

        public global::B.SoulData IntegrateMaterialA()
        {
            if (integrateInfo != null)
            {
                return integrateInfo.MaterialA;
            }
            return null;
        }

        public global::B.SoulData IntegrateMaterialB()
        {
            if (integrateInfo != null)
            {
                return integrateInfo.MaterialB;
            }
            return null;
        }

        /// <summary>
        /// Pet fields change only when the code is 0 and the soul upgrade dialog is visible. A
        /// successful reply while that dialog is hidden goes to the else branch, which only
        /// refreshes the dialog, and no pet fields are written.
        /// </summary>
        public void HandleSoulUpgradeResult(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetSoulUpgradeResult message = new global::App.Messages.PetSoulUpgradeResult();
            message.Decode(data);
            if (message.Result < global::Codes.PetConfig.AddUniteExpResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.AddUniteExpResultKeys[(int)message.Result]));
            }
            if (message.Result == 0 && Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.IsVisible())
            {
                for (int i = 0; i < pets.Count; i++)
                {
                    global::f.PetData pet = pets[i];
                    if (pet != null && pet.m_PetId == message.PetId)
                    {
                        // The SoulKind chooses which pair of fields receives the new level (Level) and
                        // the second value (Value). Soul3 writes m_Soul3Level and m_Soul3Exp, and Soul1 writes m_Soul1Level
                        // and m_Soul1Exp.
                        switch ((global::f.SoulKind)message.SoulKind)
                        {
                            case global::f.SoulKind.Soul3:
                                pet.m_Soul3Level = message.Level;
                                pet.m_Soul3Exp = message.Value;
                                break;
                            case global::f.SoulKind.Soul2:
                                pet.m_Soul2Level = message.Level;
                                pet.m_Soul2Exp = message.Value;
                                break;
                            case global::f.SoulKind.Soul4:
                                pet.m_Soul4Level = message.Level;
                                pet.m_Soul4Exp = message.Value;
                                break;
                            case global::f.SoulKind.Soul1:
                                pet.m_Soul1Level = message.Level;
                                pet.m_Soul1Exp = message.Value;
                                break;
                        }
                        break;
                    }
                }
                Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.ShowSuccessEffect();
                if (Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetIntegrate, DlgPetIntegrateBehaviour>.singleton.Refresh();
                }
            }
            else
            {
                Game.UI.DlgBase<Game.UI.DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Code 0 clears pendingIndex, so PendingPet() returns null afterwards, and then refreshes
        /// the transfer dialog if visible.
        /// </summary>
        public void HandleTransferResult(global::Flags.EquipSoulData data)
        {
            if (data == null)
            {
                return;
            }
            global::App.Messages.PetTransferResult message = new global::App.Messages.PetTransferResult();
            message.Decode(data);
            if (message.Result < global::Codes.PetConfig.TransferUniteAttrResultKeys.Length)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(global::App.Configuration.TextLocalizer.GetInstance().GetText(global::Codes.PetConfig.TransferUniteAttrResultKeys[(int)message.Result]));
            }
            if (message.Result == 0)
            {
                pendingIndex = -1;
                if (Game.UI.DlgBase<Game.UI.DlgPetIntegrateTrans, DlgPetIntegrateTransBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgPetIntegrateTrans, DlgPetIntegrateTransBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// True as soon as any pet in the main list has one of the four soul fields above 1.
        /// </summary>
        public bool HasUpgradablePet()
        {
            for (int i = 0; i < pets.Count; i++)
            {
                global::f.PetData pet = pets[i];
                if (pet != null && (pet.m_Soul3Level > 1 || pet.m_Soul2Level > 1 || pet.m_Soul4Level > 1 || pet.m_Soul1Level > 1))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts from the sum of the four soul fields minus 4, so four fields at 1 give 0. Each
        /// field then adds 1 more when FindLevelConfig finds an entry for it and pet.m_Level is at least
        /// that entry's c(). Example: fields 3, 1, 2, 1 give 7 - 4 = 3, and with two configs met
        /// the result is 5.
        /// </summary>
        public static int CountSoulUpgradeSteps(global::f.PetData pet)
        {
            if (pet == null)
            {
                return 0;
            }
            int count = pet.m_Soul3Level + pet.m_Soul2Level + pet.m_Soul4Level + pet.m_Soul1Level - 4;
            global::Dispatch.UpgradeInfo info = Game.UI.DlgPetSoulUpgrade.FindLevelConfig(3, pet.m_Soul3Level);
            if (info != null && pet.m_Level >= info.GetRequiredLevel())
            {
                count++;
            }
            info = Game.UI.DlgPetSoulUpgrade.FindLevelConfig(2, pet.m_Soul2Level);
            if (info != null && pet.m_Level >= info.GetRequiredLevel())
            {
                count++;
            }
            info = Game.UI.DlgPetSoulUpgrade.FindLevelConfig(4, pet.m_Soul4Level);
            if (info != null && pet.m_Level >= info.GetRequiredLevel())
            {
                count++;
            }
            info = Game.UI.DlgPetSoulUpgrade.FindLevelConfig(1, pet.m_Soul1Level);
            if (info != null && pet.m_Level >= info.GetRequiredLevel())
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Returns the one static instance, which is created when the class is first used.
        /// </summary>
        public static PetManager Instance()
        {
            return instance;
        }
    }
}
