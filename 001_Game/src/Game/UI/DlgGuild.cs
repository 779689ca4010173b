/*
 * The guild dialog: the player's guild (RoleGuild.MyGuildInfo) with its name, chairman, level,
 * fund and notice, and the player's contribution. Submitting the notice input asks the server to
 * change the notice.
 */
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgGuild : DlgBase<DlgGuild, DlgGuildBehaviour>
    {
        public override string fileName { get { return "DlgGuild.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Input.RegisterInputOnSubmit(OnNoticeSubmit);
        }

        protected override void OnShow()
        {
            RoleGuild.Instance.SendReqForMyGuildInfo();
            Refresh();
        }

        protected override void OnRefresh()
        {
            RefreshInfo();
        }

        public void RefreshInfo()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            PtcG2CRes_GuildInfo info = RoleGuild.Instance.MyGuildInfo;
            if (null != info)
            {
                ClientGuildData data = info.m_oGuildInfo;
                uiBehaviour.m_Label_GuildName.SetText(ToText(data.m_strGuildName));
                uiBehaviour.m_Label_GPName.SetText(ToText(data.m_strChairmanName));
                uiBehaviour.m_Label_Level.SetText(data.m_btGuildLevel.ToString());
                uiBehaviour.m_Label_Money.SetText(data.m_dwGuildFund.ToString());
                uiBehaviour.m_Label_Notice.SetText(ToText(data.m_strGuildNotice));
            }
            PlayerGuildInfo player = RoleGuild.Instance.PlayerGuildInfo;
            if (null != player)
            {
                uiBehaviour.m_Label_Honor.SetText(player.m_dwContribution.ToString());
            }
        }

        private static string ToText(Octets octets)
        {
            string str = string.Empty;
            Define.GetStringFromOctets(octets, ref str);
            return str;
        }

        private bool OnNoticeSubmit(IXUIInput input)
        {
            RoleGuild.Instance.SendReqForModifyNotice(input.GetText());
            return true;
        }
    }
}
