using System.Collections.Generic;

namespace D
{
	// The grail recipes by id. The main data has no recipe table, so it holds no rows and a lookup finds nothing.
	public class MagicRecipeTable
	{
		private static readonly MagicRecipeTable instance = new MagicRecipeTable();

		private readonly Dictionary<int, GrailConfig> recipes = new Dictionary<int, GrailConfig>();

		private MagicRecipeTable()
		{
		}

		public static MagicRecipeTable Instance { get { return instance; } }
		public static MagicRecipeTable GetInstance() { return instance; }

		public GrailConfig GetConfig(int id)
		{
			GrailConfig config;
			return recipes.TryGetValue(id, out config) ? config : null;
		}

		public GrailConfig GetRecipe(int id) { return GetConfig(id); }

		public static MagicRecipeTable a() { return instance; }
		public GrailConfig A(int id) { return GetConfig(id); }
		public List<GrailConfig> B() { return new List<GrailConfig>(recipes.Values); }
	}
}
