/*
 * Binds the six widgets of the target-info panel (target button, portrait picture, HP, name and
 * level labels, HP bar) by looking up child objects by path during Init, and logs each one that is
 * not found. When the UI factory reports template use, HandleNullException fills every field that
 * is still null with a control of the matching kind from the factory and logs a warning. A prefab
 * that lacks a widget then leaves a factory control in the field instead of null. The fields are
 * only meaningful after Init has run.
 */
using Game.UI.UICommon;
using UnityEngine;


public class DlgTargetPhoneBehaviour : Game.UI.UICommon.XUIPanel
{ 
    public Game.UI.UICommon.IXUIButton m_ImageButton_Target;
    public Game.UI.UICommon.IXUIPicture m_Texture_Target;
    public Game.UI.UICommon.IXUILabel m_Label_MonsterHP;
    public Game.UI.UICommon.IXUILabel m_Label_MonsterName;
    public Game.UI.UICommon.IXUILabel m_Label_MonsterLv;
    public Game.UI.UICommon.IXUIProgress m_ProgressBar_HP;
    
	public override void Init()
    {
        base.Init();
        m_ImageButton_Target = FindUIObject("ImageButton_Target") as Game.UI.UICommon.IXUIButton;
        if(null == m_ImageButton_Target)
        {
            Debug.Log("ImageButton_Target is null!");
        }
        
        // The portrait sits under the target button, so its path runs through the button's node.
        m_Texture_Target = FindUIObject("ImageButton_Target/Texture_Target") as Game.UI.UICommon.IXUIPicture;
        if(null == m_Texture_Target)
        {
            Debug.Log("Texture_Target is null!");
        }
        
        m_Label_MonsterHP = FindUIObject("Label_MonsterHP") as Game.UI.UICommon.IXUILabel;
        if(null == m_Label_MonsterHP)
        {
            Debug.Log("Label_MonsterHP is null!");
        }
        
        m_Label_MonsterName = FindUIObject("Label_MonsterName") as Game.UI.UICommon.IXUILabel;
        if(null == m_Label_MonsterName)
        {
            Debug.Log("Label_MonsterName is null!");
        }
        
        m_Label_MonsterLv = FindUIObject("Label_MonsterLv") as Game.UI.UICommon.IXUILabel;
        if(null == m_Label_MonsterLv)
        {
            Debug.Log("Label_MonsterLv is null!");
        }
        
        m_ProgressBar_HP = FindUIObject("ProgressBar_HP") as Game.UI.UICommon.IXUIProgress;
        if(null == m_ProgressBar_HP)
        {
            Debug.Log("ProgressBar_HP is null!");
        }
        
        // Outside template mode, missing widgets stay null, and the Debug.Log lines above are
        // their only trace.
        if (Core.ServiceLocator<Platform.UIFactory>.Get().IsUseTemplate())
        {
            HandleNullException();
        }
	}
    
    /// <summary>
    /// Replaces only fields that are null, so calling it after a full bind changes nothing. Each
    /// replacement is requested by the control-kind name that matches the field's interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_ImageButton_Target == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetPhone : ImageButton_Target------ is null. ");
            m_ImageButton_Target = Core.ServiceLocator<Platform.UIFactory>.Get().GetXUIControl("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Texture_Target == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetPhone : Texture_Target------ is null. ");
            m_Texture_Target = Core.ServiceLocator<Platform.UIFactory>.Get().GetXUIControl("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
        if (m_Label_MonsterHP == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetPhone : Label_MonsterHP------ is null. ");
            // The HP, name and level labels each make their own factory call instead of sharing
            // one result.
            m_Label_MonsterHP = Core.ServiceLocator<Platform.UIFactory>.Get().GetXUIControl("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_MonsterName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetPhone : Label_MonsterName------ is null. ");
            m_Label_MonsterName = Core.ServiceLocator<Platform.UIFactory>.Get().GetXUIControl("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_MonsterLv == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetPhone : Label_MonsterLv------ is null. ");
            m_Label_MonsterLv = Core.ServiceLocator<Platform.UIFactory>.Get().GetXUIControl("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_ProgressBar_HP == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetPhone : ProgressBar_HP------ is null. ");
            m_ProgressBar_HP = Core.ServiceLocator<Platform.UIFactory>.Get().GetXUIControl("XUIProgress") as Game.UI.UICommon.IXUIProgress;
        }
	}
}
