namespace F
{
	// A grail item: the recipe it is made by and the text of its success chance.
	public class ItemTemplate
	{
		private readonly int recipeId;
		private readonly string probabilityText;

		public ItemTemplate(int recipeId, string probabilityText)
		{
			this.recipeId = recipeId;
			this.probabilityText = probabilityText;
		}

		public int GetRecipeId() { return recipeId; }
		public string GetProbabilityText() { return probabilityText; }
	}
}
