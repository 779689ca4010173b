namespace Game.Msg
{
	/// <summary>
	/// 关系类型枚举
	/// </summary>
	public enum eRelationType
	{
		/// <summary>
		/// 好友
		/// </summary>
		eRelationFriend     = 0x00000001,		
		/// <summary>
		/// 宿敌
		/// </summary>
		eRelationEnemy		= 0x00000002,		//	仇人

		eRelationStudent	= 0x00000004,

		eRelationBlackList	= 0x00000008,		//	黑名单

		eRelationTemp		= 0x00000010,		//	临时联系人，交易申请，组队申请，附近的人

		eRelationPrentice	= 0x00000020,		//	徒弟

		eRelationTeacher	= 0x00000040,		//	老师

		eRelationMaster		= 0x00000080,		//	师傅

		eRelationBrother	= 0x00000100,		//	师兄弟

		eRelationMarriage   = 0x00000200,		//	夫妻
	}

}
