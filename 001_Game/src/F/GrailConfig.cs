namespace F
{
	public class GrailConfig
	{
	}
}
