/*
 * Pet talent compose outcomes, where both 0 and 2 are success codes and 2 also reports an already
 * locked talent.
 */
namespace Game.Msg
{
	public enum ePetTalentCompose
	{
		eTalentComposeSuccess,			// - 宠物开放性格成功
		eTalentComposePetKindInvalid,	// - 宠物开放性格失败，宠物种类不对
		eTalentComposeSuccessByLocked,	// - 宠物开放性格成功，但已经存在锁定性格
		eTalentComposeLackGive,			// - 宠物开放性格消耗礼券不足
		eTalentComposePetIsBattle,		// - 宠物开放性格失败，宠物处于战斗状态
		eTalentComposePetIsLocked,		// - 宠物开放性格失败，宠物性格已被锁定，无法开放
	}
}
