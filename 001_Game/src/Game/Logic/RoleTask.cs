/*
 * Keeps the client-side state of the player's main story task and daily tasks, and turns server
 * replies into UI updates. The main task moves through TaskAcceptState: ReqNpc picks a dialog kind
 * when an NPC is clicked, MainTaskNextDialog walks the dialog entries, and the last entry either
 * sends an accept request or asks for the next task. The server replies land in
 * OnMsgServerMainTaskResAccept and OnMsgServerNextMainTask, which change the status, CurrentTask
 * and the assistant hint. In local mode those replies are built in place instead of sent. Daily
 * tasks are kept in a running list and a finished list, split by progress against the configured
 * MaxNeedNum, and the finished list is kept sorted so unclaimed entries come first.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Common;
using Game.UI;
using log4net;

namespace Game.Logic
{
    /// <summary>
    /// Process-wide singleton reached through Instance; every main-task and daily-task handler
    /// reads and writes the same fields.
    /// </summary>
    class RoleTask
    {
        /// <summary>
        /// Chooses which dialog array of CurrentTask GetCurrentDialogListInfo returns; Failed maps
        /// to no dialog at all.
        /// </summary>
        private TaskDialog.DialogType m_DialogType = TaskDialog.DialogType.Failed;

        /// <summary>
        /// Index into the dialog array for m_DialogType. ReqNpc and ResetDialog set it to 0, Pass
        /// actions advance it, and SkipTaskDialog jumps it to the last entry.
        /// </summary>
        private int m_DialogIdx = 0;

        /// <summary>
        /// Lookup table keyed by StoryId, filled once from DataStoryspawardManager; if two rows
        /// share a StoryId, the later one wins.
        /// </summary>
        public Dictionary<uint, DataStoryspaward> m_MainTaskSpAwardDict = new Dictionary<uint, DataStoryspaward>();

        /// <summary>
        /// Daily tasks whose progress is still below their MaxNeedNum.
        /// </summary>
        public List<DailyTaskNode> m_DialyRunningTaskList = new List<DailyTaskNode>();

        /// <summary>
        /// Daily tasks whose progress reached MaxNeedNum, claimed or not. SortFinishedTask keeps
        /// unclaimed entries (m_btAlderGet 0) ahead of claimed ones.
        /// </summary>
        public List<DailyTaskNode> m_DialyFinishedTaskList = new List<DailyTaskNode>();

        public int AwardDailyTaskIdx = -1;

        public List<int> AwardDailyTasks = new List<int>();

        /// <summary>
        /// Reused buffer behind the DailyTasks property; every read clears and refills this same
        /// instance.
        /// </summary>
        private List<DailyTaskNode> list = new List<DailyTaskNode>();

        /// <summary>
        /// One flag per score-award slot, indexed by award id. A slot set to 1 means that score
        /// award was claimed; Reset zeroes the flags but keeps the list's length.
        /// </summary>
        public List<byte> VecIsAlderGetPointList = new List<byte>();

        /// <summary>
        /// Orders finished daily tasks so unclaimed ones come first, each group in ascending task
        /// id.
        /// </summary>
        private class FinisheTaskSorter : IComparer<DailyTaskNode>
        {
			public int Compare(DailyTaskNode l, DailyTaskNode r)
            {
				// Packs the claimed flag above the id. Unclaimed id 5 gives 5, while claimed id 3
				// gives 4294967296 + 3. Every claimed node therefore sorts after every unclaimed
				// one.
				ulong ul = (((ulong)l.m_btAlderGet) << 32) + l.m_wID;
				ulong ur = (((ulong)r.m_btAlderGet) << 32) + r.m_wID;

				if (ul == ur)
				{
					return 0;
				}

				if (ul > ur)
				{
					return 1;
				}

				return -1;
            }
        }

        private FinisheTaskSorter m_taskSorter = new FinisheTaskSorter();
		
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(RoleTask));
		
        private static readonly RoleTask m_Instance = new RoleTask();

        /// <summary>
        /// Main task lifecycle: Acceptable (can talk to the accept NPC), then Accepted (in
        /// progress), then Compelte (ready to hand in). Invalid means there is no valid current
        /// task.
        /// </summary>
        public enum TaskAcceptState
        {
            Invalid = 0,
            Accepted,
            Acceptable,
            Compelte,
        }

		/// <summary>
		/// Id of the main task that was current before the last successful next-task reply.
		/// OnMsgServerNextMainTask uses it to decide whether to show the reward dialog.
		/// </summary>
		private ushort m_unPreMainTaskId;
		private ushort m_unMainTaskId;
		private TaskAcceptState m_eMainTaskStatus;

        /// <summary>
        /// Private so that m_Instance is the only object; the special-award table is filled as the
        /// singleton is created.
        /// </summary>
        private RoleTask()
        {
            InitMainTaskSpAward();
        }

        public static RoleTask Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public Dictionary<uint, DataStoryspaward> MainTaskSpAwardDict
        {
            get { return m_MainTaskSpAwardDict; }
        }

        public void InitMainTaskSpAward()
        {
            // Fills only when empty, so repeated calls do not reload. After Release clears the
            // table, it stays empty until this is called again.
            if (m_MainTaskSpAwardDict.Count == 0)
            {
                List<DataStoryspaward> dataList = DataStoryspawardManager.Instance.DataList;
                foreach (DataStoryspaward it in dataList)
                {
                    m_MainTaskSpAwardDict[(uint)(it.StoryId)] = it;
                }
            }
        }

        public ushort PreMainTask
        {
            get
            {
                return m_unPreMainTaskId;
            }
        }

        public ushort MainTaskId
        {
            get
            {
                return m_unMainTaskId;
            }

            set
            {
                m_unMainTaskId = value;
            }
        }

        public TaskAcceptState MainTaskStatus
        {
            get
            {
                return m_eMainTaskStatus;
            }

            set
            {
                m_eMainTaskStatus = value;
            }
        }

        /// <summary>
        /// The Task whose dialogs and hints the UI shows. It is set together with MainTaskId by the
        /// server handlers, but ReqNpc and TaskAccepted look the task up by MainTaskId instead.
        /// </summary>
        public Task CurrentTask
        {
            get;
            set;
        }
		
		#region Control

        /// <summary>
        /// Decides whether a click on NPC npcCsvId should open the main-task dialog, sets
        /// m_DialogType to match, and opens the dialog when it returns true. It returns false when
        /// the task id is 0, the task is unknown, or the NPC is neither the accept nor the complete
        /// NPC of the task.
        /// </summary>
        public bool ReqNpc(uint npcCsvId)
        {
            bool result = false;
            Task task = TaskManager.Instance.GetTask(m_unMainTaskId);
            if (task!=null)
            {
                if(m_unMainTaskId!=0)
                {
                    // Same NPC for accepting and handing in: one NPC covers every status, so the
                    // full status switch runs here.
                    if(task.Accept.NpcId == task.Complete.NpcId && npcCsvId == task.Accept.NpcId)
                    {
                        m_DialogIdx = 0;

                        if (m_eMainTaskStatus == TaskAcceptState.Acceptable)
                        {
                            result = true;
                            m_DialogType = TaskDialog.DialogType.NpcDialog;
                        }
                        else if (m_eMainTaskStatus == TaskAcceptState.Accepted)
                        {
                            // An accepted task with a zone or zone NPC cannot be progressed by
                            // talking here, so it gets Failed and no dialog. Only a task with no
                            // zone parts shows the Undone text.
                            if (task.Accept.InsZoneId == 0 && task.Accept.InsZoneNpcId == 0)
                            {
                                result = true;
                                m_DialogType = TaskDialog.DialogType.Undone;
                            }
                            else
                            {
                                m_DialogType = TaskDialog.DialogType.Failed;
                            }     
                        }
                        else if (m_eMainTaskStatus == TaskAcceptState.Compelte)
                        {
                            result = true;
                            m_DialogType = TaskDialog.DialogType.Success;
                        }
                        else
                        {
                            m_DialogType = TaskDialog.DialogType.Failed;
                        }                            
                    }
                    else
                    {
                        // Different NPCs: the accept NPC only reacts while the task is Acceptable,
                        // and the complete NPC only while it is Accepted or Compelte. The two
                        // checks are separate ifs, and the branch is entered only when the two ids
                        // differ.
                        if(npcCsvId == task.Accept.NpcId)
                        {
                            m_DialogIdx = 0;

                            if (m_eMainTaskStatus == TaskAcceptState.Acceptable)
                            {
                                result = true;
                                m_DialogType = TaskDialog.DialogType.NpcDialog;
                            }
                            else
                            {
                                m_DialogType = TaskDialog.DialogType.Failed;
                            }     
                        }

                        if (npcCsvId == task.Complete.NpcId)
                        {
                            m_DialogIdx = 0;

                            if (m_eMainTaskStatus == TaskAcceptState.Compelte)
                            {
                                m_DialogType = TaskDialog.DialogType.Success;
                                result = true;
                            }
                            else if (m_eMainTaskStatus == TaskAcceptState.Accepted)
                            {
                                if (task.Accept.InsZoneId == 0 && task.Accept.InsZoneNpcId == 0)
                                {
                                    result = true;
                                    m_DialogType = TaskDialog.DialogType.Undone;
                                }
                                else
                                {
                                    m_DialogType = TaskDialog.DialogType.Failed;
                                }                                
                            }
                            else
                            {
                                m_DialogType = TaskDialog.DialogType.Failed;
                            }                            
                        }
                    }
                }

				
				// The dialog is shown only for a valid match. When the NPC matched nothing,
				// m_DialogType keeps its earlier value.
				if (result)
				{
					DlgBase<DlgNpcTalk,DlgNpcTalkBehaviour>.singleton.ShowTaskDialog();
				}
            }

            return result;
        }

        /// <summary>
        /// Maps m_DialogType to the matching dialog array of CurrentTask; it returns null when
        /// there is no current task or the type is Failed.
        /// </summary>
        public TaskDialog.DialogInfo[] GetCurrentDialogListInfo()
        {
            if(CurrentTask == null)
            {
                return null;
            }

            TaskDialog.DialogInfo[] DialogList = null;
            
            switch(m_DialogType)
            {
                case TaskDialog.DialogType.NpcDialog:
                    DialogList = CurrentTask.Dialog.NpcDialog;
                    break;
                case TaskDialog.DialogType.Success:
                    DialogList = CurrentTask.Dialog.Success;
                    break;
                case TaskDialog.DialogType.Undone:
                    DialogList = CurrentTask.Dialog.Undone;
                    break;
                default:
                    DialogList = null;
                    break;
            }             

            return DialogList;
        }

        public TaskDialog.DialogInfo GetDialogInfo()
        {
            TaskDialog.DialogInfo[] DialogList = GetCurrentDialogListInfo();

            if(DialogList == null)
            {
                return null;
            }

            // Bounds check: a skip on an empty array leaves the index at -1, and a Pass can move
            // it past the end; both cases yield null.
            if (m_DialogIdx < DialogList.Length && m_DialogIdx >= 0)
            {
                return DialogList[m_DialogIdx];
            }

            return null;
        }

        public void ResetDialog()
        {
            m_DialogIdx = 0;
        }

        /// <summary>
        /// Clears per-role task state, for example when switching characters, but keeps the
        /// special-award table. Release also clears that table.
        /// </summary>
        public void Reset()
        {
            AwardDailyTaskIdx = -1;
            AwardDailyTasks.Clear();
            m_DialyFinishedTaskList.Clear();
            m_DialyRunningTaskList.Clear();
            MainTaskId = 0;
            m_unPreMainTaskId = 0;
            m_eMainTaskStatus = TaskAcceptState.Invalid;
            CurrentTask = null;
            ResetDialog();
            for(int i =0;i<VecIsAlderGetPointList.Count;i++)
            {
                VecIsAlderGetPointList[i] = 0;
            }

        }

        public void Release()
        {
            Reset();
            m_MainTaskSpAwardDict.Clear();
        }

        /// <summary>
        /// Jumps to the final dialog entry and runs its action at once, so the accept or complete
        /// step still happens. With 4 entries the index becomes 3. With 0 entries it becomes -1,
        /// and MainTaskNextDialog then logs that the dialog info is null.
        /// </summary>
        public void SkipTaskDialog()
        {
            m_Log.DebugFormat("[TaskLink]SkipTaskDialog");
            TaskDialog.DialogInfo[] DialogList = GetCurrentDialogListInfo();

            if (DialogList == null)
            {
                m_Log.DebugFormat("[TaskLink]GetNullAndReturned");
                return;
            }
            m_DialogIdx = DialogList.Length - 1;

            MainTaskNextDialog();
        }

        /// <summary>
        /// Runs the action attached to the current dialog entry. Pass pages forward, Link only
        /// logs, Next ends an NPC dialog (sending an accept request or closing), and Complete asks
        /// the server for the next main task.
        /// </summary>
        public void MainTaskNextDialog()
        {
            TaskDialog.DialogInfo dialogInfo = GetDialogInfo();

            if(dialogInfo == null)
            {
                m_Log.ErrorFormat("DialogInfo is null when NextDialog, mainId{0}, Status{1}", m_unMainTaskId, m_eMainTaskStatus);
                return;
            }

            if(dialogInfo.Action == TaskDialog.DialogAction.Pass)
            {
                m_Log.DebugFormat("[TaskLink]Pass");
                // The index only advances while below 9, so Pass can move it up to 9 at most; the
                // refresh redraws the talk window with the new entry.
                if (m_DialogIdx < 9)
                {
                    ++m_DialogIdx;
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.Refresh();
                }
                
                m_Log.DebugFormat("[TaskLink]Pass{0}", m_DialogIdx);
            }

            if (dialogInfo.Action == TaskDialog.DialogAction.Link)
            {
                m_Log.DebugFormat("[TaskLink]Link");
            }

            if (dialogInfo.Action == TaskDialog.DialogAction.Next)
            {
                m_Log.DebugFormat("[TaskLink]Next");

                // Next on an NpcDialog is where accepting happens. For Undone the player is only
                // reminded, so the window just closes.
                if ( m_DialogType == TaskDialog.DialogType.NpcDialog)
                {
                    SendMainTaskAcceptReq();
                }
                else if (m_DialogType == TaskDialog.DialogType.Undone)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                }
                else
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    m_Log.ErrorFormat("Invalid Dialog State: Next and {0}", m_DialogType);
                }
            }

            if (dialogInfo.Action == TaskDialog.DialogAction.Complete)
            {
                m_Log.DebugFormat("[TaskLink]Complete");
                // Handing in is allowed from Success, and also from Undone; the server then
                // decides and may reply CAN_NOT_FINISH.
                if (m_DialogType == TaskDialog.DialogType.Success || m_DialogType == TaskDialog.DialogType.Undone)
                {
                    SendGetNextMainTaskReq();
                }
                else
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    m_Log.ErrorFormat("Invalid Dialog State: Next and {0}", m_DialogType);
                }
            }
        }

        /// <summary>
        /// Pathfinds on map MapID to the NPC's map position shifted by the configured
        /// NpcFindOffsetX and NpcFindOffsetY. NpcY is passed as the third argument of FindPath.
        /// </summary>
        public void MoveToNpc(float Npcx, float NpcY,int MapID)
        {
			PlayerRole.Instance.FindPath(
					MapID,
					Npcx + GameConfig.Instance.NpcFindOffsetX, 
					NpcY + GameConfig.Instance.NpcFindOffsetY
				);
        }
        #endregion

        /// <summary>
        /// Auto-guides the player toward whatever the current main task needs next, chosen by
        /// status. It returns true on every path, even when no NPC data is found.
        /// </summary>
        public bool TaskHelp()
        {
            if(m_eMainTaskStatus == TaskAcceptState.Acceptable && CurrentTask != null)
            {
                DataNpc data = DataNpcManager.Instance.GetDataByNpcId((int)(CurrentTask.Accept.NpcId));
                if (data != null)
                {
                  
                    MoveToNpc(data.NpcMapX, data.NpcMapY, data.NpcMapId); 
                    return true;
                }
            }

            if (m_eMainTaskStatus == TaskAcceptState.Accepted && CurrentTask != null)
            {
                // A task with a zone goes through the zone NPC. Standing close enough starts the
                // ectype auto-move; otherwise the player walks to that NPC first.
                if(CurrentTask.Accept.InsZoneId != 0)
                {
                    DataNpc data = DataNpcManager.Instance.GetDataByNpcId((int)(CurrentTask.Accept.InsZoneNpcId));
                    if (data != null)
                    {
                        float dist = GameConfig.Instance.MinNpcTalkDist;

                        // The NPC point takes the player's own height, so only horizontal distance
                        // counts. For an NPC at map (10, 20) and a player at (13, 5, 24), the
                        // distance is 5, and with MinNpcTalkDist 6 the ectype auto-move starts.
                        UnityEngine.Vector3 vec = new UnityEngine.Vector3(data.NpcMapX, PlayerRole.Instance.Pos.y, data.NpcMapY);
                        float distVec = UnityEngine.Vector3.Distance(vec, PlayerRole.Instance.Pos);

                        if (dist > distVec)
                        {
                            PlayerRole.Instance.EnterEctypeAutoMove();
                        }
                        else
                        {
                            MoveToNpc(data.NpcMapX, data.NpcMapY, data.NpcMapId);
                        }
                        return true;
                    }
                }
                else
                {
                    DataNpc data = DataNpcManager.Instance.GetDataByNpcId((int)(CurrentTask.Complete.NpcId));
                    if (data != null)
                    {
                        MoveToNpc(data.NpcMapX, data.NpcMapY, data.NpcMapId);
                        return true;
                    }
                }
            }
            
            if (m_eMainTaskStatus == TaskAcceptState.Compelte && CurrentTask != null)
            {
                DataNpc data = DataNpcManager.Instance.GetDataByNpcId((int)(CurrentTask.Complete.NpcId));
                if (data != null)
                {
                    MoveToNpc(data.NpcMapX, data.NpcMapY, data.NpcMapId);
                    return true;
                }
            }
			return true;
        }

        #region MainTask

        public void OnServerMsgResNpcTask(PtcG2CRes_NpcTask msg)
        {
        }

        /// <summary>
        /// In local mode it builds a fake SUCCESSCANFINISH reply and hands it straight to the reply
        /// handler, so accepting moves the task directly to Compelte. Otherwise it sends
        /// PtcC2GReq_Accept for the current main task id.
        /// </summary>
        public void SendMainTaskAcceptReq()
        {
            m_Log.DebugFormat("[TaskLink]SendAccet");
            if (Singleton<Game.Data.Local>.singleton.IsLocal)
            {
                PtcG2CRes_Accept msg = new PtcG2CRes_Accept();
                msg.m_nResult = EAcceptTaskStatus.EACCEPTTASKSTATUS_SUCCESSCANFINISH;
                msg.m_wTaskID = m_unMainTaskId;
                this.OnMsgServerMainTaskResAccept(msg);
            }
            else
            {
                PtcC2GReq_Accept msg = new PtcC2GReq_Accept();
                msg.m_wTaskID = m_unMainTaskId;
                Client.Instance.Network.Send(msg);
            }
        }

        /// <summary>
        /// Applies a successful accept: it sets the task to Accepted, closes the talk window, walks
        /// to the zone NPC when the task has one, and shows the in-progress hint (Hints[1]). Tasks
        /// whose accept NPC id is 0 are left untouched.
        /// </summary>
        public void TaskAccepted()
        {
            Task task = TaskManager.Instance.GetTask(m_unMainTaskId);
            if (task != null)
            {
                if (task.Accept.NpcId > 0)
                {
                    m_eMainTaskStatus = TaskAcceptState.Accepted;
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);

                    // Both the zone id and the zone NPC id must be positive before auto-walking to
                    // the zone NPC.
                    if(task.Accept.InsZoneId > 0 && task.Accept.InsZoneNpcId > 0)
                    {
                        DataNpc data = DataNpcManager.Instance.GetDataByNpcId((int)(task.Accept.InsZoneNpcId));
                        if (data != null)
                        {
                            MoveToNpc(data.NpcMapX, data.NpcMapY, data.NpcMapId);   
                        }
                        else
                        {
                            m_Log.ErrorFormat("Can not find Task {0} Transfer-Npc {1}", m_unMainTaskId,task.Complete.NpcId);
                        }

                        DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint1"), CurrentTask.Dialog.Hints[1]));

                    }
                    else
                    {
                        // On the path without a zone, the hint is written only when a second hint
                        // entry exists and is not null.
                        if (CurrentTask.Dialog.Hints.Length >= 2)
                        {
                            if (CurrentTask.Dialog.Hints[1] != null)
                            {
                                DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint1"), CurrentTask.Dialog.Hints[1]));
                            }
                        }
                    }      
                }
            }
            else
            {
                m_Log.WarnFormat("Accept Invaid Task:{0}", m_unMainTaskId);
            }
        }

        /// <summary>
        /// Handles the accept reply. SUCCESS leads to Accepted, SUCCESSCANFINISH leads straight to
        /// Compelte, and ALDER_ACCEPT only closes the talk window; any other result is logged.
        /// </summary>
        public void OnMsgServerMainTaskResAccept(PtcG2CRes_Accept msg)
        {
            m_Log.DebugFormat("[TaskLink]Complete OnMsgNextMain:{0} {1}", msg.m_nResult, msg.m_wTaskID);
            if (msg.m_nResult == EAcceptTaskStatus.EACCEPTTASKSTATUS_SUCCESS)
            {
                // A reply for a different task id, or one that arrives after the status has left
                // Acceptable, is stale or duplicated. It is logged and ignored, so TaskAccepted
                // never runs twice.
                if (msg.m_wTaskID != m_unMainTaskId || m_eMainTaskStatus != TaskAcceptState.Acceptable)
                {

                    m_Log.WarnFormat("Receive Accepted Main TaskId:{0} but Main TaskId:{1} status{2}", msg.m_wTaskID, m_unMainTaskId, m_eMainTaskStatus);
                    return;
                }

                TaskAccepted();
            }
            else if (msg.m_nResult == EAcceptTaskStatus.EACCEPTTASKSTATUS_SUCCESSCANFINISH)
            {
                // The task can be handed in right away: the player is walked to the complete NPC
                // and the hand-in hint (Hints[2]) is shown.
                Task task = TaskManager.Instance.GetTask(m_unMainTaskId);
                if (task != null)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    m_eMainTaskStatus = TaskAcceptState.Compelte;
                    DataNpc data = DataNpcManager.Instance.GetDataByNpcId((int)(task.Complete.NpcId));
                    if (data != null)
                    {
                        MoveToNpc(data.NpcMapX, data.NpcMapY, data.NpcMapId);
                    }

                    // When the hand-in NPC is the one just talked to, the NPC dialog is allowed to
                    // trigger again.
                    if (task.Accept.NpcId == task.Complete.NpcId)
                    {
                        PlayerRole.Instance.CanTriggerNpcDialog = true;
                    }
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint2"), CurrentTask.Dialog.Hints[2]));
                }
            }
            else if (msg.m_nResult == EAcceptTaskStatus.EACCEPTTASKSTATUS_ALDER_ACCEPT)
            {
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                return;
            }
            else
            {
                m_Log.WarnFormat("Accpet Task{0} Failed", m_unMainTaskId);
            }
        }

        /// <summary>
        /// Asks for the next main task after a hand-in. In local mode it builds a reply with next
        /// id 2 and passes it straight to OnMsgServerNextMainTask without setting a result.
        /// </summary>
        public void SendGetNextMainTaskReq()
        {
            m_Log.DebugFormat("[TaskLink]Complete AskForNext");

            if (Singleton<Game.Data.Local>.singleton.IsLocal)
            {
                PtcG2CRes_GetNextTask msg = new PtcG2CRes_GetNextTask();
                msg.m_wNextTaskID = 2;
                this.OnMsgServerNextMainTask(msg);
            }
            else
            {
                PtcC2GReq_GetNextTask msg = new PtcC2GReq_GetNextTask();
                Client.Instance.Network.Send(msg);
            }
        }

        /// <summary>
        /// Handles the next-task reply. Only SUCCESS can move the chain forward; the other results
        /// show a message, close the talk window or fall back to Accepted.
        /// </summary>
        public void OnMsgServerNextMainTask(PtcG2CRes_GetNextTask msg)
        {
            m_Log.DebugFormat("[TaskLink]Complete OnMsgNextMain:{0} result:{1}", msg.m_wNextTaskID, msg.m_nResult);
            if(msg.m_nResult == EGetNextTaskStatus.EGETNEXTTASKSTATUS_BAG_FULL)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                return;
            }
            else if(msg.m_nResult == EGetNextTaskStatus.EGETNEXTTASKSTATUS_SUCCESS)
            {
                // The server handed back the current id: the same task stays, reset to Acceptable
                // with the accept hint (Hints[0]), and the talk window closes.
                if (msg.m_wNextTaskID == m_unMainTaskId)
                {
                    Task task_msg = TaskManager.Instance.GetTask(msg.m_wNextTaskID);
                    if (task_msg != null)
                    {
                        m_eMainTaskStatus = RoleTask.TaskAcceptState.Acceptable;
                        DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(task_msg.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint0"), task_msg.Dialog.Hints[0]));
                    }
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    return;
                }
                
                Task task = TaskManager.Instance.GetTask(msg.m_wNextTaskID);
                if (task != null)
                {
                    // When the NPC that just took the hand-in also gives the new task, the NPC
                    // dialog may trigger again right away.
                    if(CurrentTask != null)
                    {
                        uint finNpc = CurrentTask.Complete.NpcId;
                        uint newAccNpc = task.Accept.NpcId;
                        if (finNpc == newAccNpc)
                        {
                            PlayerRole.Instance.CanTriggerNpcDialog = true;
                        }
                    }

                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskProgressFinish(m_unMainTaskId);
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskProgressStart(msg.m_wNextTaskID);
                    // The old id must be stored before MainTaskId is overwritten. For example,
                    // going from 5 to 6 gives PreMainTask 5 and MainTaskId 6.
                    m_unPreMainTaskId = m_unMainTaskId;
                    CurrentTask = task;
                    MainTaskId = msg.m_wNextTaskID;
                    m_eMainTaskStatus = TaskAcceptState.Acceptable;
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint0"), CurrentTask.Dialog.Hints[0]));

                    // The reward is shown only after a real move from an earlier non-zero task;
                    // with 5 to 6 it is shown, but not when the previous id was 0.
                    if(m_unPreMainTaskId != 0 && m_unPreMainTaskId != m_unMainTaskId)
                    {
                        DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.ShowReward();
                    }                  
                }
                else
                {
                    // No config exists for the returned id, so the main task becomes Invalid with
                    // no CurrentTask and an empty assistant. The reward for the finished task is
                    // still shown, but not when the previous id was 0.
                    m_unPreMainTaskId = m_unMainTaskId;
                    CurrentTask = null;
                    MainTaskId = msg.m_wNextTaskID;
                    m_eMainTaskStatus = TaskAcceptState.Invalid;
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo("", "");

                    if (m_unPreMainTaskId != 0)
                    {
                        DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.ShowReward();
                    }

                    // An id of 0 gets no on-screen message; a non-zero id whose config is missing
                    // does.
                    if (MainTaskId != 0)
                    {

                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("ReceiveInvalidMainTask"));
                    }

                    m_Log.ErrorFormat("Reveive Invalid NextMainTask{0}", msg.m_wNextTaskID);
                }
            }
            else if(msg.m_nResult == EGetNextTaskStatus.EGETNEXTTASKSTATUS_ALDER_GET)
            {
                m_Log.ErrorFormat("Req Complete {0} duplicated", msg.m_wNextTaskID);
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                return;
            }
            else if(msg.m_nResult == EGetNextTaskStatus.EGETNEXTTASKSTATUS_CAN_NOT_FINISH)
            {
                // The server refused the hand-in, so the status falls back to Accepted and the
                // in-progress hint is shown again when Hints has that entry.
                m_eMainTaskStatus = TaskAcceptState.Accepted;
                if (CurrentTask != null && CurrentTask.Dialog != null && CurrentTask.Dialog.Hints.Length >= 2)
                {
                    if (CurrentTask.Dialog.Hints[1] != null)
                    {
                        DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint1"), CurrentTask.Dialog.Hints[1]));
                    }
                }
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                return;
            }
            else if (msg.m_nResult == EGetNextTaskStatus.EGETNEXTTASKSTATUS_NOTASK)
            {
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                return;
            }
        }

        /// <summary>
        /// The server pushes the current main task directly. It sets MainTaskId and CurrentTask,
        /// and maps the server status to the local one with the matching hint (0, 1 or 2). Unknown
        /// task ids are ignored, and an unlisted status leaves m_eMainTaskStatus as it was.
        /// m_unPreMainTaskId is not updated here.
        /// </summary>
        public void OnMsgServerPowerAcceptMainTask(PtcG2CNtf_PowerAccept msg)
        {
            Task task = TaskManager.Instance.GetTask(msg.m_wTaskID);
            if (task!=null)
            {

                DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskProgressMiddle(msg.m_wTaskID);
                MainTaskId = msg.m_wTaskID;
                CurrentTask = task;
                if(msg.m_ntaskstatus == ECurTaskStatus.TASKMSGSTATUS_CANACCEPT)
                {
                    m_eMainTaskStatus = TaskAcceptState.Acceptable;
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint0"), CurrentTask.Dialog.Hints[0]));
                   
                }
                    
                else if(msg.m_ntaskstatus == ECurTaskStatus.TASKMSGSTATUS_ACCEPTED)
                {
                    m_eMainTaskStatus = TaskAcceptState.Accepted;
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint1"), CurrentTask.Dialog.Hints[1]));
                  
                }

                else if(msg.m_ntaskstatus == ECurTaskStatus.TASKMSGSTATUS_CANFINSH)
                {
                    m_eMainTaskStatus = TaskAcceptState.Compelte;
                    DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.SetTaskAssitantInfo(CurrentTask.Dialog.Name, string.Format(LocalString.Instance.Get("Task_Hint2"), CurrentTask.Dialog.Hints[2]));
                }
            }

        }

        #endregion

        #region DailyTask

        public List<DailyTaskNode> DailyRunningTasks
        {
            get
            {
                return m_DialyRunningTaskList;
            }
        }

        public List<DailyTaskNode> DailyFinishedTasks
        {
            get
            {
                return m_DialyFinishedTaskList;
            }
        }

        /// <summary>
        /// Builds the display order from the sorted finished list: unclaimed finished tasks first,
        /// then running tasks, then claimed ones. For finished [A(0), B(0), C(1)] and running [R]
        /// the result is [A, B, R, C]. Callers share the returned list, which the next read
        /// rebuilds.
        /// </summary>
        public List<DailyTaskNode> DailyTasks
        {
            get
            {
                list.Clear();

                int i = 0;
                // The first loop stops at the first claimed node and leaves i there, so the second
                // loop picks up from that point. This relies on SortFinishedTask having run.
                for(; i < DailyFinishedTasks.Count; i++)
                {
                    if (DailyFinishedTasks[i].m_btAlderGet != 0)// 0 false, 1 true
                    {
                        break;
                    }
                    
                    list.Add(DailyFinishedTasks[i]);
                }
                
                list.AddRange(DailyRunningTasks);

                for (; i < DailyFinishedTasks.Count; i++)
                {
                    list.Add(DailyFinishedTasks[i]);
                }
                
                return list;
            }
        }

        public void SendMsgReqDailyTask()
        {
            PtcC2GReq_DailyTaskList msg = new PtcC2GReq_DailyTaskList();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Full daily-task refresh from the server: both lists and AwardDailyTasks are rebuilt, the
        /// award-slot flags come from the message, and the finished list is sorted before any UI
        /// refresh reads it.
        /// </summary>
        public void OnMsgSererDailyTaskList(PtcG2CRes_DailyTaskList msg)
        {
            m_DialyRunningTaskList.Clear();
            m_DialyFinishedTaskList.Clear();
            AwardDailyTasks.Clear();

            VecIsAlderGetPointList = msg.m_oVecIsAlderGetPointList;

            for (int i = 0; i < msg.m_oVecDailyTaskList.Count; i++)
            {
                AddToDailyTaskList(msg.m_oVecDailyTaskList[i]);
            }
            SortFinishedTask();

            if (DlgBase<DlgTask, DlgTaskBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgTask, DlgTaskBehaviour>.singleton.Refresh();
            }

            DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshDailyHint();
        }

		public void SortFinishedTask()
		{
			m_DialyFinishedTaskList.Sort(m_taskSorter);
		}

        /// <summary>
        /// Puts a node in the finished or running list by comparing its progress to the config
        /// MaxNeedNum. For example, MaxNeedNum 3 with m_btTValue 3 counts as finished. Nodes whose
        /// id has no config are dropped.
        /// </summary>
        public void AddToDailyTaskList(DailyTaskNode node)
        {
            DataDaily data = DataDailyManager.Instance.GetDataById(node.m_wID);
             
            if (data != null)
            {
                if(node.m_btTValue >= data.MaxNeedNum)
                {
                    m_DialyFinishedTaskList.Add(node);
                }
                else
                {
                    m_DialyRunningTaskList.Add(node);
                }
            }
        }

        /// <summary>
        /// Asks to enter the chapter of the task's first configured ectype, recording its chapter,
        /// level and mode in Ectype before sending. Nothing is sent when the task has no config or
        /// no ectype, but HideTaskSprite is set in every case.
        /// </summary>
        public void ReqEnterDailyTask(int taskId)
        {  
            DataDaily data = DataDailyManager.Instance.GetDataById(taskId);
            if(data != null)
            {
                PtcC2GReq_EnterEctypeWorld msg = new PtcC2GReq_EnterEctypeWorld();
                
                if(data.EctypeId.Count > 0)
                {
                    DataEctype ectype = DataEctypeManager.Instance.GetDataByEctypeID(data.EctypeId[0]);
                    msg.m_wChapterID = (ushort)ectype.Chapter;
                    Ectype.Instance.m_SignChapterID = ectype.Chapter;
                    Ectype.Instance.m_SignLevelID = ectype.SelectUIID;
                    Ectype.Instance.m_SignModeID = ectype.Mode;

                    Client.Instance.Network.Send(msg);

                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.DefaultOpenLevelEntryEctypeID = 0;
                }      
            }

            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.HideTaskSprite = true;
        }

        /// <summary>
        /// Both request kinds use PtcC2GReq_DailyTaskGetItem. m_btIsGetPointItem 1 asks for a score
        /// award and 0 asks for a task's own award. OnMsgServerResForGetItem routes the reply by
        /// the same flag.
        /// </summary>
        public void SendReqForGetScoreAward(int taskId)
        {
            PtcC2GReq_DailyTaskGetItem msg = new PtcC2GReq_DailyTaskGetItem();
            msg.m_wID = (ushort)taskId;
            msg.m_btIsGetPointItem = 1;
            Client.Instance.Network.Send(msg);
        }

        public void SendReqForGetDailyAward(int taskId)
        {
            PtcC2GReq_DailyTaskGetItem msg = new PtcC2GReq_DailyTaskGetItem();
            msg.m_wID = (ushort)taskId;
            msg.m_btIsGetPointItem = 0;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success it marks the award slot numbered msg.m_wID as claimed, provided that index is
        /// within VecIsAlderGetPointList. Failure results only show a message.
        /// </summary>
        public void OnMsgServerResForDailyScoreAward(PtcG2CRes_DailyTaskGetItem msg)
        {
            if(msg.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {

                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_GetScoreAward_Success"));

                if (msg.m_wID < VecIsAlderGetPointList.Count)
                {
                    VecIsAlderGetPointList[msg.m_wID] = 1;
                }
                	        
                if( DlgBase<DlgTask,DlgTaskBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgTask, DlgTaskBehaviour>.singleton.Refresh();        
                }
            }
            else if(msg.m_nResult == EMsgResult.WM_MSG_RESULT_FAIL)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_GetScoreAward_Failed"));
            }
            else if(msg.m_nResult == EMsgResult.WM_DAILYTASK_NO_NUMBER)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_Score_No_Number"));
            }
            else if(msg.m_nResult == EMsgResult.WM_DAILYTASK_ALDER_GET)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_Alder_Get"));
            }
        }

        /// <summary>
        /// On success it marks the matching finished node claimed and re-sorts, which moves it
        /// behind the unclaimed entries. It searches from the end and stops at the first match.
        /// </summary>
        public void OnMsgServerResForDailyAward(PtcG2CRes_DailyTaskGetItem msg)
        {
            if (msg.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                DailyTaskNode node = null;
                for (int i = m_DialyFinishedTaskList.Count - 1; i >= 0; i--)
                {
                    if (m_DialyFinishedTaskList[i].m_wID == msg.m_wID)
                    {
                        node = m_DialyFinishedTaskList[i];
                        node.m_btAlderGet = 1;
                        break;
                    }
                }

				SortFinishedTask();
                
                if(DlgBase<DlgTask, DlgTaskBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgTask, DlgTaskBehaviour>.singleton.Refresh();
                }
              
            }
            else if (msg.m_nResult == EMsgResult.WM_MSG_RESULT_FAIL)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_Get_Failed"));
            }
            else if (msg.m_nResult == EMsgResult.WM_DAILYTASK_NO_NUMBER)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_No_Number"));
            }
            else if (msg.m_nResult == EMsgResult.WM_DAILYTASK_ALDER_GET)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_Alder_Get"));
            }
        }

        /// <summary>
        /// Routes the reply by its m_btIsGetPointItem flag, then refreshes the task window if it is
        /// open and the joystick daily hint.
        /// </summary>
        public void OnMsgServerResForGetItem(PtcG2CRes_DailyTaskGetItem msg)
        {
            if (msg.m_btIsGetPointItem == 1)
            {
                OnMsgServerResForDailyScoreAward(msg);
            }
            else
            {
                OnMsgServerResForDailyAward(msg);
            }

            if (DlgBase<DlgTask, DlgTaskBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgTask, DlgTaskBehaviour>.singleton.Refresh();
            }

            DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshDailyHint();
        }

        /// <summary>
        /// Sums TaskPoint over claimed finished tasks only. Claimed tasks worth 10 and 20 plus an
        /// unclaimed one worth 15 give 30. Tasks with no config add nothing.
        /// </summary>
        public int GetFinishedDailyTaskScore()
        {
            int score = 0;
            if (m_DialyFinishedTaskList != null)
            {
                for (int i = 0; i < m_DialyFinishedTaskList.Count; i++)
                {
                    if (m_DialyFinishedTaskList[i].m_btAlderGet == 1)
                    {
                        DataDaily dataDaily = DataDailyManager.Instance.GetDataById(m_DialyFinishedTaskList[i].m_wID);
                        if (dataDaily != null)
                        {
                            score += dataDaily.TaskPoint;
                        }
                    }
                }
            }

            return score;
        }

        /// <summary>
        /// Applies a progress update for one daily task. A running task that reaches MaxNeedNum
        /// while unclaimed moves to the finished list; an id not in the running list becomes a new
        /// unclaimed node placed by its progress.
        /// </summary>
        public void OnMsgServerDailyTaskNumber(PtcG2CNtf_UpdateDailyTaskCount msg)
        {
            DailyTaskNode node = null;
            bool existNode = false;

            // RemoveAt is followed by break, so the loop never goes on with shifted indexes. A
            // matched node that is not yet finished lets the loop keep scanning.
            for (int i = 0; i < DailyRunningTasks.Count; i++)
            {
                if (DailyRunningTasks[i].m_wID == msg.m_wID)
                {
                    existNode = true;
                    node = DailyRunningTasks[i];
                    node.m_btTValue = msg.m_btTValue;

                    DataDaily dataDaily = DataDailyManager.Instance.GetDataById(node.m_wID);
                    if (dataDaily != null)
                    {
                        if (node.m_btTValue >= dataDaily.MaxNeedNum)
                        {
                            if (node.m_btAlderGet == 0)
                            {
                                DailyRunningTasks.RemoveAt(i);

                                m_DialyFinishedTaskList.Add(node);
                                break;
                            }
                        }
                    }
                }
            }

            // The finished list is not searched; a new node is built only when no running node
            // matched. Ids with no config are not added.
            if (!existNode)
            {
                DataDaily dataDaily = DataDailyManager.Instance.GetDataById(msg.m_wID);
                DailyTaskNode node_ = new DailyTaskNode();
                node_.m_btTValue = msg.m_btTValue;
                node_.m_wID = msg.m_wID;
                if (dataDaily != null)
                {
                    if (node_.m_btTValue >= dataDaily.MaxNeedNum)
                    {
                        node_.m_btAlderGet = 0;
                        m_DialyFinishedTaskList.Add(node_);
                    }
                    else
                    {
                        node_.m_btAlderGet = 0;
                        DailyRunningTasks.Add(node_);
                    }
                }
            }
            
			// Re-sorts in every case so the unclaimed-first order holds after any addition.
			SortFinishedTask();

			DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshDailyHint();
        }

        /// <summary>
        /// A new day resets daily tasks, so the full list is requested again.
        /// </summary>
        public void OnMsgServerNewDay(PtcG2CNtf_NewDay msg)
        {
            SendMsgReqDailyTask();
        }

        // 是否有可领取的任务
        public bool HasAwardTask()
        {
            // Running tasks are never counted; only finished tasks whose claimed flag is still 0
            // make this true.
            for (int i = 0; i < DailyFinishedTasks.Count; i++)
            {
                if ( 0 == DailyFinishedTasks[i].m_btAlderGet)
                {
                    return true;
                }

            }

            return false;
        }

        // 打开任务界面
        public void OpenTask()
        {
            // The request goes out before the window opens. The reply handler refreshes the window
            // only while it is visible, and by then it is.
            Instance.SendMsgReqDailyTask();

            DlgBase<DlgTask, DlgTaskBehaviour>.singleton.SetVisible(true);
            DlgBase<DlgTask, DlgTaskBehaviour>.singleton.bAutoRun = false;
        }

        // 一键做任务
        public void OpenTaskQuick()
        {
            // Same as OpenTask, except that bAutoRun is set to true so the window can run tasks
            // automatically.
            Instance.SendMsgReqDailyTask();

            DlgBase<DlgTask, DlgTaskBehaviour>.singleton.SetVisible(true);
            DlgBase<DlgTask, DlgTaskBehaviour>.singleton.bAutoRun = true;
        }

        //每日分享
        public void OnShareResult(PtcG2CRes_ShareDailyTask msg)
        {
            // The share result is only written to the Unity log; no state changes.
            UnityEngine.Debug.Log(string.Format("[OnShareResult] share result {0}",msg.m_nResult));
        }
        /// <summary>
        /// The success message is shown first, then the server is notified of the share; the
        /// server's answer arrives in OnShareResult.
        /// </summary>
        public void ShareSuccess()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_ShareSuccess"));
            PtcC2GReq_ShareDailyTask msg = new PtcC2GReq_ShareDailyTask();
            Client.Instance.Network.Send(msg);
        }
        /// <summary>
        /// A failed share only shows a message; the server is not contacted.
        /// </summary>
        public void ShareFailed()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DailyTask_ShareFailed"));
        }

        #endregion

    }
}
