/*
 * Binds the revive prompt's normal and perfect info groups, the countdown and cost labels and the
 * image button by path under the Anchor node, logging each one that is not found. When the UI
 * factory asks for fallback controls, HandleNullException gives each field that is still null a
 * new control of the matching type and keeps the controls found in Init.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgReviveBehaviour : XUIPanel
{
    public IXUIGroup m_Group_NormalInfo;
    public IXUIGroup m_Group_PerfectInfo;
    public IXUILabel m_Label_Count;
    public IXUILabel m_Label_Cost;
    public IXUIButton m_ImageButton_Perfect;
    public override void Init()
    {
        base.Init();
        // All paths start at Anchor, and the labels and the button include their group's path, so
        // moving a control to another group in the layout breaks its lookup.
        m_Group_NormalInfo = FindUIObject("Anchor/Group_NormalInfo") as IXUIGroup;
        if (null == m_Group_NormalInfo)
        {
            Debug.Log("Group_NormalInfo is null!");
        }

        m_Group_PerfectInfo = FindUIObject("Anchor/Group_PerfectInfo") as IXUIGroup;
        if (null == m_Group_PerfectInfo)
        {
            Debug.Log("Group_PerfectInfo is null!");
        }

        m_Label_Count = FindUIObject("Anchor/Group_NormalInfo/Label_Count") as IXUILabel;
        if (null == m_Label_Count)
        {
            Debug.Log("Label_Count is null!");
        }

        m_Label_Cost = FindUIObject("Anchor/Group_PerfectInfo/Label_Cost") as IXUILabel;
        if (null == m_Label_Cost)
        {
            Debug.Log("Label_Cost is null!");
        }

        // The image button is typed as IXUIButton, so its fallback below uses the XUIButton type
        // name.
        m_ImageButton_Perfect = FindUIObject("Anchor/Group_PerfectInfo/ImageButton_Perfect") as IXUIButton;
        if (null == m_ImageButton_Perfect)
        {
            Debug.Log("ImageButton_Perfect is null!");
        }

        // Without fallback, a control that was not found stays null. The dialog writes to both
        // labels and registers the button without null checks.
        if (ServiceLocator<UIFactory>.Instance().NeedsFallbackControls())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each branch runs only for a null field and logs which DlgRevive control was not matched
    /// before creating a new one with the factory.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Group_NormalInfo)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRevive : Group_NormalInfo------ is null. ");
            m_Group_NormalInfo = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIGroup") as IXUIGroup;
        }

        if (null == m_Group_PerfectInfo)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRevive : Group_PerfectInfo------ is null. ");
            m_Group_PerfectInfo = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIGroup") as IXUIGroup;
        }

        if (null == m_Label_Count)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRevive : Label_Count------ is null. ");
            m_Label_Count = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Cost)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRevive : Label_Cost------ is null. ");
            m_Label_Cost = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_ImageButton_Perfect)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRevive : ImageButton_Perfect------ is null. ");
            m_ImageButton_Perfect = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }
    }
}
