using System.IO;
using Game.UI;
using Game.UI.UICommon;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MessageBoxTests
    {
        private Dlg_MessageBox.MessageBoxReturn? m_ret;
        private object m_data;

        private void OnAnswer(Dlg_MessageBox.MessageBoxReturn ret, object data)
        {
            m_ret = ret;
            m_data = data;
        }

        // The box opens with no prefab, shows the caller's texts, and its own button handlers
        // answer the callback with the caller's data; a second queued box shows after the first.
        [Fact]
        public void OkAndCancelButtonsAnswerTheCallback()
        {
            Host.Shell shell = new Host.Shell(Host.Shell.FindRoot(), Path.Combine(Path.GetTempPath(), "game-messagebox-test"));
            shell.Run("frames 300");

            Dlg_MessageBox box = DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton;
            box.RemoveAllMessage();
            box.Show("content 1", "title 1", Dlg_MessageBox.MessageBoxType.YesNo, null, null, null, null, OnAnswer, 0f, Dlg_MessageBox.MessageBoxReturn.No, 7);
            box.ShowMessage("content 2", string.Empty, OnAnswer, "second");
            shell.Run("frames 10");
            Assert.True(box.Prepared);
            Assert.True(box.IsVisible());
            Assert.Equal("content 1", box.uiBehaviour.m_Label_Content.GetText());
            Assert.NotSame(box.uiBehaviour.m_Button_OK, box.uiBehaviour.m_Button_Cancel);

            box.uiBehaviour.m_Button_OK.gameObject.SendMessage("OnButtonClick");
            Assert.Equal(Dlg_MessageBox.MessageBoxReturn.Yes, m_ret);
            Assert.Equal(7, m_data);

            shell.Run("frames 10");
            Assert.True(box.IsVisible());
            Assert.Equal("content 2", box.uiBehaviour.m_Label_Content.GetText());
            box.uiBehaviour.m_Button_Cancel.gameObject.SendMessage("OnButtonClick");
            Assert.Equal(Dlg_MessageBox.MessageBoxReturn.Cancel, m_ret);
            Assert.Equal("second", m_data);
            Assert.False(box.IsVisible());
        }
    }
}
