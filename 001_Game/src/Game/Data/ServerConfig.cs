/*
 * Builds the client's server list from XML. Init first parses the bundled test-server resource,
 * then serverlist.xml on disk, and falls back to a bundled default list when that yields no areas;
 * it then indexes every server by zone ID. All parsing goes through ParseXml into m_AreaLists, and
 * LoadTestServer moves that list into m_TestAreaLists, so it must run before Load. The same parse
 * also sets the recommended server, the stop notice and announcements, so a later file overrides
 * an earlier one wherever it has those tags.
 */
using System.IO;
using System.Xml.XPath;
using System.Security;
using System.Collections.Generic;
using UnityEngine;
using Mono.Xml;
using Game.UI;
using log4net;
using Game.Platform;

namespace Game.Data
{
	/// <summary>
	/// Holds one &lt;server&gt; entry. m_Ports holds every port from a "|"-separated attribute, and
	/// m_Test is true only when the test attribute is 1.
	/// </summary>
	public class ServerInfoData
	{
		public string m_Name;
		public string m_Host;
		public List<int> m_Ports;
		public string m_Status;
		public string m_Desc;
		public bool m_Test;
		public int m_ZoneID;
	}

	public class AreaInfoData
	{
		public string m_Name;
		/// <summary>
		/// Keyed by server name; a repeated name keeps the last entry.
		/// </summary>
		public Dictionary<string, ServerInfoData> m_ServerLists;
	}

	/// <summary>
	/// 公告信息
	/// </summary>
	public class AnnouncementInfo
	{      
		/// <summary>
		/// Read from the version attribute; a missing attribute gives 0.
		/// </summary>
		public int m_Version;          
		public string m_Title;          
		public string m_Content;        
	}

	public class ServerStopNotice
	{
		public string m_strNotice;
	}

	class ServerConfig
	{
		private const string m_FilePath = "config/serverlist.xml";
		public const string StatusHot = "hot";
		public const string StatusNew = "new";
		private static readonly ILog m_Log = LogManager.GetLogger(typeof(ServerConfig));

		private int m_Version;

		private List<AreaInfoData> m_AreaLists = new List<AreaInfoData>();
		private List<AreaInfoData> m_TestAreaLists = new List<AreaInfoData>();
		/// <summary>
		/// Maps zone ID to server, with normal areas added first; on a repeated zone ID the first
		/// server seen wins.
		/// </summary>
		private Dictionary<int, ServerInfoData> m_ServerList = new Dictionary<int, ServerInfoData>();
		public List<AnnouncementInfo> m_Announcement = new List<AnnouncementInfo>();
		public ServerStopNotice m_ServerStopNotice = new ServerStopNotice();

		private static ServerConfig m_Instance = new ServerConfig();

		/// <summary>
		/// 推荐区服
		/// </summary>
		public string RecommendServer { get; private set; }

		/// <summary>
		/// 测试服务器信息
		/// </summary>
		public List<AreaInfoData> TestAreaLists
		{
			get { return m_TestAreaLists; }
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		public void Release()
		{
			m_AreaLists.Clear();
			m_TestAreaLists.Clear();
			m_ServerList.Clear();
			m_Version = 0;
			m_Announcement.Clear();
		}

		/// <summary>
		/// 所有游戏服务器
		/// </summary>
		public Dictionary<int, ServerInfoData> ServerList
		{
			get { return m_ServerList; }
		}

		/// <summary>
		/// 区服信息
		/// </summary>
		public List<AreaInfoData> AreaLists
		{
			get { return m_AreaLists; }
		}

		public static ServerConfig Instance
		{
			get { return m_Instance; }
		}

		private ServerConfig()
		{
			RecommendServer = string.Empty;
		}

		// 获取区服信息
		public AreaInfoData GetAreaData(int areaIndex)
		{
			if (areaIndex >= 0 && areaIndex < m_AreaLists.Count)
			{
				return m_AreaLists[areaIndex];
			}
			return null;
		}

		public AreaInfoData GetTestAreaData(int areaIndex)
		{
			if (areaIndex >= 0 && areaIndex < m_TestAreaLists.Count)
			{
				return m_TestAreaLists[areaIndex];
			}
			return null;
		}

		/// <summary>
		/// Falls back to the entry for server ID 0 when the zone has none, and to an empty string
		/// when neither exists.
		/// </summary>
		public string GetServerNameFromZoneID(int zoneid)
		{
			DataServername data = DataServernameManager.Instance.GetDataByServerID(zoneid);
			if (data != null)
				return data.ServerName;
			data = DataServernameManager.Instance.GetDataByServerID(0);
			if (data != null)
				return data.ServerName;
			return string.Empty;
		}

		// 获取服务器信息
		public ServerInfoData GetServerData(string serverName)
		{
			// Normal areas are searched before test areas, so a name present in both returns the
			// normal server; the result is null when no name matches.
			foreach (var areaData in m_AreaLists)
			{
				foreach (var serverData in areaData.m_ServerLists)
				{
					if (serverName == serverData.Value.m_Name)
					{
						return serverData.Value;
					}
				}
			}

			foreach (var areaData in m_TestAreaLists)
			{
				foreach (var serverData in areaData.m_ServerLists)
				{
					if (serverName == serverData.Value.m_Name)
					{
						return serverData.Value;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Always returns true. A failed load is shown to the player as fly text, and the bundled
		/// default list is parsed instead.
		/// </summary>
		public bool Init()
		{
			// 加载测试服务器
			LoadTestServer();

			// 加载设置文件
			if (!Load())
			{
				// 加载设置失败，则显示错误提示
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Login_ServerListError"));

				// 加载默认设置
				LoadDefault();
			}

			// 初始化游戏服务器列表
			InitServerList();

			return true;
		}

		// 初始化游戏服务器列表
		protected void InitServerList()
		{
			// Rebuilt from scratch on each call, so it reflects the current area lists.
			m_ServerList.Clear();
			foreach (var areaData in m_AreaLists)
			{
				foreach (var serverData in areaData.m_ServerLists)
				{
					if (!m_ServerList.ContainsKey(serverData.Value.m_ZoneID))
					{
						m_ServerList[serverData.Value.m_ZoneID] = serverData.Value;
					}
				}
			}

			foreach (var areaData in m_TestAreaLists)
			{
				foreach (var serverData in areaData.m_ServerLists)
				{
					if (!m_ServerList.ContainsKey(serverData.Value.m_ZoneID))
					{
						m_ServerList[serverData.Value.m_ZoneID] = serverData.Value;
					}
				}
			}
		}

		/// <summary>
		/// 读取游戏服务器列表
		/// </summary>
		private bool Load()
		{
			// Cleared first so that a failed parse leaves no stale areas. Success depends only on
			// whether any area was parsed, so an unknown dataversion or an exception returns
			// false.
			m_AreaLists.Clear();
			try
			{
				string path = ResourceManager.GetPath (m_FilePath);
				if (!File.Exists(path))
				{
					return false;
				}

				SecurityParser sp = new SecurityParser();
				sp.LoadXml(ResourceManager.Instance.LoadXMLString(m_FilePath));
				SecurityElement se = sp.ToXml();
				ParseXml(se);
			}
			catch (System.Exception ex)
			{
				m_Log.ErrorFormat("ServerConfig Load Exception: {0} / {1}", ex.ToString(), ex.Message);
			}

			if (m_AreaLists.Count > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 读取默认游戏服务器列表
		/// </summary>
		private void LoadDefault()
		{
			// Uses the App Store list when the platform reports that build, otherwise the general
			// list. Both are loaded through Resources.Load, so the path has no extension.
			m_AreaLists.Clear();
			try
			{
				// 加载游戏服务器列表
				string serverListFile = string.Empty;
				if (Game.Platform.Interface.Instance.IsAppStoreVersion())
				{
					serverListFile = "config/serverlistapple";
				}
				else
				{
					serverListFile = "config/serverlist";
				}

				TextAsset textAsset = Resources.Load(serverListFile) as TextAsset;
				if (null != textAsset)
				{
					SecurityParser sp = new SecurityParser();
					sp.LoadXml(textAsset.text);
					ParseXml(sp.ToXml());
				}
			}
			catch (System.Exception ex)
			{
				m_Log.ErrorFormat("ServerConfig LoadDefault Exception: {0} / {1}", ex.ToString(), ex.Message);
			}
		}

		/// <summary>
		/// 加载测试服务器
		/// </summary>
		private void LoadTestServer()
		{
			m_TestAreaLists.Clear();
			try
			{
				// 加载游戏服务器列表
				TextAsset textAsset = Resources.Load("config/testserver") as TextAsset;
				if (null != textAsset)
				{
					SecurityParser sp = new SecurityParser();
					sp.LoadXml(textAsset.text);
					ParseXml(sp.ToXml());
				}
			}
			catch (System.Exception ex)
			{
				m_Log.ErrorFormat("ServerConfig Load Exception: {0} / {1}", ex.ToString(), ex.Message);
			}

			// ParseXml always fills m_AreaLists, so the test result is moved out here and
			// m_AreaLists is replaced with an empty list, ready for Load.
			m_TestAreaLists = m_AreaLists;
			m_AreaLists = new List<AreaInfoData>();
		}

		private void ParseXml(SecurityElement SE)
		{
			m_Version = 0;
			// Only the first dataversion tag counts. A null child aborts the whole parse before
			// the stop notice or any area is read.
			foreach (SecurityElement SubSE in SE.Children)
			{
				if (SubSE == null)
				{
					m_Log.ErrorFormat("ServerConfig Unknown Version and Content");
					return;
				}

				if (SubSE.Tag == "dataversion")
				{
					// A missing value attribute converts to 0, which falls to the unknown-version
					// branch.
					m_Version = System.Convert.ToInt32(SubSE.Attribute("value"));
					break;
				}
			}

			//服务器关服提示
			SecurityElement root = SE.SearchForChildByTag("serverstopnotice");
			if (root != null)
			{
				// Only the content attribute is kept; without the tag, the previous notice stays.
				m_ServerStopNotice.m_strNotice = root.Attribute("content");
			}

			// Version 3 is version 2 plus announcements; any other value parses no areas.
			switch (m_Version)
			{
				case 2:
					ParseXmlVersion2(SE);
					break;
				case 3:
					ParseXmlVersion3(SE);
					break;
				default:
					m_Log.ErrorFormat("ServerConfig Unknown Version: {0}", m_Version);
					break;
			}
		}

		// 解析区服信息
		private void ParseXmlVersion2(SecurityElement content)
		{
			// 推荐区服
			SecurityElement root = content.SearchForChildByTag("recommend");
			if (root != null)
			{
				RecommendServer = root.Attribute("name");
			}

			// 游戏服务器地址
			foreach (SecurityElement gamesBlock in content.Children)
			{
				if (gamesBlock.Tag == "area" && gamesBlock.Children != null)
				{
					string areaName = gamesBlock.Attribute("name");
					Dictionary<string, ServerInfoData> serverData = new Dictionary<string, ServerInfoData>();

					foreach (SecurityElement serverBlock in gamesBlock.Children)
					{
						if (serverBlock.Tag == "server")
						{
							ServerInfoData csdData = new ServerInfoData();
							csdData.m_Name = serverBlock.Attribute("name");
							csdData.m_Host = serverBlock.Attribute("host");
							csdData.m_Ports = new List<int>();
							// For port="8001|8002" the list becomes [8001, 8002]. A non-numeric
							// port throws, the caller's catch stops the parse there, and areas
							// added so far are kept.
							string strPorts = serverBlock.Attribute("port");
							var port = strPorts.Split('|');
							foreach(var p in port)
							{
								csdData.m_Ports.Add(System.Convert.ToInt32(p));
							}
							
							csdData.m_Status = serverBlock.Attribute("status");
							csdData.m_Desc = serverBlock.Attribute("desc");
							string test = serverBlock.Attribute("test");
							if (string.IsNullOrEmpty(test))
							{
								csdData.m_Test = false;
							}
							else if (1 == System.Convert.ToInt32(test))
							{
								csdData.m_Test = true;
							}
							string zoneid = serverBlock.Attribute("zoneid");
							// A missing zoneid converts to 0.
							csdData.m_ZoneID = System.Convert.ToInt32(zoneid);

							if (serverData.ContainsKey(csdData.m_Name))
							{
								m_Log.ErrorFormat("Server Data repeated! {0}", csdData.m_Name);
							}

							serverData[csdData.m_Name] = csdData;
						}
					}

					// Areas with no <server> children are dropped.
					if (serverData.Count > 0)
					{
						AreaInfoData info = new AreaInfoData();
						info.m_Name = areaName;
						info.m_ServerLists = serverData;
						m_AreaLists.Add(info);
					}
				}
			}
		}

		// 解析区服及公告信息
		private void ParseXmlVersion3(SecurityElement content)
		{
			ParseXmlVersion2(content);

			// 公告信息
			SecurityElement node = content.SearchForChildByTag("announcements");
			if (node != null && node.Children != null)
			{
				// Announcements are appended, not replaced; Release is what empties the list.
				foreach (SecurityElement announcement in node.Children)
				{
					if (announcement.Tag == "announcement")
					{
						AnnouncementInfo info = new AnnouncementInfo();
						info.m_Version = System.Convert.ToInt32(announcement.Attribute("version"));
						info.m_Title = announcement.Attribute("title");
						info.m_Content = announcement.Attribute("content");
						m_Announcement.Add(info);
					}
				}
			}
		}
	}
}
