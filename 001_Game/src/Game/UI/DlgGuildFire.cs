// The guild fire dialog that RoleGuild opens on the guild activity answer and refreshes after a sign-in: the fire's
// level and experience against its level's need (guildbonfire.csv), the guild's sign-ins; its button signs in at the fire.
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgGuildFire : DlgBase<DlgGuildFire, DlgGuildFireBehaviour>
    {
        public override string fileName { get { return "DlgGuildFire.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_Button_GuildFire.RegisterClickEventHandler(OnFireClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            if (RoleGuild.Instance.mActivityList == null)
            {
                return;
            }
            client.protocol.GuildBonfire fire = RoleGuild.Instance.mActivityList.m_oBonfire;
            DataGuildfire level = DataGuildfireManager.Instance.DataList.Find(d => d.Level == fire.m_btlvl);
            int need = level != null ? level.NeedExp : 0;
            uiBehaviour.m_Label_Fire.SetText(fire.m_btlvl.ToString());
            uiBehaviour.m_Label_Info1.SetText(fire.m_dwExp + "/" + need);
            uiBehaviour.m_Label_Info2.SetText(RoleGuild.Instance.MyGuildInfo != null ? RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_wFireNum.ToString() : "0");
            uiBehaviour.m_Group_Fire.value = need > 0 ? System.Math.Min(1f, (float)fire.m_dwExp / need) : 0f;
        }

        private bool OnFireClick(IXUIButton button)
        {
            RoleGuild.Instance.SendReqForBonFire();
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
