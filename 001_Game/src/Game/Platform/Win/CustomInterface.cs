using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using System.Security;
using System.Diagnostics;
using UnityEngine;
using Mono.Xml;

namespace Game.Platform.Win
{
	class CustomInterface : Game.Platform.Interface
	{
		/// <summary>
		/// Stays 0 when localinfo.xml is missing, has no version entry, or its value is not a valid
		/// unsigned number.
		/// </summary>
		uint CurrentVersion;

		uint UpdateVersion;

		public override uint GetUpdateVersion()
		{
			return this.UpdateVersion;
		}

		public override uint GetCurrentVersion()
		{
			return this.CurrentVersion;
		}

		public override void Init()
		{
			m_Log.Info("Init Platform Windows / Mac OSX");

			Dictionary<string, string> DictVersion = new Dictionary<string,string>();
			LoadLocalInfo(ref DictVersion);
			try
			{
				if(DictVersion != null && DictVersion.Count > 0 && DictVersion.ContainsKey("version"))
				{
					this.CurrentVersion = System.Convert.ToUInt32(DictVersion["version"]);
				}
			}
			catch (Exception ex)
			{
				m_Log.Error(ex.ToString());
				this.CurrentVersion = 0;
			}
		}

		public override void Release()
		{

		}

		/// <summary>
		/// 读取本地版本信息
		/// </summary>
		private void LoadLocalInfo(ref Dictionary<string,string> localInfo)
		{
			// Only the children of the <local> element are read. Each child's tag becomes a key
			// and its trimmed text the value, so <version> 12 </version> gives "version" -> "12",
			// and a repeated tag keeps its last value.
			string path = this.GetPath("localinfo.xml");
			if (!File.Exists(path))
			{
				return;
			}

			m_Log.ErrorFormat("LoadLocalInfo check file:{0}", path);
			//检测包中是否存在本地版本信息
			if (!File.Exists(path))
			{
				return;
			}

			m_Log.ErrorFormat("LoadLocalInfo check file:{0}exits", path);
			try
			{
				SecurityParser sp = new SecurityParser();
				string loadString = ResourceManager.Instance.LoadXMLStringFromPath(path);
				if(string.IsNullOrEmpty(loadString))
				{
					m_Log.Error("Xml content is null");
				}

				sp.LoadXml(loadString);
				SecurityElement se = sp.ToXml();

				string subTag = "local";
				SecurityElement seChild = se.SearchForChildByTag(subTag);
				if(null == seChild)
				{
					m_Log.ErrorFormat("LoadLocalInfo: can't find key {0}!!!", subTag);
					return;
				}

				foreach(SecurityElement local in seChild.Children)				
				{
					string info_key = local.Tag.Trim();
					string info_value = string.IsNullOrEmpty(local.Text) ? string.Empty : local.Text.Trim();

					if(localInfo.ContainsKey(info_key))
					{
						localInfo[info_key] = info_value;
						continue;
					}
					localInfo.Add(info_key, info_value);
				}		
			}
			catch (System.Exception ex)
			{
				m_Log.ErrorFormat("Load localinfo Exception: {0} / {1}", ex.ToString(), ex.Message);
			}
		}

        public override string GetPath(string relativePath)
		{
			// With a data path of C:/Game/Game_Data and "localinfo.xml", the result is
			// C:/Game/Game_Data/../Data/localinfo.xml. GetWritePath builds the same string, so
			// reads and writes share one folder.
			string fullPath = string.Format("{0}/../Data/{1}", Application.dataPath, StandardlizePath(relativePath));

            return fullPath;
		}

		public override string GetBundlePath(string relativePath)
		{
			string fullPath = string.Format("file://{0}/../Data/{1}", Application.dataPath, StandardlizePath(relativePath));

            return fullPath;
		}

        public override string GetWritePath(string relativePath)
        {
			string fullPath = string.Format("{0}/../Data/{1}", Application.dataPath, StandardlizePath(relativePath));

            return fullPath;
        }

        public override void OpenUrl(string url)
		{
			try
			{
				// Any exception is logged and not rethrown.
				Process.Start (url);
			}
			catch (System.Exception ex)
			{
				m_Log.ErrorFormat("Win.OpenUrl: {0} / {1}", ex.ToString(), ex.Message);
			}
		}

		public override bool IsPad()
		{
			return false;
		}
	}
}
