namespace B
{
	// The count record of one VIP task: how many runs are left today.
	public class VipRecord
	{
		public int RemainVipTaskTimes { get; set; }
	}
}
