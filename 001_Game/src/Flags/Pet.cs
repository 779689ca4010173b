// The fighting pet's actor in ActorRegistry (App.Tiles.PetManager.SelectedPetItem).
namespace Flags
{
	internal class Pet : global::Gameplay.EntityBase
	{
		// The pet table row (PetTable.GetPetIni) this pet was made from.
		public int GetFactoryID() { return TemplateId(); }

		// Strengthen level and quality the pet is shown with (another player's pet in DlgSeePet).
		private int intensify;
		private int quality;
		public void SetIntensify(int value) { intensify = value; }
		public void SetQuality(int value) { quality = value; }

		public void ShowModel() { SetHidden(false); }

		// What DlgSeePet asks the server with: the pet's id (uiPetID) and its owner's id (ullUid).
		public uint GetSlot() { return GetId(); }
		public ulong GetGuid() { return GetOwnerId(); }
	}
}
