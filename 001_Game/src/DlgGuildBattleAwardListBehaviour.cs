/*
 * Binds the award dialog's close button and the List_Guild list, whose rows
 * DlgGuildBattleAwardList fills by index. A missing control is logged. With the UI factory's
 * run-time check on, it is replaced by a created placeholder.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBattleAwardListBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Guild;

    override public void Init()
    {
        base.Init();

        /// internal properties Button_Close
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        /// internal properties List_Guild
        m_List_Guild = FindUIObject("List_Guild") as IXUIList;
        if (m_List_Guild == null)
        {
            Debug.Log("List_Guild is null!");
        }

        if (ServiceLocator<UIFactory>.GetInstance().RunTimeCheckState())
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAwardList : Button_Close------ is null. ");
            m_Button_Close  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        // A placeholder list lets the dialog register its click handler without the field being
        // null.
        if (m_List_Guild == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAwardList : List_Guild------ is null. ");
            m_List_Guild  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIList")      as IXUIList;
        }
    }
}
