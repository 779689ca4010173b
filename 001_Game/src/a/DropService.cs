namespace a
{
	public class DropService
	{
	}
}
