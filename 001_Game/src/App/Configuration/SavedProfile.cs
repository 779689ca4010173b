namespace App.Configuration
{
	// The saved profile that SaveLoader loads: a(reader) takes the record's bytes as they are.
	public class SavedProfile
	{
		private byte[] data = new byte[0];

		public void a(global::Catalog.ItemInfo reader)
		{
			data = reader.GetBytes();
		}
	}
}
