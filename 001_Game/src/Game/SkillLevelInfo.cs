/*
 * Holds a single skill level number in a public field, with no behaviour.
 */
namespace Game
{
	class SkillLevelInfo
	{ 
		public int m_iSkillLevel;
	}
}
