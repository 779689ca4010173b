// Binds the widgets of the guild push (recommendation) dialog by name; missing ones are refilled in development mode.
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgGuildPushBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildPush : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
    }
}
