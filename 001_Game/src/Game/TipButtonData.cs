using Game.UI;
using UICommon = Game.UI.UICommon;

namespace Game
{
    public class TipButtonData
    {
        public string m_Name;
        public UICommon.ButtonClickEventHandler m_Handler;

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
