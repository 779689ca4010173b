using System.Collections.Generic;

namespace Game
{
    public class DataFormula : IDynamicData
    {

        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataFormulaManager
    {
        private static readonly DataFormulaManager s_Instance = new DataFormulaManager();
        public static DataFormulaManager Instance { get { return s_Instance; } }

        private List<DataFormula> m_DataList = new List<DataFormula>();
        public List<DataFormula> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataFormula data = new DataFormula();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataFormula data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
