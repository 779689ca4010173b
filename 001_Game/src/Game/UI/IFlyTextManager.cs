// What DlgFlyText asks of each fly-text manager (FlyTextManagerBase): queue a text, optionally over a character, and animate the shown rows each frame.
namespace Game.UI
{
    interface IFlyTextManager
    {
        void Update();
        void Show(string text);
        void Add(string text, Game.Character target);
    }
}
