namespace D
{
	public class DataManager
	{
	}
}
