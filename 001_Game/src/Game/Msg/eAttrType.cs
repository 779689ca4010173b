namespace Game.Msg
{
	/// <summary>
	/// 属性类型
	/// </summary>
	public enum eAttrType
	{
		/// <summary>
		/// 无效值
		/// </summary>
		eAttrType_Invalid = 0,
		/// <summary>
		/// (值)物攻速度
		/// </summary>
		eAttrType_AttackSpeed = 1, // (2007)
		/// <summary>
		/// (值)移动速度
		/// </summary>
		eAttrType_MoveSpeed = 2, // (2008)
		/// <summary>
		/// (值)命中率
		/// </summary>
		eAttrType_Hit = 3, // (2009)
		/// <summary>
		/// (值)躲避率
		/// </summary>
		eAttrType_Dodge = 4, // (2010)
		/// <summary>
		/// (值)附加力量
		/// </summary>
		eAttrType_AddStr = 5, // (2011)
		/// <summary>
		/// (值)附加体质
		/// </summary>
		eAttrType_AddCon = 6, // (2012)
		/// <summary>
		/// (值)附加敏捷
		/// </summary>
		eAttrType_AddAgi = 7, // (2013)
		/// <summary>
		/// (值)附加智力
		/// </summary>
		eAttrType_AddInt = 8, // (2014)
		/// <summary>
		/// (值)附加精神
		/// </summary>
		eAttrType_AddEne = 9, // (2015)
		/// <summary>
		/// (值)基本暴击率
		/// </summary>
		eAttrType_CriticalOdds = 10, // (2017)
		/// <summary>
		/// (值)暴击几率
		/// </summary>
		eAttrType_CriticalOddsSub = 11, // (2018)
		/// <summary>
		/// (值)物理攻击力
		/// </summary>
		eAttrType_PhysicsAttack = 12, // (2019)
		/// <summary>
		/// (值)魔法攻击力
		/// </summary>
		eAttrType_MagicAttack = 13, // (2020)
		/// <summary>
		/// (值)火攻击力
		/// </summary>
		eAttrType_FireAttack = 14, // (2021)
		/// <summary>
		/// (值)冰攻击力
		/// </summary>
		eAttrType_FrostAttack = 15, // (2022)
		/// <summary>
		/// (值)暗攻击力
		/// </summary>
		eAttrType_DarkAttack = 16, // (2023)
		/// <summary>
		/// (玩家)种族攻击力
		/// </summary>
		eAttrType_RaceHurt = 17, // (2024)
		/// <summary>
		/// (值)物防
		/// </summary>
		eAttrType_PhysicsDefence = 18, // (2027)
		/// <summary>
		/// (值)魔防
		/// </summary>
		eAttrType_MagicDefence = 19, // (2028)
		/// <summary>
		/// (值)元素防御力
		/// </summary>
		eAttrType_ElemDefence = 20, // (2031)
		/// <summary>
		/// (值)最大HP
		/// </summary>
		eAttrType_MaxHP = 21, // (2032)
		/// <summary>
		/// (值)HP恢复量
		/// </summary>
		eAttrType_HpRecover = 22, // (2034)
		/// <summary>
		/// （值）物理攻击 百分比
		/// </summary>
		eAttrType_PhysicsAttackPercent = 23,	// (2051)
		/// <summary>
		/// （值）魔法攻击 百分比
		/// </summary>
		eAttrType_MagicAttackPercent = 24,	// (2052)
		/// <summary>
		/// （值）火属性攻击 百分比
		/// </summary>
		eAttrType_FireAttackPercent = 25,	// (2053)
		/// <summary>
		/// （值）冰属性攻击 百分比
		/// </summary>
		eAttrType_FrostAttackPercent = 26,	// (2054)
		/// <summary>
		/// （值）暗属性攻击 百分比
		/// </summary>
		eAttrType_DarkAttackPercent = 27,	// (2055)
		/// <summary>
		/// （值）种族攻击力 百分比（玩家专用）
		/// </summary>
		eAttrType_RaceDef = 28,			// (2056)
		/// <summary>
		/// （值）物理防御 百分比
		/// </summary>
		eAttrType_PhysicsDefencePercent = 29,	// (2059)
		/// <summary>
		/// （值）魔法防御 百分比
		/// </summary>
		eAttrType_MagicDefencePercent = 30,	// (2060)
		/// <summary>
		/// (值)抗物理攻击
		/// </summary>
		eAttrType_ResistancePhysics = 31, // (2063)
		/// <summary>
		/// （值）抗魔法攻击
		/// </summary>
		eAttrType_ResistanceMagic = 32,	// (2064)
		/// <summary>
		/// （值）最大HP 百分比
		/// </summary>
		eAttrType_MaxHPPercent = 33,		// (2065)
		/// <summary>
		/// （值）HP恢复 百分比
		/// </summary>
		eAttrType_HpRecoverPercent = 34,	// (2067)
		/// <summary>
		/// （值）命中率 百分比
		/// </summary>
		eAttrType_HitPercent = 35,		// (2068)
		/// <summary>
		/// （值）躲避率 百分比
		/// </summary>
		eAttrType_DodgePercent = 36,		// (2069)
		/// <summary>
		/// （值）力量 百分比
		/// </summary>
		eAttrType_AddStrPercent = 37,		// (2070)
		/// <summary>
		/// （值）体质 百分比
		/// </summary>
		eAttrType_AddConPercent = 38,		// (2071)
		/// <summary>
		/// （值）敏捷 百分比
		/// </summary>
		eAttrType_AddAgiPercent = 39,		// (2072)
		/// <summary>
		/// （值）智力 百分比
		/// </summary>
		eAttrType_AddIntPercent = 40,		// (2073)
		/// <summary>
		/// （值）精神 百分比
		/// </summary>
		eAttrType_AddEnePercent = 41,		// (2074)
		/// <summary>
		/// （值）附加属性 百分比 白装
		/// </summary>
		eAttrType_AddPer_White = 42,		// (2075)
		/// <summary>
		/// （值）附加属性 百分比 黄装
		/// </summary>
		eAttrType_AddPer_Yellow = 43,		// (2076)
		/// <summary>
		/// （值）附加属性 百分比 宝石
		/// </summary>
		eAttrType_AddPer_Gem = 44,		// (2077)
		/// <summary>
		/// （值）技能特效
		/// </summary>
		eAttrType_AddSkill = 45,		// (2078)
		/// <summary>
		/// （值）攻击力
		/// </summary>
		eAttrType_Attack = 46,		// (2079)
		/// <summary>
		/// （值）防御
		/// </summary>
		eAttrType_Defence = 47,		// (2080)
		/// <summary>
		/// （值）攻击百分比
		/// </summary>
		eAttrType_AttackPercent = 48,		// (2081)
		/// <summary>
		/// （值）所有伤害抗性百分比
		/// </summary>
		eAttrType_ResistancePercent = 49,  //(2082)
		/// <summary>
		/// （值）物理千分比
		/// </summary>
		eAttrType_PhysicsAttackPertenthousand = 50,	// (2083)
		/// <summary>
		/// （值）魔法千分比
		/// </summary>
		eAttrType_MagicAttackPertenthousand = 51,   // (2084)
		/// <summary>
		/// （值）物防千分比
		/// </summary>
		eAttrType_PhysicsDefencePertenthousand = 52, // (2085)
		/// <summary>
		/// （值）魔防千分比
		/// </summary>
		eAttrType_MagicDefencePertenthousand = 53, // (2086)
		/// <summary>
		/// （值）HP千分比
		/// </summary>
		eAttrType_MaxHpPertenthousand = 54,  // (2087)
		/// <summary>
		/// （值）攻击千分比
		/// </summary>
		eAttrType_AttackPertenthousand = 55, //(2088)
		/// <summary>
		/// （值）防御千分比
		/// </summary>
		eAttrType_DefencePertenthousand = 56, //(2089)
		/// <summary>
		/// (值加百分比)提升杀怪获得经验
		/// </summary>
		eAttrType_GainMonsterExpPercent = 57,   //(2090)
		/// <summary>
		/// 最大的类型索引
		/// </summary>
		eAttrType_Max = 58,	// (2099)
		// Names the fight-power and tip code use for the same attributes.
		WM_ATTR_TYPE_HIT = eAttrType_Hit,
		WM_ATTR_TYPE_DODGE = eAttrType_Dodge,
		WM_ATTR_TYPE_CRIT = eAttrType_CriticalOdds,
		WM_ATTR_TYPE_CRITSUB = eAttrType_CriticalOddsSub,
		WM_ATTR_TYPE_MAXHP = eAttrType_MaxHP,
		WM_ATTR_TYPE_ATTACK = eAttrType_Attack,
		WM_ATTR_TYPE_DEFENSE = eAttrType_Defence,
		WM_ATTR_TYPE_MAX = eAttrType_Max,
		WM_ATTR_TYPE_BREAK = 59,
	}
}
