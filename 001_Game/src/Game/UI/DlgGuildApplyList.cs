/*
 * The guild's list of applicants (RoleGuild.m_GuildAppList), one page at a time: name, level and
 * fight power per row. Agree or Refuse answers the selected applicant; the page buttons ask the
 * server for the next or previous page.
 */
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgGuildApplyList : DlgBase<DlgGuildApplyList, DlgGuildApplyListBehaviour>
    {
        public override string fileName { get { return "DlgGuildApplyList.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_ImageButton_Agree.RegisterClickEventHandler(OnAgreeClick);
            uiBehaviour.m_ImageButton_Refuse.RegisterClickEventHandler(OnRefuseClick);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
        }

        protected override void OnShow()
        {
            RoleGuild.Instance.SendReqForGuildApplyRecord();
            Refresh();
        }

        protected override void OnRefresh()
        {
            RoleGuild guild = RoleGuild.Instance;
            IXUIList list = uiBehaviour.m_List;
            list.Clear();
            foreach (GuildApplyInfo info in guild.m_GuildAppList.m_oVecApplyList)
            {
                IXUIListItem item = list.AddListItem();
                if (null == item)
                {
                    continue;
                }
                string strName = string.Empty;
                Define.GetStringFromOctets(info.m_strName, ref strName);
                item.SetText("Label_Name", strName);
                item.SetText("Label_Level", info.m_wLevel.ToString());
                item.SetText("Label_Fighting", info.m_dwFightPower.ToString());
                item.Data = info;
            }
            uiBehaviour.m_Label_Page.SetText(string.Format("{0} / {1}", guild.m_iGuildApplyPageIdx + 1, guild.m_iGuildApplyPageNumber));
        }

        private GuildApplyInfo SelectedApplicant()
        {
            IXUIListItem item = uiBehaviour.m_List.GetSelectedItem();
            return null == item ? null : item.Data as GuildApplyInfo;
        }

        private bool OnAgreeClick(IXUIButton button)
        {
            GuildApplyInfo info = SelectedApplicant();
            if (null != info)
            {
                RoleGuild.Instance.SendApplyPass(info.m_dwID);
            }
            return true;
        }

        private bool OnRefuseClick(IXUIButton button)
        {
            GuildApplyInfo info = SelectedApplicant();
            if (null != info)
            {
                RoleGuild.Instance.SendApplyRefuse(info.m_dwID);
            }
            return true;
        }

        private bool OnLeftClick(IXUIButton button)
        {
            if (RoleGuild.Instance.m_iGuildApplyPageIdx > 0)
            {
                --RoleGuild.Instance.m_iGuildApplyPageIdx;
                RoleGuild.Instance.SendReqForGuildApplyRecord();
            }
            return true;
        }

        private bool OnRightClick(IXUIButton button)
        {
            if (RoleGuild.Instance.m_iGuildApplyPageIdx < RoleGuild.Instance.m_iGuildApplyPageNumber - 1)
            {
                ++RoleGuild.Instance.m_iGuildApplyPageIdx;
                RoleGuild.Instance.SendReqForGuildApplyRecord();
            }
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
