using Game.UI.UICommon;

namespace Platform
{
    // The dialog list of the UI facade under the name the minimap dialogs use: it adds and shows dialogs through UIManager as UIFactory does.
    public class DialogRegistry : UIFactory
    {
        public void SetDialogVisible(IXUIDlg dlg, bool visible)
        {
            SetVisible(dlg, visible);
        }
    }
}
