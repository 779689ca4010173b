/*
 * Binds the battle-apply dialog's close button and its two lists, both under Panel_Apply.
 * DlgGuildBattleApply fills List_Apply in personal mode and List_TeamApply in team mode. Missing
 * controls are logged. With the UI factory's run-time check on, HandleNullException replaces them
 * with created placeholders, so the dialog can clear both lists even when one is absent from the
 * layout.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBattleApplyBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Apply;
    public IXUIList m_List_TeamApply;

    override public void Init()
    {
        base.Init();

        /// internal properties Button_Close
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        /// internal properties List_Apply
        m_List_Apply = FindUIObject("Panel_Apply/List_Apply") as IXUIList;
        if (m_List_Apply == null)
        {
            Debug.Log("List_Apply is null!");
        }
        /// internal properties List_TeamApply
        m_List_TeamApply = FindUIObject("Panel_Apply/List_TeamApply") as IXUIList;
        if (m_List_TeamApply == null)
        {
            Debug.Log("List_TeamApply is null!");
        }

        if (ServiceLocator<UIFactory>.GetInstance().RunTimeCheckState())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields still null after Init are replaced. The lists get XUIList placeholders and the
    /// button gets an XUIButton one.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleApply : Button_Close------ is null. ");
            m_Button_Close  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_List_Apply == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleApply : List_Apply------ is null. ");
            m_List_Apply  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIList")      as IXUIList;
        }
        if (m_List_TeamApply == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleApply : List_TeamApply------ is null. ");
            m_List_TeamApply  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIList")      as IXUIList;
        }
    }
}
