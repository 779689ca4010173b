using System.Collections.Generic;

namespace f
{
	// One pet of the local player. App.Tiles.PetManager keeps these records and writes the short-named fields from
	// the server's pet messages; the pet screens read the same values under their own names (the properties below).
	public class PetData
	{
		public ulong eve;                                 // pet id
		public byte d;                                    // state: 2 fighting, 3 resting, 4 integrating
		public uint evg;                                  // template id (D.PetTable)
		public int evi;                                   // intensify level
		public int C;                                     // level
		public uint evl;                                  // experience
		public uint evm, B, b;                            // star level, star experience, feed fatigue
		public uint ewk;                                  // power (list order)
		public string evh = string.Empty;                 // name the player gave
		public List<uint> ewm = new List<uint>();         // skill per slot
		public List<uint> ewl = new List<uint>();         // source of the skill per slot
		public int ewp, ewo, ewn, ewq;                    // soul levels 1 to 4
		public uint f, ews, ewr, G;                       // soul experience 1 to 4
		public int evy, ewd, evz, ewe, evw, evx, e, F;    // attack, defence, magic attack, magic defence, hit, dodge, damage to and from AI

		public ulong petDBID { get { return eve; } set { eve = value; } }
		public ulong pet_id { get { return eve; } set { eve = value; } }
		public ulong id { get { return eve; } set { eve = value; } }
		public ulong rowID { get { return eve; } set { eve = value; } }

		public uint templateId { get { return evg; } set { evg = value; } }
		public uint TemplateId { get { return evg; } set { evg = value; } }
		public uint petBaseId { get { return evg; } set { evg = value; } }
		public uint typeIndex { get { return evg; } set { evg = value; } }
		public uint factoryID { get { return evg; } set { evg = value; } }

		public uint petCurExp { get { return evl; } set { evl = value; } }
		public int petLevel { get { return C; } set { C = value; } }
		public int Level { get { return C; } set { C = value; } }
		public int petIntensifyLevel { get { return evi; } set { evi = value; } }
		public string petDisplayName { get { return evh; } set { evh = value; } }
		public List<uint> petSkillId { get { return ewm; } }
		public List<uint> petSkillFrom { get { return ewl; } }

		public uint type_id { get { return evg; } set { evg = value; } }
		public string name { get { return evh; } set { evh = value; } }
		public uint star { get { return evm; } set { evm = value; } }
		public uint current_exp { get { return B; } set { B = value; } }
		public uint feed_fatigue { get { return b; } set { b = value; } }
		public uint mFatiguePoint { get { return b; } set { b = value; } }

		public int Soul1Level { get { return ewp; } set { ewp = value; } }
		public int Soul2Level { get { return ewo; } set { ewo = value; } }
		public int Soul3Level { get { return ewn; } set { ewn = value; } }
		public int Soul4Level { get { return ewq; } set { ewq = value; } }
		public int soulLevel1 { get { return ewp; } set { ewp = value; } }
		public int soulLevel2 { get { return ewo; } set { ewo = value; } }
		public int soulLevel3 { get { return ewn; } set { ewn = value; } }
		public int soulLevel4 { get { return ewq; } set { ewq = value; } }
		public uint soulExp1 { get { return f; } set { f = value; } }
		public uint soulExp2 { get { return ews; } set { ews = value; } }
		public uint soulExp3 { get { return ewr; } set { ewr = value; } }
		public uint soulExp4 { get { return G; } set { G = value; } }

		public int petPAtk { get { return evy; } set { evy = value; } }
		public int petPDef { get { return ewd; } set { ewd = value; } }
		public int petMAtk { get { return evz; } set { evz = value; } }
		public int petMDef { get { return ewe; } set { ewe = value; } }
		public int petHit { get { return evw; } set { evw = value; } }
		public int petAvoid { get { return evx; } set { evx = value; } }
		public int petAIAE { get { return e; } set { e = value; } }
		public int petAI { get { return F; } set { F = value; } }

		// Values only the screens name.
		public uint Soul1Value, Soul2Min, Soul2Max, Soul3Min, Soul3Max, Soul4Min, Soul4Max;
		public int petQuality;
		public int qualityID { get { return d; } set { d = (byte)value; } }
		public int petCharacter;
		public int petKnackLevel;
		public int petExploitVal;
		public float petPowerVal, petSpeedVal, petPhysiqueVal, petIntellectVal, petStaminaVal;
		public int petCriticalAE;
		public int petSpeed;
		public uint worldPower { get { return ewk; } set { ewk = value; } }
		public uint Power { get { return ewk; } set { ewk = value; } }
		// Fusion values another player's fused pet shows (DlgSeeIntegrate sets them from the reply).
		public uint CountPointId, CountPoint, AdvsCountPoint, CurrentType, CurrentIntegrateValue;
	}
}
