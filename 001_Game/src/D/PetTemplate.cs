using Game;

namespace D
{
	// The other lineage's pet template: one row of the main pet table (Game.DataPet) under the names its screens use.
	public class PetTemplate
	{
		private readonly DataPet row;

		public PetTemplate(DataPet row)
		{
			this.row = row;
		}

		public int GetId() { return row.ID; }
		public string GetName() { return row.Name; }

		public string ModelPath() { return row.ModelPath; }
		public string GetLocalPath() { return row.ModelPath; }
		public string GetPetMeshName() { return row.ModelPath; }

		// Scale of the model in a dialog's view.
		public float GetScale() { return row.ViewScale; }
		public float ModelScale() { return row.ViewScale; }
		public float GetGuiModelScaling() { return row.ViewScale; }

		// The main table has no view-offset column: the model stays where the dialog places it.
		public float GetOffsetX() { return 0f; }
		public float GetOffsetY() { return 0f; }
		public float GetPosX() { return 0f; }
		public float GetPosY() { return 0f; }
		public float ModelOffsetX() { return 0f; }
		public float ModelOffsetY() { return 0f; }
		public float GetGuiModelOffsetX() { return 0f; }
		public float GetGuiModelOffsetY() { return 0f; }

		public string IconName() { return row.PetIcon; }
		public string GetHead() { return row.PetIcon; }
		public string GetHeadTex() { return row.PetIcon; }
		public string GetTex() { return row.PetIcon; }

		public int GetStarCount() { return row.Star; }
		public int GetMaxStar() { return row.StarMax; }
		public int GetNeedExp() { return row.StarUpNeedExp; }
		public string GetIcon() { return row.PetIcon; }

		// Item and count that the next star costs.
		public int GetItemId() { return row.StarLimit; }
		public uint GetCostNum() { return row.StarLimitNum; }
		// Star cap, star-up exp, star material (0: paid in money) and its count or price, as the pet-star callers read them.
		public int D() { return GetMaxStar(); }
		public int e() { return GetNeedExp(); }
		public int g() { return GetItemId(); }
		public uint H() { return GetCostNum(); }

		// The main table has no fatigue or star-energy columns.
		public int GetMaxFatigue() { return 0; }
		public int UpgradePetStarNeedEnergy() { return 0; }
		public int UpgradePetStarAbsorbFatigue() { return 0; }

		// The main table has no battle-level, occupation or training-talent columns.
		public int GetLevel() { return 0; }
		public int GetOccupationType() { return 0; }
		public int GetTrainTalentA() { return 0; }
		public int GetTrainTalentB() { return 0; }
		public int GetTrainTalentQ() { return 0; }
		public int GetTrainTalentW() { return 0; }
		public int GetTrainTalentE() { return 0; }
		public int GetTrainTalentR() { return 0; }
		public int GetTrainTalentT() { return 0; }

		// Nor nature, pet-type or rank columns: every pet has nature 0 at level 0.
		public int GetNatureId() { return 0; }
		public int GetNatureLevel() { return 0; }
		public int GetNatureState() { return 0; }
		public int GetNatureQuality() { return 0; }
		public int GetPetType() { return 0; }
		public int GetRank() { return 0; }
	}
}
