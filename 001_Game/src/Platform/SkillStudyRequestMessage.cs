/*
 * The novice-guide service under the name the other lineage's callers use
 * (ServiceLocator<SkillStudyRequestMessage>): it shows a guide by id and lets a dialog offer its
 * controls as guide targets, through Game.NoviceHelpManager.
 */
using Game;
using Game.UI.UICommon;

namespace Platform
{
    public class SkillStudyRequestMessage
    {
        private static NoviceHelpManager Help { get { return global::Game.Common.Singleton<NoviceHelpManager>.singleton; } }

        public void Send(int helpId) { Help.ShowHelp(helpId); }
        public void ClickSkillPoint(int helpId) { this.Send(helpId); }
        public void RegistUI(IXUIDlg dlg) { Help.OnDlgShow(dlg); }
    }
}
