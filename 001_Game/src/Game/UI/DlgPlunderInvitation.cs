/*
 * A dialog tied to its UI file and behaviour whose setup, reset and event registration do nothing.
 */
using Game.Logic;
using Game.Data;
using Games.Data;
using Games.GlobeDefine;
using Game.UI.UICommon;

namespace Game.UI{
    public class DlgPlunderInvitation : DlgBase<DlgPlunderInvitation, DlgPlunderInvitationBehaviour>
    {
        #region 界面初始化
        public override string fileName { get { return "DlgPlunderInvitation.UI"; } }
        public override void Init() { }
        public override void Reset() { }

        public override void RegisterEvent() { }


        #endregion
    }
}
