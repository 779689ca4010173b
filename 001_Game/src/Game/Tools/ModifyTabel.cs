using System.Collections.Generic;
using log4net;

namespace Game.Tools
{
    // A data table seen as rows of named properties, read and written as text.
    interface MemData
    {
        int SetShowData(ViewWrapper wrapper);
        int GetRecordNumber();
        int GetPropertyNumber();
        string GetRecordPropertyValue(int lineid, string propertyName);
        bool SetRecordPropertyData(int lineid, string propertyName, string value);
    }

    // One edited cell: the property and its new text.
    class ModifyData
    {
        public string propertyName;
        public string value;
    }

    // A table that the tuning dialogs page through; edits are queued by ChangeData and written by SyncData.
    class ModifyTabel
    {
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(ModifyTabel));
        private readonly MemData m_MemData;
        private readonly List<KeyValuePair<int, ModifyData>> m_Changes = new List<KeyValuePair<int, ModifyData>>();

        public ModifyTabel(MemData memData)
        {
            m_MemData = memData;
        }

        public static ModifyTabel GetMonsterTable()
        {
            return new ModifyTabel(new MonsterMemData());
        }

        public static ModifyTabel GetSkillTable()
        {
            return new ModifyTabel(new SkillMemData());
        }

        public int GetRowNumbetr()
        {
            return m_MemData.GetRecordNumber();
        }

        public int GetColumnNumber()
        {
            return m_MemData.GetPropertyNumber();
        }

        public bool ShowData(ViewWrapper wrapper)
        {
            return m_MemData.SetShowData(wrapper) >= 0;
        }

        public void ChangeData(int lineId, ModifyData data)
        {
            m_Changes.Add(new KeyValuePair<int, ModifyData>(lineId, data));
        }

        public void SyncData()
        {
            foreach (KeyValuePair<int, ModifyData> change in m_Changes)
            {
                if (!m_MemData.SetRecordPropertyData(change.Key, change.Value.propertyName, change.Value.value))
                    m_Log.Error(string.Format("Set LineId:{0} Property:{1} Value:{2} Failed", change.Key, change.Value.propertyName, change.Value.value));
            }
            m_Changes.Clear();
        }
    }
}
