public class DlgCDKeyBehaviour : Game.UI.UICommon.XUIPanel {
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_OK;
    public Game.UI.UICommon.IXUIInput m_Input_CDKey;
    public override void Init() {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_Button_OK = FindUIObject("Button_OK") as Game.UI.UICommon.IXUIButton;
        if (m_Button_OK == null)
        {
            UnityEngine.Debug.Log("Button_OK is null!");
        }
        m_Input_CDKey = FindUIObject("Input_CDKey") as Game.UI.UICommon.IXUIInput;
        if (m_Input_CDKey == null)
        {
            UnityEngine.Debug.Log("Input_CDKey is null!");
        }
        if (Core.ServiceLocator<Platform.UIFactory>.Get().IsPrefabMode())
        {
            HandleNullException();
        }
    }
    public void HandleNullException() {
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCDKey : Button_Close------ is null. ");
            m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_OK == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCDKey : Button_OK------ is null. ");
            m_Button_OK = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Input_CDKey == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCDKey : Input_CDKey------ is null. ");
            m_Input_CDKey = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIInput") as Game.UI.UICommon.IXUIInput;
        }
    }
}
