/*
 * Keeps one shared set of remembered login and tutorial values (names, ids, announcement version,
 * cutscene flags) and saves them to a small XML file. Read fills the properties from that file.
 * Write rebuilds the whole file from the current values. Both locate the file through
 * ResourceManager.GetWritePath, and each value sits in its own element's value attribute. Callers
 * reach the object only through Instance, so every part of the game reads and changes the same
 * values between a Read and a Write.
 */
using System;
using System.Security;
using System.IO;
using Mono.Xml;

namespace Game.Data
{
    class UserHistory
    {
        /// <summary>
        /// Relative path; Read and Write both pass it through ResourceManager.GetWritePath, so they
        /// touch the same file.
        /// </summary>
        const string m_FilePath = "config/user/userhistory.xml";

        // 用户上次登录的昵称
        public string UserName { get; set; }
        // 用户上次登录的服务器名称
        public string ServerName { get; set; }
        // 公告版本号
        public int AnnouncementVersion { get; set; }
        // 已播放过动画的角色类型（位运算存储）
        public int HasPlayedCutScene { get; set; }

        public ushort PlatformId { get; set; }
        public long UserId { get; set; }

        public int LastNoviceHelpId { get; set; }
        public int LastNoviceSubHelpId { get; set; }
        public long RoleId { get; set; }

        public static UserHistory Instance 
        {
            get { return m_Instance; }
        }

        static UserHistory()
        {
            // Created once by the static constructor before Instance is first used, so all callers
            // share this object.
            m_Instance = new UserHistory();
        }
        /// <summary>
        /// Holds the XML text of the last Write; each Write resets it before building new text.
        /// </summary>
        string xmlstring = "";
        /// <summary>
        /// These are the values used when no file exists or a tag is absent: empty names and zero
        /// counters; the id fields keep their zero defaults.
        /// </summary>
        private UserHistory()
        {
            UserName = "";
            ServerName = "";
            AnnouncementVersion = 0;
            HasPlayedCutScene = 0;
        }
        // 从本地缓存文件读取
        public void Read()
        {
            string path = ResourceManager.GetWritePath(m_FilePath);
            // A missing file leaves the current values untouched; Read never creates the file.
            if (!File.Exists(path))
                return;

            SecurityParser xml = new SecurityParser();
            xml.LoadXml(ResourceManager.Instance.LoadXMLStringFromPath(path));
            SecurityElement root = xml.ToXml();
            // An empty or unparsable document yields no root, and every property keeps its value.
            if (null == root)
                return;

            #region username
            // Each tag is looked up on its own, so element order in the file doesn't matter and an
            // absent tag leaves that property unchanged.
            SecurityElement sUserName = root.SearchForChildByTag("username");
            if (null != sUserName)
            {
                UserName = sUserName.Attribute("value");
            }
            #endregion

            #region servername
            SecurityElement sServerName = root.SearchForChildByTag("servername");
            if (null != sServerName)
            {
                ServerName = sServerName.Attribute("value");
            }
            #endregion

            #region announcement
            SecurityElement sAnnouncement = root.SearchForChildByTag("announcement");
            if(null != sAnnouncement)
            {
                // Convert.ToInt32 turns a missing value attribute (null) into 0, but non-numeric
                // text throws FormatException, which Read doesn't catch; properties set earlier in
                // the method keep their new values.
                AnnouncementVersion = Convert.ToInt32(sAnnouncement.Attribute("value"));
            }
            #endregion

            #region cutscene
            SecurityElement sCutScene = root.SearchForChildByTag("cutscene");
            if(null != sCutScene)
            {
                HasPlayedCutScene = Convert.ToInt32(sCutScene.Attribute("value"));
            }
            #endregion

            #region userid
            SecurityElement sUserId = root.SearchForChildByTag("userid");
            if (null != sUserId)
            {
                UserId = Convert.ToInt64(sUserId.Attribute("value"));
            }
            #endregion

            #region platformid
            SecurityElement sPlatformId = root.SearchForChildByTag("platformid");
            if (null != sPlatformId)
            {
                // Convert.ToUInt16 throws OverflowException for values outside 0..65535, such as
                // 70000.
                PlatformId = Convert.ToUInt16(sPlatformId.Attribute("value"));
            }
            #endregion

            #region lastnovicehelpid
            SecurityElement sLastNoviceHelpId = root.SearchForChildByTag("lastnovicehelpid");
            if (null != sLastNoviceHelpId)
            {
                LastNoviceHelpId = Convert.ToInt32(sLastNoviceHelpId.Attribute("value"));
            }
            #endregion

            #region lastnovicesubhelpid
            SecurityElement sLastNoviceSubHelpId = root.SearchForChildByTag("lastnovicesubhelpid");
            if (null != sLastNoviceSubHelpId)
            {
                LastNoviceSubHelpId = Convert.ToInt32(sLastNoviceSubHelpId.Attribute("value"));
            }
            #endregion

            #region roleid
            SecurityElement sRoleId = root.SearchForChildByTag("roleid");
            if (null != sRoleId)
            {
                RoleId = Convert.ToInt64(sRoleId.Attribute("value"));
            }
            #endregion
        }

        // 写入本地缓存文件
        public void Write()
        {
            try
            {
                string path = ResourceManager.GetWritePath(m_FilePath);
                string dir = Path.GetDirectoryName(path);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // FileMode.Create truncates an existing file, so each Write replaces the whole
                // content rather than appending.
                FileStream filestream = new FileStream(path, FileMode.Create);
                StreamWriter writer = new StreamWriter(filestream);
                xmlstring = "";
                xmlstring += "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                xmlstring += "<root>";
                // The two names are free text, so they are escaped for a double-quoted attribute,
                // e.g. & becomes &amp;; the numeric fields need no escaping.
                xmlstring += "<username value=\"" + SecurityElement.Escape(UserName) + "\" />";
                xmlstring += "<servername value=\"" + SecurityElement.Escape(ServerName) + "\" />";
                xmlstring += "<announcement value=\"" + AnnouncementVersion.ToString() + "\" />";
                xmlstring += "<cutscene value=\"" + HasPlayedCutScene.ToString() + "\" />";
                xmlstring += "<platformid value=\"" + PlatformId.ToString() + "\" />";
                xmlstring += "<userid value=\"" + UserId.ToString() + "\" />";
                xmlstring += "<lastnovicehelpid value=\"" + LastNoviceHelpId.ToString() + "\" />";
                xmlstring += "<lastnovicesubhelpid value=\"" + LastNoviceSubHelpId.ToString() + "\" />";
                xmlstring += "<roleid value=\"" + RoleId.ToString() + "\" />";
                // Every tag Read looks for is written here, so a Write followed by a Read restores
                // the same values.
                xmlstring += "</root>";

                writer.Write(xmlstring);
                writer.Flush();
                writer.Close();
                filestream.Close();
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed; the caller gets no signal that the file
                // wasn't written.
                m_Log.ErrorFormat("UserHistory Write Exception: {0} / {1}", e.ToString(), e.Message);
            }
        }
        // 日志对象
        static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(UserHistory));
        static readonly UserHistory m_Instance;
    };
}
