namespace D
{
	public class BossConfigManager
	{
	}
}
