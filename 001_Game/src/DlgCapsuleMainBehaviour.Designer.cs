public class DlgCapsuleMainBehaviour : Game.UI.UICommon.XUIPanel {
    public Game.UI.UICommon.IXUIButton m_Button_BuyGold;
    public Game.UI.UICommon.IXUIButton m_Button_CapsuleBag;
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUILabel m_Label_OwnGold;
    public Game.UI.UICommon.IXUIPicture m_Texture_Ruby;
    public Game.UI.UICommon.IXUIList m_List_CapsuleMain;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG;
    public Game.UI.UICommon.IXUILabel m_Label_page;
    public override void Init() {
        base.Init();
        m_Button_BuyGold = FindUIObject("Button_BuyGold") as Game.UI.UICommon.IXUIButton;
        if (m_Button_BuyGold == null)
        {
            UnityEngine.Debug.Log("Button_BuyGold is null!");
        }
        m_Button_CapsuleBag = FindUIObject("Button_CapsuleBag") as Game.UI.UICommon.IXUIButton;
        if (m_Button_CapsuleBag == null)
        {
            UnityEngine.Debug.Log("Button_CapsuleBag is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_Label_OwnGold = FindUIObject("Group_OwnGold/Label_OwnGold") as Game.UI.UICommon.IXUILabel;
        if (m_Label_OwnGold == null)
        {
            UnityEngine.Debug.Log("Label_OwnGold is null!");
        }
        m_Label_page = FindUIObject("Group_page/Label_page") as Game.UI.UICommon.IXUILabel;
        if (m_Label_page == null)
        {
            UnityEngine.Debug.Log("Label_page is null!");
        }
        m_Texture_Ruby = FindUIObject("Group_OwnGold/Texture_Ruby") as Game.UI.UICommon.IXUIPicture;
        if (m_Texture_Ruby == null)
        {
            UnityEngine.Debug.Log("Texture_Ruby is null!");
        }
        m_List_CapsuleMain = FindUIObject("Panel/List_CapsuleMain") as Game.UI.UICommon.IXUIList;
        if (m_List_CapsuleMain == null)
        {
            UnityEngine.Debug.Log("List_CapsuleMain is null!");
        }
        m_Sprite_BG = FindUIObject("XXXX_Bottom/Sprite_BG") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_BG == null)
        {
            UnityEngine.Debug.Log("Sprite_BG is null!");
        }
        if (Core.ServiceLocator<Platform.UIFactory>.Get().IsPrefabMode())
        {
            HandleNullException();
        }
    }
    public void HandleNullException() {
        if (m_Button_BuyGold == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : Button_BuyGold------ is null. ");
            m_Button_BuyGold = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_CapsuleBag == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : Button_CapsuleBag------ is null. ");
            m_Button_CapsuleBag = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : Button_Close------ is null. ");
            m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_OwnGold == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : Label_OwnGold------ is null. ");
            m_Label_OwnGold = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_page == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : m_Label_page------ is null. ");
            m_Label_page = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Texture_Ruby == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : Texture_Ruby------ is null. ");
            m_Texture_Ruby = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
        if (m_List_CapsuleMain == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : List_CapsuleMain------ is null. ");
            m_List_CapsuleMain = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_Sprite_BG == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsuleMain : Sprite_BG------ is null. ");
            m_Sprite_BG = Core.ServiceLocator<Platform.UIFactory>.Get().FindUIObjectByPath("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
