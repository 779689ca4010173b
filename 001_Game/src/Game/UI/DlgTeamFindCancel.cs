/*
 * Drives the team-search dialog, using the widgets bound by its behaviour class and reading state
 * from the TeamService singleton. RefreshContent rebuilds the list and sets the cancel button and
 * countdown label from the search state. Update refreshes the countdown every 0.2 seconds, and
 * RegisterEvent wires the close and cancel buttons.
 */
using Codes;
using Gameplay;
using Game.UI.UICommon;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public partial class DlgTeamFindCancel : DlgBase<DlgTeamFindCancel, DlgTeamFindCancelBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.DlgTeamFindCancelFileName();
            }
        }

        protected override void OnInitialize()
        {
            this._OnInitialize();
        }

        protected override void RefreshContent()
        {
            this.m_pkBehaviour.m_List.Clear();
            // Adds one blank list item per find count. A count of zero leaves the list empty after
            // Clear.
            for (int i = 0; i < TeamService.GetInstance().GetFindCount(); i++)
            {
                this.m_pkBehaviour.m_List.AddListItem();
            }
            this.m_pkBehaviour.m_Button_Cancel.SetEnable(TeamService.GetInstance().GetTeamFindStatus() == TeamFindState.Finding || TeamService.GetInstance().GetTeamFindStatus() == TeamFindState.Matching);
            this.m_pkBehaviour.m_Label_Time.SetVisible(TeamService.GetInstance().GetTeamFindStatus() == TeamFindState.Finding);
        }

        float timer = 0;
        const float TimerTick = 0.2f;

        public override void Update()
        {
            if (Time.time - timer > TimerTick)
            {
                // Counts down from 5 seconds after the search start. For example, a start of 10.0
                // and a current time of 12.3 give 5 - 2.3 = 2.7, which truncates to 2. After 5
                // seconds the value turns negative and is clamped to 0.
                int i = (int)(5.0f - (Time.time - TeamService.GetInstance().GetStartTime()));
                if (i < 0)
                {
                    i = 0;
                }
                m_pkBehaviour.m_Label_Time.SetText(i.ToString());
                timer = Time.time;
            }
        }

        public override void RegisterEvent()
        {
            this.m_pkBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this._OnCloseButtonClick));
            this.m_pkBehaviour.m_Button_Cancel.RegisterClickEventHandler(new ButtonClickEventHandler(this._OnButtonCancelOnButtonClick));
        }

        private bool _OnCloseButtonClick(IXUIButton btn)
        {
            // Only hides the dialog and does not cancel the search.
            base.SetVisible(false);
            return true;
        }

        private bool _OnButtonCancelOnButtonClick(IXUIButton btn)
        {
            TeamService.GetInstance().CancelTeamFind();
            return true;
        }
    }
}
