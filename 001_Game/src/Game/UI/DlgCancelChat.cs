// The quick-chat cancel tip that the joystick hides together with its shortcut hints.
namespace Game.UI
{
    public class DlgCancelChat : DlgBase<DlgCancelChat, DlgCancelChatBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgCancelChat.UI";
            }
        }
    }
}
