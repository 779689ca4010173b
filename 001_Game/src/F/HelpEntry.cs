namespace F
{
	// One help page: its title and text, found by key.
	public class HelpEntry
	{
		private readonly string title;
		private readonly string description;

		public HelpEntry(string title, string description)
		{
			this.title = title;
			this.description = description;
		}

		public string GetTitle() { return title; }
		public string GetDescription() { return description; }
	}
}
