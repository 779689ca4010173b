/*
 * Loads the launcher string resource into one StringFileReader and answers key lookups from it,
 * through a single shared instance that the static constructor builds.
 */
using System.Text;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 多语言字符串管理类
    /// </summary>
    class LauncherString
    {
        static readonly LauncherString m_Instance;

        public static LauncherString Instance
        {
            get
            {
                return m_Instance;
            }
        }

        StringFileReader m_Strings = new StringFileReader();

        LauncherString()
        {

        }

        /// <summary>
        /// Get reads from m_Strings, so this must run first for lookups to find the launcher
        /// strings.
        /// </summary>
        public void Init()
        {
            m_Strings.ReadResource("launcher");
        }

        public string Get(string key)
        {
            return m_Strings.GetString(key);
        }

        static LauncherString()
        {
            m_Instance = new LauncherString();
        }
    }
}
