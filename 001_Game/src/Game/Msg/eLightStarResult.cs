namespace Game.Msg
{
	public enum eLightStarResult
	{
		eLightStar_Success,				//升星成功
		eLightStar_Fail,				//升星失败
		eLightStar_Less_Item,			//元素不足
		eLightStar_Zobiac_Invalid,		//无效的星座ID
		eLightStar_Less_Money,			//金钱不足
		eLightStar_Star_Invalid,		//无效的星等
		eLightStar_Level_Limit,			//星座等级不足
	}
}
