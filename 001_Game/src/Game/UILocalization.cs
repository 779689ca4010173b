/*
 * Loads the UI text file once and builds, for each dialog, the labels for the dialog itself and
 * for each list entry inside it. Init reads the file into a flat key-to-text table, parses every
 * key into the per-dialog lookup, then drops the flat table. When a screen opens, one of the
 * Localize overloads turns its file name into the dialog key and passes the matching name-to-text
 * table to UIManager. All state sits in one static instance, so Init must run before Localize, or
 * Localize finds nothing and does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Game
{
    class UILocalization
    {
        /// <summary>
        /// Text for one dialog: DlgValues maps a widget name to its text, and ListItemValues maps a
        /// list item name to its own widget-to-text table.
        /// </summary>
        private class UILocalData
        {
            public Dictionary<string,string> DlgValues = new Dictionary<string,string>();
            public Dictionary<string,Dictionary<string,string>> ListItemValues = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// Built once by the static constructor and reached only through Instance, so every caller
        /// shares the same lookup.
        /// </summary>
        private static readonly UILocalization m_Instance;

        public static UILocalization Instance
        {
            get { return m_Instance; }
        }
        static UILocalization()
        {
            m_Instance = new UILocalization();
        }

        /// <summary>
        /// Keyed by the lower-cased dialog name, which is why both Localize overloads lower-case
        /// the file name before looking it up.
        /// </summary>
        private Dictionary<string, UILocalData> m_LocalizeStrings = new Dictionary<string, UILocalData>();
        /// <summary>
        /// Raw key-to-text pairs from the last file read; Init empties it once they are parsed.
        /// </summary>
        private Dictionary<string, string> m_Strings = new Dictionary<string, string>();
        private UILocalization()
        {
        }

        /// <summary>
        /// Clearing first lets Init run again without keeping stale dialogs; if the file is
        /// missing, ReadFile returns false and the lookup stays empty.
        /// </summary>
        public void Init()
        {
            m_LocalizeStrings.Clear();
            ReadFile(ResourceManager.GetPath("config/ui.string"));
            foreach (KeyValuePair<string,string> kv in m_Strings)
            {
                ParseLocalizeCfg(kv.Key,kv.Value);
            }

            m_Strings.Clear();
        }

        public bool ReadFile(string file)
        {
            if (!File.Exists(file)) {
                return false;
            }

            using (StreamReader sr = File.OpenText(file))
            {
                this.ParseString(sr);
            }
            return true;
        }

        /// <summary>
        /// Each line splits at its first space, so keys cannot hold spaces; a line with no space is
        /// skipped, and a duplicate key is logged but the later value wins.
        /// </summary>
        private void ParseString(StreamReader r)
        {
            m_Strings = new Dictionary<string, string>();
            string line;
            while ((line = r.ReadLine()) != null)
            {
                int p = line.IndexOf(' ');
                if (p >= 0)
                {
                    string key = line.Substring(0, p);
                    string value = line.Substring(p + 1);

                    // One pair of surrounding quotes is stripped, so a line `shop|Dlg|Title "Buy
                    // now"` yields key `shop|Dlg|Title` and text `Buy now`; a lone `"` stays as it
                    // is.
                    if (value != null && value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
                        value = value.Substring(1, value.Length - 2);

                    if (m_Strings.ContainsKey(key))
                    {
                        Game.Common.MyDebuger.LogError("String Repeated! " + key);
                    }
                    m_Strings[key] = value;
                }
            }
        }

        private void ParseLocalizeCfg(string Key, string text)
        {
            // Keys must be `dialog|Dlg|widget` or `dialog|ListItem,item|widget`; any other number
            // of parts is ignored.
            string[] keys = Key.Split('|');
            if(keys.Length != 3)
                return ;

            // Only the dialog part is lower-cased; widget and list item names stay case-sensitive.
            string dlgName = keys[0].ToLower();
            // The dialog entry is created before the middle part is checked, so a key with a bad
            // middle part still leaves an empty entry for its dialog.
            if (!m_LocalizeStrings.ContainsKey(dlgName))
            {
                m_LocalizeStrings[dlgName]= new UILocalData();
            }

            
            string k = keys[1];
            if (k == "Dlg")
            {
                m_LocalizeStrings[dlgName].DlgValues[keys[2]] = text;
                return ;
            }

            //List Item
            string[] itempath = k.Split(',');
            if(itempath.Length != 2 || itempath[0] != "ListItem")
                return ;
            if (!m_LocalizeStrings[dlgName].ListItemValues.ContainsKey(itempath[1]))
            {
                m_LocalizeStrings[dlgName].ListItemValues[itempath[1]] = new Dictionary<string, string>();
            }
            m_LocalizeStrings[dlgName].ListItemValues[itempath[1]][keys[2]] = text;
        }

        /// <summary>
        /// The key is the lower-cased name up to its first dot, e.g. "Shop.prefab" becomes "shop";
        /// a name starting with a dot is used whole.
        /// </summary>
        public void Localize(string fileName, GameObject gameObj)
        {
            if (string.IsNullOrEmpty(fileName) || null == gameObj)
                return;

            fileName = fileName.ToLower();
            string key = string.Empty;
            //去掉文件后缀
            int pos = fileName.IndexOf(".");
            if (pos > 0)
            {
                key = fileName.Substring(0, pos);
            }else
            {
                key = fileName;
            }

            if (m_LocalizeStrings.ContainsKey(key))
            {
                Game.Common.Singleton<UIManager>.singleton.Localize(gameObj, m_LocalizeStrings[key].DlgValues);
            }
        }

        /// <summary>
        /// Same key rule as the overload above, but it applies only the widget table of the named
        /// list item, matched case-sensitively.
        /// </summary>
        public void Localize(string fileName, GameObject gameObj, string listItemName)
        {
            if (string.IsNullOrEmpty(fileName) || null == gameObj || string.IsNullOrEmpty(listItemName))
                return;

            fileName = fileName.ToLower();
            string key = string.Empty;
            //去掉文件后缀
            int pos = fileName.IndexOf(".");
            if (pos > 0)
            {
                key = fileName.Substring(0, pos);
            }
            else
            {
                key = fileName;
            }

            if (m_LocalizeStrings.ContainsKey(key) && m_LocalizeStrings[key].ListItemValues.ContainsKey(listItemName))
            {
                Game.Common.Singleton<UIManager>.singleton.Localize(gameObj, m_LocalizeStrings[key].ListItemValues[listItemName]);
            }
        }

    }
}
