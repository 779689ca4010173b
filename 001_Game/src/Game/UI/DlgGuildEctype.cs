// The guild dungeon dialog that DlgGuildMain opens: showing it asks the server for the guild dungeon info;
// its close button hides it.
using client.protocol;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildEctype : DlgBase<DlgGuildEctype, DlgGuildEctypeBehaviour>
    {
        public override string fileName { get { return "DlgGuildEctype.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        protected override void OnShow()
        {
            base.OnShow();
            Client.Instance.Network.Send(new PtcC2GReq_GuildEctypeInfo());
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
