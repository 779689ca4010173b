// A listener of the local player's state and progress changes (GameContext state listeners).
namespace Flags
{
	internal delegate void ProgressHandler();
}
