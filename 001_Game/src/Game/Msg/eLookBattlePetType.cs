/*
 * Battle-pet lookup key: by pet (0) or by player GUID (1).
 */
namespace Game.Msg
{
	public enum eLookBattlePetType
	{
		eLookBattlePetByPet,					//宠物传参查看
		eLookBattlePetByPlayer,					//玩家GUID传参查看

	}
}
