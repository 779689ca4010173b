/*
 * Plain data holders with public fields and no behavior. Ten of them wrap a single integer stat,
 * such as magic, VIP level, attack, defense, max HP, hit, dodge or critical odds, and the last
 * pairs an effect type with its parameter.
 */
using UnityEngine;
namespace Game
{
	public class MagicValueInfo
	{
		public int nMagicValue;
	}

	public class VipLevelInfo
	{
		public int nVipLevel;
	}

	public class AttackValueInfo
	{
		public int nAttackValue;
	}

	public class DefenseValueInfo
	{
		public int nDefenseValue;
	}

	public class DestroyValueInfo
	{
		public int nDestroyValue;
	}

	public class MaxHPValueInfo
	{
		public int nMaxHPValue;
	}

	public class HitValueInfo
	{
		public int nHitValue;
	}

	public class DodgeValueInfo
	{
		public int nDodgeValue;
	}

	public class CriticalOddsValueInfo
	{
		public int nCriticalOddsValue;
	}

	public class CriticalOddsSubValueInfo
	{
		public int nCriticalOddsSubValue;
	}

	public class CorpseDemonEffectInfo
	{
		//类别
		public int EffectType;
		//参数
		public int EffectParameter;
	}
}
