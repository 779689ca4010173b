namespace D
{
	public class ExpTable2
	{
	}
}
