/*
 * Holds one chapter's data. That is its ID, an award flag, six level names and levels, and four
 * 3-by-6 tables of stars, unlock flags, times and maximum times, plus a list of DataEctype
 * records. The constructor allocates every array at its fixed size and fills each name with an
 * empty string, so none is null.
 */
using UnityEngine;
using Game.UI.UICommon;
using System.Collections.Generic;
using Game.Logic;

namespace Game.UI
{
    public class EctypeWorldItemInfo
    {
        public int m_ChapterID;
        public bool m_bChapterAwardGot;
        public string[] m_LevelNames;
        public int[] m_LevelLv;
        public uint[,] m_LevelStars;
        public bool[,] m_LevelUnlock;
        public ushort[,] m_LevelTimes;
        public int[,] m_LevelMaxTimes;
        public List<DataEctype> m_DataEctypeList;
        public EctypeWorldItemInfo()
        {
            m_LevelNames = new string[6] { "", "", "", "", "", "" };
            m_LevelLv = new int[6];
            // In each 3-by-6 table, the second dimension has the same 6 entries as m_LevelNames.
            m_LevelStars = new uint[3, 6];
            m_LevelUnlock = new bool[3, 6];
            m_LevelTimes = new ushort[3, 6];
            m_LevelMaxTimes = new int[3, 6];
            m_DataEctypeList = new List<DataEctype>();
        }
    }
}
