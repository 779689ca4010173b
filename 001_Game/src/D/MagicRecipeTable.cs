using System.Collections.Generic;

namespace D
{
	// The magic box recipes by id, read once from config/magicrecipe.csv under the data path (the main data has no recipe
	// table): a header line, then one recipe a line, comma-separated: id, name, the slot items (';'), how many slots, the
	// runes (';'), how many runes, the item the buy button offers, and the item made (the server's).
	public class MagicRecipeTable
	{
		private const string RecipeFile = "config/magicrecipe.csv";

		private static readonly MagicRecipeTable instance = new MagicRecipeTable();

		private Dictionary<int, GrailConfig> loaded;

		private MagicRecipeTable()
		{
		}

		private Dictionary<int, GrailConfig> recipes
		{
			get
			{
				if (loaded == null)
				{
					loaded = new Dictionary<int, GrailConfig>();
					string path = Game.ResourceManager.GetPath(RecipeFile);
					string[] lines = System.IO.File.Exists(path) ? System.IO.File.ReadAllLines(path) : new string[0];
					for (int i = 1; i < lines.Length; i++)
					{
						string[] c = lines[i].Split(',');
						loaded[int.Parse(c[0])] = new GrailConfig(int.Parse(c[0]), c[1], Ids(c[2]), int.Parse(c[3]), Ids(c[4]), int.Parse(c[5]), int.Parse(c[6]));
					}
				}
				return loaded;
			}
		}

		private static List<int> Ids(string cell)
		{
			return new List<int>(System.Array.ConvertAll(cell.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries), int.Parse));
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
		public List<GrailConfig> GetAll() { return new List<GrailConfig>(recipes.Values); }
	}
}
