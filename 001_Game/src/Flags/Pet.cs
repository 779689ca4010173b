// The fighting pet's actor in ActorRegistry (App.Tiles.PetManager.SelectedPetItem).
namespace Flags
{
	internal class Pet : global::Gameplay.LocalPlayer
	{
		// The pet table row (PetTable.GetPetIni) this pet was made from.
		public int GetFactoryID() { return TemplateId(); }
	}
}
