namespace Records
{
	// One guild office as the appoint list shows it: its post id, name and description.
	public class GuildOfficeData
	{
		public int id;
		public string name;
		public string des;
	}
}
