/*
 * Binds the task-route panel's widgets by looking up fixed paths under Archor_TopLeft in the
 * loaded UI resource and casting each one to its widget interface. Init fills all seven public
 * fields and logs each one that the lookup leaves null. Then, only when the UIFactory service
 * reports that it is prepared, Init hands off to HandleNullException. That second pass replaces
 * each field that is still null with a new widget of the matching kind built by the factory.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgTaskRouteBehaviour : XUIPanel
{
    /// <summary>
    /// The fields are public so the dialog logic can read them directly. Group_Spread holds the
    /// minimise, task and task-list buttons, while ImageButton_Spread sits beside it under
    /// Archor_TopLeft.
    /// </summary>
    public IXUIGroup m_Group_Spread;
    public IXUIButton m_ImageButton_Min;
    public IXUIButton m_Button_Task;
    public IXUIButton m_Button_TaskList;
    public IXUIButton m_ImageButton_Spread;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Name2;

    public override void Init()
    {
        base.Init();

        // A path that resolves to an object of the wrong kind also yields null here because of the
        // as cast, and it is logged the same way as a missing one.
        m_Group_Spread = FindUIObject("Archor_TopLeft/Group_Spread") as IXUIGroup;
        if (null == m_Group_Spread)
        {
            UnityEngine.Debug.Log("Group_Spread is null!");
        }

        m_ImageButton_Min = FindUIObject("Archor_TopLeft/Group_Spread/ImageButton_Min") as IXUIButton;
        if (null == m_ImageButton_Min)
        {
            UnityEngine.Debug.Log("ImageButton_Min is null!");
        }

        m_Button_Task = FindUIObject("Archor_TopLeft/Group_Spread/Button_Task") as IXUIButton;
        if (null == m_Button_Task)
        {
            UnityEngine.Debug.Log("Button_Task is null!");
        }

        m_Button_TaskList = FindUIObject("Archor_TopLeft/Group_Spread/Button_TaskList") as IXUIButton;
        if (null == m_Button_TaskList)
        {
            UnityEngine.Debug.Log("Button_TaskList is null!");
        }

        m_ImageButton_Spread = FindUIObject("Archor_TopLeft/ImageButton_Spread") as IXUIButton;
        if (null == m_ImageButton_Spread)
        {
            UnityEngine.Debug.Log("ImageButton_Spread is null!");
        }

        // Both labels sit inside Button_Task, so the task name and target text are part of that
        // button.
        m_Label_Name = FindUIObject("Archor_TopLeft/Group_Spread/Button_Task/Label_Name") as IXUILabel;
        if (null == m_Label_Name)
        {
            UnityEngine.Debug.Log("Label_Name is null!");
        }

        m_Label_Name2 = FindUIObject("Archor_TopLeft/Group_Spread/Button_Task/Label_Name2") as IXUILabel;
        if (null == m_Label_Name2)
        {
            UnityEngine.Debug.Log("Label_Name2 is null!");
        }
        // When the factory is not yet prepared, no replacement happens, and the fields may stay
        // null until HandleNullException is called on its own.
        if (ServiceLocator<UIFactory>.Get().IsPrepared())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// This method is public, so it can be run again later. Each field is checked on its own and
    /// only null ones are replaced, so widgets that were bound stay untouched and repeat calls log
    /// nothing for them.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Group_Spread)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : Group_Spread------ is null. ");
            // PrepareWidget is given the implementation name (XUIGroup, XUIButton or XUILabel)
            // that matches the interface the field is cast to. If the result does not cast, the
            // field stays null.
            m_Group_Spread = ServiceLocator<UIFactory>.Get().PrepareWidget("XUIGroup") as IXUIGroup;
        }

        if (null == m_ImageButton_Min)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : ImageButton_Min------ is null. ");
            m_ImageButton_Min = ServiceLocator<UIFactory>.Get().PrepareWidget("XUIButton") as IXUIButton;
        }

        if (null == m_Button_Task)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : Button_Task------ is null. ");
            m_Button_Task = ServiceLocator<UIFactory>.Get().PrepareWidget("XUIButton") as IXUIButton;
        }

        if (null == m_Button_TaskList)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : Button_TaskList------ is null. ");
            m_Button_TaskList = ServiceLocator<UIFactory>.Get().PrepareWidget("XUIButton") as IXUIButton;
        }

        if (null == m_ImageButton_Spread)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : ImageButton_Spread------ is null. ");
            m_ImageButton_Spread = ServiceLocator<UIFactory>.Get().PrepareWidget("XUIButton") as IXUIButton;
        }

        if (null == m_Label_Name)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Get().PrepareWidget("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Name2)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTaskRoute : Label_Name2------ is null. ");
            m_Label_Name2 = ServiceLocator<UIFactory>.Get().PrepareWidget("XUILabel") as IXUILabel;
        }
    }
}
