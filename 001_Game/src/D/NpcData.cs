namespace D
{
	public class NpcData
	{
	}
}
