namespace B
{
	internal class VipService 
	{
	}
}
