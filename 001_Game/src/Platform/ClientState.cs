/*
 * Keeps one process-wide ClientState whose typed fields are filled from an XML config file by
 * LoadSettings. LoadSettings first resets a few flags and clears the table of unrecognized keys.
 * Then, if the file exists, it walks the children of one selected node and hands each matching
 * element's two attributes to ApplySetting. ApplySetting matches the key against a fixed chain of
 * string-table keys, parses the value into the matching field, and stores any unmatched pair
 * verbatim for GetRawValue. Callers should run LoadSettings before relying on the getters or
 * IsWithinActivePeriod, because until then every field holds its type default.
 */
namespace Platform
{
    using App.Tiles;
    using Flags;
    using Localization;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using UnityEngine;

    /// <summary>
    /// Most setters are private, so only ApplySetting changes those fields. Caption, visible,
    /// active and locked have public setters instead, and callers may change them at any time.
    /// </summary>
    internal sealed partial class ClientState
    {
        private const string ConfigPath = "config/gameconfig.xml";
        /// <summary>
        /// Built once when the type initializes, and the constructor is private, so every caller of
        /// GetInstance reads and writes this same object's state.
        /// </summary>
        private static readonly ClientState instance = new ClientState();
        private int lives;
        private int level;
        private int stage;
        private int wave;
        private int difficulty;
        private float speed;
        private float gravity;
        private float friction;
        private float drag;
        private int rank;
        private Vector2 offset;
        private bool enabled;
        private float timeout;
        private float cooldown;
        private int capacity;
        private string title;
        private string author;
        private string subtitle;
        private float ratio;
        private string caption;
        private string tag;
        private string label;
        private string footer;
        private string header;
        /// <summary>
        /// Stays null until a spawn-table entry is loaded, and each such entry replaces the whole
        /// dictionary rather than merging into it.
        /// </summary>
        private Dictionary<int, List<int>> spawnTable;
        private string hint;
        private bool visible;
        private bool active;
        private bool locked;
        private uint seed;
        private int retries;
        private int checkpoint;
        private int attempts;
        private bool muted;
        private float pitch;
        private float volume;
        private int rows;
        private bool looping;
        private int columns;
        private int width;
        private int height;
        private int depth;
        private int padding;
        private int margin;
        private int spacing;
        private int border;
        private int scale;
        private int opacity;
        private int brightness;
        private int priority;
        private int weight;
        private int layer;
        private int channel;
        /// <summary>
        /// Holds only entries whose key matched none of ApplySetting's known keys. It is cleared at
        /// the start of every LoadSettings call.
        /// </summary>
        private Dictionary<string, string> rawValues = new Dictionary<string, string>();
        /// <summary>
        /// Both bounds start at DateTime.MinValue and change only when their keys appear in the
        /// config.
        /// </summary>
        private DateTime activeFrom = new DateTime();
        private DateTime activeUntil = new DateTime();

        private ClientState()
        {
        }

        public static ClientState GetInstance()
        {
            return instance;
        }

        public int GetLives()
        {
            return this.lives;
        }

        private void SetLives(int value)
        {
            this.lives = value;
        }

        public int GetLevel()
        {
            return this.level;
        }

        private void SetLevel(int value)
        {
            this.level = value;
        }

        public int GetStage()
        {
            return this.stage;
        }

        private void SetStage(int value)
        {
            this.stage = value;
        }

        public int GetWave()
        {
            return this.wave;
        }

        private void SetWave(int value)
        {
            this.wave = value;
        }

        public int GetDifficulty()
        {
            return this.difficulty;
        }

        private void SetDifficulty(int value)
        {
            this.difficulty = value;
        }

        public float GetSpeed()
        {
            return this.speed;
        }

        private void SetSpeed(float value)
        {
            this.speed = value;
        }

        public float GetGravity()
        {
            return this.gravity;
        }

        private void SetGravity(float value)
        {
            this.gravity = value;
        }

        public float GetFriction()
        {
            return this.friction;
        }

        private void SetFriction(float value)
        {
            this.friction = value;
        }

        public float GetDrag()
        {
            return this.drag;
        }

        private void SetDrag(float value)
        {
            this.drag = value;
        }

        public int GetRank()
        {
            return this.rank;
        }

        private void SetRank(int value)
        {
            this.rank = value;
        }

        public Vector2 GetOffset()
        {
            return this.offset;
        }

        private void SetOffset(Vector2 value)
        {
            this.offset = value;
        }

        public bool GetEnabled()
        {
            return this.enabled;
        }

        private void SetEnabled(bool value)
        {
            this.enabled = value;
        }

        public float GetTimeout()
        {
            return this.timeout;
        }

        private void SetTimeout(float value)
        {
            this.timeout = value;
        }

        public float GetCooldown()
        {
            return this.cooldown;
        }

        private void SetCooldown(float value)
        {
            this.cooldown = value;
        }

        public int GetCapacity()
        {
            return this.capacity;
        }

        private void SetCapacity(int value)
        {
            this.capacity = value;
        }

        public string GetTitle()
        {
            return this.title;
        }

        private void SetTitle(string value)
        {
            this.title = value;
        }

        public string GetAuthor()
        {
            return this.author;
        }

        private void SetAuthor(string value)
        {
            this.author = value;
        }

        public string GetSubtitle()
        {
            return this.subtitle;
        }

        private void SetSubtitle(string value)
        {
            this.subtitle = value;
        }

        public float GetRatio()
        {
            return this.ratio;
        }

        private void SetRatio(float value)
        {
            this.ratio = value;
        }

        public string GetCaption()
        {
            return this.caption;
        }

        /// <summary>
        /// Public, and no config key writes caption, so its value comes only from callers of this
        /// method.
        /// </summary>
        public void SetCaption(string value)
        {
            this.caption = value;
        }

        public string GetTag()
        {
            return this.tag;
        }

        private void SetTag(string value)
        {
            this.tag = value;
        }

        public string GetLabel()
        {
            return this.label;
        }

        private void SetLabel(string value)
        {
            this.label = value;
        }

        public string GetFooter()
        {
            return this.footer;
        }

        private void SetFooter(string value)
        {
            this.footer = value;
        }

        public string GetHeader()
        {
            return this.header;
        }

        private void SetHeader(string value)
        {
            this.header = value;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller that edits it changes the shared
        /// table for everyone. The result is null before any spawn-table entry has been loaded.
        /// </summary>
        public Dictionary<int, List<int>> GetSpawnTable()
        {
            return this.spawnTable;
        }

        private void SetSpawnTable(Dictionary<int, List<int>> value)
        {
            this.spawnTable = value;
        }

        public string GetHint()
        {
            return this.hint;
        }

        private void SetHint(string value)
        {
            this.hint = value;
        }

        public bool GetVisible()
        {
            return this.visible;
        }

        /// <summary>
        /// One of three public setters whose fields LoadSettings also presets, so a later
        /// LoadSettings call overwrites whatever a caller set here.
        /// </summary>
        public void SetVisible(bool value)
        {
            this.visible = value;
        }

        public bool GetActive()
        {
            return this.active;
        }

        public void SetActive(bool value)
        {
            this.active = value;
        }

        public bool GetLocked()
        {
            return this.locked;
        }

        public void SetLocked(bool value)
        {
            this.locked = value;
        }

        public uint GetSeed()
        {
            return this.seed;
        }

        private void SetSeed(uint value)
        {
            this.seed = value;
        }

        public int GetRetries()
        {
            return this.retries;
        }

        private void SetRetries(int value)
        {
            this.retries = value;
        }

        public int GetCheckpoint()
        {
            return this.checkpoint;
        }

        private void SetCheckpoint(int value)
        {
            this.checkpoint = value;
        }

        public int GetAttempts()
        {
            return this.attempts;
        }

        private void SetAttempts(int value)
        {
            this.attempts = value;
        }

        public bool GetMuted()
        {
            return this.muted;
        }

        private void SetMuted(bool value)
        {
            this.muted = value;
        }

        public float GetPitch()
        {
            return this.pitch;
        }

        private void SetPitch(float value)
        {
            this.pitch = value;
        }

        public float GetVolume()
        {
            return this.volume;
        }

        private void SetVolume(float value)
        {
            this.volume = value;
        }

        public int GetRows()
        {
            return this.rows;
        }

        private void SetRows(int value)
        {
            this.rows = value;
        }

        public bool GetLooping()
        {
            return this.looping;
        }

        private void SetLooping(bool value)
        {
            this.looping = value;
        }

        public int GetColumns()
        {
            return this.columns;
        }

        private void SetColumns(int value)
        {
            this.columns = value;
        }

        public int GetWidth()
        {
            return this.width;
        }

        private void SetWidth(int value)
        {
            this.width = value;
        }

        public int GetHeight()
        {
            return this.height;
        }

        private void SetHeight(int value)
        {
            this.height = value;
        }

        public int GetDepth()
        {
            return this.depth;
        }

        private void SetDepth(int value)
        {
            this.depth = value;
        }

        public int GetPadding()
        {
            return this.padding;
        }

        private void SetPadding(int value)
        {
            this.padding = value;
        }

        public int GetMargin()
        {
            return this.margin;
        }

        private void SetMargin(int value)
        {
            this.margin = value;
        }

        public int GetSpacing()
        {
            return this.spacing;
        }

        private void SetSpacing(int value)
        {
            this.spacing = value;
        }

        public int GetBorder()
        {
            return this.border;
        }

        private void SetBorder(int value)
        {
            this.border = value;
        }

        public int GetScale()
        {
            return this.scale;
        }

        private void SetScale(int value)
        {
            this.scale = value;
        }

        public int GetOpacity()
        {
            return this.opacity;
        }

        private void SetOpacity(int value)
        {
            this.opacity = value;
        }

        public int GetBrightness()
        {
            return this.brightness;
        }

        private void SetBrightness(int value)
        {
            this.brightness = value;
        }

        public int GetPriority()
        {
            return this.priority;
        }

        private void SetPriority(int value)
        {
            this.priority = value;
        }

        public int GetWeight()
        {
            return this.weight;
        }

        private void SetWeight(int value)
        {
            this.weight = value;
        }

        public int GetLayer()
        {
            return this.layer;
        }

        private void SetLayer(int value)
        {
            this.layer = value;
        }

        public int GetChannel()
        {
            return this.channel;
        }

        private void SetChannel(int value)
        {
            this.channel = value;
        }

        public void LoadSettings()
        {
            // Only these five fields get a fresh value on each load. Every other field keeps its
            // value from an earlier load, or its type default, when the file lacks its key.
            this.SetVisible(true);
            this.SetActive(false);
            this.SetLocked(false);
            this.SetMuted(true);
            this.SetRows(7);
            // Cleared so that unknown keys from an earlier load don't survive a reload.
            this.rawValues.Clear();
            string configXmlPath = ResourceLoader.GetPath(StringTable.CachedString2091());
            // A missing file is not an error: the method returns with only the defaults above
            // applied and rawValues empty.
            if (!File.Exists(configXmlPath))
            {
                return;
            }
            XmlDocument document = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities that the
            // file refers to.
            document.XmlResolver = null;
            // Malformed XML makes Load throw an XmlException, which reaches the caller after the
            // defaults above have already been set.
            document.Load(configXmlPath);
            XmlNode node = document.SelectSingleNode(StringTable.ResourceString62());
            // Children are visited in document order, so when a key appears twice the later
            // element's value is the one that remains.
            foreach (XmlNode node2 in node.ChildNodes)
            {
                // The name comparison is exact and case-sensitive, so other children, such as
                // comments or differently named elements, are skipped.
                if (node2.Name == StringTable.CachedText608())
                {
                    XmlElement element = node2 as XmlElement;
                    // Elements lacking either attribute are skipped silently. Both attributes are
                    // read by the same string-table names that are tested here.
                    if (element.HasAttribute(StringTable.ResourceString287()) && element.HasAttribute(StringTable.ResourceString63()))
                    {
                        // A parse failure inside ApplySetting throws out of this loop. Elements
                        // before it stay applied, and elements after it are never read.
                        this.ApplySetting(element.GetAttribute(StringTable.ResourceString287()), element.GetAttribute(StringTable.ResourceString63()));
                    }
                }
            }
        }

        /// <summary>
        /// Only keys that ApplySetting did not recognize can be found here. An absent key and a
        /// stored empty value both return string.Empty, and a null key makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public string GetRawValue(string key)
        {
            string str = string.Empty;
            if (this.rawValues.TryGetValue(key, out str))
            {
                return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// Both bounds are inclusive. For example, with activeFrom 10:00 and activeUntil 12:00, a
        /// clock value of exactly 12:00 returns true. While activeUntil is still DateTime.MinValue,
        /// any later clock value gives false.
        /// </summary>
        public bool IsWithinActivePeriod()
        {
            // The clock is read by ServerClock.Instance().GetServerTime() once for each bound. DateTime comparison
            // uses ticks only and ignores Kind, so a local and a UTC value are compared as if in
            // the same zone.
            if ((ServerClock.Instance().GetServerTime() >= this.activeFrom) && (ServerClock.Instance().GetServerTime() <= this.activeUntil))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests the key against each known key in turn and returns after the first match, using
        /// ordinal, case-sensitive comparison. Numbers are parsed with the current culture, so the
        /// accepted decimal separator depends on the device. A non-numeric value throws
        /// FormatException, and an out-of-range one throws OverflowException.
        /// </summary>
        private void ApplySetting(string key, string value)
        {
            if (key == StringTable.CachedString2092())
            {
                // Convert.ToInt32 accepts an optional sign and surrounding whitespace, but not a
                // decimal point: "3.0" throws.
                this.SetLives(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2093())
            {
                this.SetLevel(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2094())
            {
                this.SetStage(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2095())
            {
                this.SetWave(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2096())
            {
                this.SetDifficulty(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2097())
            {
                // The parsed double is narrowed to float, so digits beyond float precision are
                // rounded away.
                this.SetSpeed((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2098())
            {
                this.SetGravity((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2099())
            {
                this.SetFriction((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2100())
            {
                this.SetDrag((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2101())
            {
                this.SetRank(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2102())
            {
                // For example, "1.5,2" splits into two parts and becomes Vector2(1.5, 2).
                string[] strArray = value.Split(new char[] { ',' });
                // Any other part count leaves offset unchanged, for example "1,2,3" or "5".
                if (strArray.Length != 2)
                {
                    return;
                }
                // float.Parse also uses the current culture, and a part that is not a number
                // throws FormatException.
                this.SetOffset(new Vector2(float.Parse(strArray[0]), float.Parse(strArray[1])));
                return;
            }
            if (key == StringTable.CachedString2103())
            {
                // Convert.ToBoolean accepts "true" or "false" in any case with surrounding
                // whitespace. "1" or "yes" throws FormatException.
                this.SetEnabled(Convert.ToBoolean(value));
                return;
            }
            if (key == StringTable.CachedString2104())
            {
                this.SetTimeout((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2105())
            {
                this.SetCooldown((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2106())
            {
                this.SetCapacity(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2107())
            {
                this.SetTitle(value);
                return;
            }
            if (key == StringTable.CachedString2108())
            {
                this.SetAuthor(value);
                return;
            }
            if (key == StringTable.CachedString2109())
            {
                this.SetSubtitle(value);
                return;
            }
            if (key == StringTable.CachedString2110())
            {
                this.SetRatio((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2111())
            {
                this.SetTag(value);
                return;
            }
            if (key == StringTable.CachedString2112())
            {
                this.SetLabel(value);
                return;
            }
            if (key == StringTable.CachedString2113())
            {
                this.SetFooter(value);
                return;
            }
            if (key == StringTable.CachedString2114())
            {
                this.SetHeader(value);
                return;
            }
            if (key == StringTable.CachedString2115())
            {
                // Format is entries separated by ';', each "key:v1,v2,..."; for example
                // "1:4,5;2:6" becomes {1: [4, 5], 2: [6]}.
                Dictionary<int, List<int>> dictionary = new Dictionary<int, List<int>>();
                string[] strArray2 = value.Split(new char[] { ';' });
                foreach (string entry in strArray2)
                {
                    string[] strArray3 = entry.Split(new char[] { ':' });
                    // Entries without exactly one colon are skipped, including the empty entry
                    // left by a trailing ';' and "1:2:3".
                    if (strArray3.Length == 2)
                    {
                        int entryKey = Convert.ToInt32(strArray3[0]);
                        // An empty list or element, as in "3:" or "3:4,,5", yields an empty
                        // string, and Convert.ToInt32 then throws FormatException.
                        string[] strArray4 = strArray3[1].Split(new char[] { ',' });
                        List<int> list = new List<int>();
                        foreach (string str in strArray4)
                        {
                            list.Add(Convert.ToInt32(str));
                        }
                        // Indexer assignment means a repeated entry key keeps its last list:
                        // "1:4;1:7" gives {1: [7]}.
                        dictionary[entryKey] = list;
                    }
                }
                // The new dictionary replaces the old one, so a second spawn-table element in the
                // file discards everything the first one set.
                this.SetSpawnTable(dictionary);
                return;
            }
            if (key == StringTable.CachedString2116())
            {
                this.SetHint(value);
                return;
            }
            if (key == StringTable.CachedString2117())
            {
                // Convert.ToUInt32 rejects negatives, so "-1" throws OverflowException instead of
                // wrapping around.
                this.SetSeed(Convert.ToUInt32(value));
                return;
            }
            if (key == StringTable.CachedString2118())
            {
                this.SetRetries(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2119())
            {
                this.SetCheckpoint(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2120())
            {
                // DateTime.Parse reads the text with the current culture, so a day/month order
                // that culture does not expect can swap fields or throw FormatException.
                this.activeFrom = DateTime.Parse(value);
                return;
            }
            if (key == StringTable.CachedString2121())
            {
                // Setting only one bound leaves the other at DateTime.MinValue, which
                // IsWithinActivePeriod then uses as is.
                this.activeUntil = DateTime.Parse(value);
                return;
            }
            if (key == StringTable.CachedString2122())
            {
                this.SetAttempts(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2123())
            {
                // Only a positive integer mutes: "1" and "5" give true, while "0" and "-2" give
                // false. When the key is absent, muted keeps the true set at the start of
                // LoadSettings.
                int num4 = Convert.ToInt32(value);
                if (num4 > 0)
                {
                    this.SetMuted(true);
                    return;
                }
                this.SetMuted(false);
                return;
            }
            if (key == StringTable.CachedString2124())
            {
                this.SetPitch((float) Convert.ToDouble(value));
                return;
            }
            if (key == StringTable.CachedString2125())
            {
                // A value that is not positive is replaced by 10. For example, "0.5" stays 0.5,
                // but "0" or "-3" becomes 10.
                this.SetVolume((float) Convert.ToDouble(value));
                if (this.GetVolume() > 0f)
                {
                    return;
                }
                this.SetVolume(10f);
                return;
            }
            if (key == StringTable.CachedString2126())
            {
                // When this key is absent, rows keeps the 7 set at the start of LoadSettings.
                this.SetRows(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2127())
            {
                this.SetLooping(Convert.ToBoolean(value));
                return;
            }
            if (key == StringTable.CachedString2128())
            {
                this.SetColumns(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2129())
            {
                this.SetWidth(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2130())
            {
                this.SetHeight(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2131())
            {
                this.SetDepth(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2132())
            {
                this.SetPadding(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2133())
            {
                this.SetMargin(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2134())
            {
                this.SetSpacing(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2135())
            {
                this.SetBorder(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2136())
            {
                this.SetScale(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2137())
            {
                this.SetOpacity(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2138())
            {
                this.SetBrightness(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2139())
            {
                this.SetPriority(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2140())
            {
                this.SetWeight(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2141())
            {
                this.SetLayer(Convert.ToInt32(value));
                return;
            }
            if (key == StringTable.CachedString2142())
            {
                this.SetChannel(Convert.ToInt32(value));
                return;
            }
            // Anything unmatched is stored verbatim, including a key that differs from a known one
            // only by case. A repeated unknown key keeps its last value.
            this.rawValues[key] = value;
        }
    }
}
