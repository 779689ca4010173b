namespace D
{
	public class SoulJadeTemplate
	{
	}
}
