/*
 * Binds the appoint dialog's OK and Cancel buttons and its office list. Each control is found as a
 * child transform by path, and the component named XUIButton or XUIList is taken from it. A
 * missing control is logged. When the UI factory's run-time check is on, HandleNullException swaps
 * in a created placeholder, so DlgGuildAppoint can register handlers and add items without hitting
 * null.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildAppointBehaviour : XUIPanel
{
    public IXUIButton m_ImageButton_OK;
    public IXUIButton m_ImageButton_Cancel;
    public IXUIList m_List;

    override public void Init()
    {
        base.Init();

        /// internal properties ImageButton_OK
        Transform imageButton_OKTrans = transform.FindChild("ImageButton_OK");
        // FindChild returns null when no child matches the path, so the component lookup is
        // skipped and the field stays null. A child that exists but lacks the named component also
        // leaves the field null, through the as-cast.
        if (null != imageButton_OKTrans)
        {
            m_ImageButton_OK = imageButton_OKTrans.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_OK == null)
        {
            Debug.Log("ImageButton_OK is null!");
        }
        /// internal properties ImageButton_Cancel
        Transform imageButton_CancelTrans = transform.FindChild("ImageButton_Cancel");
        if (null != imageButton_CancelTrans)
        {
            m_ImageButton_Cancel = imageButton_CancelTrans.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Cancel == null)
        {
            Debug.Log("ImageButton_Cancel is null!");
        }
        /// internal properties List
        Transform listTrans = transform.FindChild("Panel/List");
        if (null != listTrans)
        {
            m_List = listTrans.GetComponent("XUIList") as IXUIList;
        }
        if (m_List == null)
        {
            Debug.Log("List is null!");
        }

        // The check runs after all three lookups, so every missing control is logged by name
        // before any placeholder is created.
        if (ServiceLocator<UIFactory>.GetInstance().RunTimeCheckState())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces only null fields, leaving controls found in the layout untouched.
    /// </summary>
    public void HandleNullException()
    {
        if (m_ImageButton_OK == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildAppoint : ImageButton_OK------ is null. ");
            m_ImageButton_OK  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_ImageButton_Cancel == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildAppoint : ImageButton_Cancel------ is null. ");
            m_ImageButton_Cancel = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton") as IXUIButton;
        }
        if (m_List == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildAppoint : List------ is null. ");
            m_List  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIList")      as IXUIList;
        }
    }
}
