using Game;
using Game.Logic;

namespace Catalog
{
	// One quest as the other lineage's task screen reads it: the main Game.Task and its RoleTask state.
	public class RedDotNode
	{
		private readonly Task task;
		private readonly RoleTask.TaskAcceptState state;

		internal RedDotNode(Task task, RoleTask.TaskAcceptState state)
		{
			this.task = task;
			this.state = state;
		}

		internal Task Source() { return task; }

		// Info, Config and Texts are views of this record itself.
		public RedDotNode Info() { return this; }
		public RedDotNode Config() { return this; }
		public RedDotNode Texts() { return this; }

		public uint Id() { return task.Base.Id; }
		public int Status() { return (int)state; }
		public bool CanGiveUp() { return task.Base.CanBeCancle; }
		public uint Level() { return task.Accept.LevelMin; }
		public uint TraceId() { return task.Accept.NpcId; }
		public string Kind() { return task.Dialog != null ? task.Dialog.Name : string.Empty; }
		public string Demand() { return Hint(0); }
		public string AcceptedDemand() { return Hint(state == RoleTask.TaskAcceptState.Compelte ? 2 : 1); }

		private string Hint(int index)
		{
			TaskDialog dialog = task.Dialog;
			return dialog != null && dialog.Hints != null && index < dialog.Hints.Length && dialog.Hints[index] != null ? dialog.Hints[index] : string.Empty;
		}

		public RedDotNode GetTaskConfig() { return this; }
		public RedDotNode GetTaskInfo() { return this; }
		public int GetTaskType() { return task.Base.Type; }
		public string GetTaskName() { return Kind(); }
		public string GetTaskTarget() { return state == RoleTask.TaskAcceptState.Acceptable ? Demand() : AcceptedDemand(); }
		// The config's map is where the quest is taken (the accepting npc's map); 0 when unknown.
		public uint GetMapId() { return NpcMap(task.Accept.NpcId); }
		public Location GetTargetLocation() { return new Location(NpcMap(task.Complete.NpcId)); }

		private static uint NpcMap(uint npcId)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId((int)npcId);
			return row != null ? (uint)row.NpcMapId : 0u;
		}

		// Where the quest is handed in: the completing npc's map.
		public class Location
		{
			private readonly uint mapId;

			internal Location(uint mapId) { this.mapId = mapId; }

			public uint GetMapId() { return mapId; }
		}

		public GoalView Goal() { return new GoalView(task.Complete); }
		public RewardView Reward() { return new RewardView(task.Reward.SuccessReward); }

		public class GoalView
		{
			private static readonly uint[] None = new uint[0];
			private readonly TaskComplete complete;

			internal GoalView(TaskComplete complete) { this.complete = complete; }

			public uint TargetId() { return complete.NpcId; }
			public uint[] MonsterIds() { return complete.MonsterId; }
			public uint[] KillCounts() { return complete.MonsterCount; }
			// The main quests have no item goals.
			public uint[] ItemIds() { return None; }
			public uint[] ItemCounts() { return None; }
			// Called on each accepted quest's goal when the activity dialog opens a tab; meaning unread: neutral, nothing.
			public void O() { }
		}

		public class RewardView
		{
			private readonly TaskReward.Reward reward;

			internal RewardView(TaskReward.Reward reward) { this.reward = reward; }

			public RewardView Detail() { return this; }
			public uint Experience() { return reward.Exp; }
			public uint Money() { return reward.Money; }
			public uint Contribution() { return reward.Prestige; }
			public uint[] ItemIds() { return reward.ItemId; }
			public byte[] ItemCounts() { return reward.ItemCount; }
		}
	}
}
