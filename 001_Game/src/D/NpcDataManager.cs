namespace D
{
	public class NpcDataManager
	{
	}
}
