using System.Collections.Generic;

namespace Flags
{
    // One soul/affix row: an id, its type and level within the type, a name, its value and the
    // attribute pairs it adds to an equipment's score.
    public class ItemRow
    {
        private int m_Id;
        private int m_TypeId;
        private int m_Level;
        private string m_Name;
        private float m_Value;
        private List<string> m_Affixes = new List<string>();
        private List<float> m_AffixValues = new List<float>();

        public ItemRow(int id, int typeId, int level, string name, float value)
        {
            m_Id = id;
            m_TypeId = typeId;
            m_Level = level;
            m_Name = name;
            m_Value = value;
        }

        public int GetId() { return m_Id; }
        public int GetTypeId() { return m_TypeId; }
        public int GetLevel() { return m_Level; }
        public string GetName() { return m_Name; }
        public float GetValue() { return m_Value; }
        public float GetEffect() { return m_Value; }
        public List<string> GetAffixes() { return m_Affixes; }
        public List<float> GetAffixValues() { return m_AffixValues; }
        public List<string> GetAttrKeys() { return m_Affixes; }
        public List<float> GetAttrValues() { return m_AffixValues; }
    }
}
