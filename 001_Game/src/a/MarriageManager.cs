namespace a
{
	internal class MarriageManager 
	{
	}
}
