namespace App.Configuration
{
	// The saved profile that SaveLoader loads: Read(reader) takes the record's bytes as they are.
	public class SavedProfile
	{
		private byte[] data = new byte[0];

		public void Read(global::Catalog.ItemInfo reader)
		{
			data = reader.GetBytes();
		}
	}
}
