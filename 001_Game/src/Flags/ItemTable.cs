using System.Collections.Generic;

namespace Flags
{
    // Soul/affix rows by id, and by type for the next-level lookups.
    public class ItemTable
    {
        private static ItemTable s_Instance;
        private Dictionary<int, ItemRow> m_Rows = new Dictionary<int, ItemRow>();
        private Dictionary<int, List<ItemRow>> m_RowsByType = new Dictionary<int, List<ItemRow>>();

        public static ItemTable Instance()
        {
            if (s_Instance == null)
            {
                s_Instance = new ItemTable();
            }
            return s_Instance;
        }

        public static ItemTable GetInstance() { return Instance(); }

        public ItemRow Find(int id)
        {
            ItemRow row;
            m_Rows.TryGetValue(id, out row);
            return row;
        }

        public ItemRow GetRow(int id) { return Find(id); }

        public List<ItemRow> GetRowsByType(int typeId)
        {
            List<ItemRow> rows;
            m_RowsByType.TryGetValue(typeId, out rows);
            return rows;
        }
    }
}
