namespace a
{
	public class ScoreManager
	{
	}
}
