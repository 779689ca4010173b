namespace a
{
	// The owned mount: its stats from the server and the power shown for it.
	public class RidePetData
	{
		public RideInfo RideInfo = new RideInfo();
		public int AppearAttributes;
		public RideInfo Data { get { return RideInfo; } }
		public int Power { get { return AppearAttributes; } }
	}

	public class RideInfo
	{
		public uint Id;
		public uint BeastID { get { return Id; } }
		public uint RideStage;
		public int MaxHP;
		public int Attack;
		public int Defence;
		public int CriticalHurt;
		public int Tenacity;
		public int Dodge;
	}
}
