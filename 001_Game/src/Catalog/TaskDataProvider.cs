using Game;
using Game.Logic;

namespace Catalog
{
	// Quest records by id for the other lineage: the main Game.Task with its RoleTask state.
	public class TaskDataProvider
	{
		private static readonly TaskDataProvider instance = new TaskDataProvider();

		private TaskDataProvider()
		{
		}

		public static TaskDataProvider Instance() { return instance; }
		public static TaskDataProvider GetInstance() { return instance; }

		// The character's current quest (only the own character's is known); null while it has none.
		public RedDotNode FindTask(uint charId)
		{
			RoleTask role = RoleTask.Instance;
			return role.CurrentTask != null ? new RedDotNode(role.CurrentTask, role.MainTaskStatus) : null;
		}

		// Only the current main quest has a state; any other quest reads as Invalid. Null for an unknown id.
		public RedDotNode GetTask(uint taskId)
		{
			Task task = TaskManager.Instance.GetTask(taskId);
			if (task == null)
			{
				return null;
			}
			RoleTask role = RoleTask.Instance;
			bool current = role.CurrentTask != null && role.CurrentTask.Base.Id == taskId;
			return new RedDotNode(task, current ? role.MainTaskStatus : RoleTask.TaskAcceptState.Invalid);
		}
	}
}
