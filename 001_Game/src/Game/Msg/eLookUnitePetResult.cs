/*
 * Unite-pet lookup outcomes, implicitly numbered from 0 (success) to 3 (pet missing).
 */
namespace Game.Msg
{
	public enum eLookUnitePetResult
	{
		eLookUnitePetInfoSuccess,				//成功获取合体宠
		eLookUnitePetInfoPlayerOffLine,			//玩家已经离线
		eLookUnitePetInfoNoPetInUnite,			//无合体宠物
		eLookUnitePetInfoPetNoExist,			//宠物不存在
	}
}
