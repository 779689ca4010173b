/*
 * Binds the countdown dialog's widgets: an exit group and its button, a group holding a reset
 * group and a return group each with its own button, and a title label and a time label inside
 * Group_Time. Each widget is found by its path under the panel and logged when absent. When the UI
 * factory reports NeedsFallback, HandleNullException replaces the null ones with placeholders of
 * the matching type, so callers get an object instead of null.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgGuildBattleTimeBehaviour : XUIPanel
{
    /// <summary>
    /// Groups and buttons are separate fields, so showing or hiding a group and wiring its button
    /// go through different references.
    /// </summary>
    public IXUIGroup m_Group_Exit;
    public IXUIGroup m_Group_ReturnReset;
    public IXUIGroup m_Group_Reset;
    public IXUIGroup m_Group_Return;
    public IXUIButton m_Button_Exit;
    public IXUIButton m_Button_Reset;
    public IXUIButton m_Button_Return;
    public IXUILabel m_Label_Title;
    public IXUILabel m_Label_Time;

    public override void Init()
    {
        base.Init();

        m_Group_Exit = FindUIObject("Group_Exit") as IXUIGroup;
        {
            if (m_Group_Exit == null)
            {
                Debug.Log("Group_Exit is null!");

            }
        }

        m_Group_ReturnReset = FindUIObject("Group_ReturnReset") as IXUIGroup;
        {
            if (m_Group_ReturnReset == null)
            {
                Debug.Log("Group_ReturnReset is null!");

            }
        }

        // This is a nested path, so a null here can mean either Group_Reset or its parent
        // Group_ReturnReset is absent. Both are checked and logged separately.
        m_Group_Reset = FindUIObject("Group_ReturnReset/Group_Reset") as IXUIGroup;
        {
            if (m_Group_Reset == null)
            {
                Debug.Log("Group_Reset is null!");

            }
        }

        m_Group_Return = FindUIObject("Group_ReturnReset/Group_Return") as IXUIGroup;
        {
            if (m_Group_Return == null)
            {
                Debug.Log("Group_Return is null!");

            }
        }

        m_Button_Exit = FindUIObject("Group_Exit/Button_Exit") as IXUIButton;
        {
            if (m_Button_Exit == null)
            {
                Debug.Log("Button_Exit is null!");

            }
        }

        // Each button is found by its full path under its group, so moving a group in the UI
        // layout means updating the button paths below it as well.
        m_Button_Reset = FindUIObject("Group_ReturnReset/Group_Reset/Button_Reset") as IXUIButton;
        {
            if (m_Button_Reset == null)
            {
                Debug.Log("Button_Reset is null!");

            }
        }

        m_Button_Return = FindUIObject("Group_ReturnReset/Group_Return/Button_Return") as IXUIButton;
        {
            if (m_Button_Return == null)
            {
                Debug.Log("Button_Return is null!");

            }
        }

        // There is no field for Group_Time itself; its two labels are reached directly by path.
        m_Label_Title = FindUIObject("Group_Time/Label_Title") as IXUILabel;
        {
            if (m_Label_Title == null)
            {
                Debug.Log("Label_Title is null!");

            }
        }

        // m_Label_Time is the label DlgGuildBattleTime rewrites every half second. If it is absent
        // and no fallback is made, the first Update that redraws would throw.
        m_Label_Time = FindUIObject("Group_Time/Label_Time") as IXUILabel;
        {
            if (m_Label_Time == null)
            {
                Debug.Log("Label_Time is null!");

            }
        }

        // The fallback check runs once, after all nine lookups, so HandleNullException sees every
        // result.
        if (ServiceLocator<UIFactory>.GetInstance().NeedsFallback())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks the nine fields in the same order as Init. Each one still null gets a warning naming
    /// this dialog and the widget, then a placeholder made from the matching type name.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Group_Exit == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Group_Exit------ is null. ");
            m_Group_Exit = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as IXUIGroup;
        }

        if (m_Group_ReturnReset == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Group_ReturnReset------ is null. ");
            m_Group_ReturnReset = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as IXUIGroup;
        }

        if (m_Group_Reset == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Group_Reset------ is null. ");
            m_Group_Reset = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as IXUIGroup;
        }

        if (m_Group_Return == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Group_Return------ is null. ");
            m_Group_Return = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as IXUIGroup;
        }

        if (m_Button_Exit == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Button_Exit------ is null. ");
            // The requested fallback type has to match the field's interface; otherwise the as
            // cast would leave the field null.
            m_Button_Exit = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIButton") as IXUIButton;
        }

        if (m_Button_Reset == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Button_Reset------ is null. ");
            m_Button_Reset = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIButton") as IXUIButton;
        }

        if (m_Button_Return == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Button_Return------ is null. ");
            m_Button_Return = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIButton") as IXUIButton;
        }

        if (m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Label_Title------ is null. ");
            m_Label_Title = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

        if (m_Label_Time == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleTime : Label_Time------ is null. ");
            m_Label_Time = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

    }
}
