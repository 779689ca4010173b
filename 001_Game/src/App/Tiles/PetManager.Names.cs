// The other names under which the pet dialogs reach the same pet state and requests.
namespace App.Tiles
{
    internal partial class PetManager
    {
        public global::f.PetData PetGetCur() { return SelectedPetByIndex(); }
        public void PetSetCur(int index) { SelectIndex(index); }
        public int PetGetSelectIndex() { return SelectedIndex(); }
        public global::f.PetData PetGetBattle() { return FightingPet(); }
        public void PetSendBattleCancel() { RequestDismissFighting(); }
        public void PetSendRename(string name) { RequestPetRename(name); }
        public void PetSendAbandon(ulong petId) { RequestPetRemove(petId); }
        public void PetIntegrateCancel() { RequestIntegrateCancel(); }
        public void RequestIntegrate(ulong petId) { RequestPetIntegrate(petId); }
        public global::f.PetData GetSelectedPet() { return SelectedPet(); }
        public ulong GetSelectedPetId() { return SelectedPetId(); }
        public global::f.PetData GetSecondSlotPet() { return SecondaryPet(); }
        public ulong GetSecondSlotPetId() { return SecondaryPetId(); }
        public global::f.PetData GetPetById(ulong petId, global::Game.UI.PetListType kind) { return GetPetById(petId, (global::f.PetState)kind); }
        public global::f.PetData PetGetIntro() { return IntegratingPet(); }
        public static int PetGetIntroLevel(global::f.PetData pet) { return CountSoulUpgradeSteps(pet); }
        public int PetGetBattleMax() { return FindFightingIndex(); }
        public void PetSendBattle(int index) { RequestPetRelease(index); }
        public void PetSendIntegrate(int index) { RequestSoulUpgrade(index); }
        public global::f.PetData GetFirstSlotPet() { return SelectedPet(); }
        public ulong GetFirstSlotPetId() { return SelectedPetId(); }
        public void SelectPet(ulong petId) { SelectPetById(petId); }
        public void RefreshIntegrateState() { RequestIntegrateInfo(); }
        public bool CanIntegrateTrans() { return HasUpgradablePet(); }
        public global::B.SoulData GetFromSoulAddition() { return IntegrateMaterialA(); }
        public global::B.SoulData GetToSoulAddition() { return IntegrateMaterialB(); }
        public uint GetIntegratedPower() { return IntegrateId(); }
        public void RequestPetSkillStudy(ulong petId, ulong skillItemId, int slot) { RequestSkillEquip(petId, skillItemId, slot); }
    }
}
