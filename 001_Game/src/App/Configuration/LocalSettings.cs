/*
 * Holds two local settings, an enabled flag and a count, which start as false and 0 and may be
 * replaced by values from an XML file when LoadConfig runs. Callers read them through the getters;
 * the setters are private, so only construction and LoadConfig change them.
 */
using System;
using System.Xml;
using System.IO;
using log4net;

namespace App.Configuration
{
    internal class LocalSettings : global::Core.ServiceLocator<LocalSettings>
    {
        private readonly static ILog Log = log4net.LogManager.GetLogger(typeof(LocalSettings));
        private const string LocalConfigPath = "Config/Local.xml";
        private bool enabled;
        private int count;
        public LocalSettings()
        {
            // These defaults stay in force when LoadConfig finds no file or fails before reaching
            // a setter.
            SetEnabled(false);
            SetCount(0);
        }
        public bool GetEnabled()
        {
            return enabled;
        }
        private void SetEnabled(bool value)
        {
            enabled = value;
        }
        public int GetCount()
        {
            return count;
        }
        private void SetCount(int value)
        {
            count = value;
        }
        public void LoadConfig()
        {
            try
            {
                string path = global::Flags.ResourceLoader.GetPath(global::Localization.StringTable.ResourceString268());
                // A missing file is not treated as an error; the current values are kept.
                if (!File.Exists(path))
                {
                    return;
                }
                XmlDocument document = new XmlDocument();
                document.Load(path);
                XmlElement element = (XmlElement)document.SelectSingleNode(global::Localization.StringTable.ResourceString269());
                if (element != null)
                {
                    // Any nonzero number enables, so "2" gives true and "0" gives false.
                    SetEnabled(0 != Convert.ToInt32(element.GetAttribute(global::Localization.StringTable.ResourceString63())));
                }
                element = (XmlElement)document.SelectSingleNode(global::Localization.StringTable.ResourceString270());
                if (element != null)
                {
                    // If this conversion throws, the flag set above keeps its new value while the
                    // count keeps its old one.
                    SetCount(Convert.ToInt32(element.GetAttribute(global::Localization.StringTable.ResourceString63())));
                }
            }
            catch(Exception ex)
            {
                // Errors from loading, node lookup or number conversion are logged here instead of
                // reaching the caller.
                Log.ErrorFormat(global::Localization.StringTable.ResourceString271(), ex.ToString(), ex.Message);
            }
        }
    }
}
