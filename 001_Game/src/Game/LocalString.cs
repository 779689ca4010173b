/*
 * Holds one shared string table loaded from config/string.string, where Init must run before Get
 * can return any text and Release resets the reader.
 */
using System.Text;

namespace Game
{
    class LocalString
    {

        /// <summary>
        /// Created eagerly, and the private constructor keeps this the only instance.
        /// </summary>
        private static readonly LocalString m_Instance = new LocalString();

        // Keys of the monster event's week-rank texts (DlgActMonsterInfo).
        public const string ActMonster_HistoryRank_Des = "ActMonster_HistoryRank_Des";
        public const string ActMonster_HistoryRank_None = "ActMonster_HistoryRank_None";

        public static LocalString Instance
        {
            get { return LocalString.m_Instance; }
        }

        private StringFileReader m_Strings = new StringFileReader();

        private LocalString()
        {

        }

        public void Init()
        {
            m_Strings.ReadFile(ResourceManager.GetPath("config/string.string"));
        }

        public string Get(string key)
        { 
            return m_Strings.GetString(key);
        }

        public void Release()
        {
            m_Strings.Reset();
        }
    }
}
