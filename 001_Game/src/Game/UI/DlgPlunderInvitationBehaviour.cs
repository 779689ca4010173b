/*
 * A panel behaviour with no bound widgets; Init runs only the base setup.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPlunderInvitationBehaviour : XUIPanel 
    {
        public void HandleNullException()
        {
        }

        public override void Init()
        {
            base.Init();
        }
    }
}
