namespace Game.Msg
{
	/// <summary>
	/// 宠物升星副材料类型
	/// </summary>
	public enum ePetAddStarSubType
	{
		/// <summary>
		/// 物品类型
		/// </summary>
		eTypeItem = 0,
		/// <summary>
		/// 宠物类型
		/// </summary>
		eTypePet = 1,
	}
}
