/*
 * Looks up the confirmation panel's two buttons, its text input and the label inside that input by
 * path on Init, and logs each one it cannot find. When the UI manager's protection flag is set,
 * HandleNullException replaces any missing control with a fallback component taken from the UI
 * manager and logs a warning. This means callers can use the fields without checking for null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;

public class DlgOkBehaviour : XUIPanel
{
    public IXUIButton m_Button_Ok;
    public IXUIButton m_Button_No;
    public IXUIInput m_Input_Other;
    public IXUILabel m_Label_Input;

    public override void Init()
    {
        base.Init();

        m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
        if (m_Button_Ok == null)
        {
            Debug.Log("Button_Ok is null!");
        }

        m_Button_No = FindUIObject("Button_No") as IXUIButton;
        if (m_Button_No == null)
        {
            Debug.Log("Button_No is null!");
        }

        m_Input_Other = FindUIObject("Input_Other") as IXUIInput;
        if (m_Input_Other == null)
        {
            Debug.Log("Input_Other is null!");
        }

        // The label is found under the input's path, so it is only found when Input_Other exists
        // in the layout.
        m_Label_Input = FindUIObject("Input_Other/Label_Input") as IXUILabel;
        if (m_Label_Input == null)
        {
            Debug.Log("Label_Input is null!");
        }

        // Protection runs after all lookups so it sees every missing control at once.
        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Fills only fields that are still null, taking the fallback by component type; controls that
    /// were found are left alone.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOk : Button_Ok------ is null. ");
            m_Button_Ok = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_No == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOk : Button_No------ is null. ");
            m_Button_No = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Input_Other == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOk : Input_Other------ is null. ");
            m_Input_Other = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Label_Input == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgOk : Label_Input------ is null. ");
            m_Label_Input = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
