/*
 * Loads a saved record from disk and, when its type number is 1, replaces Profile with a new SavedProfile fed
 * from it. The file holds an int type, an int byte count, then that many bytes, which reach SavedProfile.Read
 * through an ItemInfo.
 */
using Catalog;
using Flags;
using System.IO;

namespace App.Configuration
{
	public class SaveLoader
	{
		public bool LoadFile(string fileName)
		{
			string path = ResourceLoader.GetPath(fileName);
			// A missing file returns false and leaves Profile unchanged.
			if (!File.Exists(path))
			{
				return false;
			}
			FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read);
			try
			{
				BinaryReader binaryReader = new BinaryReader(input);
				int num = binaryReader.ReadInt32();
				int count = binaryReader.ReadInt32();
				// ReadBytes returns fewer bytes if the file ends early, and a negative count throws.
				byte[] buffer = binaryReader.ReadBytes(count);
				ItemInfo reader = new ItemInfo(buffer);
				int num2 = num;
				// Any other type number still returns true but keeps the earlier Profile.
				if (num2 == 1)
				{
					this.SetProfile(new SavedProfile());
					this.Profile().Read(reader);
				}
				binaryReader.Close();
				input.Close();
				return true;
			}
			finally
			{
				input.Close();
			}
		}

		/// <summary>
		/// Stays null until a file with type 1 has been loaded.
		/// </summary>
		public SavedProfile Profile()
		{
			return this.profile;
		}

		private void SetProfile(SavedProfile profile)
		{
			this.profile = profile;
		}

		private SavedProfile profile;
	}
}
