/*
 * Reads test and tuning switches from an XML config into one shared object whose properties other
 * code reads. The constructor sets defaults. Load overwrites only the properties whose tags appear
 * in the file, so a missing file or a missing tag leaves the default in place. Load has to run
 * before the values are read for the file to have any effect. A parse error is logged and stops
 * the read, and whatever was set before it is kept.
 */
using System;
using UnityEngine;
using System.IO;
using System.Security;
using Mono.Xml;
using log4net;

namespace Game.Data
{
    class Local : Common.Singleton<Local>
    {
        /// <summary>
        /// Logger used by Load to report a failed read.
        /// </summary>
        static readonly ILog m_Log = LogManager.GetLogger(typeof(Local));
        const string m_FilePath = "config/Local.xml";

        /// <summary>
        /// 当前是游戏内部发起请求 还是SDK
        /// </summary>
        public bool IsLocal { get; private set; }
        /// <summary>
        /// 请求第几个副本
        /// 方便测试，从xml读取
        /// </summary>
        public int EctypeId { get; set; }
        /// <summary>
        /// 请求进入场景ID
        /// 方便测试，从xml读取
        /// </summary>
        public int MapId { get; private set; }

        /// <summary>
        /// Backing field for UIScale. It starts at 1, so the UI is unscaled when the file has no
        /// UIScale tag.
        /// </summary>
        float m_fScale = 1;
        /// <summary>
        /// UI设置界面里面UI缩放比例
        /// </summary>
        public float UIScale
        {
            get { return m_fScale; }
            private set { m_fScale = value; }
        }
        /// <summary>
        /// 是否是新手
        /// 新手引导测试，从xml读取
        /// </summary>
        public bool IsNewPlayer { get; private set; }
        /// <summary>
        /// 是否装备铠甲    铠甲个数有1,2,3。。。，现有铠甲id是1 
        /// </summary>
        public int ArmourID
        {
            get;
            private set;
        }
        /// <summary>
        /// 是否装备时装 
        /// </summary>
        public int DressID
        {
            get;
            private set;
        }
        public int HPValue
        {
            get;
            private set;
        }
        /// <summary>
        /// 锁血持续的时间
        /// </summary>
        public int ResistTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Defaults used when config/Local.xml is absent or lacks a tag: both flags off, all IDs
        /// and ResistTime 0, HPValue 100.
        /// </summary>
        public Local()
        {
            IsLocal = false;
            EctypeId = 0;
            MapId = 0;
            IsNewPlayer = false;
            ArmourID = 0;
            DressID = 0;
            HPValue = 100;
            ResistTime = 0;
        }

        /// <summary>
        /// Each child of the root element is matched by its exact, case-sensitive tag name. Unknown
        /// tags are ignored, and a repeated tag overwrites the earlier value, so the last one in
        /// the file wins.
        /// </summary>
        public void Load()
        {
            try
            {
                string xmlPath = ResourceManager.GetPath(m_FilePath);
                // The existence check uses the path resolved by GetPath, while the contents are
                // read through ResourceManager by the relative path. If the resolved file is not
                // found, every default stays.
                if (!File.Exists(xmlPath))
                {
                    return;
                }
                //*****************************和MiniXmlDocument类等同作用*********************【暂时该功能 设计是由xml，所以先用Mono的xml解析】
                var mparse = new SecurityParser();
                mparse.LoadXml(ResourceManager.Instance.LoadXMLString(m_FilePath));
                SecurityElement doc = mparse.ToXml();

                foreach (SecurityElement node in doc.Children)
                {
                    if (node.Tag == "local")
                    {
                        // Any non-zero integer turns the flag on: value="2" gives true and
                        // value="0" gives false. A missing value attribute yields null, which
                        // Convert.ToInt32 turns into 0.
                        IsLocal = 0 != Convert.ToInt32(node.Attribute("value"));
                    }
                    else if (node.Tag == "ectype")
                    {
                        EctypeId = Convert.ToInt32(node.Attribute("value"));
                    }
                    else if (node.Tag == "mapid")
                    {
                        MapId = Convert.ToInt32(node.Attribute("value"));
                    }
                    else if (node.Tag == "UIScale")
                    {
                        // Parsed with the invariant culture, so the decimal point must be a dot:
                        // "1.5" reads as one and a half on every system locale.
                        UIScale = Convert.ToSingle(node.Attribute("value"), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (node.Tag == "newplayer")
                    {
                        IsNewPlayer = 0 != Convert.ToInt32(node.Attribute("value"));
                    }
                    else if (node.Tag == "Armour")
                    {
                        ArmourID = Convert.ToInt32(node.Attribute("value"));
                    }
                    else if (node.Tag == "Dress")
                    {
                        DressID = Convert.ToInt32(node.Attribute("value"));
                    }
                        //加载策划设置的值
                    else if (node.Tag == "HpValue")
                    {
                        HPValue = Convert.ToInt32(node.Attribute("value"));
                    }
                    else if (node.Tag == "ResistTime")
                    {
                        ResistTime = Convert.ToInt32(node.Attribute("value"));
                    }
                }
            }
            catch (System.Exception e)
            {
                string StackTrace = e.ToString();
                // A non-numeric value throws from Convert and lands here. Tags after the bad one
                // are not read, while tags before it keep their new values.
                m_Log.ErrorFormat("Local Load Exception: {0} / {1}", StackTrace, e.Message);
            }
        }
    }
}
