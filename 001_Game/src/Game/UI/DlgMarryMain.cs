/*
 * Runs the marriage window as a tab bar over five sub-dialogs: propose, marry, wedding, award and
 * divorce. Each sub-dialog is a separate DlgBase singleton that is shown or hidden. The selected
 * tab is held in m_DlgType. Checkbox handlers and outside callers change it through SwitchTab.
 * UpdateView then checks that choice against MarriageManager state, sets the checkboxes and shows
 * only the matching sub-dialog. Closing the window hides every sub-dialog, but m_DlgType is kept
 * for the next opening.
 */
using Game.UI.UICommon;
using a;

namespace Game.UI
{

    public class DlgMarryMain : DlgBase<DlgMarryMain, DlgMarryMainBehaviour>
    {
        /// <summary>
        /// UpdateView and SetVisible each list all five values, so a new value needs its own
        /// checkbox line and sub-dialog line in both.
        /// </summary>
        public enum enumDlgType
        {
            Propose = 0,    // 求婚
            Marry = 1,      // 结婚
            Enter = 2,      // 婚宴
            Award = 3,      // 奖励
            Divorce = 4,    // 离婚
        }
        
        /// <summary>
        /// 资源名
        /// </summary>
        public override string fileName
        {
            get { return DlgMarryDefine.DlgMarryMain;}
        }

        /// <summary>
        /// ui深度
        /// </summary>
        public override int layer
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 初始化资源
        /// </summary>
        public override void Init()
        {
            // Loads the manager's marriage data and award data. UpdateView queries IsMarried and
            // CanGetMarryAwardNow on the manager at every refresh.
            MarriageManager.GetInstance().InitData();
            MarriageManager.GetInstance().InitAwardData();
        }

        /// <summary>
        /// 重置资源
        /// </summary>
        public override void Reset()
        {

        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        protected override void OnShow()
        {
            Refresh();
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Checkbox_Propose.RegisterOnCheckEventHandler(OnButtonPropose);
            GetBehaviour().m_Checkbox_Marry.RegisterOnCheckEventHandler(OnButtonMarry);
            GetBehaviour().m_Checkbox_Enter.RegisterOnCheckEventHandler(OnButtonEnter);
            GetBehaviour().m_Checkbox_Award.RegisterOnCheckEventHandler(OnButtonAward);
            GetBehaviour().m_Checkbox_Divorce.RegisterOnCheckEventHandler(OnButtonDivorce);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnButtonClose);
        }

        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);

            // The sub-dialogs are separate singletons with their own visibility, so each one is
            // hidden here explicitly. Showing them is left to UpdateView.
            if (false == bVisible)
            {
                DlgBase<DlgMarryPropose, DlgMarryProposeBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgMarry, DlgMarryBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgMarryEnter, DlgMarryEnterBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgMarryAward, DlgMarryAwardBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgMarryDivorce, DlgMarryDivorceBehaviour>.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// 界面刷新
        /// </summary>
        protected override void UpdateView()
        {

            // The award and divorce tabs only apply when married. For example, if m_DlgType is
            // still Divorce while IsMarried returns false, the refresh falls back to Propose.
            if (!MarriageManager.GetInstance().IsMarried())
            {
                if (m_DlgType == enumDlgType.Award || m_DlgType == enumDlgType.Divorce)
                {
                    m_DlgType = enumDlgType.Propose;
                }
            }
            // The award tab is hidden when the award cannot be claimed now, so its selection is
            // reset to the propose tab as well.
            if (m_DlgType == enumDlgType.Award && !MarriageManager.GetInstance().CanGetMarryAwardNow())
            {
                m_DlgType = enumDlgType.Propose;
            }
            // The checkboxes are hidden under the same conditions that redirected m_DlgType above,
            // so a hidden tab is never the selected one.
            GetBehaviour().m_Checkbox_Award.SetVisible(MarriageManager.GetInstance().CanGetMarryAwardNow());
            GetBehaviour().m_Checkbox_Divorce.SetVisible(MarriageManager.GetInstance().IsMarried());

            // Each comparison is true for only one of the five values. So exactly one checkbox is
            // checked here, and exactly one sub-dialog is shown below.
            GetBehaviour().m_Checkbox_Propose.bChecked =   m_DlgType == enumDlgType.Propose;
            GetBehaviour().m_Checkbox_Marry.bChecked =   m_DlgType == enumDlgType.Marry;
            GetBehaviour().m_Checkbox_Enter.bChecked =  m_DlgType == enumDlgType.Enter;
            GetBehaviour().m_Checkbox_Award.bChecked =  m_DlgType == enumDlgType.Award;
            GetBehaviour().m_Checkbox_Divorce.bChecked = m_DlgType == enumDlgType.Divorce;

            DlgBase<DlgMarryPropose, DlgMarryProposeBehaviour>.singleton.SetVisible(m_DlgType == enumDlgType.Propose);
            DlgBase<DlgMarry, DlgMarryBehaviour>.singleton.SetVisible(m_DlgType == enumDlgType.Marry);
            DlgBase<DlgMarryEnter, DlgMarryEnterBehaviour>.singleton.SetVisible(m_DlgType == enumDlgType.Enter);
            DlgBase<DlgMarryAward, DlgMarryAwardBehaviour>.singleton.SetVisible(m_DlgType == enumDlgType.Award);
            DlgBase<DlgMarryDivorce, DlgMarryDivorceBehaviour>.singleton.SetVisible(m_DlgType == enumDlgType.Divorce);

        }

        /// <summary>
        /// Only the box that becomes checked switches the tab. Events for a box being unchecked are
        /// ignored.
        /// </summary>
        bool OnButtonPropose(IXUICheckBox check)
        {
            if (check.bChecked)
            {
                SwitchTab(enumDlgType.Propose);
            }
            return true;
        }

        bool OnButtonMarry(IXUICheckBox check)
        {
            if (check.bChecked)
            {
                SwitchTab(enumDlgType.Marry);
            }
            return true;
        }

        bool OnButtonEnter(IXUICheckBox check)
        {
            if (check.bChecked)
            {
                SwitchTab(enumDlgType.Enter);
            }
            return true;
        }

        bool OnButtonAward(IXUICheckBox check)
        {
            if (check.bChecked)
            {
                SwitchTab(enumDlgType.Award);
            }
            return true;
        }

        bool OnButtonDivorce(IXUICheckBox check)
        {
            if (check.bChecked)
            {
                SwitchTab(enumDlgType.Divorce);
            }
            return true;
        }

        bool OnButtonClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
        /// <summary>
        /// Neither SetVisible(false) nor Reset clears this field, so it survives a close and
        /// reopen.
        /// </summary>
        enumDlgType m_DlgType = enumDlgType.Propose;

        /// <summary>
        /// Opens the window on a given tab. When the window is hidden it is shown, and its OnShow
        /// calls Refresh. When it is already visible, Refresh runs directly. UpdateView can still
        /// replace the requested tab, for example turning Award into Propose while
        /// CanGetMarryAwardNow is false.
        /// </summary>
        public void SwitchTab(enumDlgType type)
        {
            m_DlgType = type;

            if (!IsVisible())
            {
                SetVisible(true);
            }
            else
            {
                Refresh();
            }
        }
    }
}
