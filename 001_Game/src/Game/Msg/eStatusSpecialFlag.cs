namespace Game.Msg
{
	public enum eStatusSpecialFlag
	{
		eStatus_None			= 0x00000000,		// 无特殊标记位
		eStatus_Fixed			= 0x00000001,		// 定身
		eStatus_Silence			= 0x00000002,		// 封印
		eStatus_Hide			= 0x00000004,		// 幽冥
		eStatus_NoAttack		= 0x00000008,		// 禁止攻击
		eStatus_Invincibility	= 0x00000010,		// 无敌
		eStatus_GM				= 0x00000020,		// 管理员 - 不会被攻击，但是能进行攻击
		eStatus_ForceAttack		= 0x00000040,		// 强行攻击（强行打断吟唱）
		eStatus_Shield_BeHit	= 0x00000080,		// 无法被击
		eStatus_Shidld_BeHurt	= 0x00000100,		// 不受伤害
		eStatus_All_Miss		= 0x00000200,		// 不成功攻击
		eStatus_NoDead			= 0x00000400,		// 不会死亡

	}
}
