namespace D
{
	public class IntensifyData
	{
	}
}
