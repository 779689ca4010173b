using Game.Msg;

namespace App.Tiles
{
	// The auto-fight settings that DlgBattleHelper edits, kept in the game's own record (Game.Msg.FightAssistantConfig).
	internal sealed class AutoFightConfig
	{
		private readonly FightAssistantConfig record = new FightAssistantConfig();

		public AutoFightConfig()
		{
			record.m_abtAutoSkills = new byte[FightAssistantConfig.AutoSkillsSize];
		}

		public FightAssistantConfig Record { get { return record; } }

		public bool MedicineEnable { get { return record.m_bAutoUseMedicine; } set { record.m_bAutoUseMedicine = value; } }
		public bool ShopMedicineEnable { get { return record.m_bAutoUseShopMedicine; } set { record.m_bAutoUseShopMedicine = value; } }
		public float MedicineHitPoint { get { return record.m_fUseMedicineHp; } set { record.m_fUseMedicineHp = value; } }

		// Per skill slot, 1-based: non-zero when auto fight may cast it.
		public byte[] SkillEnable { get { return record.m_abtAutoSkills; } }

		// The stored hang (idle search) radius.
		public byte m_hangRadius { get { return record.m_btRange; } set { record.m_btRange = value; } }

		// Settings the record has no field for.
		public bool FlyAttackEnable;
		public float FlyAttackHitPoint;
		public bool OptionEnable1;
		public bool OptionEnable2;
		public bool OptionEnable3;
	}
}
