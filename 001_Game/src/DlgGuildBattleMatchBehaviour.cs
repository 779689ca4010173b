/*
 * Looks up the match dialog's close button, score label and team list by name under the panel, and
 * logs each one that is not found. When the UI factory reports NeedsFallback, HandleNullException
 * swaps every still-null widget for a placeholder of the same kind, so the dialog code can call
 * into them without null checks.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgGuildBattleMatchBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Score;
    public IXUIList m_List_Team;

    public override void Init()
    {
        base.Init();

        // The as cast also yields null when an object is found but is not a button, so a wrong
        // widget type is logged the same way as an absent one.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        {
            if (m_Button_Close == null)
            {
                Debug.Log("Button_Close is null!");

            }
        }

        m_Label_Score = FindUIObject("Label_Score") as IXUILabel;
        {
            if (m_Label_Score == null)
            {
                Debug.Log("Label_Score is null!");

            }
        }

        m_List_Team = FindUIObject("List_Team") as IXUIList;
        {
            if (m_List_Team == null)
            {
                Debug.Log("List_Team is null!");

            }
        }

        // Without the fallback, an absent close button stays null and RegisterEvent's
        // RegisterClickEventHandler call would throw a NullReferenceException.
        if (ServiceLocator<UIFactory>.GetInstance().NeedsFallback())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields that are still null are replaced; widgets found in Init are kept as they are.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatch : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIButton") as IXUIButton;
        }

        if (m_Label_Score == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatch : Label_Score------ is null. ");
            m_Label_Score = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

        if (m_List_Team == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatch : List_Team------ is null. ");
            m_List_Team = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIList") as IXUIList;
        }

    }
}
