// The gamepad cursor: while it is shown, the A button moves it instead of showing the action button (InputManager).
namespace Game.UI
{
    public class DlgCursor : DlgBase<DlgCursor, DlgCursorBehaviour>
    {
        public override string fileName { get { return "DlgCursor.UI"; } }

        public bool IsCursorVisible()
        {
            return IsVisible();
        }
    }
}
