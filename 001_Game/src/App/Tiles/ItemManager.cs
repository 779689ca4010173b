/*
 * The other lineage's task manager, joined to the main quests: the main quest is Game.Logic.RoleTask's
 * (id, state and Game.Task record from TaskManager); this class lists it under the group and list
 * the task screen asks for and keeps the traced task.
 */
using System.Collections.Generic;
using Catalog;
using Game;
using Game.Logic;
using log4net;

namespace App.Tiles
{
	public sealed partial class ItemManager
	{
		public enum TaskListType
		{
			Accepted = 0,
			Acceptable = 1
		}

		private static readonly ILog log = LogManager.GetLogger(typeof(ItemManager));
		private static readonly ItemManager instance = new ItemManager();
		private uint tracedTaskId;

		public static ItemManager Instance() { return instance; }

		public uint TracedTaskId() { return tracedTaskId; }

		// Only the main group has quests in the main lineage; accepted includes a quest ready to hand in.
		public List<RedDotNode> GetTasks(TaskGroup group, TaskListType type)
		{
			List<RedDotNode> result = new List<RedDotNode>();
			RoleTask role = RoleTask.Instance;
			if (group != TaskGroup.Main || role.CurrentTask == null)
			{
				return result;
			}
			RoleTask.TaskAcceptState state = role.MainTaskStatus;
			bool accepted = state == RoleTask.TaskAcceptState.Accepted || state == RoleTask.TaskAcceptState.Compelte;
			if ((type == TaskListType.Accepted && accepted) || (type == TaskListType.Acceptable && state == RoleTask.TaskAcceptState.Acceptable))
			{
				result.Add(new RedDotNode(role.CurrentTask, state));
			}
			return result;
		}

		public global::f.TaskProgress GetTaskData(uint taskId)
		{
			RoleTask role = RoleTask.Instance;
			Task task = role.CurrentTask;
			if (task == null || task.Base.Id != taskId || role.MainTaskStatus == RoleTask.TaskAcceptState.Acceptable || role.MainTaskStatus == RoleTask.TaskAcceptState.Invalid)
			{
				return null;
			}
			global::f.TaskProgress data = new global::f.TaskProgress();
			data.TaskId = taskId;
			uint[] counts = task.Complete.MonsterCount;
			bool kills = false;
			for (int i = 0; i < counts.Length; i++)
			{
				kills |= counts[i] > 0u;
			}
			data.GoalType = kills ? 2 : 1;
			// The server reports no kill counts, only the state: a quest ready to hand in has them all.
			data.KillProgress = new uint[counts.Length];
			if (role.MainTaskStatus == RoleTask.TaskAcceptState.Compelte)
			{
				counts.CopyTo(data.KillProgress, 0);
			}
			return data;
		}

		// Progress of every accepted quest.
		public List<global::f.TaskProgress> GetAcceptedTaskData()
		{
			List<global::f.TaskProgress> result = new List<global::f.TaskProgress>();
			foreach (RedDotNode node in GetTasks(TaskGroup.Main, TaskListType.Accepted))
			{
				global::f.TaskProgress data = GetTaskData(node.Id());
				if (data != null)
				{
					result.Add(data);
				}
			}
			return result;
		}

		// The main quest's acceptable state comes with the server's own notices, so the list is current.
		public void RequestAcceptableTasks()
		{
			Game.UI.DlgTask.singleton.Refresh();
		}

		// Runs an action on every accepted quest node.
		public void ForEachAcceptedTask(System.Action<RedDotNode> action)
		{
			foreach (RedDotNode node in GetTasks(TaskGroup.Main, TaskListType.Accepted))
			{
				action(node);
			}
		}

		// Hands in the main quest when it is complete (RoleTask asks for the next one), else accepts it when acceptable.
		public void CommitTask(uint taskId)
		{
			RoleTask role = RoleTask.Instance;
			if (role.CurrentTask == null || role.CurrentTask.Base.Id != taskId)
			{
				return;
			}
			if (role.MainTaskStatus == RoleTask.TaskAcceptState.Compelte)
			{
				role.SendGetNextMainTaskReq();
			}
			else if (role.MainTaskStatus == RoleTask.TaskAcceptState.Acceptable)
			{
				role.SendMainTaskAcceptReq();
			}
		}

		// The protocol has no gather request (nor any gather object, see EntityBase.IsGather).
		public void Collect(uint unitId)
		{
			log.WarnFormat("Gather {0}: no gather request in the protocol", unitId);
		}

		public void TraceTask(uint taskId)
		{
			tracedTaskId = taskId;
		}

		// The player walked up to an npc (by its unit id): its quest talk opens, else its own words.
		public void TalkToNpc(uint unitId)
		{
			global::Gameplay.EntityBase npc = global::Flags.ActorRegistry.Instance.GetEntity(unitId);
			if (npc == null || RoleTask.Instance.ReqNpc(npc.GetConfigId()))
			{
				return;
			}
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(npc.GetConfigId());
			if (row != null)
			{
				Game.UI.DlgNpcTalk.singleton.ShowCommonDialog(row.NpcTalk, row.NpcName, row.TargetHead);
			}
		}

		// The character's record when it leads a team (Game.Team's member entry), else null.
		public global::f.TaskProgress SearchTeamLeaderMemberInfo(uint charId)
		{
			Team team = Team.Instnace;
			if (!team.InTeam || team.LeaderId != charId)
			{
				return null;
			}
			Team.StrTeamMember member = team.GetMember(charId);
			if (member == null)
			{
				return null;
			}
			global::f.TaskProgress data = new global::f.TaskProgress();
			data.i8Level = member.level;
			return data;
		}

		public bool IsMemberOfTeam(uint charId) { return Team.Instnace.InTeam && Team.Instnace.IsTeamMember(charId); }

		// Traces the current quest and walks toward it (only the own character has quests).
		public void SetActiveTask(uint charId)
		{
			Task task = RoleTask.Instance.CurrentTask;
			if (task != null)
			{
				PlayerContext.Instance().SeekTask(task.Base.Id);
			}
		}

		// The protocol has no give-up request; a quest that cannot be given up is refused here.
		public void CancelTask(uint taskId)
		{
			Task task = TaskManager.Instance.GetTask(taskId);
			if (task == null || !task.Base.CanBeCancle)
			{
				log.WarnFormat("Task {0} cannot be given up", taskId);
				return;
			}
			log.WarnFormat("Task {0}: no give-up request in the protocol", taskId);
		}
	}
}
