namespace D
{
	public class ExpRecord
	{
	}
}
