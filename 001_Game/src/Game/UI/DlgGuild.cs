/*
 * The guild dialog of a player without a guild: the recommended guilds (RoleGuild's list, search
 * result or page) with the applied ones marked; clicking a guild applies to it, the message button
 * opens the create box, and submitting a guild id in the input searches for it.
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
            uiBehaviour.m_Input.RegisterInputOnSubmit(OnSearchSubmit);
            uiBehaviour.m_List.RegisterListOnSelectEventHandler(OnGuildClick);
            uiBehaviour.m_ImageButton_Message.RegisterClickEventHandler(OnCreateClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            RefreshList();
            RefreshInfo();
        }

        public void RefreshList()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            PlayerGuildInfo player = RoleGuild.Instance.PlayerGuildInfo;
            uiBehaviour.m_List.Clear();
            foreach (ClientGuildInfo guild in RoleGuild.Instance.GetRecommendGuildList())
            {
                IXUIListItem item = uiBehaviour.m_List.AddListItem();
                item.Data = guild;
                item.UId = guild.m_dwGuildID;
                bool applied = player != null && player.m_oVecGuildApply.Contains(guild.m_dwGuildID);
                item.SetText(0u, guild.m_dwGuildID.ToString());
                item.SetText(1u, ToText(guild.m_strGuildName));
                item.SetText(2u, ToText(guild.m_strChairmanName));
                item.SetText(3u, guild.m_btGuildLevel.ToString());
                item.SetText(4u, guild.m_wMemberNum.ToString());
                item.SetText(5u, applied ? "*" : "");
            }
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

        private bool OnSearchSubmit(IXUIInput input)
        {
            uint id;
            if (uint.TryParse(input.GetText(), out id))
            {
                RoleGuild.Instance.SendReqForGuildSearch(id);
            }
            return true;
        }

        private bool OnGuildClick(IXUIListItem item)
        {
            ClientGuildInfo guild = item.Data as ClientGuildInfo;
            if (guild != null)
            {
                RoleGuild.Instance.SendReqForEnterGuild(guild.m_dwGuildID);
            }
            return true;
        }

        private bool OnCreateClick(IXUIButton button)
        {
            DlgGuildMessageBox.singleton.SetVisible(true);
            return true;
        }
    }
}
