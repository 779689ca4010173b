namespace ProtoTable
{
	// The function-unlock kinds; a kind's name is the key of its notice text.
	public class FunctionUnLockTable
	{
		public enum eFunctionType
		{
			FunctionType_No_Skill_Open_Now
		}
	}
}
