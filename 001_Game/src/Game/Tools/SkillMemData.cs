/*
 * Presents the skill data list to a ViewWrapper as a paged table, and lets single cells be read or
 * changed as strings. Twenty-seven property names are each bound to a GetSet<DataSkill> converter
 * in m_PropertyGetSetDic, and strPropertiesNames holds the same keys as the column list.
 * SetShowData, GetRecordPropertyValue and SetRecordPropertyData all walk m_datalist in list order.
 * While the list is unchanged, position n refers to the same record in each of them.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace Game.Tools
{
    internal class SkillMemData : MemData
    {
        string[] strPropertiesNames;
        private Dictionary<string, GetSet<DataSkill>> m_PropertyGetSetDic = new Dictionary<string, GetSet<DataSkill>>();
        private List<DataSkill> m_datalist = DataSkillManager.Instance.DataList;
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(SkillMemData));
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so every name registered here
        /// must be unique. Each key is both the column name and the string that callers pass as
        /// propertyName. For example, TargetEffectGetSet can only be reached through
        /// "TargetEffectMale".
        /// </summary>
        public SkillMemData()
        {
            m_PropertyGetSetDic.Add(string.Format("SkillType"), new SkillTypeGetSet());
            m_PropertyGetSetDic.Add(string.Format("CanNotMoveTime"), new CannotMoveTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("CanNotActionTime"), new CanNotActionTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("CurveType"), new CurveTypeGetSet());
            m_PropertyGetSetDic.Add(string.Format("RangeMin"), new RangeMinGetSet());
            m_PropertyGetSetDic.Add(string.Format("RangeMax"), new RangeMaxGetSet());
            m_PropertyGetSetDic.Add(string.Format("BulletSpeed"), new BulletSpeedGetSet());
            m_PropertyGetSetDic.Add(string.Format("CDTime"), new CDTImeGetSet());
            m_PropertyGetSetDic.Add(string.Format("NextSkillID"), new NextSkillIdGetSet());
            m_PropertyGetSetDic.Add(string.Format("SkillPriority"), new SkillPriorityGetSet());
            m_PropertyGetSetDic.Add(string.Format("MoveDistance"), new MoveDistanceGetSet());
            m_PropertyGetSetDic.Add(string.Format("MoveDistanceBias"), new MoveDistanceBiasGetSet());
            m_PropertyGetSetDic.Add(string.Format("MoveTime"), new MoveTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("MoveTimeBias"), new MoveTimeBiasGetSet());
            m_PropertyGetSetDic.Add(string.Format("MoveDelayTime"), new MoveDelayTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("MoveDelayTimeBias"), new MoveDelayTimeBiasGetSet());
            m_PropertyGetSetDic.Add(string.Format("Action"), new ActionGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetAction"), new TargetActionGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetActionRateM"), new TargetActionRateMGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetActionRateP"), new TargetActionRatePGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetActionFreezeTime"), new TargetActionFreeTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetCurveRateM"), new TargetCurveRateMGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetCurveRateP"), new TargetCurveRatePGetSet());
            m_PropertyGetSetDic.Add(string.Format("ActionFreezeTime"), new ActionFreeTimeGetSet());
            m_PropertyGetSetDic.Add(string.Format("AttackEffect"), new AttackEffectGetSet());
            m_PropertyGetSetDic.Add(string.Format("SkillEffect"), new SkillEffectGetSet());
            m_PropertyGetSetDic.Add(string.Format("TargetEffectMale"), new TargetEffectGetSet());
            // The array is sized from the dictionary after all the Adds, so a new registration
            // above adds a column with no other change needed. Here it holds 27 names.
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

            foreach (DataSkill record in m_datalist)
            {
                if ((curIdx >= startIdx) && (curIdx < endIdx))
                {
                    for (int i = 0; i < strPropertiesNames.Length; i++)
                    {
                        int lineIdx = curIdx - startIdx;
                        string value = m_PropertyGetSetDic[strPropertiesNames[i]].Get(record);
                        if (!wrapper.SetContent(lineIdx, strPropertiesNames[i], value))
                        {
                            m_Log.Error(string.Format("Insert At LineId:{0} Propery:{1}: Value:{2} Failed", lineIdx, strPropertiesNames[i], value));
                        }

                        if (!wrapper.SetKeyContent(lineIdx, string.Format("{0}", record.SkillID)))
                        {
                            m_Log.Error(string.Format("Insert At LineId:{0} Propery:{1}: Value:{2} Failed", lineIdx, "SkillID", record.SkillID));
                        }
                    }

                    retVal++;
                }

                // This branch is reached when curIdx equals endIdx, one record past the page, so
                // the loop stops without writing that record.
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
        /// Uses the same whole-list positions as GetRecordPropertyValue. Returns false when lineid
        /// is outside the list; otherwise it returns the converter's Set result.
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
