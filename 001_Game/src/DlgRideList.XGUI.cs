/*
 * Binds the mount list's widgets: a page group with left and right buttons and a page label, plus
 * the list that holds the ride items. Init resolves each widget by its path under Panel and logs
 * the ones it cannot find. When the UI factory reports a load error, HandleNullException fills
 * each missing field with a newly created widget of the matching type. Callers such as the list
 * dialog's RegisterEvent then get an object rather than null.
 */
using Game.UI.UICommon;
using Core;
using Platform;


public class DlgRideListBehaviour : XUIPanel
{
    
    
    public IXUIGroup m_Group_Page;

    public IXUIButton m_Button_Left;

    public IXUIButton m_Button_Right;

    public IXUILabel m_Label_Page;

    public IXUIList m_List_Ride;
    
    public override void Init()
    {
        base.Init();
        // The page buttons and label are looked up under Group_Page, so in the layout they sit
        // inside that group.
        this.m_Group_Page = FindUIObject("Panel/Group_Page") as IXUIGroup;
        if (m_Group_Page == null)
        {
            UnityEngine.Debug.Log("Group_Page is null!");
        }
        this.m_Button_Left = FindUIObject("Panel/Group_Page/Button_Left") as IXUIButton;
        if (m_Button_Left == null)
        {
            UnityEngine.Debug.Log("Button_Left is null!");
        }
        this.m_Button_Right = FindUIObject("Panel/Group_Page/Button_Right") as IXUIButton;
        if (m_Button_Right == null)
        {
            UnityEngine.Debug.Log("Button_Right is null!");
        }
        this.m_Label_Page = FindUIObject("Panel/Group_Page/Label_Page") as IXUILabel;
        if (m_Label_Page == null)
        {
            UnityEngine.Debug.Log("Label_Page is null!");
        }
        this.m_List_Ride = FindUIObject("Panel/List_Ride") as IXUIList;
        if (m_List_Ride == null)
        {
            UnityEngine.Debug.Log("List_Ride is null!");
        }
        // Replacement runs only when the factory reports a load error. Otherwise a missing widget
        // remains null after its log line.
        if (ServiceLocator<UIFactory>.Get().HasLoadError())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Only null fields are replaced, each after a warning naming the dialog and the widget.
    /// Widgets that were found are kept as they are.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Group_Page == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideList : Group_Page------ is null. ");
            m_Group_Page = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIGroup") as IXUIGroup;
        }
        if (m_Button_Left == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideList : Button_Left------ is null. ");
            m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideList : Button_Right------ is null. ");
            m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIButton") as IXUIButton;
        }
        if (m_Label_Page == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideList : Label_Page------ is null. ");
            m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUILabel") as IXUILabel;
        }
        if (m_List_Ride == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideList : List_Ride------ is null. ");
            m_List_Ride = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIList") as IXUIList;
        }
    }
}
