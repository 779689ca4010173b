namespace Game.Msg
{
	/// <summary>
	/// 宠物升星结果枚举。
	/// </summary>
	public enum eAddStarResult
	{
		/// <summary>
		/// 升星成功。
		/// </summary>
		eAddStarSuccess = 0,
		/// <summary>
		/// 主宠物正在战斗中。
		/// </summary>
		eAddStarMainPetIsBattle,
		/// <summary>
		/// 副宠物无效。
		/// </summary>
		eAddStarSubPetInvalid,
		/// <summary>
		/// 主宠物星级已满。
		/// </summary>
		eAddStarPetIsMaxStar,
		/// <summary>
		/// 金钱不足。
		/// </summary>
		eAddStarNotEnoughMoney,
		/// <summary>
		/// 升星需要指定一种宠物。
		/// </summary>
		eAddStarNotEnoughPet,
		/// <summary>
		/// 副宠物正在出战或被锁定。
		/// </summary>
		eAddStarSubPetIsBattleOrLocked,
	}
}
