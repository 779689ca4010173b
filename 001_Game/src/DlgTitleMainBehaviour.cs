/*
 * Binds the title main panel's close button and its two tab checkboxes by their paths in the UI
 * prefab, logging each one that is not found. Init must run before the fields are used. When the
 * UI manager's protection mode is on, HandleNullException replaces any missing control with a
 * generic button or checkbox component obtained from the UI manager, so later code receives an
 * object rather than null.
 */
using UnityEngine;
using GameClient;
using client.protocol;
using Game.UI.UICommon;

public class DlgTitleMainBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUICheckBox m_Checkbox_TitleList;
    public IXUICheckBox m_Checkbox_ObtainTitle;

    public override void Init()
    {
        base.Init();         
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton; if (m_Button_Close == null) { Debug.Log("Button_Close is null!");} 
        m_Checkbox_TitleList = FindUIObject("Checkbox/Checkbox_TitleList") as IXUICheckBox; if (m_Checkbox_TitleList == null) { Debug.Log("Checkbox_TitleList is null!");} 
        m_Checkbox_ObtainTitle = FindUIObject("Checkbox/Checkbox_ObtainTitle") as IXUICheckBox; if (m_Checkbox_ObtainTitle == null) { Debug.Log("Checkbox_ObtainTitle is null!");} 
        // Substitution runs only in protection mode; otherwise a missing control stays null after
        // its log message.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleMain : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Checkbox_TitleList == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleMain : Checkbox_TitleList------ is null. ");
            m_Checkbox_TitleList = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_ObtainTitle == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleMain : Checkbox_ObtainTitle------ is null. ");
            m_Checkbox_ObtainTitle = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
    }
}
