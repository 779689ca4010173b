using Game;

namespace D
{
	// The other lineage's pet table, joined to the main one: rows come from Game.DataPetManager (the shipped pack).
	public class PetTable
	{
		private static readonly PetTable instance = new PetTable();

		private PetTable()
		{
		}

		public static PetTable Instance() { return instance; }
		public static PetTable GetInstance() { return instance; }
		public static PetTable a() { return instance; }

		public PetTemplate Find(int id)
		{
			DataPet row = DataPetManager.Instance.GetDataByID(id);
			return row != null ? new PetTemplate(row) : null;
		}

		public PetTemplate A(int id) { return Find(id); }
		public PetTemplate GetData(int id) { return Find(id); }
		public PetTemplate GetDataBy(int id) { return Find(id); }
		public PetTemplate GetTemplate(int id) { return Find(id); }
		public PetTemplate GetPetDataByID(int id) { return Find(id); }
		public PetTemplate GetInfoByID(int id) { return Find(id); }
		public PetTemplate GetPetIni(int id) { return Find(id); }
	}
}
