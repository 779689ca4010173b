/*
 * Finds the result dialog's close button and its result list, which sits under a child named
 * Panel, and logs any that are absent. When the UI factory asks for fallbacks, HandleNullException
 * fills each null field with a placeholder of the matching kind.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgGuildBattlePVEListBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Result;

    public override void Init()
    {
        base.Init();

        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        {
            if (m_Button_Close == null)
            {
                Debug.Log("Button_Close is null!");

            }
        }

        // The path is relative to this panel, so renaming or moving the Panel node in the UI
        // layout makes this lookup return null.
        m_List_Result = FindUIObject("Panel/List_Result") as IXUIList;
        {
            if (m_List_Result == null)
            {
                Debug.Log("List_Result is null!");

            }
        }

        if (ServiceLocator<UIFactory>.GetInstance().NeedsFallback())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Runs at the end of Init, after every lookup, so it replaces exactly the widgets that were
    /// not found or had the wrong type.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePVEList : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIButton") as IXUIButton;
        }

        if (m_List_Result == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePVEList : List_Result------ is null. ");
            m_List_Result = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIList") as IXUIList;
        }

    }
}
