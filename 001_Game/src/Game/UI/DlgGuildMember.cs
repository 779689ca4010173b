// The guild member list that Guild refreshes on member changes: one row per member.
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgGuildMember : DlgBase<DlgGuildMember, DlgGuildMemberBehaviour>
    {
        public override string fileName { get { return "DlgGuildMember.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        protected override void OnRefresh()
        {
            uiBehaviour.m_List_Member.Clear();
            foreach (var member in Guild.Instance.MemberList)
            {
                IXUIListItem item = uiBehaviour.m_List_Member.AddListItem();
                if (item != null)
                {
                    item.Data = member;
                }
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
