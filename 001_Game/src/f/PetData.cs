using System.Collections.Generic;

namespace f
{
	// One pet of the local player. App.Tiles.PetManager keeps these records and writes the short-named fields from
	// the server's pet messages; the pet screens read the same values under their own names (the properties below).
	public class PetData
	{
		public ulong m_PetId;                                 // pet id
		public byte m_State;                                    // state: 2 fighting, 3 resting, 4 integrating
		public uint m_TemplateId;                                  // template id (D.PetTable)
		public int m_IntensifyLevel;                                   // intensify level
		public int m_Level;                                     // level
		public uint m_Exp;                                  // experience
		public uint m_Star, m_StarExp, m_FeedFatigue;                            // star level, star experience, feed fatigue
		public uint m_Power;                                  // power (list order)
		public string m_Name = string.Empty;                 // name the player gave
		public List<uint> m_SkillIds = new List<uint>();         // skill per slot
		public List<uint> m_SkillSources = new List<uint>();         // source of the skill per slot
		public int m_Soul1Level, m_Soul2Level, m_Soul3Level, m_Soul4Level;                    // soul levels 1 to 4
		public uint m_Soul1Exp, m_Soul2Exp, m_Soul3Exp, m_Soul4Exp;                       // soul experience 1 to 4
		public int m_Attack, m_Defence, m_MagicAttack, m_MagicDefence, m_Hit, m_Dodge, m_DamageToAI, m_DamageFromAI;    // attack, defence, magic attack, magic defence, hit, dodge, damage to and from AI

		public ulong petDBID { get { return m_PetId; } set { m_PetId = value; } }
		public ulong pet_id { get { return m_PetId; } set { m_PetId = value; } }
		public ulong id { get { return m_PetId; } set { m_PetId = value; } }
		public ulong rowID { get { return m_PetId; } set { m_PetId = value; } }

		public uint templateId { get { return m_TemplateId; } set { m_TemplateId = value; } }
		public uint TemplateId { get { return m_TemplateId; } set { m_TemplateId = value; } }
		public uint petBaseId { get { return m_TemplateId; } set { m_TemplateId = value; } }
		public uint typeIndex { get { return m_TemplateId; } set { m_TemplateId = value; } }
		public uint factoryID { get { return m_TemplateId; } set { m_TemplateId = value; } }

		public uint petCurExp { get { return m_Exp; } set { m_Exp = value; } }
		public int petLevel { get { return m_Level; } set { m_Level = value; } }
		public int Level { get { return m_Level; } set { m_Level = value; } }
		public int petIntensifyLevel { get { return m_IntensifyLevel; } set { m_IntensifyLevel = value; } }
		public string petDisplayName { get { return m_Name; } set { m_Name = value; } }
		public List<uint> petSkillId { get { return m_SkillIds; } }
		public List<uint> petSkillFrom { get { return m_SkillSources; } }

		public uint type_id { get { return m_TemplateId; } set { m_TemplateId = value; } }
		public string name { get { return m_Name; } set { m_Name = value; } }
		public uint star { get { return m_Star; } set { m_Star = value; } }
		public uint current_exp { get { return m_StarExp; } set { m_StarExp = value; } }
		public uint feed_fatigue { get { return m_FeedFatigue; } set { m_FeedFatigue = value; } }
		public uint mFatiguePoint { get { return m_FeedFatigue; } set { m_FeedFatigue = value; } }

		public int Soul1Level { get { return m_Soul1Level; } set { m_Soul1Level = value; } }
		public int Soul2Level { get { return m_Soul2Level; } set { m_Soul2Level = value; } }
		public int Soul3Level { get { return m_Soul3Level; } set { m_Soul3Level = value; } }
		public int Soul4Level { get { return m_Soul4Level; } set { m_Soul4Level = value; } }
		public int soulLevel1 { get { return m_Soul1Level; } set { m_Soul1Level = value; } }
		public int soulLevel2 { get { return m_Soul2Level; } set { m_Soul2Level = value; } }
		public int soulLevel3 { get { return m_Soul3Level; } set { m_Soul3Level = value; } }
		public int soulLevel4 { get { return m_Soul4Level; } set { m_Soul4Level = value; } }
		public uint soulExp1 { get { return m_Soul1Exp; } set { m_Soul1Exp = value; } }
		public uint soulExp2 { get { return m_Soul2Exp; } set { m_Soul2Exp = value; } }
		public uint soulExp3 { get { return m_Soul3Exp; } set { m_Soul3Exp = value; } }
		public uint soulExp4 { get { return m_Soul4Exp; } set { m_Soul4Exp = value; } }

		public int petPAtk { get { return m_Attack; } set { m_Attack = value; } }
		public int petPDef { get { return m_Defence; } set { m_Defence = value; } }
		public int petMAtk { get { return m_MagicAttack; } set { m_MagicAttack = value; } }
		public int petMDef { get { return m_MagicDefence; } set { m_MagicDefence = value; } }
		public int petHit { get { return m_Hit; } set { m_Hit = value; } }
		public int petAvoid { get { return m_Dodge; } set { m_Dodge = value; } }
		public int petAIAE { get { return m_DamageToAI; } set { m_DamageToAI = value; } }
		public int petAI { get { return m_DamageFromAI; } set { m_DamageFromAI = value; } }

		// Values only the screens name.
		public uint Soul1Value, Soul2Min, Soul2Max, Soul3Min, Soul3Max, Soul4Min, Soul4Max;
		public int petQuality;
		public int qualityID { get { return m_State; } set { m_State = (byte)value; } }
		public int petCharacter;
		public int petKnackLevel;
		public int petExploitVal;
		public float petPowerVal, petSpeedVal, petPhysiqueVal, petIntellectVal, petStaminaVal;
		public int petCriticalAE;
		public int petSpeed;
		public uint worldPower { get { return m_Power; } set { m_Power = value; } }
		public uint Power { get { return m_Power; } set { m_Power = value; } }
		// Fusion values another player's fused pet shows (DlgSeeIntegrate sets them from the reply).
		public uint CountPointId, CountPoint, AdvsCountPoint, CurrentType, CurrentIntegrateValue;
	}
}
