using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Game
{
    // A string file is plain UTF-8 text: a line "[Key]" starts an entry, the lines after it (up to the
    // next "[Key]" line) are its text. GetString gives back a key that the file does not hold unchanged.
    public class StringFileReader
    {
        private Dictionary<string, string> m_Strings = new Dictionary<string, string>();

        public bool ReadFile(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            Parse(File.ReadAllText(path));
            return true;
        }

        public bool ReadResource(string name)
        {
            TextAsset asset = Resources.Load(name) as TextAsset;
            if (asset == null || asset.text == null)
            {
                return false;
            }
            Parse(asset.text);
            return true;
        }

        public string GetString(string key)
        {
            string value;
            // A caller names an entry by its key with or without the brackets of its "[Key]" line.
            if (key != null && (m_Strings.TryGetValue(key, out value) || m_Strings.TryGetValue("[" + key + "]", out value)))
            {
                return value;
            }
            return key;
        }

        public void Reset()
        {
            m_Strings.Clear();
        }

        private void Parse(string text)
        {
            string key = null;
            List<string> lines = new List<string>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length > 2 && line[0] == '[' && line[line.Length - 1] == ']')
                {
                    Add(key, lines);
                    key = line;
                    lines.Clear();
                }
                else if (key != null)
                {
                    lines.Add(raw);
                }
            }
            Add(key, lines);
        }

        private void Add(string key, List<string> lines)
        {
            if (key == null)
            {
                return;
            }
            while (lines.Count > 0 && lines[lines.Count - 1].Trim().Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            m_Strings[key] = string.Join("\n", lines.ToArray());
        }
    }
}
