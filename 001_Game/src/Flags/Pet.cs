// The fighting pet's actor in ActorRegistry (App.Tiles.PetManager.SelectedPetItem).
namespace Flags
{
	internal class Pet : global::Gameplay.LocalPlayer
	{
	}
}
