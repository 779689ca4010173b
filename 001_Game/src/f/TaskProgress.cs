namespace f
{
	// Progress of one accepted quest: how it is completed and the kills counted so far.
	public class TaskProgress
	{
		// 1: talk to the target NPC; 2: kill monsters.
		public int GoalType;
		public uint[] KillProgress = new uint[0];
		// Id of the quest this progress belongs to.
		public uint TaskId;
		// For a team member's record (SearchTeamLeaderMemberInfo): the member's level.
		public int i8Level;

		public uint euz { get { return TaskId; } set { TaskId = value; } }
	}
}
