/*
 * Binds the four widgets of the guild-invitation popup (the guild-name label, the inviter-name
 * label, and the cancel and accept buttons) to public fields by finding named child transforms and
 * taking their XUILabel or XUIButton components. Init does the lookups and logs each widget it
 * could not bind. When the UI factory reports debug mode, HandleNullException then fills any field
 * still null with a component the factory finds by type name. The dialog class reads these fields
 * to set texts and register click handlers, so they must be bound before it uses them.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// The fields are written only by Init or HandleNullException; the dialog reaches them through
/// getBehaviour().
/// </summary>
public class DlgGuildBeInvitedBehaviour : XUIPanel
{
    //帮派名称
    public IXUILabel m_Label_GuildName;
    //邀请人
    public IXUILabel m_Label_Name;
    //取消
    public IXUIButton m_ImageButton_Cancel;
    // 接受
    public IXUIButton m_ImageButton_OK;


    
    /// <summary>
    /// Every block repeats one pattern: FindChild by exact child name, GetComponent by type-name
    /// string, then an "as" cast, so a wrong component type gives null instead of throwing.
    /// </summary>
    public override void Init()
    {
        base.Init();
        
        {
            Transform widgetTransform = transform.FindChild("Label_GuildName");
            if (null != widgetTransform)
            {
                m_Label_GuildName = widgetTransform.GetComponent("XUILabel") as IXUILabel;
            }
            
            // This check catches both a missing child and a child without the expected component,
            // since either path leaves the field null.
            if (m_Label_GuildName == null)
            {
                Debug.Log("Label_GuildName is null!");
            }
            
        }
        
        {
            Transform widgetTransform = transform.FindChild("Label_Name");
            if (null != widgetTransform)
            {
                m_Label_Name = widgetTransform.GetComponent("XUILabel") as IXUILabel;
            }
            
            if (m_Label_Name == null)
            {
                Debug.Log("Label_Name is null!");
            }
            
        }
        
        {
            Transform widgetTransform = transform.FindChild("ImageButton_Cancel");
            if (null != widgetTransform)
            {
                m_ImageButton_Cancel = widgetTransform.GetComponent("XUIButton") as IXUIButton;
            }
            
            if (m_ImageButton_Cancel == null)
            {
                Debug.Log("ImageButton_Cancel is null!");
            }
            
        }
        
        {
            Transform widgetTransform = transform.FindChild("ImageButton_OK");
            if (null != widgetTransform)
            {
                m_ImageButton_OK = widgetTransform.GetComponent("XUIButton") as IXUIButton;
            }
            
            if (m_ImageButton_OK == null)
            {
                Debug.Log("ImageButton_OK is null!");
            }
            
        }
        
        // Outside debug mode no fallback runs, so an unbound field stays null and the dialog's
        // RegisterEvent or RefreshLabels would throw NullReferenceException when calling through
        // it.
        if (ServiceLocator<UIFactory>.Instance().AppDebug())
        {
            HandleNullException();
        }
        
    }

    
    /// <summary>
    /// Only fields that are still null are replaced, so calling it again leaves existing bindings
    /// alone; each replacement logs a warning naming the widget.
    /// </summary>
    public void HandleNullException()
    {
        
        if (m_Label_GuildName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBeInvited : Label_GuildName------ is null. ");
            // The fallback is found by component type name alone, not by the child name used in
            // Init.
            m_Label_GuildName = ServiceLocator<UIFactory>.Instance().FindComponent("XUILabel") as IXUILabel;
        }
        
        if (m_Label_Name == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBeInvited : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Instance().FindComponent("XUILabel") as IXUILabel;
        }
        
        if (m_ImageButton_Cancel == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBeInvited : ImageButton_Cancel------ is null. ");
            m_ImageButton_Cancel = ServiceLocator<UIFactory>.Instance().FindComponent("XUIButton") as IXUIButton;
        }
        
        if (m_ImageButton_OK == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBeInvited : ImageButton_OK------ is null. ");
            m_ImageButton_OK = ServiceLocator<UIFactory>.Instance().FindComponent("XUIButton") as IXUIButton;
        }
        
    }
    
}
