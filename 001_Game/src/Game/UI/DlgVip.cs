/*
 * The VIP dialog: the player's VIP level and four pages (activity, blue diamond, reward, buy),
 * one check box each, each page a dialog of its own. The callers open it on a page by DlgVipShowType.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgVip : DlgBase<DlgVip, DlgVipBehaviour>
    {
        // The pages in check box order, with the names the callers use.
        public enum DlgVipShowType
        {
            Activity = 0,
            BlueDiamond = 1,
            Reward = 2,
            Buy = 3,
            A = Activity,
            Up = Reward,
            BINDINGGOLD = Buy,
            EVT_VIPBuyType = Buy,
        }

        private DlgVipShowType m_eShowType = DlgVipShowType.Activity;

        public override string fileName { get { return "DlgVip.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnCancelClick);
            foreach (IXUICheckBox checkBox in Pages())
            {
                checkBox.RegisterOnCheckEventHandler(OnPageCheck);
            }
        }

        private IXUICheckBox[] Pages()
        {
            return new IXUICheckBox[] { uiBehaviour.m_Checkbox_VIP_Activity, uiBehaviour.m_Checkbox_VIP_Blue_Diamond,
                uiBehaviour.m_Checkbox_VIP_Reward, uiBehaviour.m_Checkbox_VIP_Buy };
        }

        protected override void OnShow()
        {
            global::B.VipService.Instance().RequestInfo();
            Refresh();
        }

        protected override void OnRefresh()
        {
            IXUICheckBox[] pages = Pages();
            for (int i = 0; i < pages.Length; ++i)
            {
                pages[i].bChecked = i == (int)m_eShowType;
            }
            // Each page is a dialog of its own (the blue-diamond page has a panel but no dialog): the checked one shows.
            DlgVipActivity.singleton.SetVisible(m_eShowType == DlgVipShowType.Activity);
            DlgVipReward.singleton.SetVisible(m_eShowType == DlgVipShowType.Reward);
            DlgVipBuy.singleton.SetVisible(m_eShowType == DlgVipShowType.Buy);
            UpdateVipInfo();
        }

        public void UpdateVipInfo()
        {
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_MyVip.SetText(PlayerRole.Instance.VipLv.ToString());
            }
        }

        public void SetShowType(DlgVipShowType eType)
        {
            m_eShowType = eType;
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        public void Show(DlgVipShowType eType)
        {
            SetShowType(eType);
        }

        public void ShowVipFromInformationCenter()
        {
            SetShowType(DlgVipShowType.Activity);
        }

        private bool OnPageCheck(IXUICheckBox checkBox)
        {
            if (checkBox.bChecked && m_eShowType != (DlgVipShowType)System.Array.IndexOf(Pages(), checkBox))
            {
                m_eShowType = (DlgVipShowType)System.Array.IndexOf(Pages(), checkBox);
                Refresh();
            }
            return true;
        }

        private bool OnCancelClick(IXUIButton button)
        {
            SetVisible(false);
            DlgVipActivity.singleton.SetVisible(false);
            DlgVipReward.singleton.SetVisible(false);
            DlgVipBuy.singleton.SetVisible(false);
            return true;
        }
    }
}
