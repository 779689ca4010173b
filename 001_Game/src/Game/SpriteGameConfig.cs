/*
 * Wraps one StringFileReader filled from the spritegame resource and answers key lookups through a
 * single instance that the static constructor creates, in the same layout as LauncherString.
 */
using System.Text;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 多语言字符串管理类
    /// </summary>
    class SpriteGameConfig
    {
        static readonly SpriteGameConfig m_Instance;

        public static SpriteGameConfig Instance
        {
            get
            {
                return m_Instance;
            }
        }

        StringFileReader m_Strings = new StringFileReader();

        SpriteGameConfig()
        {

        }

        /// <summary>
        /// Call this once before Get; m_Strings is filled only here.
        /// </summary>
        public void Init()
        {
            m_Strings.ReadResource("spritegame");
        }

        public string Get(string key)
        {
            return m_Strings.GetString(key);
        }

        static SpriteGameConfig()
        {
            m_Instance = new SpriteGameConfig();
        }
    }
}
