// Binds the widgets of the guild member list dialog by name; missing ones are refilled in development mode.
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgGuildMemberBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Member;
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_List_Member = FindUIObject("List_Member") as IXUIList;
        if (m_List_Member == null)
        {
            Debug.Log("List_Member is null!");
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
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMember : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_List_Member == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMember : List_Member------ is null. ");
            m_List_Member = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
