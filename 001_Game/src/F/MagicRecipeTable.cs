namespace F
{
	public class MagicRecipeTable
	{
	}
}
