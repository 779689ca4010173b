/*
 * Exposes the monster data list as a paged table of nine named properties, with each cell read or
 * written as a string. The constructor binds each property name to a GetSet converter in
 * m_PropertyGetSetDic and copies the keys into strPropertiesNames, which becomes the column list.
 * SetShowData fills one ViewWrapper page and uses MonsterID as each row key.
 * GetRecordPropertyValue and SetRecordPropertyData read or write one property of the record at a
 * given list position, through the same converters.
 */
using System.Collections.Generic;
using log4net;

namespace Game.Tools
{
    internal class MonsterMemData : MemData
    {
        string[] strPropertiesNames;
        private Dictionary<string, GetSet<DataMonster>> m_PropertyGetSetDic = new Dictionary<string, GetSet<DataMonster>>();
        /// <summary>
        /// Holds the list that DataMonsterManager.Instance.DataList returned when this object was
        /// created.
        /// </summary>
        private List<DataMonster> m_datalist = DataMonsterManager.Instance.DataList;
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(MonsterMemData));
        public MonsterMemData()
        {
            m_PropertyGetSetDic.Add(string.Format("BodyModify"), new BodyModifySetGet());
            m_PropertyGetSetDic.Add(string.Format("BodyModifyBias"), new BodyModifyBiasSetGet());
            m_PropertyGetSetDic.Add(string.Format("EffectModify"), new EffectModifySetGet());
            m_PropertyGetSetDic.Add(string.Format("EffectModifyBias"), new EffectModifyBiasSetGet());
            m_PropertyGetSetDic.Add(string.Format("EyeShot"), new EyeShotGetSet());
            m_PropertyGetSetDic.Add(string.Format("EyeShotBias"), new EyeShotBiasGetSet());
            m_PropertyGetSetDic.Add(string.Format("ResistTime"), new ResistTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("ResistTimeBias"), new ResistTimeBiasGetSet());
            m_PropertyGetSetDic.Add(string.Format("Mass"), new MassGetSet());
            strPropertiesNames = new string[m_PropertyGetSetDic.Count];
            int i = 0;
            foreach (var pair in m_PropertyGetSetDic)
            {
                strPropertiesNames[i] = pair.Key;
                i++;
            }
        }
        public int SetShowData(ViewWrapper wrapper)
        {
            int pageIdx = wrapper.PageId;
            int recordsOfPage = wrapper.PageRowNumber;
            if ((pageIdx < 0) || (recordsOfPage < 1))
            {
                m_Log.Debug(string.Format("Invalid Wrapper Info: pageIdx:{0} pagerecord:{1}", pageIdx, recordsOfPage));
                return -1;
            }

            int startIdx = pageIdx * recordsOfPage;
            int endIdx = (pageIdx + 1) * recordsOfPage;
            wrapper.SetDescription(strPropertiesNames);
            int curIdx = 0;
            int retVal = 0;

            foreach (DataMonster record in m_datalist)
            {
                if ((curIdx >= startIdx) && (curIdx < endIdx))
                {
                    for (int i = 0; i < strPropertiesNames.Length; i++)
                    {
                        int lineIdx = curIdx - startIdx;
                        string value = m_PropertyGetSetDic[strPropertiesNames[i]].Get(record);
                        // A failed cell is only logged; the row is still counted in retVal.
                        if (!wrapper.SetContent(lineIdx, strPropertiesNames[i], value))
                        {
                            m_Log.Error(string.Format("Insert At LineId:{0} Propery:{1}: Value:{2} Failed", lineIdx, strPropertiesNames[i], value));
                        }

                        if (!wrapper.SetKeyContent(lineIdx, string.Format("{0}", record.MonsterID)))
                        {
                            m_Log.Error(string.Format("Insert At LineId:{0} Propery:{1}: Value:{2} Failed", lineIdx, "MonsterID", record.MonsterID));
                        }
                    }

                    retVal++;
                }

                if (curIdx >= endIdx)
                {
                    break;
                }

                curIdx++;
            }

            return retVal;
        }

        public int GetRecordNumber()
        {
            return m_datalist.Count;
        }

        public int GetPropertyNumber()
        {
            return strPropertiesNames.Length;
        }

        /// <summary>
        /// lineid counts from the start of the whole list, not from the page. A lineid that is
        /// negative or past the end returns null. An unregistered propertyName makes the dictionary
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public string GetRecordPropertyValue(int lineid, string propertyName)
        {
            int index = 0;
            foreach (var record in m_datalist)
            {
                if (index == lineid)
                {
                    string pro = m_PropertyGetSetDic[propertyName].Get(record);
                    return pro;
                }
                index++;
            }
            return null;
        }

        /// <summary>
        /// Returns false when lineid is outside the list; otherwise it returns whatever the
        /// converter's Set reports.
        /// </summary>
        public bool SetRecordPropertyData(int lineid, string propertyName, string value)
        {
            int index = 0;
            foreach (var record in m_datalist)
            {
                if (index == lineid)
                {
                    bool isSucceed = m_PropertyGetSetDic[propertyName].Set(record, value);
                    return isSucceed;
                }
                index++;
            }
            return false;
        }
    }
}
