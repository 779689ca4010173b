/*
 * Holds a button's display text and click handler, and the global alias lets any file in the
 * project name it TipEntry. Name and Label are two names for m_Name, and ClickHandle and
 * callbackUI are two names for m_Handler.
 */
global using TipEntry = Game.TipButtonData;
using Game.UI;
using UICommon = Game.UI.UICommon;

namespace Game
{
    public class TipButtonData
    {
        public string m_Name;
        public UICommon.ButtonClickEventHandler m_Handler;
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public string Label { get { return m_Name; } set { m_Name = value; } }
        public UICommon.ButtonClickEventHandler ClickHandle { get { return m_Handler; } set { m_Handler = value; } }
        public UICommon.ButtonClickEventHandler callbackUI { get { return m_Handler; } set { m_Handler = value; } }

        /// <summary>
        /// The constructor stores the result of LocalString.Instance.Get for the given name, while
        /// the Name and Label setters store text exactly as passed.
        /// </summary>
        public TipButtonData(string name, UICommon.ButtonClickEventHandler handler)
        {
            m_Name = LocalString.Instance.Get(name);
            m_Handler = handler;
        }

        public TipButtonData()
        {
        }
    } 
}
