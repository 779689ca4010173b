namespace Game.Msg
{
	public enum ePartBoostResult
	{
		eBoost_Part_Success				= 0,	//宠物附魂成功
		eBoost_Part_Success_UseCharm	= 1,	//附魂成功，消耗了护魂符	
		eBoost_Part_Failed				= 2,	//附魂失败
		eBoost_Part_Failed_UseCharm		= 3,	//附魂失败，但保住了灵魂
		eBoost_Part_None				= 4,	//没有找到对应的部位
	}
}
