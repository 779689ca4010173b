namespace Game.Msg
{
	public enum eProfessionIndex
	{
		eProfessionIdx_Any = 0,		// 任意职业索引
		eProfessionIdx_Warrior = 1,	// 战士职业索引
		eProfessionIdx_Mage = 2,		// 法师职业索引
		eProfessionIdx_Priest = 3,	// 牧师职业索引
		eProfessionIdx_Max = 4,	// 职业索引最大值
	}
}
