namespace D
{
	public class EventData
	{
	}
}
