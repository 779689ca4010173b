namespace B
{
	public class VipService
	{
	}
}
