// The name a server system line carries by id (Chat's system text). The table is not readable
// from the call site, so it is the client's string table, which gives back the key it lacks.
namespace App.Tiles
{
	internal static class NameLookup
	{
		public static string GetName(int textId)
		{
			return Game.LocalString.Instance.Get(textId.ToString());
		}
	}
}
