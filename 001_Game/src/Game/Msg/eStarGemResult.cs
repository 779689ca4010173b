namespace Game.Msg
{
	public enum eStarGemResult
	{
		eStarGem_Insert_Success,			//星石镶嵌成功
		eStarGem_Insert_No_Gems,			//无指定星石
		eStarGem_Insert_Zobiac_Invalid,		//星座无效
		eStarGem_Insert_Socket_Invalid,		//星石插槽无效
		eStarGem_Insert_GemID_Invalid,		//星石无效
	}
}
