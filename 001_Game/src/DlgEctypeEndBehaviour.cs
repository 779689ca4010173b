/*
 * Finds the end panel's close, power and girl buttons, the girl label and a text label by their
 * paths in the loaded layout, and logs any that are missing. When the UIManager's protection flag
 * is on, HandleNullException then fills each missing field with a component UIManager returns for
 * the type name. The fallback runs only after every lookup, so it sees exactly which fields are
 * still null.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgEctypeEndBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Power;
    public IXUIButton m_Button_Girl;
    public IXUILabel m_Label_Girl;
    public IXUILabel m_Label_Text1;
    public override void Init()
    {
        base.Init();
        // The as cast turns a wrong-typed object into null, so a mistyped widget is logged the
        // same way as a missing one.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Power = FindUIObject("Button_Power") as IXUIButton;
        if(m_Button_Power == null)
        {
            Debug.Log("Button_Power is null!");
        }
        m_Button_Girl = FindUIObject("Button_Girl") as IXUIButton;
        if(m_Button_Girl == null)
        {
            Debug.Log("Button_Girl is null!");
        }
        // The label is looked up by its path under Button_Girl, so it is found only while it stays
        // a child of that button in the layout.
        m_Label_Girl = FindUIObject("Button_Girl/Label_Girl") as IXUILabel;
        if(m_Label_Girl == null)
        {
            Debug.Log("Label_Girl is null!");
        }
        m_Label_Text1 = FindUIObject("Label_Text1") as IXUILabel;
        if(m_Label_Text1 == null)
        {
            Debug.Log("Label_Text1 is null!");
        }
        
        // With protection off, missing fields stay null after the log lines.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)        
        {
            HandleNullException();
        }
    }
    
    /// <summary>
    /// Public, so it can also be called later; it only touches fields that are still null and
    /// leaves found widgets as they are.
    /// </summary>
    public void HandleNullException()
    {            
        if(m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEnd : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_Power == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEnd : Button_Power------ is null. ");
            m_Button_Power = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_Girl == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEnd : Button_Girl------ is null. ");
            m_Button_Girl = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Label_Girl == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEnd : Label_Girl------ is null. ");
            m_Label_Girl = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;            
        }
        if(m_Label_Text1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEnd : Label_Text1------ is null. ");
            m_Label_Text1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;            
        }
    }
    
}
