using System.Collections.Generic;

namespace App.Tiles
{
	// The capsule groups the capsule hall (DlgCapsuleMain) lists. No table or message of the main lineage lists
	// them, so the list stays empty.
	internal sealed class CapsuleOpenModule
	{
		private static readonly CapsuleOpenModule instance = new CapsuleOpenModule();
		private readonly List<CapsuleGroup> capsules = new List<CapsuleGroup>();

		private CapsuleOpenModule()
		{
		}

		public static CapsuleOpenModule Instance() { return instance; }

		public List<CapsuleGroup> GetCapsuleList() { return capsules; }
	}

	// One capsule group of the hall: its name, its picture and its group id.
	public class CapsuleGroup
	{
		public string Name = string.Empty;
		public string Icon = string.Empty;
		public int GroupID;

		public string type() { return Name; }
		public string StateDescription() { return Icon; }
		public int groupID() { return GroupID; }
	}
}
