/*
 * Supplies paths, a build version and a few device answers when Interface.Create finds none of the
 * Windows, OSX, iPhone or Android players. Init must run before the path methods. It first picks
 * the data folder from the Unity version, then reads localinfo.xml through GetPath and keeps that
 * file's "version" entry for GetCurrentVersion.
 */
using Mono.Xml;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using UnityEngine;
namespace Game.Platform.Editor
{
	internal class CustomInterface : Interface
	{
		/// <summary>
		/// Folder placed between the parent directories and Data in every path; Init may switch it.
		/// </summary>
		private string m_DataPath = "GameWindows";
		private uint CurrentVersion;
		public override uint GetUpdateVersion()
		{
			return 0u;
		}
		public override uint GetCurrentVersion()
		{
			return this.CurrentVersion;
		}
		/// <summary>
		/// Copies each child of &lt;local&gt; (a direct child of the root element) into localInfo,
		/// with the trimmed tag as key and the trimmed text, or empty, as value; a repeated tag
		/// keeps its last value. Example: &lt;local&gt;&lt;version&gt; 12
		/// &lt;/version&gt;&lt;/local&gt; yields "version" = "12". A missing file changes nothing,
		/// and an exception is logged while entries already copied stay.
		/// </summary>
		private void LoadLocalInfo(ref Dictionary<string, string> localInfo)
		{
			string text = this.GetPath("localinfo.xml");
			if (!File.Exists(text))
			{
				return;
			}
			Interface.m_Log.ErrorFormat("LoadLocalInfo check file:" + text, new object[0]);
			if (!File.Exists(text))
			{
				return;
			}
			Interface.m_Log.ErrorFormat("LoadLocalInfo check file:" + text + "exits", new object[0]);
			try
			{
				SecurityParser securityParser = new SecurityParser();
				string text2 = ResourceManager.Instance.LoadXMLStringFromPath(text);
				if (string.IsNullOrEmpty(text2))
				{
					Interface.m_Log.Error("Xml content is null");
				}
				securityParser.LoadXml(text2);
				SecurityElement xml = securityParser.ToXml();
				string tag = "local";
				SecurityElement securityElement = xml.SearchForChildByTag(tag);
				if (securityElement == null)
				{
					Interface.m_Log.ErrorFormat("LoadLocalInfo: can't find key {0}!!!", new object[]
					{
						tag
					});
				}
				else
				{
					foreach (SecurityElement current in securityElement.Children)
					{
						string text3 = current.Tag.Trim();
						string text4 = string.IsNullOrEmpty(current.Text) ? string.Empty : current.Text.Trim();
						if (localInfo.ContainsKey(text3))
						{
							localInfo[text3] = text4;
						}
						else
						{
							localInfo.Add(text3, text4);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Interface.m_Log.ErrorFormat("Load localinfo Exception: {0} / {1}", new object[]
				{
					ex.ToString(),
					ex.Message
				});
			}
		}
		public override void Init()
		{
			Interface.m_Log.Info("Init Platform Editor");
			int num = 4;
			int num2 = 0;
			string[] array = Application.unityVersion.Split(new char[]
			{
				'.'
			});
			if (array.Length >= 2)
			{
				num = Convert.ToInt32(array[0]);
				num2 = Convert.ToInt32(array[1]);
				// "4.1.5f1" gives 4 and 1 and keeps GameWindows; "4.2.0" or "5.0.0" switch to the
				// other folder.
				if (num > 4 || (num == 4 && num2 >= 2))
				{
					this.m_DataPath = "GameWindows4.2.0";
				}
			}
			// The folder must be settled first, because LoadLocalInfo locates its file through
			// GetPath.
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			this.LoadLocalInfo(ref dictionary);
			try
			{
				if (dictionary != null && dictionary.Count > 0 && dictionary.ContainsKey("version"))
				{
					// "12" becomes 12; "-1" or "abc" throws, and the catch resets the version to
					// 0.
					this.CurrentVersion = Convert.ToUInt32(dictionary["version"]);
				}
			}
			catch (Exception ex)
			{
				Interface.m_Log.Error(ex.ToString());
				this.CurrentVersion = 0u;
			}
		}
		public override void Release()
		{
		}
		/// <summary>
		/// Example: dataPath C:/Proj/Assets and "Config\Local.xml" give
		/// C:/Proj/Assets/../../GameWindows/Data/config/local.xml.
		/// </summary>
		public override string GetPath(string relativePath)
		{
			return string.Format("{0}/../../{1}/Data/{2}", Application.dataPath, this.m_DataPath, this.StandardlizePath(relativePath));
		}
		public override string GetBundlePath(string relativePath)
		{
			return string.Format("file://{0}/../../{1}/Data/{2}", Application.dataPath, this.m_DataPath, this.StandardlizePath(relativePath));
		}
		public override string GetWritePath(string relativePath)
		{
			return string.Format("{0}/../../{1}/Data/{2}", Application.dataPath, this.m_DataPath, this.StandardlizePath(relativePath));
		}
		public override void OpenUrl(string url)
		{
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				Interface.m_Log.ErrorFormat("Editor.OpenUrl: {0} / {1}", new object[]
				{
					ex.ToString(),
					ex.Message
				});
			}
		}
		public override bool IsPad()
		{
			return false;
		}
	}
}
