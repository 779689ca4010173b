namespace D
{
	public class TableManager
	{
	}
}
