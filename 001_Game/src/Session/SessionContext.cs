namespace Session
{
	// The context handed to a record's Apply (Records.RecordEntry reads nothing from it).
	public class SessionContext
	{
	}
}
