/*
 * Drives the four-tab social window: guild, friend, ranking list and invitation. Each tab is a
 * separate dialog singleton, and m_eCurDlgType records which one is current. RegisterEvent hooks
 * each tab checkbox to a handler, and the handler calls ShowTab only when the box becomes checked.
 * ShowTab stores the tab and shows this window. ApplyTabVisibility makes exactly the current tab's
 * dialog visible and hides the other three, while hiding this window hides all four. Checkbox
 * lookups go through the behaviour and give null until the dialog is Prepared.
 */
using App.Tiles;

namespace Game.UI
{
    public class DlgFunctionSocial : DlgBase<DlgFunctionSocial, DlgFunctionSocialBehaviour>
    {
        /// <summary>
        /// The values are explicit, so Guild rather than Friend is 0.
        /// </summary>
        public enum enumDlgType
        {
            Guild = 0,
            Friend = 1,
            RankingList = 2,
            Invitation = 3
        }

        /// <summary>
        /// Starts on Friend, not on the zero value Guild, so the friend tab is current until
        /// another tab is chosen.
        /// </summary>
        private DlgFunctionSocial.enumDlgType m_eCurDlgType = DlgFunctionSocial.enumDlgType.Friend;

        public override string fileName
        {
            get
            {
                return "Common/DlgFunctionSocial";
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Only hiding is handled here: all four tab dialogs are hidden along with this window.
        /// Showing the current tab's dialog is left to ApplyTabVisibility.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            if (!visible)
            {
                DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgFriendList, DlgFriendListBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgInvitation, DlgInvitationBehaviour>.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// Each comparison is true for just one named value, so one dialog is shown and three are
        /// hidden. For example, with RankingList current, only DlgRankingList gets true.
        /// </summary>
        protected override void ApplyTabVisibility()
        {
            DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(this.m_eCurDlgType == DlgFunctionSocial.enumDlgType.Guild);
            DlgBase<DlgFriendList, DlgFriendListBehaviour>.singleton.SetVisible(this.m_eCurDlgType == DlgFunctionSocial.enumDlgType.Friend);
            DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.SetVisible(this.m_eCurDlgType == DlgFunctionSocial.enumDlgType.RankingList);
            DlgBase<DlgInvitation, DlgInvitationBehaviour>.singleton.SetVisible(this.m_eCurDlgType == DlgFunctionSocial.enumDlgType.Invitation);
        }

        /// <summary>
        /// Every lookup returns null before the dialog is Prepared, so calling this too early
        /// attaches no handlers at all.
        /// </summary>
        public override void RegisterEvent()
        {
            UICommon.IXUICheckBox checkbox_Guild = this.GetCheckBoxByType(DlgFunctionSocial.enumDlgType.Guild);
            if (checkbox_Guild != null)
            {
                checkbox_Guild.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(this.OnGuildClick));
            }
            UICommon.IXUICheckBox checkbox_Friend = this.GetCheckBoxByType(DlgFunctionSocial.enumDlgType.Friend);
            if (checkbox_Friend != null)
            {
                checkbox_Friend.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(this.OnFriendClick));
            }
            UICommon.IXUICheckBox checkbox_RankingList = this.GetCheckBoxByType(DlgFunctionSocial.enumDlgType.RankingList);
            if (checkbox_RankingList != null)
            {
                checkbox_RankingList.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(this.OnRankingListClick));
            }
            UICommon.IXUICheckBox checkbox_Invitation = this.GetCheckBoxByType(DlgFunctionSocial.enumDlgType.Invitation);
            if (checkbox_Invitation != null)
            {
                checkbox_Invitation.RegisterOnCheckEventHandler(new UICommon.CheckBoxOnCheckEventHandler(this.OnInvitationClick));
            }
        }

        /// <summary>
        /// The current tab's checkbox is checked first, then Refresh runs.
        /// </summary>
        protected override void RefreshTabs()
        {
            this.InitCheckboxState();
            this.Refresh();
        }

        /// <summary>
        /// Only sets the current box to checked. It never unchecks the others itself.
        /// </summary>
        private void InitCheckboxState()
        {
            UICommon.IXUICheckBox curCheckBox = this.GetCheckBoxByType(this.m_eCurDlgType);
            if (curCheckBox != null)
            {
                curCheckBox.bChecked = true;
            }
        }

        /// <summary>
        /// Only stores the tab. Nothing on screen changes until ShowTab, ShowCurrentTab or a
        /// refresh runs.
        /// </summary>
        public void SetTab(DlgFunctionSocial.enumDlgType type)
        {
            this.m_eCurDlgType = type;
        }

        public void ShowCurrentTab()
        {
            this.ShowTab(this.m_eCurDlgType);
        }

        /// <summary>
        /// Stores the tab and calls SetVisible(true) every time, even when the window is already
        /// visible on that same tab.
        /// </summary>
        public void ShowTab(DlgFunctionSocial.enumDlgType type)
        {
            this.m_eCurDlgType = type;
            this.SetVisible(true);
        }

        /// <summary>
        /// Returns null when the behaviour is not Prepared, or for an enum value outside the four
        /// named ones. Callers check for null before use.
        /// </summary>
        private UICommon.IXUICheckBox GetCheckBoxByType(DlgFunctionSocial.enumDlgType type)
        {
            if (!base.Prepared)
            {
                return null;
            }
            UICommon.IXUICheckBox result = null;
            DlgFunctionSocial.enumDlgType enumDlgType = type;
            if (enumDlgType != DlgFunctionSocial.enumDlgType.Friend)
            {
                if (enumDlgType != DlgFunctionSocial.enumDlgType.Guild)
                {
                    if (enumDlgType != DlgFunctionSocial.enumDlgType.RankingList)
                    {
                        if (enumDlgType == DlgFunctionSocial.enumDlgType.Invitation)
                        {
                            result = base.GetBehaviour().m_Checkbox_Invitation;
                        }
                    }
                    else
                    {
                        result = base.GetBehaviour().m_Checkbox_RankingList;
                    }
                }
                else
                {
                    result = base.GetBehaviour().m_Checkbox_Guild;
                }
            }
            else
            {
                result = base.GetBehaviour().m_Checkbox_Friend;
            }
            return result;
        }

        /// <summary>
        /// On check with a nonzero guild id, the guild tab opens. With a zero id, DlgGuildList is
        /// shown and DlgMain hidden, and m_eCurDlgType stays as it was. Unchecking does nothing,
        /// and the handler returns true in every case.
        /// </summary>
        private bool OnGuildClick(UICommon.IXUICheckBox script)
        {
            if (script.bChecked)
            {
                if (GuildBattleManager.GetInstance().GetGuildId() != 0u)
                {
                    this.ShowTab(DlgFunctionSocial.enumDlgType.Guild);
                }
                else
                {
                    DlgBase<DlgGuildList, DlgGuildListBehaviour>.singleton.SetVisible(true);
                    DlgBase<DlgMain, DlgMainBehaviour>.singleton.SetVisible(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Acts only when the box becomes checked, and returns true either way.
        /// </summary>
        private bool OnFriendClick(UICommon.IXUICheckBox script)
        {
            if (script.bChecked)
            {
                this.ShowTab(DlgFunctionSocial.enumDlgType.Friend);
            }
            return true;
        }

        private bool OnRankingListClick(UICommon.IXUICheckBox script)
        {
            if (script.bChecked)
            {
                this.ShowTab(DlgFunctionSocial.enumDlgType.RankingList);
            }
            return true;
        }

        private bool OnInvitationClick(UICommon.IXUICheckBox script)
        {
            if (script.bChecked)
            {
                this.ShowTab(DlgFunctionSocial.enumDlgType.Invitation);
            }
            return true;
        }
    }
}
