public class DlgCapsuleResultBehaviour : Game.UI.UICommon.XUIPanel {
    public Game.UI.UICommon.IXUIButton m_Button_OK;
    public Game.UI.UICommon.IXUIList m_List_eleven;
    public Game.UI.UICommon.IXUIList m_List_one;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG11;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG1;
    public Game.UI.UICommon.IXUIGroup m_Group_Success;
    public Game.UI.UICommon.IXUIPicture m_Texture_Model;
    public override void Init() {
        base.Init();
        m_Button_OK = FindUIObject("Button_OK") as Game.UI.UICommon.IXUIButton;
        if (m_Button_OK == null)
        {
            UnityEngine.Debug.Log("Button_OK is null!");
        }
        m_List_eleven = FindUIObject("List_eleven") as Game.UI.UICommon.IXUIList;
        if (m_List_eleven == null)
        {
            UnityEngine.Debug.Log("List_eleven is null!");
        }
        m_List_one = FindUIObject("List_one") as Game.UI.UICommon.IXUIList;
        if (m_List_one == null)
        {
            UnityEngine.Debug.Log("List_one is null!");
        }
        m_Sprite_BG11 = FindUIObject("List_eleven/Sprite_BG11") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_BG11 == null)
        {
            UnityEngine.Debug.Log("Sprite_BG11 is null!");
        }
        m_Sprite_BG1 = FindUIObject("List_one/Sprite_BG1") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_BG1 == null)
        {
            UnityEngine.Debug.Log("Sprite_BG1 is null!");
        }
        m_Group_Success = FindUIObject("List_one/Group_Success") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Success == null)
        {
            UnityEngine.Debug.Log("Group_Success is null!");
        }
        m_Texture_Model = FindUIObject("Texture_Model") as Game.UI.UICommon.IXUIPicture;
        if (m_Texture_Model == null)
        {
            UnityEngine.Debug.Log("Texture_Model is null!");
        }
        if (Core.ServiceLocator<Platform.UIFactory>.Get().IsPrefabMode())
        {
            HandleNullException();
        }
    }
    public void HandleNullException() {
        if (m_Button_OK == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : Button_OK------ is null. ");
            m_Button_OK = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_List_eleven == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : List_eleven------ is null. ");
            m_List_eleven = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_one == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : List_one------ is null. ");
            m_List_one = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_Sprite_BG11 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : Sprite_BG11------ is null. ");
            m_Sprite_BG11 = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Sprite_BG1 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : Sprite_BG1------ is null. ");
            m_Sprite_BG1 = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Group_Success == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : Group_Success------ is null. ");
            m_Group_Success = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Texture_Model == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleResult : Texture_Model------ is null. ");
            m_Texture_Model = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
    }
}
