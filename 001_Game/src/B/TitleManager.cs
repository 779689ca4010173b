namespace B
{
	internal class TitleManager 
	{
	}
}
