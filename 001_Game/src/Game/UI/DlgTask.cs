/*
 * Drives the quest window. OnRefresh reads the selected tab, fetches that tab's tasks from the
 * task manager and sorts them with CompareTasks. It then builds one list row per task with its
 * demand, goal progress, reward text and up to three reward item icons. Each row's cancel and go
 * buttons are wired during that build and map the clicked row's index back into taskList, so the
 * list kept by the last refresh must match the rows on screen. Every method reaches the list, tab
 * bar and close button through ShowDpad, which DlgTaskBehaviour fills in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using D;
using App.Configuration;
using App.Tiles;
using Flags;
using Core;
using Catalog;
using Platform;
using Gameplay;
using Localization;
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgTask : DlgBase<DlgTask, DlgTaskBehaviour>
    {
        private const int MaxAwardItems = 3;
        /// <summary>
        /// OnRefresh reads only the first entry, which picks the group to fetch.
        /// </summary>
        private static TaskGroup[] TaskGroups = new TaskGroup[] { TaskGroup.Main, TaskGroup.Branch, TaskGroup.Daily, TaskGroup.Guild, TaskGroup.Loop, TaskGroup.Event };
        /// <summary>
        /// Indexed by the tab bar's selected index, so tab 0 shows accepted tasks and tab 1
        /// acceptable ones; the tab bar must not have more entries than this array.
        /// </summary>
        private static App.Tiles.ItemManager.TaskListType[] ListTypes = new App.Tiles.ItemManager.TaskListType[] { App.Tiles.ItemManager.TaskListType.Accepted, App.Tiles.ItemManager.TaskListType.Acceptable };
        /// <summary>
        /// Holds the sorted tasks from the last OnRefresh; the row click handlers index into it by
        /// row position.
        /// </summary>
        private List<RedDotNode> taskList;

        // Set by RoleTask: true when opened by the one-key task button.
        public bool bAutoRun;

        public override string fileName
        {
            get
            {
                return StringTable.CachedString3217();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Always reopens on the first tab, the accepted list, before building the rows.
        /// </summary>
        protected override void OnShow()
        {
            GetBehaviour().m_Task_Title_Hori.SetSelectedIndex(0);
            Refresh();
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no tab rows; it gets the two that ListTypes names.
            for (int i = GetBehaviour().m_Task_Title_Hori.Count; i < ListTypes.Length; i++) GetBehaviour().m_Task_Title_Hori.AddListItem();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(_OnCloseButtonClick);
            GetBehaviour().m_Task_Title_Hori.RegisterListOnSelectEventHandler(_OnSelectTitle);
        }

        private bool _OnCloseButtonClick(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// For the acceptable tab only the request is sent and the rows are not rebuilt here; other
        /// tabs rebuild at once from the manager's current data.
        /// </summary>
        private bool _OnSelectTitle(IXUIListItem item)
        {
            if (ListTypes[item.Index] == App.Tiles.ItemManager.TaskListType.Acceptable)
            {
                App.Tiles.ItemManager.Instance().RequestAcceptableTasks();
            }
            else
            {
                Refresh();
            }
            return true;
        }

        private bool _OnSelectTraceItem(IXUIListItem item)
        {
            Refresh();
            return true;
        }

        /// <summary>
        /// Orders by status ascending, then by level descending within the same status, with nulls
        /// first. For example, a status 1 task sorts before a status 2 task, and two status 1 tasks
        /// at levels 20 and 10 end up as 20 then 10.
        /// </summary>
        private int CompareTasks(RedDotNode left, RedDotNode right)
        {
            if (left == right)
            {
                return 0;
            }
            if (left == null)
            {
                return -1;
            }
            if (right == null)
            {
                return 1;
            }
            if (right.Info().Status() == left.Info().Status())
            {
                return right.Config().Level().CompareTo(left.Config().Level());
            }
            return left.Info().Status().CompareTo(right.Info().Status());
        }

        protected override void OnRefresh()
        {
            // The group is always TaskGroups[0], so the tab only chooses between the accepted and
            // acceptable lists.
            TaskGroup group = TaskGroups[0];
            App.Tiles.ItemManager.TaskListType listType = ListTypes[GetBehaviour().m_Task_Title_Hori.GetSelectedIndex()];
            taskList = App.Tiles.ItemManager.Instance().GetTasks(group, listType).FindAll(t => t != null);
            // For the loop group, the LoopExtra group's tasks of the same list type are appended,
            // skipping null entries, before sorting.
            if (group == TaskGroup.Loop)
            {
                List<RedDotNode> extraTasks = App.Tiles.ItemManager.Instance().GetTasks(TaskGroup.LoopExtra, listType);
                for (int i = 0; i < extraTasks.Count; i++)
                {
                    if (extraTasks[i] != null)
                    {
                        taskList.Add(extraTasks[i]);
                    }
                }
            }
            taskList.Sort(new Comparison<RedDotNode>(CompareTasks));
            // Rows are rebuilt from scratch on each refresh, so the button handlers are registered
            // again on the fresh rows.
            GetBehaviour().m_List_Task.Clear();
            foreach (RedDotNode task in taskList)
            {
                // Null tasks get no row.
                if (task == null)
                {
                    continue;
                }
                IXUIListTaskItem listItem = GetBehaviour().m_List_Task.AddListItem() as IXUIListTaskItem;
                if (listItem != null)
                {
                    listItem.Button_Cancel.RegisterClickEventHandler(_OnCancelTaskClick);
                    listItem.Button_Cancel.SetEnable(task.Info().CanGiveUp());
                    listItem.Button_Seek.RegisterClickEventHandler(_OnGotoClick);
                    // The go button's label starts with a default text and is replaced below for a
                    // goal type 1 task.
                    IXUILabel seekLabel = listItem.Button_Seek.GetUIObject(StringTable.CachedString3218()) as IXUILabel;
                    if (seekLabel != null)
                    {
                        seekLabel.SetText(TextLocalizer.Instance().Get(StringTable.CachedString3219()));
                    }
                    listItem.List_AwardItem.RegisterListOnClickEventHandler(_OnDragAwardItem);
                    listItem.Label_Kind.SetText(task.Texts().Kind());
                    listItem.Label_Level.SetText(task.Config().Level().ToString());
                    // Accepted tasks show progress from the manager's per-task data; acceptable
                    // ones show only the target's name.
                    if (listType == App.Tiles.ItemManager.TaskListType.Accepted)
                    {
                        listItem.Label_Demand.SetText(task.Texts().AcceptedDemand());
                        global::f.TaskProgress taskData = App.Tiles.ItemManager.Instance().GetTaskData(task.Info().Id());
                        if (taskData != null)
                        {
                            StringBuilder trace = new StringBuilder();
                            // Goal type 1 shows the target's name and switches the go button's
                            // text; goal type 2 lists kill and item progress; any other type
                            // leaves the trace empty.
                            if (taskData.GoalType == 1)
                            {
                                global::D.NpcEntry target = NpcDatabase.Instance().Get((int)task.Goal().TargetId());
                                if (target != null)
                                {
                                    trace.Append(target.Name());
                                }
                                if (seekLabel != null)
                                {
                                    seekLabel.SetText(TextLocalizer.Instance().Get(StringTable.CachedString3220()));
                                }
                            }
                            else if (taskData.GoalType == 2)
                            {
                                // Writes one line per monster slot with a positive required count.
                                // For example, a slot needing 5 with 2 recorded in KillProgress
                                // yields one formatted line with the monster name, 2 and 5. Slots
                                // whose monster is not found add nothing.
                                for (int killIndex = 0; killIndex < task.Goal().KillCounts().Length; killIndex++)
                                {
                                    uint required = task.Goal().KillCounts()[killIndex];
                                    if (required <= 0u)
                                    {
                                        continue;
                                    }
                                    uint monsterId = task.Goal().MonsterIds()[killIndex];
                                    NpcTemplate monster = DataManager.Instance().GetNpc((int)monsterId);
                                    if (monster != null)
                                    {
                                        trace.AppendFormat(NetworkManager.Instance().GetText(StringTable.GetString955()), monster.Name(), taskData.KillProgress[killIndex], required);
                                    }
                                }
                                // Item progress is counted from the player's current inventory
                                // rather than from the task data, so it follows items gained or
                                // lost since the task was accepted.
                                for (int itemIndex = 0; itemIndex < task.Goal().ItemCounts().Length; itemIndex++)
                                {
                                    if (task.Goal().ItemCounts()[itemIndex] <= 0)
                                    {
                                        continue;
                                    }
                                    uint itemId = task.Goal().ItemIds()[itemIndex];
                                    Catalog.ItemData goalItem = Catalog.ItemManager.Instance().Find(itemId);
                                    if (goalItem != null)
                                    {
                                        trace.AppendFormat(NetworkManager.Instance().GetText(StringTable.GetString955()), goalItem.Source().Name(), PlayerData2.Instance().CountItemsByDefinition((int)itemId), task.Goal().ItemCounts()[itemIndex]);
                                    }
                                }
                            }
                            listItem.Label_Trace.SetText(trace.ToString());
                        }
                    }
                    else
                    {
                        listItem.Label_Demand.SetText(task.Texts().Demand());
                        global::D.NpcEntry target = NpcDatabase.Instance().Get((int)task.Goal().TargetId());
                        if (target != null)
                        {
                            listItem.Label_Trace.SetText(target.Name());
                        }
                    }
                    // Each reward kind with a nonzero amount appends its own formatted text. If
                    // none was appended, the text still equals its starting value and is swapped
                    // for a localized fallback.
                    string awardText = StringTable.ResourceString8();
                    if (task.Reward().Detail().Experience() > 0u)
                    {
                        awardText += string.Format(NetworkManager.Instance().GetText(StringTable.CachedString3221()), task.Reward().Detail().Experience());
                    }
                    if (task.Reward().Detail().Money() > 0u)
                    {
                        awardText += string.Format(NetworkManager.Instance().GetText(StringTable.CachedString3222()), task.Reward().Detail().Money());
                    }
                    if (task.Reward().Detail().Contribution() > 0u)
                    {
                        awardText += string.Format(NetworkManager.Instance().GetText(StringTable.CachedString3223()), task.Reward().Detail().Contribution());
                    }
                    if (awardText == StringTable.ResourceString8())
                    {
                        awardText = TextLocalizer.Instance().Get(StringTable.CachedString3224());
                    }
                    listItem.Label_Award.SetText(awardText);
                    int shownCount = 0;
                    listItem.List_AwardItem.Clear();
                    // Stops once three icons are shown. A missing item or a failed ItemCategory
                    // cast ends the icons for the whole row, while a class item for another
                    // profession is only skipped. For example, with rewards a, b, c, d where b
                    // belongs to another class, the icons show a, c and d.
                    for (int awardIndex = 0; shownCount < 3 && awardIndex < task.Reward().Detail().ItemIds().Length; awardIndex++)
                    {
                        Catalog.ItemData award = Catalog.ItemManager.Instance().Find(task.Reward().Detail().ItemIds()[awardIndex]);
                        if (award == null)
                        {
                            break;
                        }
                        if (award.IsOne())
                        {
                            ItemCategory category = award as ItemCategory;
                            if (category == null)
                            {
                                break;
                            }
                            if (category.Source().Profession() != GameContext.GetInstance().Profession)
                            {
                                continue;
                            }
                        }
                        IXUIListItem awardItem = listItem.List_AwardItem.AddListItem();
                        if (awardItem != null)
                        {
                            awardItem.SetVisible(true);
                            awardItem.SetIconTexture(award.Source().Icon());
                            // DataType and Data carry the reward item to the handler that
                            // _OnDragAwardItem passes the row to.
                            awardItem.DataType = 1;
                            awardItem.Data = award;
                            // A count of one or less gets the default text instead of a number.
                            // Counts are read at awardIndex, so ItemCounts must be at least as
                            // long as ItemIds.
                            if (task.Reward().Detail().ItemCounts()[awardIndex] > 1)
                            {
                                awardItem.SetText(0u, task.Reward().Detail().ItemCounts()[awardIndex].ToString());
                            }
                            else
                            {
                                awardItem.SetText(0u, StringTable.ResourceString8());
                            }
                            shownCount++;
                        }
                    }
                }
            }
            // The day's tasks of RoleTask follow on the accepted tab (the HUD's daily button asks for them and opens this
            // window): each row shows its progress and points; its go button enters the task's dungeon, or takes the reward
            // of a done one.
            if (listType == App.Tiles.ItemManager.TaskListType.Accepted)
            {
                foreach (client.protocol.DailyTaskNode daily in Game.Logic.RoleTask.Instance.DailyTasks)
                {
                    Game.DataDaily row = Game.DataDailyManager.Instance.GetDataById(daily.m_wID);
                    IXUIListItem listItem = GetBehaviour().m_List_Task.AddListItem();
                    if (row == null || listItem == null)
                    {
                        continue;
                    }
                    listItem.Data = daily;
                    listItem.SetText("Label_Demand", string.Format("{0}/{1}", daily.m_btTValue, row.MaxNeedNum));
                    listItem.SetText("Label_Award", row.TaskPoint.ToString());
                    IXUIButton seek = listItem.GetUIObject("Button_Seek") as IXUIButton;
                    if (seek != null)
                    {
                        seek.RegisterClickEventHandler(_OnDailyClick);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the row's index as a position in taskList; out-of-range indexes and null entries
        /// are ignored, and the click is still reported as handled.
        /// </summary>
        private bool _OnCancelTaskClick(IXUIButton btn)
        {
            IXUIListItem iXUIListItem = btn.parent as IXUIListItem;
            if (iXUIListItem == null)
            {
                return true;
            }
            int index = iXUIListItem.Index;
            if (index < 0 || index >= taskList.Count)
            {
                return true;
            }
            RedDotNode dlgTaskListItemParam = taskList[index];
            if (dlgTaskListItemParam == null)
            {
                return true;
            }
            App.Tiles.ItemManager.Instance().CancelTask(dlgTaskListItemParam.Info().Id());
            return true;
        }

        private bool _OnGotoClick(IXUIButton btn)
        {
            IXUIListItem iXUIListItem = btn.parent as IXUIListItem;
            if (iXUIListItem == null)
            {
                return true;
            }
            int index = iXUIListItem.Index;
            if (index < 0 || index >= taskList.Count)
            {
                return true;
            }
            RedDotNode dlgTaskListItemParam = taskList[index];
            if (dlgTaskListItemParam == null)
            {
                return true;
            }
            // On the acceptable tab a task is traced only when its config has a trace id; on the
            // accepted tab it is always traced.
            App.Tiles.ItemManager.TaskListType listType = ListTypes[GetBehaviour().m_Task_Title_Hori.GetSelectedIndex()];
            if (listType == ListTypes[1] && dlgTaskListItemParam.Config().TraceId() > 0u)
            {
                App.Tiles.ItemManager.Instance().TraceTask(dlgTaskListItemParam.Info().Id());
            }
            else
            {
                if (listType == ListTypes[0])
                {
                    App.Tiles.ItemManager.Instance().TraceTask(dlgTaskListItemParam.Info().Id());
                }
            }
            // Both the main window and this window are hidden before the player is sent toward the
            // task.
            DlgMain.singleton.SetVisible(false);
            if (IsVisible())
            {
                SetVisible(false);
            }
            PlayerContext.Instance().SeekTask(dlgTaskListItemParam.Info().Id());
            return true;
        }

        private bool _OnDailyClick(IXUIButton btn)
        {
            IXUIListItem item = btn.parent as IXUIListItem;
            client.protocol.DailyTaskNode daily = item == null ? null : item.Data as client.protocol.DailyTaskNode;
            Game.DataDaily row = daily == null ? null : Game.DataDailyManager.Instance.GetDataById(daily.m_wID);
            if (row == null)
            {
                return true;
            }
            if (daily.m_btTValue >= row.MaxNeedNum)
            {
                Game.Logic.RoleTask.Instance.SendReqForGetDailyAward(daily.m_wID);
            }
            else
            {
                SetVisible(false);
                Game.Logic.RoleTask.Instance.ReqEnterDailyTask(daily.m_wID);
            }
            return true;
        }

        /// <summary>
        /// Hands the clicked reward row to the shared TipManager service.
        /// </summary>
        private bool _OnDragAwardItem(IXUIListItem item)
        {
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);
            return true;
        }
    }
}
