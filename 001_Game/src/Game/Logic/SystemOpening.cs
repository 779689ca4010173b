/*
 * Tracks which game systems the server has opened, using a 32-bit flag word from the server in
 * which system ID n maps to bit n-1. A full tag message replaces the stored word, and each single
 * open notice ORs one bit into it; both then prompt the sign-in logic, and open notices also
 * prompt the joystick panel, to recheck. Queries test the matching bit, and IDs outside 1..Max-1
 * always count as open. The hidden and colored system sets are read once from the system-opening
 * table when the singleton is created.
 */
using System;
using System.Collections.Generic;

using client.protocol;
using Game.UI;

namespace Game.Logic
{
	/// <summary>
	/// 系统开启逻辑   
	/// </summary>
    public class SystemOpening
	{
        /// <summary>
        /// Returns false and shows the table's tip when the system is closed; open or out-of-range
        /// IDs return true with no tip.
        /// </summary>
        public bool TrySystemOpenWithTip(int i)
        {
            if (!IsSystemOpen(i))
            {
                ShowWarning((SystemName)i);
                return false;
            }

            return true;
        }

        public void ShowWarning(SystemName sysname)
        {
            // When the table has no row for this ID, the common not-open text key is shown
            // instead.
            DataSystemopening data = DataSystemopeningManager.Instance.GetDataByID((int)sysname);
            if (data != null)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(data.Tips);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo("SystemOpeing_Common_NotOpen");
            }
        }

		/// <summary>
		/// 系统是否已开，包含DataTemplate都没有数据的情况
		/// </summary>
        public bool IsSystemOpen(SystemName sysname)
        {
            return IsSystemOpen((int)sysname);
        }

		/// <summary>
		/// 系统是否已开，包含DataTemplate都没有数据的情况
		/// </summary>
        public bool IsSystemOpen(int i)
        {
            // Out-of-range IDs (0, negatives, Max and above) report open. Example: Signin is 6, so
            // index 5 and mask 0x20; a status of 0x21 gives open, 0x01 gives closed. Before any
            // tag message SystemStatus is 0, so every in-range system reads closed.
            if (i > 0 && i < (int)SystemName.Max)
            {
                int index = i - 1;
                int one = 1;
                return (0 != (SystemStatus & (one << index)));
            }

            return true;
        }

		/// <summary>
		/// 是否要隐藏的系统
		/// </summary>
	    public bool IsHideSystem(int i)
		{
			SystemName sysname = (SystemName)i;
	        return m_HideSystem.Contains(sysname);
		}

		/// <summary>
		/// 是否要用不同颜色显示的系统
		/// </summary>
	    public bool IsColoredSystem(int i)
		{
			SystemName sysname = (SystemName)i;
            return m_ColorSystem.Contains(sysname);
		}
        #region STATIC_PROPERTY
        static private SystemOpening m_Instance = new SystemOpening();
        static public SystemOpening Instance { get { return m_Instance; } }
        #endregion

        #region PROPERTY
        /// <summary>
        /// The raw flag word, or 0 until the first tag message arrives.
        /// </summary>
        public uint SystemStatus
        {
            get {
                if(SystemOpeningTag != null)
                {
                    return SystemOpeningTag.m_dwTeag;
                }
                else
                {
                    return 0;
                }
            }
        }

        public PtcG2CNtf_SystemOpeningTeag SystemOpeningTag { get { return m_msgOpeningTag; } }

        #endregion

        #region MSG_PROCESS
        /// <summary>
        /// Stores the server's whole flag word, replacing any earlier bits, then lets the sign-in
        /// logic recheck against the new state.
        /// </summary>
        public void OnMsgServerNtfSystemOpTag(PtcG2CNtf_SystemOpeningTeag msg)
        {
            m_msgOpeningTag = msg;
            RoleSignIn.Instance.CheckShow();
        }

        public void OnMsgServerNtfOpenSystem(PtcG2CNtf_OpenSystem msg)
        {
            // An open notice that arrives before the first tag message is dropped, because there
            // is no word to set the bit in.
            if (null != m_msgOpeningTag)
            {
                int iIndex = msg.m_btSysID;
                // Example: system ID 9 shifts the flag left by 8 to 0x100, which is the same bit
                // IsSystemOpen tests for ID 9.
                UInt32 nOpenFlag = 0x00000001;
                if(iIndex > 0)
                {
                    nOpenFlag <<= (iIndex - 1);
                }

                m_msgOpeningTag.m_dwTeag |= nOpenFlag;

                // The joystick panel is refreshed only while it is shown, so a newly opened entry
                // appears without reopening it.
                if(DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.Refresh();
                }

                // Only the two sign-in systems trigger a sign-in recheck.
                if (iIndex == (int)SystemName.Signin || iIndex == (int)SystemName.WeekSign)
                {
                    RoleSignIn.Instance.CheckShow();
                }
            }
        }
        #endregion

        private HashSet<SystemName> m_ColorSystem = new HashSet<SystemName>();
        private HashSet<SystemName> m_HideSystem = new HashSet<SystemName>();
        /// <summary>
        /// Rows with status 1 go into the hide set and rows with status 2 into the colored set;
        /// rows whose IDs fall outside 1..Max-1 are skipped. The sets are filled only here, so
        /// table changes made after the singleton is built are not seen.
        /// </summary>
        private SystemOpening()
        {
            List<DataSystemopening> dataList = DataSystemopeningManager.Instance.DataList;
            foreach (DataSystemopening data in dataList)
            {
                if (data.Status == 1 && data.ID > 0 && data.ID < (int)SystemName.Max)
                {
                    SystemName sysname = (SystemName)data.ID;
                    if(!m_HideSystem.Contains(sysname))
                    {
                        m_HideSystem.Add(sysname);
                    }
                }

                if (data.Status == 2 && data.ID > 0 && data.ID < (int)SystemName.Max)
                {
                    SystemName sysname = (SystemName)data.ID;
                    if (!m_ColorSystem.Contains(sysname))
                    {
                        m_ColorSystem.Add(sysname);
                    }
                }
            }
        }

        /// <summary>
        /// These IDs match both the table's row IDs and the flag bits (ID minus one). Max bounds
        /// the valid range, so IDs 1..18 use bits 0..17. The last three names are aliases of
        /// existing values.
        /// </summary>
        public enum SystemName
        {
            None = 0,
            WorldBoss = 1, // 全民boss挑战
            Lottery = 2, // 全民探宝
            Skill = 3, // 战士技能
            EquipFun = 4, // 战士装备提升进度条
            Pet = 5, // 宝宝
            Signin = 6, // 每日签到
            Bravelevel = 7, // 勇者营地
            Devil = 8, // 恶魔之塔
            Arena = 9, // 竞技场
            Guild = 10, // 行会
            BlackMarket = 11, // 黑市
            Auction = 12, // 拍卖
            RankList = 13, // 排行榜
            TurnTable = 14, // 幸运幻盘
            Award = 15, // 领红包
            WeekSign = 16, // 累计签到
            OnlineArena = 17, //跨服竞技场
            HolyEquip = 18, // 神装
            Max = 19, // 做循环判断结尾用
            OfflineArena = Arena, PowerRank = Bravelevel, Equip = EquipFun, // names NotifyCenter uses
        };
        private PtcG2CNtf_SystemOpeningTeag m_msgOpeningTag;
    }
}
