// Binds the widgets of the guild invite dialog by name; missing ones are refilled in development mode.
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgGuildInviteBehaviour : XUIPanel
{
    public IXUIButton m_Button_Ok;
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Name;
    public override void Init()
    {
        base.Init();
        m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
        if (m_Button_Ok == null)
        {
            Debug.Log("Button_Ok is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
        if (m_Label_Name == null)
        {
            Debug.Log("Label_Name is null!");
        }
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Button_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildInvite : Button_Ok------ is null. ");
            m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildInvite : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_Name == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildInvite : Label_Name------ is null. ");
            m_Label_Name = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
