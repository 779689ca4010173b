// Binds the widgets of the all-server compensation (award) dialog by name; missing ones are refilled in development mode.
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgCompensateBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Award;
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_List_Award = FindUIObject("List_Award") as IXUIList;
        if (m_List_Award == null)
        {
            Debug.Log("List_Award is null!");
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
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompensate : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_List_Award == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCompensate : List_Award------ is null. ");
            m_List_Award = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
