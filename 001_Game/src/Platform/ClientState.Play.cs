// Whether the client is in play: the interface has passed login, role creation and selection into the world.
namespace Platform
{
    internal sealed partial class ClientState
    {
        public bool IsPlaying()
        {
            Game.UIManager.UIState state = Game.Common.Singleton<Game.UIManager>.singleton.CurrentUIState;
            return state == Game.UIManager.UIState.Main || state == Game.UIManager.UIState.Ectype || state == Game.UIManager.UIState.Story;
        }
    }
}
