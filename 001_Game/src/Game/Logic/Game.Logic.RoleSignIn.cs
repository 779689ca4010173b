/*
 * Keeps the client's view of the player's daily sign-in state and drives the weekly and monthly
 * sign-in dialogs from it. Init builds lookup tables from the weekly table and the twelve
 * per-month tables. Login data arrives from the server in one message object, which later replies
 * and new-day notices patch in place. In that object, bits 0 to 30 of the month mask are the days
 * signed this month and bit 31 is a separate flag. CheckShow and the per-frame TryShow read this
 * shared state to decide which dialog to open, refresh or hide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using GameMain;
using UnityEngine;
using DataTable;
using Games.Item;
using Game.UI;
using Common.Events;

using Module.Log;
using Events;
using EventSystem;

using client.protocol;

namespace Game.Logic
{
	/// <summary>
	/// Singleton; the constructor is private, so all access goes through Instance.
	/// </summary>
	class RoleSignIn
	{
		static RoleSignIn m_Instance = new RoleSignIn();
		/// <summary>
		/// Logger shared by all instances, used for sign-in debug traces and for duplicate-config
		/// warnings.
		/// </summary>
		static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleSignIn));
		//消息体
		PtcG2CRes_MyDailyLoginData m_MyLoginInfo = null;

		/// <summary>
		/// Builds the weekly table before the monthly tables. Neither table depends on the other,
		/// so the order only sets which warnings are logged first.
		/// </summary>
		public void Init()
		{
			//初始化数据
			InitWeakSingInDict();
			InitMonthSingInDict();
		}

		/// <summary>
		/// Weekly sign-in rows grouped by their MaxLevel value; GetWeekSingInInfo picks a group
		/// through m_MaxLevelOrder.
		/// </summary>
		Dictionary<int, List<DataSignin>> m_WeekSignInDict = new Dictionary<int, List<DataSignin>>();
		//小于等于MaxLevel则采用该配置
		List<int> m_MaxLevelOrder = new List<int>();

		/// <summary>
		/// Holds one row from one of the twelve month tables with its month number, so rows of
		/// different generated types can sit in one dictionary and still be read through a single
		/// call.
		/// </summary>
		public class MonthAwardWrapper
		{
			/// <summary>
			/// Must hold the DataSignin_mN row whose N equals month, because each GetMonthNInfo
			/// casts to its own type.
			/// </summary>
			public IDynamicData dataInterface = null;
			public int month;
			/// <summary>
			/// Dispatches on month to the matching typed reader and fills every ref output from the
			/// stored row. It returns false, and leaves the outputs untouched, when month is
			/// outside 1 to 12 or when no row is stored.
			/// </summary>
			public bool GetInfo(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				switch (month)
				{
				case 1:
					return GetMonth1Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 2:
					return GetMonth2Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 3:
					return GetMonth3Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 4:
					return GetMonth4Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 5:
					return GetMonth5Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 6:
					return GetMonth6Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 7:
					return GetMonth7Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 8:
					return GetMonth8Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 9:
					return GetMonth9Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 10:
					return GetMonth10Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 11:
					return GetMonth11Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				case 12:
					return GetMonth12Info(ref Type, ref SingDays, ref Exp, ref Money, ref BandGold, ref PKPoint, ref ItemId, ref ItemNum, ref Tip);
				}
				return false;
			}
			/// <summary>
			/// Reads a month 1 row. The other eleven readers below differ only in the row type they
			/// cast to.
			/// </summary>
			public bool GetMonth1Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m1 item = dataInterface as DataSignin_m1;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth2Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m2 item = dataInterface as DataSignin_m2;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth3Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m3 item = dataInterface as DataSignin_m3;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth4Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m4 item = dataInterface as DataSignin_m4;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth5Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m5 item = dataInterface as DataSignin_m5;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth6Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m6 item = dataInterface as DataSignin_m6;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth7Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m7 item = dataInterface as DataSignin_m7;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth8Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m8 item = dataInterface as DataSignin_m8;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth9Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m9 item = dataInterface as DataSignin_m9;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth10Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m10 item = dataInterface as DataSignin_m10;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth11Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m11 item = dataInterface as DataSignin_m11;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
			public bool GetMonth12Info(ref int Type, ref int SingDays,
				ref long Exp, ref long Money, ref long BandGold, ref int PKPoint,
				ref int ItemId, ref int ItemNum, ref string Tip)
			{
				if (dataInterface != null)
				{
					DataSignin_m12 item = dataInterface as DataSignin_m12;
					Type = item.Type;
					SingDays = item.SignDays;
					Exp = item.Exp;
					Money = item.Money;
					BandGold = item.BandGold;
					PKPoint = item.PKPoint;
					ItemId = item.ItemId;
					ItemNum = item.ItemNum;
					Tip = item.Tip;
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Values of the type byte in the server's new-day notice; OnMsgServerNewDay casts that
		/// byte to this enum.
		/// </summary>
		enum NewDayType
		{
			Day = 0,
			Week = 1,
			Month = 2
		};
		/// <summary>
		/// Values of the login-type byte. They match the 0 and 1 that the send methods write and
		/// that the reply handler switches on.
		/// </summary>
		enum SignType
		{
			WeekSign = 0,
			MonthSign = 1,
		};
		/// <summary>
		/// Values of the Type column in the month tables. InitMonthSingInDict routes 1 and 3
		/// explicitly and sends every other value, including 2, to the add-on dictionary.
		/// </summary>
		enum MonthDayAwardType
		{
			MonthDay = 1, //覆盖月奖励
			MonthDayAdd = 2, //附加月奖励
			VipDoubleDay = 3, //VIP双倍(这种不再使用字典了)
		};
		/// <summary>
		/// Maps a GetMonthDayKey key to the VipLv of a type-3 row. The first row for a key wins and
		/// later duplicates are only logged.
		/// </summary>
		public Dictionary<int, int> m_VipDoubleDayDict = new Dictionary<int, int>();
		/// <summary>
		/// Type-1 rows keyed by GetMonthDayKey. A later row with the same month and day replaces an
		/// earlier one.
		/// </summary>
		public Dictionary<int, MonthAwardWrapper> m_MonthDaySignInDict = new Dictionary<int, MonthAwardWrapper>();
		/// <summary>
		/// Rows of any Type other than 1 or 3, keyed by GetMonthDayKey; same last-one-wins rule.
		/// </summary>
		public Dictionary<int, MonthAwardWrapper> m_MonthDayAddSignInDict = new Dictionary<int, MonthAwardWrapper>();
		/// <summary>
		/// Distinct SignDays values of the add-on rows, gathered across all twelve months. It is
		/// rebuilt from a HashSet, so the order is whatever the set yields.
		/// </summary>
		public List<int> MonthAccDays = new List<int>();

		private RoleSignIn()
		{
		}
		static public RoleSignIn Instance
		{
			get
			{
				return m_Instance;
			}
		}
		/// <summary>
		/// Resets the cached login data to an empty message, then empties the week tables, the
		/// level order, the add-on and VIP dictionaries and MonthAccDays.
		/// </summary>
		public void Release()
		{
			Reset();

			m_WeekSignInDict.Clear();

			m_MonthDayAddSignInDict.Clear();

			m_MaxLevelOrder.Clear();

			MonthAccDays.Clear();

			m_VipDoubleDayDict.Clear();
		}
		/// <summary>
		/// Replaces the login data with a fresh empty message, so MyLoginInfo is no longer null and
		/// every bit check reads zero until the server's data arrives.
		/// </summary>
		public void Reset()
		{
			m_MyLoginInfo = new PtcG2CRes_MyDailyLoginData();
		}
		/// <summary>
		/// Scans the ascending m_MaxLevelOrder and takes the first MaxLevel at or above level. For
		/// tiers 30, 60 and 100, level 45 selects 60. A level above every tier leaves targetLv at
		/// 0, which returns null unless some row has MaxLevel 0.
		/// </summary>
		public List<DataSignin> GetWeekSingInInfo(int level)
		{
			int targetLv = 0;
			for (int i = 0; i < m_MaxLevelOrder.Count; ++i)
			{
				if (level <= m_MaxLevelOrder[i])
				{
					targetLv = m_MaxLevelOrder[i];
					break;
				}
			}
			if (m_WeekSignInDict.ContainsKey(targetLv))
			{
				return m_WeekSignInDict[targetLv];
			}
			return null;
		}
		/// <summary>
		/// Packs the month into the upper 16 bits and the day into the lower bits. Month 3, day 5
		/// gives 3 &lt;&lt; 16 = 196608, plus 5, which is 196613. This stays unique while day is
		/// below 65536.
		/// </summary>
		public int GetMonthDayKey(int month, int day)
		{
			return (month << 16) + day;
		}
		/// <summary>
		/// Day is 1-based and maps to bit day-1, so day 1 tests bit 0. Days below 1 return false
		/// before any shift is made.
		/// </summary>
		public bool IsSigned(int day)
		{
			if (m_MyLoginInfo == null || day < 1)
			{
				return false;
			}
			int battleDay = day-1;
			//判断是否已经签到
			if ((m_MyLoginInfo.m_dwMonthLogin & (1 << battleDay)) != 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Counts the set bits among bits 0 to 30, so bit 31 is not included. A mask with bits 0, 1
		/// and 31 set gives 2.
		/// </summary>
		public int GetMonthSignDay()
		{
			if (m_MyLoginInfo == null)
			{
				return 0;
			}
			int i = 0;
			int c = 0;
			for (; i <= 30; ++i)
			{
				int p = 1 << i;
				//判断是否已经签到
				if ((m_MyLoginInfo.m_dwMonthLogin & p) != 0)
				{
					++c;
				}
			}
			return c;
		}
		//判断当前是否能弹出月签到
		public bool CanPopMonthSign()
		{
			if (m_MyLoginInfo == null)
			{
				return false;
			}
			uint seconds = MyLoginInfo.m_dwSTime;
			DateTime zeroTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
			uint offTime = (uint)(zeroTime.Hour * 3600 + zeroTime.Minute * 60 + zeroTime.Second);// 今天已经经过的秒数
			if (offTime < MyLoginInfo.m_dwNewDayOffTime)
			{
				//这里删掉该判断
				return true;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// Turns the server's Unix seconds into a local date and tests the bit for that day of the
		/// month, so the 15th tests bit 14. The range guard keeps the shift within bits 0 to 30.
		/// </summary>
		public bool IsTodayMonthSigned()
		{
			if (m_MyLoginInfo == null)
			{
				return false;
			}
			uint seconds = MyLoginInfo.m_dwSTime;
			DateTime zeroTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
			int index = zeroTime.Day - 1;
			if (index < 0 || index >= 31)
			{
				return false;
			}
			//判断是否已经签到
			if ((m_MyLoginInfo.m_dwMonthLogin & (1 << index)) != 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Treats the week as complete once the weekly count reaches 7, the same limit that
		/// NewWeekSignClosed and CanNewWeekSigin use.
		/// </summary>
		public bool IsWeekSigned()
		{
			if (m_MyLoginInfo == null)
			{
				return false;
			}
			if (m_MyLoginInfo.m_btWeekLogin >= 7)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Tests only bit 31 of the month mask, the flag that TodayMonthSigned sets and
		/// TodayWeekUnSigned clears; the per-day bits are ignored.
		/// </summary>
		public bool IsTodayWeekSigned()
		{
			if (m_MyLoginInfo == null)
			{
				return false;
			}
			//判断是否已经签到
			if ((m_MyLoginInfo.m_dwMonthLogin & 0x80000000) != 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Clears bit 31 and leaves bits 0 to 30 as they are. OnMsgServerNewDay calls it so the
		/// flag does not carry over into a new day.
		/// </summary>
		public void TodayWeekUnSigned()
		{
			if (m_MyLoginInfo != null)
			{
				m_MyLoginInfo.m_dwMonthLogin &= 0x7FFFFFFF;
			}
		}
		//只是设置标记位, 并不计算签到天数, 因为计算等初始化时处理
		public void TodayMonthSigned()
		{
			if (m_MyLoginInfo != null)
			{
				m_MyLoginInfo.m_dwMonthLogin |= 0x80000000;
			}
		}
		/// <summary>
		/// Adds a VIP double-reward entry for a month and day. A key that already exists keeps its
		/// first VipLv, and the repeat only produces a warning.
		/// </summary>
		void AddVipDoubleDay(int month, int signday, int vipLv)
		{
			int key = GetMonthDayKey(month, signday);
			if (!m_VipDoubleDayDict.ContainsKey(key))
			{
				m_VipDoubleDayDict[key] = vipLv;
			}
			else
			{
				m_Log.WarnFormat("Duplicated MonthSign VipDouble Day {0} {1}", month, signday);
			}
		}
		/// <summary>
		/// Runs the same routing over each month table in turn, with month set before each loop so
		/// that the wrapper's month and the key agree. Type 1 goes to m_MonthDaySignInDict, type 3
		/// to the VIP dictionary, and every other type to the add-on dictionary, with its SignDays
		/// recorded in hs.
		/// </summary>
		public void InitMonthSingInDict()
		{
			MonthAccDays.Clear();
			HashSet<int> hs = new HashSet<int>();

			int month = 1;
			foreach (DataSignin_m1 item in DataSignin_m1Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}

			}
			month = 2;
			foreach (DataSignin_m2 item in DataSignin_m2Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 3;
			foreach (DataSignin_m3 item in DataSignin_m3Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 4;
			foreach (DataSignin_m4 item in DataSignin_m4Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 5;
			foreach (DataSignin_m5 item in DataSignin_m5Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 6;
			foreach (DataSignin_m6 item in DataSignin_m6Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 7;
			foreach (DataSignin_m7 item in DataSignin_m7Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 8;
			foreach (DataSignin_m8 item in DataSignin_m8Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 9;
			foreach (DataSignin_m9 item in DataSignin_m9Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 10;
			foreach (DataSignin_m10 item in DataSignin_m10Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 11;
			foreach (DataSignin_m11 item in DataSignin_m11Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			month = 12;
			foreach (DataSignin_m12 item in DataSignin_m12Manager.Instance.DataList)
			{
				MonthAwardWrapper wrapper = new MonthAwardWrapper();
				wrapper.month = month;
				wrapper.dataInterface = item;
				switch (item.Type)
				{
				case (int)MonthDayAwardType.MonthDay:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						m_MonthDaySignInDict[key] = wrapper;
					}
					break;
				case (int)MonthDayAwardType.VipDoubleDay:
					{
						AddVipDoubleDay(month, item.SignDays, item.VipLv);
					}
					break;
				default:
					{
						int key = GetMonthDayKey(month, item.SignDays);
						if (!hs.Contains(item.SignDays))
						{
							hs.Add(item.SignDays);
						}
						m_MonthDayAddSignInDict[key] = wrapper;
					}
					break;
				}
			}
			// Replaces MonthAccDays with a new list, so a list reference taken earlier by a caller
			// does not see the new values.
			MonthAccDays = hs.ToList<int>();
		}

		/// <summary>
		/// Groups rows by MaxLevel and records each new MaxLevel once in m_MaxLevelOrder. The list
		/// is then sorted ascending, which GetWeekSingInInfo's first-match scan depends on.
		/// </summary>
		public void InitWeakSingInDict()
		{
			foreach (DataSignin item in DataSigninManager.Instance.DataList)
			{
				//当前等级配置
				int key = item.MaxLevel;
				List<DataSignin> tempList = null;
				if (m_WeekSignInDict.ContainsKey(key))
				{
					tempList = m_WeekSignInDict[key];
				}
				else
				{
					tempList = new List<DataSignin>();
					m_WeekSignInDict[key] = tempList;
					m_MaxLevelOrder.Add(key);
				}
				tempList.Add(item);
			}
			m_MaxLevelOrder.Sort();
		}

		/// <summary>
		/// Sends an empty request; the reply arrives in OnMsgServerForLoginData.
		/// </summary>
		public void SendReqForLoginData()
		{
			m_Log.DebugFormat("[Signin]SendReqForLoginData");
			// 请求服务器发送数据, 登陆时调用
			PtcC2GReq_MyDailyLoginData msg = new PtcC2GReq_MyDailyLoginData();
			Client.Instance.Network.Send(msg);
		}
		/// <summary>
		/// Null until Reset runs or the first login-data message arrives; most readers below check
		/// for that.
		/// </summary>
		public PtcG2CRes_MyDailyLoginData MyLoginInfo
		{
			get
			{
				return m_MyLoginInfo;
			}
		}
		/// <summary>
		/// Keeps a reference to the message itself, not a copy. Later handlers therefore modify the
		/// same object the server sent.
		/// </summary>
		public void OnMsgServerForLoginData(PtcG2CRes_MyDailyLoginData msg)
		{
			m_Log.DebugFormat("[Signin]OnMsgServerForLoginData: {0} {1}", msg.m_btWeekLogin, msg.m_dwMonthLogin);
			m_MyLoginInfo = msg;

			//检出数据触发界面更新
			CheckShow();
			if (DlgSignInMonth.singleton.IsVisible())//消息处理中直接刷新，会有越界异常
			{
				DlgSignInMonth.singleton.SetVisible(true);//refresh
			}
		}

		/// <summary>
		/// Wraps the system-opening check for the weekly feature; IsMonthSignOpened does the same
		/// for the monthly one.
		/// </summary>
		public bool IsWeekSignOpened()
		{
			if (SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.WeekSign))
			{
				return true;
			}
			return false;
		}

		public bool IsMonthSignOpened()
		{
			if (SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.Signin))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets ShowMonthSignIn only when today's month bit is clear, the monthly system is open
		/// and CanPopMonthSign agrees. TryShow reads the flag on later frames. The week dialog is
		/// hidden once the week is closed and refreshed otherwise.
		/// </summary>
		public void CheckShow()
		{
			if (!IsTodayMonthSigned() && IsMonthSignOpened() && CanPopMonthSign())
			{
				ShowMonthSignIn = true;
			}
			else
			{
				ShowMonthSignIn = false;
			}
			DlgJoyStick3.singleton.RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
			// 如果已签到, 或者还未开启, 就不显示
			if (NewWeekSignClosed)
			{
				DlgSignInWeek.singleton.SetVisible(false);
			}
			else
			{
				DlgSignInWeek.singleton.Refresh();
			}
		}
		/// <summary>
		/// Read by TryShow every frame; CheckShow overwrites it each time it runs.
		/// </summary>
		public bool ShowMonthSignIn = true;
		public bool ShowWeekSignIn = true;
		/// <summary>
		/// Opens the month dialog only in the main city, only when it is not already visible, and
		/// only when today's month bit is clear. Both branches of the week check lead to the same
		/// action, so the week state does not change the outcome.
		/// </summary>
		public void TryShow()
		{
			if (ShowMonthSignIn && UIManager.singleton.IsInMainCity())
			{
				if (!DlgSignInMonth.singleton.IsVisible())
				{
					if (!IsWeekSigned())
					{//天天签到未完成
						if (!IsTodayMonthSigned())
						{
							DlgSignInMonth.singleton.SetVisible(true);
						}
					}
					else
					{
						if (!IsTodayMonthSigned())
						{
							DlgSignInMonth.singleton.SetVisible(true);
						}
					}
				}
			}
		}
		/// <summary>
		/// True when no login data is held or when 7 weekly sign-ins are recorded.
		/// </summary>
		public bool NewWeekSignClosed
		{
			get
			{
				if (MyLoginInfo == null ||
					MyLoginInfo.m_btWeekLogin >= 7)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// The next weekly sign-in is day m_btWeekLogin + 1, and it needs that many total login
		/// days. With 2 weekly sign-ins the target is 3, so m_btAllLoginDay must be at least 3. It
		/// also needs a config row for that day and a player level of at least NeedLv.
		/// </summary>
		public bool CanNewWeekSigin
		{
			get
			{
				if (MyLoginInfo == null)
				{
					return false;
				}
				if (MyLoginInfo.m_btWeekLogin >= 7)
				{
					return false;
				}
				int targetSignDay = MyLoginInfo.m_btWeekLogin + 1;
				if (MyLoginInfo.m_btAllLoginDay < targetSignDay)
				{
					return false;
				}
				DataSignin7day data = DataSignin7dayManager.Instance.GetDataBySignDays(targetSignDay);
				if (data == null)
				{
					return false;
				}
				if (PlayerRole.Instance.Level < data.NeedLv)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Returns the Title of the next weekly day's config row, or an empty string when there is
		/// no data or no row.
		/// </summary>
		public string NewWeekSigninHint
		{
			get
			{
				if (MyLoginInfo == null)
				{
					return "";
				}
				int targetSignDay = MyLoginInfo.m_btWeekLogin + 1;
				DataSignin7day data = DataSignin7dayManager.Instance.GetDataBySignDays(targetSignDay);
				if (data != null)
				{
					return data.Title;
				}
				return "";
			}
		}
		/// <summary>
		/// Per-frame hook; it only calls TryShow, so the month dialog opens on the first frame that
		/// meets the conditions.
		/// </summary>
		public void Update()
		{
			TryShow();
		}
		/// <summary>
		/// Type 0 marks a weekly sign-in; the index is always 0 for this type.
		/// </summary>
		public void SendReqForWeekSignIn()
		{
			m_Log.DebugFormat("[Signin]SendReqForWeekSignIn");
			PtcC2GReq_DailyLogin msg = new PtcC2GReq_DailyLogin();
			msg.m_btLoginType = 0;
			msg.m_btLoginIndex = 0;
			Client.Instance.Network.Send(msg);
		}
		/// <summary>
		/// Sends today's 0-based day index taken from the cached server time, the same index
		/// IsTodayMonthSigned tests; the 15th sends 14. This reads MyLoginInfo without a null
		/// check, so login data must be loaded first.
		/// </summary>
		public void SendReqForMonthTodaySignIn()
		{
			m_Log.DebugFormat("[Signin]SendReqForWeekSignIn");
			//计算签到类型, idx
			uint seconds = MyLoginInfo.m_dwSTime;
			DateTime zeroTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
			SendReqForMonthSignIn((byte)(zeroTime.Day - 1));
		}
		/// <summary>
		/// Type 1 marks a monthly sign-in; idx is the 0-based day of the month to sign.
		/// </summary>
		public void SendReqForMonthSignIn(byte idx)
		{
			m_Log.DebugFormat("[Signin]SendReqForWeekSignIn");
			PtcC2GReq_DailyLogin msg = new PtcC2GReq_DailyLogin();
			msg.m_btLoginType = 1;
			msg.m_btLoginIndex = idx;
			Client.Instance.Network.Send(msg);
		}
		/// <summary>
		/// Branches on the reply's login type and then on its result. On success it copies the
		/// server's weekly count and month mask into the cached data before CheckShow, so the
		/// dialogs are rebuilt from the updated state. Any other result only shows its text, and
		/// result codes not listed do nothing.
		/// </summary>
		public void OnMsgServerForkSignIn(PtcG2CRes_DailyLogin msg)
		{
			m_Log.DebugFormat("[Signin]OnMsgServerForkSignIn:");
			switch (msg.m_btLoginType)
			{
			case (byte)SignType.WeekSign:
				{
					EDailyLoginErrorType errCode = msg.m_nResult;
					switch (errCode)
					{
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_SUCCESS:
						{
							// 添加签到成功提示
							DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_WEEK_SUCCESS"));
							if (MyLoginInfo != null)
							{
								MyLoginInfo.m_btWeekLogin = msg.m_btWeekLogin;
								MyLoginInfo.m_dwMonthLogin = msg.m_dwMonthLogin;
								//本周新签到刷新
								DlgSignInWeek.singleton.Refresh();
								DlgJoyStick3.singleton.RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
							}
							// 检查是否显示签到面板
							CheckShow();
							break;
						}
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_ALDERGET:
						DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_WEEK_ALDERGET"));
						break;
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_NOGOLD:
						DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_WEEK_NOGOLD"));
						break;
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_OTHER:
						DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_WEEK_OTHER"));
						break;
					}
				}
				break;
			case (byte)SignType.MonthSign:
				{
					EDailyLoginErrorType errCode = msg.m_nResult;
					switch (errCode)
					{
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_SUCCESS:
						{
							// 添加签到成功提示
							DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_MONTH_SUCCESS"));
							if (MyLoginInfo != null)
							{
								MyLoginInfo.m_btWeekLogin = msg.m_btWeekLogin;
								MyLoginInfo.m_dwMonthLogin = msg.m_dwMonthLogin;
								//更新界面
								if (DlgSignInMonth.singleton.IsVisible())
								{
									DlgSignInMonth.singleton.Refresh();
								}
							}
							// 检查是否显示签到面板
							CheckShow();
						}
						break;
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_ALDERGET:
						DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_MONTH_ALDERGET"));
						break;
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_NOGOLD:
						DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_MONTH_NOGOLD"));
						break;
					case EDailyLoginErrorType.EDAILYLOGINERRORTYPE_OTHER:
						DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("SIGNIN_MONTH_OTHER"));
						break;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Week and month notices reset their own counters. For every type, the total login days go
		/// up by one, the server time is replaced and bit 31 is cleared. Only then does CheckShow
		/// run, so it works on the new day's state.
		/// </summary>
		public void OnMsgServerNewDay(PtcG2CNtf_NewDay msg)
		{
			switch ((NewDayType)msg.m_btNewType)
			{
			case NewDayType.Week:
				MyLoginInfo.m_btWeekLogin = 0;
				break;
			case NewDayType.Month:
				MyLoginInfo.m_dwMonthLogin = 0;
				break;
			case NewDayType.Day:
			default:
				break;
			}
			//总登陆天数+
			MyLoginInfo.m_btAllLoginDay += 1;
			//新的一天, 带上新一天的秒数
			MyLoginInfo.m_dwSTime = msg.m_dwSTime;
			//签到未完成的时候, 将领取月签到的位给去掉吧
			TodayWeekUnSigned();
			CheckShow();
		}

		/// <summary>
		/// True when a config row exists for the next weekly day and either its NeedLv is 0 or
		/// below or the player has reached it. Unlike CanNewWeekSigin, it does not check the count
		/// of 7 or the total login days.
		/// </summary>
		public bool WeekAwarded
		{
			get
			{
				if (MyLoginInfo != null)
				{
					int targetSignDay = MyLoginInfo.m_btWeekLogin + 1;
					DataSignin7day data = DataSignin7dayManager.Instance.GetDataBySignDays(targetSignDay);
					if (data != null)
					{
						if (data.NeedLv > 0)
						{
							int playerLevel = PlayerRole.Instance.Level;
							if (playerLevel >= data.NeedLv)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return true;
						}
					}
				}
				return false;
			}
		}
	}
}
