/*
 * Keeps one shared server list, read from XML and grouped by name, plus a second list of fallback
 * groups. Refresh first parses a bundled resource into the fallback list. It then tries the XML
 * file on disk and, when that gives no groups, a bundled resource chosen by game state. Every
 * loader goes through Parse, which always appends to currentGroups, so the fallback loader moves
 * that list aside afterwards. Parse picks one of three layouts from a version attribute, and
 * FindEntry searches the current groups before the fallback ones.
 */
using Core;
using Flags;
using Game.UI;
using Localization;
using log4net;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace App.Configuration
{
	internal class ServerListManager
	{
		public List<ServerGroup> CurrentGroups()
		{
			return this.currentGroups;
		}

		public string SourcePath()
		{
			return this.sourcePath;
		}

		private void SetSourcePath(string path)
		{
			this.sourcePath = path;
		}

		public static ServerListManager Instance()
		{
			return ServerListManager.instance;
		}

		static ServerListManager()
		{
			ServerListManager.Log = LogManager.GetLogger(typeof(ServerListManager));
			ServerListManager.instance = new ServerListManager();
		}

		private ServerListManager()
		{
			this.SetSourcePath(string.Empty);
		}

		/// <summary>
		/// Returns null for a negative index or one past the end.
		/// </summary>
		public ServerGroup GetGroup(int index)
		{
			if (index >= 0 && index < this.currentGroups.Count)
			{
				return this.currentGroups[index];
			}
			return null;
		}

		public ServerGroup GetFallbackGroup(int index)
		{
			if (index >= 0 && index < this.fallbackGroups.Count)
			{
				return this.fallbackGroups[index];
			}
			return null;
		}

		/// <summary>
		/// Compares each entry's Id value, current groups first, so a server present in both lists
		/// resolves to the current copy. Returns null when no group holds it.
		/// </summary>
		public ServerEntry FindEntry(string id)
		{
			foreach (ServerGroup current in this.currentGroups)
			{
				foreach (KeyValuePair<string, ServerEntry> current2 in current.Entries)
				{
					if (id == current2.Value.Id)
					{
						return current2.Value;
					}
				}
			}
			foreach (ServerGroup current3 in this.fallbackGroups)
			{
				foreach (KeyValuePair<string, ServerEntry> current4 in current3.Entries)
				{
					if (id == current4.Value.Id)
					{
						return current4.Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// LoadFallback must run first because it borrows currentGroups for parsing and leaves it
		/// empty for the next loader. Always returns true, even when every source gives no groups.
		/// </summary>
		public bool Refresh()
		{
			this.LoadFallback();
			if (!this.LoadFromFile())
			{
				// Shows a localized system message, then switches to the bundled list.
				DlgFlyText.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.ResourceString273()));
				this.LoadBuiltIn();
			}
			return true;
		}

		private bool LoadFromFile()
		{
			this.currentGroups.Clear();
			try
			{
				string text = ResourceLoader.GetPath(StringTable.ResourceString274());
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(text);
				this.Parse(xmlDocument);
			}
			catch (Exception ex)
			{
				ServerListManager.Log.ErrorFormat(StringTable.ResourceString275(), ex.ToString(), ex.Message);
			}
			// Success means at least one group was parsed, so an exception thrown partway still
			// counts if earlier groups were already added.
			return this.currentGroups.Count > 0;
		}

		private void LoadBuiltIn()
		{
			this.currentGroups.Clear();
			try
			{
				string id = string.Empty;
				// The resource name depends on GameState.r().U(), and either text is parsed the
				// same way as the file.
				if (GameState.r().U())
				{
					id = StringTable.ResourceString276();
				}
				else
				{
					id = StringTable.ResourceString277();
				}
				TextAsset textAsset = Resources.Load(id) as TextAsset;
				// A missing or non-text resource gives null, which leaves the list empty without
				// logging anything.
				if (null != textAsset)
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(textAsset.text);
					this.Parse(xmlDocument);
				}
			}
			catch (Exception ex)
			{
				ServerListManager.Log.ErrorFormat(StringTable.ResourceString278(), ex.ToString(), ex.Message);
			}
		}

		private void LoadFallback()
		{
			this.fallbackGroups.Clear();
			try
			{
				TextAsset textAsset = Resources.Load(StringTable.ResourceString279()) as TextAsset;
				if (null != textAsset)
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(textAsset.text);
					this.Parse(xmlDocument);
				}
			}
			catch (Exception ex)
			{
				ServerListManager.Log.ErrorFormat(StringTable.ResourceString275(), ex.ToString(), ex.Message);
			}
			// Moves the parsed groups into the fallback list and gives currentGroups a fresh empty
			// list, so the two never share one list.
			this.fallbackGroups = this.currentGroups;
			this.currentGroups = new List<ServerGroup>();
		}

		private void Parse(XmlDocument document)
		{
			// A missing version element counts as version 0. A non-numeric attribute makes
			// Convert.ToInt32 throw, and the calling loader catches and logs it.
			XmlElement xmlElement = (XmlElement)document.SelectSingleNode(StringTable.ResourceString280());
			if (xmlElement != null)
			{
				this.formatVersion = Convert.ToInt32(xmlElement.GetAttribute(StringTable.ResourceString63()));
			}
			else
			{
				this.formatVersion = 0;
			}
			int version = this.formatVersion;
			// Versions 0 and 1 share the flat layout, 2 adds named groups, and 3 adds a defaults
			// element to version 2. Any other number is logged and adds no groups.
			switch (version)
			{
			case 0:
			case 1:
				this.ParseLegacy(document);
				return;
			case 2:
				this.ParseGroups(document);
				return;
			case 3:
				this.ParseWithDefaults(document);
				return;
			default:
				ServerListManager.Log.ErrorFormat(StringTable.ResourceString281(), new object[]
				{
					this.formatVersion
				});
				return;
			}
		}

		/// <summary>
		/// Puts every matching element into one group with a fixed name. Each entry is always
		/// recommended, and its Url joins two attributes, the second being the same one read into
		/// Id.
		/// </summary>
		private void ParseLegacy(XmlDocument document)
		{
			XmlNodeList xmlNodeList = document.SelectNodes(StringTable.ResourceString282());
			Dictionary<string, ServerEntry> dictionary = new Dictionary<string, ServerEntry>();
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				ServerEntry entry = new ServerEntry();
				entry.Id = xmlElement.GetAttribute(StringTable.ResourceString283());
				entry.Host = xmlElement.GetAttribute(StringTable.ResourceString284());
				entry.Channels = new List<int>();
				string attribute = xmlElement.GetAttribute(StringTable.ResourceString285());
				// Channels are pipe-separated integers, so "1|2|3" gives [1, 2, 3]. An empty or
				// non-numeric piece, such as the "" from a missing attribute, makes
				// Convert.ToInt32 throw and aborts the whole parse.
				string[] array = attribute.Split(new char[]
				{
					'|'
				});
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string text = array2[i];
					entry.Channels.Add(Convert.ToInt32(text));
				}
				entry.Label = xmlElement.GetAttribute(StringTable.ResourceString286());
				entry.Url = xmlElement.GetAttribute(StringTable.ResourceString287()) + xmlElement.GetAttribute(StringTable.ResourceString283());
				entry.IsRecommended = true;
				// A repeated id is logged, and the later entry then replaces the earlier one.
				if (dictionary.ContainsKey(entry.Id))
				{
					ServerListManager.Log.ErrorFormat(StringTable.ResourceString288(), new object[]
					{
						entry.Id
					});
				}
				dictionary[entry.Id] = entry;
			}
			ServerGroup group = new ServerGroup();
			group.GroupName = StringTable.ResourceString289();
			group.Entries = dictionary;
			this.currentGroups.Add(group);
		}

		/// <summary>
		/// Reads a source path from a single element, then builds one group per group element from
		/// its children whose name matches. Other children are skipped.
		/// </summary>
		private void ParseGroups(XmlDocument document)
		{
			XmlElement xmlElement = (XmlElement)document.SelectSingleNode(StringTable.ResourceString290());
			if (xmlElement != null)
			{
				this.SetSourcePath(xmlElement.GetAttribute(StringTable.ResourceString291()));
			}
			XmlNodeList xmlNodeList = document.SelectNodes(StringTable.ResourceString292());
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode;
				if (xmlElement2 != null)
				{
					string attribute = xmlElement2.GetAttribute(StringTable.ResourceString291());
					Dictionary<string, ServerEntry> dictionary = new Dictionary<string, ServerEntry>();
					for (XmlNode xmlNode2 = xmlNode.FirstChild; xmlNode2 != null; xmlNode2 = xmlNode2.NextSibling)
					{
						if (StringTable.ResourceString293() == xmlNode2.Name)
						{
							XmlElement xmlElement3 = (XmlElement)xmlNode2;
							ServerEntry entry = new ServerEntry();
							entry.Id = xmlElement3.GetAttribute(StringTable.ResourceString291());
							entry.Host = xmlElement3.GetAttribute(StringTable.ResourceString294());
							entry.Channels = new List<int>();
							string attribute2 = xmlElement3.GetAttribute(StringTable.ResourceString285());
							string[] array = attribute2.Split(new char[]
							{
								'|'
							});
							string[] array2 = array;
							for (int i = 0; i < array2.Length; i++)
							{
								string text = array2[i];
								entry.Channels.Add(Convert.ToInt32(text));
							}
							entry.Label = xmlElement3.GetAttribute(StringTable.ResourceString286());
							entry.Url = xmlElement3.GetAttribute(StringTable.ResourceString283());
							string attribute3 = xmlElement3.GetAttribute(StringTable.ResourceString295());
							// An empty attribute gives false and 1 gives true. Any other number
							// leaves the default false, and non-numeric text throws.
							if (string.IsNullOrEmpty(attribute3))
							{
								entry.IsRecommended = false;
							}
							else if (1 == Convert.ToInt32(attribute3))
							{
								entry.IsRecommended = true;
							}
							if (dictionary.ContainsKey(entry.Id))
							{
								ServerListManager.Log.ErrorFormat(StringTable.ResourceString288(), new object[]
								{
									entry.Id
								});
							}
							dictionary[entry.Id] = entry;
						}
					}
					// Groups without matching entries are dropped, so GetGroup indexes only
					// non-empty groups.
					if (dictionary.Count > 0)
					{
						ServerGroup group = new ServerGroup();
						group.GroupName = attribute;
						group.Entries = dictionary;
						this.currentGroups.Add(group);
					}
				}
			}
		}

		/// <summary>
		/// Reads groups as in version 2, then fills Defaults from its element if that element is
		/// present. Defaults is never reset, so lists of other versions keep the values from the
		/// last version-3 load.
		/// </summary>
		private void ParseWithDefaults(XmlDocument document)
		{
			this.ParseGroups(document);
			XmlElement xmlElement = (XmlElement)document.SelectSingleNode(StringTable.ResourceString296());
			if (xmlElement != null)
			{
				this.Defaults.Version = Convert.ToInt32(xmlElement.GetAttribute(StringTable.ResourceString297()));
				this.Defaults.Title = xmlElement.GetAttribute(StringTable.ResourceString103());
				this.Defaults.Message = xmlElement.GetAttribute(StringTable.ResourceString298());
			}
		}

		private static readonly ILog Log;

		private static readonly ServerListManager instance;

		private const string ConfigFileName = "config/serverlist.xml";

		public const string HotTag = "hot";

		public const string NewTag = "new";

		private List<ServerGroup> currentGroups = new List<ServerGroup>();

		private List<ServerGroup> fallbackGroups = new List<ServerGroup>();

		private string sourcePath;

		private int formatVersion;

		public ServerListDefaults Defaults = new ServerListDefaults();
	}
}
