namespace D
{
	public class BossConfig
	{
	}
}
