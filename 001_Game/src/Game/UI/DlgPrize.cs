/*
 * The prize dialog: pages for the login, level, online and recharge awards and the training (exp)
 * award, kept by Reward. Each page's count label shows how many awards wait; an award id is marked
 * taken in the list when Reward reports it. When no online award is left the dialog turns to
 * the recharge page (ChangeToRich).
 */
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPrize : DlgBase<DlgPrize, DlgPrizeBehaviour>
    {
        public enum eDlgType
        {
            Award = 0,
            eDefaultTownActue = Award,
            NewbiePrize = 1,
            Login = 2,
            Level = 3,
            Online = 4,
            Recharge = 5,
        }

        private eDlgType m_eType = eDlgType.Award;
        private eDlgType m_ePage = eDlgType.Login;

        public override string fileName { get { return "DlgPrize.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
            m_eType = eDlgType.Award;
            m_ePage = eDlgType.Login;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_List_Page.RegisterListOnSelectEventHandler(OnPageSelect);
        }

        public void setType(eDlgType type)
        {
            m_eType = type;
        }

        public void SetPrizeType(eDlgType type)
        {
            setType(type);
        }

        public void ShowDlg(eDlgType type)
        {
            setType(type);
            SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            RefreshLoginAwardNum();
            RefreshLevelAwardNum();
            RefreshOnlineAwardNum();
            RefreshRechargeAwardNum();
            RefreshExpAwardNum();
        }

        private bool OnPageSelect(IXUIListItem item)
        {
            m_ePage = (eDlgType)item.Id;
            uiBehaviour.m_List_Award.Clear();
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

        private void InitPage(eDlgType page)
        {
            if (Prepared && IsVisible() && m_ePage == page)
            {
                uiBehaviour.m_List_Award.Clear();
            }
        }

        // Marks the award with this id as taken on the page on show.
        private void RefreshAward(eDlgType page, int id)
        {
            if (!(Prepared && IsVisible()) || m_ePage != page)
            {
                return;
            }
            IXUIListItem item = uiBehaviour.m_List_Award.GetItemById((uint)id);
            if (null != item)
            {
                item.SetEnable(false);
            }
        }

        private void SetNum(IXUILabel label, int num)
        {
            if (Prepared && IsVisible())
            {
                label.SetText(num.ToString());
            }
        }

        public void InitLoginAward() { InitPage(eDlgType.Login); }
        public void InitLevelAward() { InitPage(eDlgType.Level); }
        public void InitOnlineAward() { InitPage(eDlgType.Online); }
        public void InitRechargeAward() { InitPage(eDlgType.Recharge); }
        public void RefreshLoginAward(int id) { RefreshAward(eDlgType.Login, id); }
        public void RefreshLevelAward(int id) { RefreshAward(eDlgType.Level, id); }
        public void RefreshRechargeAward(int id) { RefreshAward(eDlgType.Recharge, id); }

        public void ChangeToRich()
        {
            m_ePage = eDlgType.Recharge;
            InitPage(eDlgType.Recharge);
        }

        public void RefreshLoginAwardNum() { SetNum(uiBehaviour.m_Label_LoginNum, Reward.Instance.LoginAwardNum); }
        public void RefreshLevelAwardNum() { SetNum(uiBehaviour.m_Label_LevelNum, Reward.Instance.LevelAwardNum); }
        public void RefreshOnlineAwardNum() { SetNum(uiBehaviour.m_Label_OnlineNum, Reward.Instance.OnlineAwardNum); }
        public void RefreshRechargeAwardNum() { SetNum(uiBehaviour.m_Label_RechargeNum, Reward.Instance.RechargeAwardNum); }
        public void RefreshExpAwardNum() { SetNum(uiBehaviour.m_Label_ExpNum, Reward.Instance.ExpAwardNum); }

        public void RefreshTrainInfo()
        {
            RefreshExpAwardNum();
        }
    }
}
