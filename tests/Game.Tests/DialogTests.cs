using System.IO;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DialogTests
    {
        // A first-commit dialog opens with no prefab: its file loads as a blank object, the panel's
        // development-mode placeholders give it its own buttons, and a click reaches its handler.
        [Fact]
        public void DialogOpensWithoutPrefabAndButtonRunsItsHandler()
        {
            Host.Shell shell = new Host.Shell(Host.Shell.FindRoot(), Path.Combine(Path.GetTempPath(), "game-dialog-test"));
            shell.Run("frames 300");

            DlgFriendHelpInstruction dlg = DlgBase<DlgFriendHelpInstruction, DlgFriendHelpInstructionBehaviour>.singleton;
            dlg.SetVisible(true);
            shell.Run("frames 10");
            Assert.True(dlg.Prepared);
            Assert.True(dlg.IsVisible());
            IXUIButton ok = dlg.ShowDpad().m_Button_OK;
            Assert.NotNull(ok);
            Assert.NotSame(ok, dlg.ShowDpad().m_Button_Close);

            // UIButtonMessage sends this message to the button when NGUI reports a click.
            ok.gameObject.SendMessage("OnButtonClick");

            Assert.False(dlg.IsVisible());
            Assert.False(dlg.Prepared);
        }
    }
}
