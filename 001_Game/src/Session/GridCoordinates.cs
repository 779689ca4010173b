using Game;

namespace Session
{
	// A skill at one level, as the other lineage's screens read it: the study row (Game.DataLearnskill) through
	// GetData and the combat row (Game.DataSkill) through GetConfig. Either row is null where its table has none.
	internal class GridCoordinates
	{
		private readonly StudyRow data;
		private readonly SkillConfig config;

		public GridCoordinates()
		{
		}

		public GridCoordinates(DataLearnskill study, DataSkill skill)
		{
			data = study != null ? new StudyRow(study) : null;
			config = skill != null ? new SkillConfig(skill) : null;
		}

		public StudyRow GetData() { return data; }
		public SkillConfig GetConfig() { return config; }
		public SkillConfig GetInfo() { return config; }
		public SkillConfig SkillBasicInfo { get { return config; } }

		// The same study row read as a pet nature: name, level, icon.
		public StudyRow GetNatureData() { return data; }
		public NatureIcon GetNatureIcon() { return new NatureIcon(data != null ? data.GetIcon() : null); }

		public class NatureIcon
		{
			private readonly string path;

			public NatureIcon(string path)
			{
				this.path = path;
			}

			public string IntactPath() { return path; }
		}

		// The cast ("sing") of this skill; the wind-up and release sounds of a model. The main tables hold
		// no wind-up or per-model cast sounds, so no sound plays.
		private SingMessage sing;
		public SingMessage MsgSing
		{
			get
			{
				if (sing == null)
				{
					sing = new SingMessage(config != null ? config.Row : null);
				}
				return sing;
			}
		}
		// The id EffectManager gives for "no effect" (EffectManager.PlayEffectFailed).
		private const int NoSound = -1;
		public int GetSingAudioID(int modelId) { return NoSound; }
		public int GetBreakAudioID(int modelId) { return NoSound; }
		// The hit sound for a gender and the combat row, under the names AttackRecordProcessor uses.
		public int GetHitAudioID(int gender) { return NoSound; }

		// The skill row gives the id, title and release clip; the main skill table has no wind-up
		// columns, so a sing has no clip, no time, no locked point and type 0 (no cast bar).
		public class SingMessage
		{
			private readonly DataSkill row;

			public SingMessage(DataSkill row)
			{
				this.row = row;
			}

			public int GetSkillID() { return row != null ? row.SkillID : 0; }
			public string GetSingTitle() { return row != null ? row.SkillName : null; }
			public string GetBreak() { return row != null ? row.Action : null; }
			public string GetSing() { return null; }
			public int GetSingTime() { return 0; }
			public int IsSingType() { return 0; }
			public bool IsLockTarget() { return false; }
			public int GetTargetPointID() { return 0; }
			public float GetReadyPlaySpeed() { return 0f; }
			public float GetBreakPlaySpeed() { return 0f; }
		}

		public class StudyRow
		{
			private readonly DataLearnskill row;

			public StudyRow(DataLearnskill row)
			{
				this.row = row;
			}

			public int GetAbilityID() { return row.SkillGroupID; }
			public int GetLevel() { return row.SkillGroupLv; }
			public int GetLimitLevel() { return row.PlayerLv; }
			public string GetAbilityName() { return row.SkillGroupName; }
			public string GetDesc() { return row.Text1; }
			public string GetIcon() { return row.Icon; }
			public int GetGold() { return row.CostMoney; }
			public int GetMerit() { return row.CostGold; }
			public string GetNatureName() { return row.SkillGroupName; }
			public string GetNatureLv() { return row.SkillGroupLv.ToString(); }
			public string GetNatureSprite() { return row.Icon; }
		}

		public class SkillConfig
		{
			private readonly DataSkill row;

			public SkillConfig(DataSkill row)
			{
				this.row = row;
			}

			public DataSkill Row { get { return row; } }
			public int GetId() { return row.SkillID; }
			public int GetCooldown() { return row.CDTime; }
			public float GetRange() { return row.RangeMax; }
			public int GetSlot() { return row.ButtonPosition; }
			public int GetCategory() { return row.SkillType; }
			public int GetKind() { return row.SkillType; }
			public string SkillName { get { return row.SkillName; } }
			public string SkillIconPath { get { return row.IconFile; } }
			// Cast time: how long the caster cannot act (ms).
			public int GetCastTime() { return row.CanNotActionTime; }
			// The main table has no target-type or attack-type columns: 0 needs a target unit and reads attribute 0.
			public int GetTargetType() { return 0; }
			public int GetAttackType() { return 0; }
			// A skill that moves its caster is move type 1; the table has no target push column.
			public int GetMoveType() { return row.MoveDistance > 0f ? 1 : 0; }
			public float GetMoveSpeed() { return row.MoveTime > 0 ? row.MoveDistance / (row.MoveTime * 0.001f) : 0f; }
			// Hostile: the skill has a damage formula against players.
			public bool IsHostile() { return row.ToPlayerFormulaID != 0; }
			// Hit reaction: its chance in percent, its clip and the skill id (AttackRecordProcessor).
			public float GetHitActionRate() { return row.TargetActionRateM; }
			public string GetHitAction() { return row.TargetAction; }
			// The player level the study table asks for this skill level; a level with no study row cannot be learnt.
			public int GetRequiredLevel()
			{
				DataLearnskill study = DataLearnskillManager.Instance.DataList.Find(r => r.SkillGroupID == row.SkillID && r.SkillGroupLv == row.Level);
				return study != null ? study.PlayerLv : int.MaxValue;
			}
		}
	}
}
