// Binds the my-server panel: close and go buttons and the list of the player's servers.
using UnityEngine;
using Game.UI.UICommon;

public class DlgMyServerBehaviour : Game.UI.UICommon.XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Go;
    public IXUIList m_List_MyServer;

    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null) Debug.Log("Button_Close is null!");
        m_Button_Go = FindUIObject("Button_Go") as IXUIButton;
        if (m_Button_Go == null) Debug.Log("Button_Go is null!");
        m_List_MyServer = FindUIObject("List_MyServer") as IXUIList;
        if (m_List_MyServer == null) Debug.Log("List_MyServer is null!");
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Button_Close == null) m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        if (m_Button_Go == null) m_Button_Go = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        if (m_List_MyServer == null) m_List_MyServer = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
    }
}
