namespace f
{
	public class PetData
	{
	}
}
