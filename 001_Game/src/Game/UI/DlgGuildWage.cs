// The guild wage dialog that RoleGuild opens on the wage answer: the wage of the role's post at the guild's level
// (guildwage.csv's row), paid in the share of the activity points it needs, with the maxima and the completeness.
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgGuildWage : DlgBase<DlgGuildWage, DlgGuildWageBehaviour>
    {
        public override string fileName { get { return "DlgGuildWage.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        protected override void OnShow()
        {
            client.protocol.PtcG2CRes_GuildWageInfo info = RoleGuild.Instance.WageInfo;
            if (info == null)
            {
                return;
            }
            DataGuildwage wage = DataGuildwageManager.Instance.DataList.Find(d => d.GuildLevel == info.m_btGuildLevel && d.Post == info.m_btPost);
            DataGuildauthority post = DataGuildauthorityManager.Instance.GetDataByPostID(info.m_btPost);
            int money = wage != null ? wage.Money : 0, gold = wage != null ? wage.Gold : 0;
            float done = wage == null || wage.NeedActive <= 0 ? 0f : System.Math.Min(1f, (float)info.m_dwActivePoint / wage.NeedActive);
            uiBehaviour.m_Label_TitleValue.SetText(info.m_btGuildLevel.ToString());
            uiBehaviour.m_Label_InfoValue.SetText(info.m_dwActivePoint.ToString());
            uiBehaviour.m_Label_Official.SetText(post != null ? post.PostName : string.Empty);
            uiBehaviour.m_Label_MoneyMaxValue.SetText(money.ToString());
            uiBehaviour.m_Label_GoldMaxValue.SetText(gold.ToString());
            uiBehaviour.m_Label_MoneyValue.SetText(((int)(money * done)).ToString());
            uiBehaviour.m_Label_GoldValue.SetText(((int)(gold * done)).ToString());
            uiBehaviour.m_Label_Completeness.SetText((int)(done * 100) + "%");
            uiBehaviour.m_Completeness.value = done;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
