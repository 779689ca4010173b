using Game.Logic;

namespace App.Tiles
{
	// The task tracker: sends the player toward a quest, by RoleTask's own route.
	public sealed partial class PlayerContext
	{
		private static readonly PlayerContext instance = new PlayerContext();

		public static PlayerContext Instance() { return instance; }

		public uint GetCharId() { return Game.PlayerRole.Instance.Id; }

		// The first bag's capacity, taken once from the bag list (PlayerData2).
		private uint bagCapacity;
		public uint GetBagCapacity() { return bagCapacity; }
		public void SetBagCapacity(uint value) { bagCapacity = value; }

		// The traced task's id, 0 while none is traced.
		public uint GetInstanceId() { return ItemManager.Instance().TracedTaskId(); }
		public uint TrackTaskID { get { return GetInstanceId(); } }

		// The quest being done: RoleTask's current main quest, 0 if none.
		public uint GetDoingTaskId()
		{
			Game.Task task = RoleTask.Instance.CurrentTask;
			return task != null ? task.Base.Id : 0u;
		}

		public void SeekTask(uint taskId)
		{
			ItemManager.Instance().TraceTask(taskId);
			if (RoleTask.Instance.CurrentTask != null && RoleTask.Instance.CurrentTask.Base.Id == taskId)
			{
				RoleTask.Instance.TaskHelp();
			}
		}
	}
}
