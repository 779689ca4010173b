/*
 * Hosts four tabbed child dialogs (search, reward, check and friendliness) and keeps exactly one
 * of them visible to match mDlgType. The tab checkboxes and ShowTab both store the chosen tab and
 * then show this dialog. OnShow ticks the checkbox of the stored tab, after which Refresh shows
 * the matching child and hides the rest. Hiding this dialog hides all four children, and each
 * refresh also updates the reward badge count from AwardManager.
 */
using UnityEngine;
using Game.UI.UICommon;

using App.Tiles;
using Localization;

namespace Game.UI
{
    public class DlgFriendMain : DlgBase<DlgFriendMain, DlgFriendMainBehaviour>
    {
        public enum enumDlgType
        {
            Search = 0,
            Reward = 1,
            Check = 2,
            FriendlyDegree = 3,
            PlayerStore = 4,
        };

        #region 标准接口实现
        public override string fileName
        {
            get { return StringTable.CachedString2484(); }
        }

        public override int layer
        {
            get { return 0; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            getBehaviour().m_Checkbox_Search.RegisterOnCheckEventHandler(_OnSearchButtonClicked);
            getBehaviour().m_Checkbox_Reward.RegisterOnCheckEventHandler(_OnRewardButtonClicked);
            getBehaviour().m_Checkbox_Check.RegisterOnCheckEventHandler(_OnCheckButtonClicked);
            getBehaviour().m_Checkbox_FriendlyDegree.RegisterOnCheckEventHandler(_OnFriendlyDegreeButtonClicked);
            getBehaviour().m_Button_Close.RegisterClickEventHandler(_OnCloseButtonClicked);
        }

        /// <summary>
        /// Children are hidden here only when this dialog hides; showing them is left to OnRefresh,
        /// which picks one child by mDlgType.
        /// </summary>
        public override void SetVisible(bool value)
        {
            base.SetVisible(value);

            if (!value)
            {
                DlgFriendSearch.singleton.SetVisible(false);
                DlgFriendReward.singleton.SetVisible(false);
                DlgFriendCheck.singleton.SetVisible(false);
                DlgFriendlyDegree.singleton.SetVisible(false);
            }
        }
        #endregion

        #region 对话框逻辑

        protected override void OnRefresh()
        {
            // The badge appears only for a positive count; a zero or negative count hides the
            // whole group.
            int awardNum = AwardManager.GetNoAwardDailyActivityNum();
            if (awardNum <= 0)
            {
                getBehaviour().m_Group_AwardNum_Reward.SetVisible(false);
            }
            else
            {
                getBehaviour().m_Group_AwardNum_Reward.SetVisible(true);
                getBehaviour().m_Label_AwardNum_Reward.SetText(awardNum.ToString());
            }

            // Each child is shown when its tab matches and hidden otherwise, so switching tabs
            // needs only a new mDlgType and a refresh.
            DlgFriendSearch.singleton.SetVisible(mDlgType == enumDlgType.Search);
            DlgFriendReward.singleton.SetVisible(mDlgType == enumDlgType.Reward);
            DlgFriendCheck.singleton.SetVisible(mDlgType == enumDlgType.Check);
            DlgFriendlyDegree.singleton.SetVisible(mDlgType == enumDlgType.FriendlyDegree);

            return;
        }

        /// <summary>
        /// The checkbox is ticked before Refresh so that the highlighted tab button matches the
        /// child about to be shown.
        /// </summary>
        protected override void OnShow()
        {
            _RefreshCheckBox();
            Refresh();
        }

        /// <summary>
        /// Only stores the tab; nothing changes on screen until ShowDpad, ShowTab or the next
        /// refresh.
        /// </summary>
        public void SetTab(enumDlgType type)
        {
            mDlgType = type;
        }

        public void SetMainTab(enumDlgType type)
        {
            SetTab(type);
        }

        /// <summary>
        /// Shows the dialog on the tab stored by SetTab, or on Reward if SetTab was never called.
        /// </summary>
        public void ShowDpad()
        {
            ShowTab(mDlgType);
        }

        public void ShowTab(enumDlgType type)
        {
            mDlgType = type;
            SetVisible(true);
        }

        #region 事件响应
        // 刷新弹出界面的CheckBox
        void _RefreshCheckBox()
        {
            IXUICheckBox checkbox = _GetCheckBox(mDlgType);
            if (checkbox != null) checkbox.bChecked = true;
        }
        /// <summary>
        /// Returns null while the dialog is not prepared, and for any value without a case, so
        /// _RefreshCheckBox then ticks nothing.
        /// </summary>
        private IXUICheckBox _GetCheckBox(enumDlgType type)
        {
            if (this .Prepared == false)
            {
                return null;
            }

            IXUICheckBox checkBox = null;

            switch (type)
            {
                case enumDlgType.Search:
                    {
                        checkBox = getBehaviour().m_Checkbox_Search;
                        break;
                    }
                case enumDlgType.Reward:
                    {
                        checkBox = getBehaviour().m_Checkbox_Reward;
                        break;
                    }
                case enumDlgType.Check:
                    {
                        checkBox = getBehaviour().m_Checkbox_Check;
                        break;
                    }
                case enumDlgType.FriendlyDegree:
                    {
                        checkBox = getBehaviour().m_Checkbox_FriendlyDegree;
                        break;
                    }
            }

            return checkBox;
        }

        /// <summary>
        /// Acts only when the box becomes ticked; unticking it is ignored and leaves the current
        /// tab unchanged.
        /// </summary>
        private bool _OnSearchButtonClicked(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Search);
            }
            return true;
        }

        private bool _OnRewardButtonClicked(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Reward);
            }
            return true;
        }

        private bool _OnCheckButtonClicked(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.Check);
            }
            return true;
        }

        private bool _OnFriendlyDegreeButtonClicked(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                ShowTab(enumDlgType.FriendlyDegree);
            }
            return true;
        }

        private bool _OnCloseButtonClicked(IXUIButton sender)
        {
            SetVisible(false);
            return true;
        }
        #endregion

        #region 内部变量及方法
        /// <summary>
        /// Starts on Reward, so ShowDpad or a first show without a prior SetTab opens the reward
        /// tab.
        /// </summary>
        enumDlgType mDlgType = enumDlgType.Reward; // 对话框当前的类型
        #endregion
        #endregion



    }
}
