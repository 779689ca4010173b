/*
 * Binds the upgrade result panel's widgets: a close button, a fireworks effect group, the delayed
 * effect group and the result label, all under Group_Animation. Init looks each one up by path and
 * logs any that are missing. On a UI factory load error, HandleNullException replaces each missing
 * field with a created widget of the same type. The result dialog's calls to set text, visibility
 * or click handlers then find an object.
 */
using Game.UI.UICommon;
using Core;
using Platform;


public class DlgRideLuckResultBehaviour : XUIPanel
{
    
    
    public IXUIButton m_Button_Close;
    
    public IXUIGroup m_Effect_FireWorks;
    
    public IXUIGroup m_Group_Effect;
    
    public IXUILabel m_Label_LuckResult;
    
    public override void Init()
    {
        base.Init();
        this.m_Button_Close = FindUIObject("Group_Animation/Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        // The effect groups and the label are nested under Group_Result, while the close button
        // sits directly under Group_Animation.
        this.m_Effect_FireWorks = FindUIObject("Group_Animation/Group_Result/Effect_FireWorks") as IXUIGroup;
        if (m_Effect_FireWorks == null)
        {
            UnityEngine.Debug.Log("Effect_FireWorks is null!");
        }
        this.m_Group_Effect = FindUIObject("Group_Animation/Group_Result/Group_Effect") as IXUIGroup;
        if (m_Group_Effect == null)
        {
            UnityEngine.Debug.Log("Group_Effect is null!");
        }
        this.m_Label_LuckResult = FindUIObject("Group_Animation/Group_Result/Label_LuckResult") as IXUILabel;
        if (m_Label_LuckResult == null)
        {
            UnityEngine.Debug.Log("Label_LuckResult is null!");
        }
        // Without a reported load error, a widget that was not found stays null and only the log
        // line marks it.
        if (ServiceLocator<UIFactory>.Get().HasLoadError())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Fields that were found are left alone. Each replacement is preceded by a warning naming the
    /// dialog and the widget.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideLuckResult : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIButton") as IXUIButton;
        }
        if (m_Effect_FireWorks == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideLuckResult : Effect_FireWorks------ is null. ");
            m_Effect_FireWorks = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIGroup") as IXUIGroup;
        }
        if (m_Group_Effect == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideLuckResult : Group_Effect------ is null. ");
            m_Group_Effect = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUIGroup") as IXUIGroup;
        }
        if (m_Label_LuckResult == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgRideLuckResult : Label_LuckResult------ is null. ");
            m_Label_LuckResult = ServiceLocator<UIFactory>.Get().CreateUIWidget("XUILabel") as IXUILabel;
        }
    }
}
