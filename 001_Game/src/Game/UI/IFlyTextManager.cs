// What DlgFlyText asks of each fly-text manager: show text (optionally over a character) and animate the shown rows each frame.
namespace Game.UI
{
    interface IFlyTextManager
    {
        void UpdateEntries();
        void Show(string text);
        void ShowWithAnchor(string text, Game.Character attachTarget);
    }
}
