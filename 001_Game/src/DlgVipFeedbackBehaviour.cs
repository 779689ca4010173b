/*
 * Binds the premium-member feedback panel's close button and three labels to objects found by path
 * in the loaded UI, for other code to drive. Init looks each one up and logs any that is missing.
 * When the UI manager's protection flag is on, it then calls HandleNullException, which fills
 * every still-null field from the UI manager so later calls on it don't hit null.
 */
using UnityEngine;

using Game.UI.UICommon;


public class DlgVipFeedbackBehaviour : Game.UI.UICommon.XUIPanel
{

    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Info;
    public IXUILabel m_Label_Title;
    public IXUILabel m_Label_Num;


    public override void Init()
    {
        base.Init();
            
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null){ Debug.Log("Button_Close is null!");}
        
        // The path is relative to the panel root. A wrong path and an object of another type both
        // leave the field null, because the as cast yields null instead of throwing.
        m_Label_Info = FindUIObject("Panel/Label_Info") as IXUILabel;
        if(m_Label_Info == null){ Debug.Log("Label_Info is null!");}
        
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if(m_Label_Title == null){ Debug.Log("Label_Title is null!");}
        
        m_Label_Num = FindUIObject("Group_Num/Label_Num") as IXUILabel;
        if(m_Label_Num == null){ Debug.Log("Label_Num is null!");}

        // With protection off, a missing object stays null, and the Debug.Log line above is its
        // only trace.
        if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }


    }

    public void HandleNullException()
    {
        if(m_Button_Close == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgVipFeedback : Button_Close------ is null. ");
            // Every null field of one kind is filled by the same lookup, so several missing labels
            // can end up sharing one component.
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Label_Info == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgVipFeedback : Label_Info------ is null. ");
            m_Label_Info = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Title == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgVipFeedback : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Num == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgVipFeedback : Label_Num------ is null. ");
            m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

    }
}
