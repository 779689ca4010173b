// An entity's skill bar as the server lays it out: entries (skill id, kind, level) by index, and its flags and state.
using System.Collections.Generic;

namespace Gameplay
{
	internal class SkillBar
	{
		public class Entry
		{
			private readonly int skillId;
			private readonly int kind;
			private readonly int level;

			public Entry(int skillId, int kind, int level)
			{
				this.skillId = skillId;
				this.kind = kind;
				this.level = level;
			}

			public int GetSkillId() { return skillId; }
			public int GetLevel() { return level; }
		}

		private readonly List<Entry> entries = new List<Entry>();
		private uint flags;
		private uint state;

		public int Count() { return entries.Count; }

		public Entry GetEntry(int index) { return entries[index]; }

		public void Clear()
		{
			entries.Clear();
		}

		public void A() { Clear(); }

		// Grows the bar with empty entries up to index.
		public void Set(int index, int skillId, int kind, int level)
		{
			if (index < 0)
			{
				return;
			}
			while (entries.Count <= index)
			{
				entries.Add(new Entry(0, 0, 0));
			}
			entries[index] = new Entry(skillId, kind, level);
		}

		public void SetFlags(uint value) { flags = value; }

		public void SetState(uint value) { state = value; }
	}
}
