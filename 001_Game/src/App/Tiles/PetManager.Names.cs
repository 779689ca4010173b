// The other names under which the pet dialogs reach the same pet state and requests.
namespace App.Tiles
{
    internal partial class PetManager
    {
        public global::f.PetData PetGetCur() { return SelectedPet2(); }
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
    }
}
