/*
 * Drives the persistent task-route panel. It shows the player's active task name and target, lets
 * the player expand or minimise the panel, and on click opens the task list or sets the active
 * task. RefreshLayout rebuilds the view: it fills the labels from task and team data, keeps the
 * expanded group and the spread button mutually exclusive, and hides the whole panel for a band of
 * stage values stored by SetRouteStage. Expanding and minimising share m_bSpread with the timer
 * callback OnEndAni, which shows the spread button again once the minimise clip's length has
 * passed.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using Core;
using Platform;
using Catalog;
using App.Tiles;
using App.Configuration;
using Localization;

namespace Game.UI
{
    public class DlgTaskRoute : DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>
    {
        /// <summary>
        /// True at start and after a collapse, false after an expand; OnEndAni reads it to decide
        /// whether the spread button should reappear.
        /// </summary>
        private bool m_bSpread = true;

        private const uint MAX_ANI_WAIT_TIME = 999U;

        /// <summary>
        /// Only SetRouteStage sets this value, and RefreshLayout reads it; values 1001 through 1004
        /// hide the panel.
        /// </summary>
        private int m_iNewTaskGuildType;

        public override bool Persist
        {
            get { return true; }
        }

        public override string fileName
        {
            get { return StringTable.TaskRouteFileName(); }
        }

        public void SetRouteStage(int iNewTaskGuildType)
        {
            this.m_iNewTaskGuildType = iNewTaskGuildType;
            // Passing the current visibility back keeps the panel shown or hidden as it was, and
            // only re-applies that state after the new stage value is stored.
            this.SetVisible(this.IsVisible());
        }

        //UI更新
        protected override void RefreshLayout()
        {
            // While the panel is hidden it is reset to its minimised look with the spread button
            // showing, which SetSpreadStatus then turns into a hidden group.
            if (!IsVisible())
            {
                this.uiBehaviour.m_ImageButton_Spread.SetVisible(true);
            }

            this.RefreshLabels();
            this.SetSpreadStatus();

            // The bounds are strict: 1004 hides the panel, while 1000 and 1005 show it.
            if ((1000 < this.m_iNewTaskGuildType) && (this.m_iNewTaskGuildType < 1005))
            {
                this.uiBehaviour.SetVisible(false);
            }
            else
            {
                this.uiBehaviour.SetVisible(true);
            }
        }

        //刷新当前任务名称
        protected override void RefreshLabels()
        {
            // When the character has no active task, the labels keep their previous text.
            RedDotNode activeTask = TaskDataProvider.GetInstance().FindTask(PlayerContext.Instance().GetCharId());
            if (null == activeTask)
            {
                return;
            }

            this.uiBehaviour.m_Label_Name.SetText(string.Format(StringTable.ResourceString57(), string.Format(TextLocalizer.GetInstance().GetText(StringTable.TaskTypeNameKey()), activeTask.GetTaskConfig().GetTaskType()), activeTask.GetTaskInfo().GetTaskName()));
            this.uiBehaviour.m_Label_Name2.SetText(activeTask.GetTaskInfo().GetTaskTarget());
            // Team data can override the target line. A leader record with i8Level 1 uses the map
            // of the target location, and a plain team member uses the map from the task
            // configuration.
            global::f.TaskProgress teamleader = App.Tiles.ItemManager.Instance().SearchTeamLeaderMemberInfo(PlayerContext.Instance().GetCharId());
            if (null != teamleader)
            {
                // For a leader record with any other i8Level, the task target text set above stays
                // in place.
                if (teamleader.i8Level == 1)
                {
                    global::D.NpcEntry item = global::D.NpcDatabase.GetInstance().FindOtherMapItem((int)activeTask.GetTargetLocation().GetMapId());
                    if (item != null)
                    {
                        this.uiBehaviour.m_Label_Name2.SetText(string.Format(TextLocalizer.GetInstance().GetText(StringTable.MapAddressKey()), item.Name()));
                    }
                }
            }
            else if (App.Tiles.ItemManager.Instance().IsMemberOfTeam(PlayerContext.Instance().GetCharId()))
            {
                global::D.NpcEntry item = global::D.NpcDatabase.GetInstance().FindOtherMapItem((int)activeTask.GetTaskConfig().GetMapId());
                // Only the team-member branch falls back to ResourceString8 when the map has no
                // entry; the leader branch keeps the target text instead.
                if (item != null)
                {
                    this.uiBehaviour.m_Label_Name2.SetText(string.Format(TextLocalizer.GetInstance().GetText(StringTable.MapAddressKey()), item.Name()));
                }
                else
                    this.uiBehaviour.m_Label_Name2.SetText(StringTable.ResourceString8());
            }
        }

        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_TaskList.RegisterClickEventHandler(ShowTaskListHandler);
            // The spread button expands the panel through CollapsePanel, and ImageButton_Min
            // minimises it through MinUIHandler.
            this.uiBehaviour.m_ImageButton_Spread.RegisterClickEventHandler(CollapsePanel);
            this.uiBehaviour.m_ImageButton_Min.RegisterClickEventHandler(MinUIHandler);
            this.uiBehaviour.m_Button_Task.RegisterClickEventHandler(ShowSelectedTaskHandler);
        }

        private bool ShowTaskListHandler(IXUIButton btn)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Task);
            return true;
        }

        public bool CollapsePanel(IXUIButton btn)
        {
            // Hiding the button before SetSpreadStatus runs is what makes the group visible.
            this.uiBehaviour.m_ImageButton_Spread.SetVisible(false);
            // Clearing m_bSpread stops a pending OnEndAni of an earlier collapse, whether its
            // animation is still running or has already stopped, from showing the spread button
            // over the expanding panel.
            m_bSpread = false;

            // Without an animation component, the group still appears, only without the spread-out
            // animation.
            if (this.uiBehaviour.m_Group_Spread.gameObject.animation != null)
            {
                this.uiBehaviour.m_Group_Spread.gameObject.animation.Play(StringTable.SpreadOutAnimationName(), UnityEngine.AnimationPlayMode.Stop);
            }
            this.SetSpreadStatus();

            return true;
        }

        // The expanded group and the spread button exclude each other.
        private void SetSpreadStatus()
        {
            this.uiBehaviour.m_Group_Spread.SetVisible(!this.uiBehaviour.m_ImageButton_Spread.IsVisible());
        }

        private bool ShowSelectedTaskHandler(IXUIButton btn)
        {
            App.Tiles.ItemManager.Instance().SetActiveTask(PlayerContext.Instance().GetCharId());
            return true;
        }

        private bool MinUIHandler(IXUIButton btn)
        {
            m_bSpread = true;
            // Without an animation component nothing else happens: no animation plays, OnEndAni is
            // not scheduled and the spread button stays hidden.
            if (this.uiBehaviour.m_Group_Spread.gameObject.animation != null)
            {
                this.uiBehaviour.m_Group_Spread.gameObject.animation.Play(StringTable.SpreadInAnimationName(), UnityEngine.AnimationPlayMode.Stop);

                AnimationState animationState = this.uiBehaviour.m_Group_Spread.gameObject.animation[StringTable.SpreadInAnimationName()];
                if (animationState != null)
                {
                    // The timer delay is the clip length, so OnEndAni runs once, when the
                    // spread-in animation would have finished.
                    ServiceLocator<UIFactory>.Get().AddOnceTimer(0U, animationState.clip.length, OnEndAni);
                }
                else
                {
                    // When the clip state cannot be found, the button is shown at once.
                    this.OnEndAni(0U);
                }
            }
            return true;
        }

        private bool OnEndAni(uint seq)
        {
            // A timer can still fire after the panel is no longer prepared; while Prepared is
            // false the widgets are left alone.
            if (!Prepared)
            {
                return true;
            }
            if (m_bSpread)
            {
                this.uiBehaviour.m_ImageButton_Spread.SetVisible(true);
            }
            return true;
        }
    }
}
