/*
 * Binds the widgets of the guild wage dialog: a close button, two groups, fourteen labels and one
 * progress bar. Init resolves each one with FindUIObject and an `as` cast to the expected
 * interface, and logs any that come back null. After every lookup is done, it checks UIManager's
 * ProtectionEnabled flag and, if the flag is set, calls HandleNullException to fill the remaining
 * nulls with components fetched from UIManager by type name.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

/// <summary>
/// Panel behaviour with the same two-stage bind-then-repair pattern as the welfare dialog, but with
/// its own flat set of widget paths.
/// </summary>
public class DlgGuildWageBehaviour : XUIPanel
{
    /// <summary>
    /// Most labels sit under Group_Label, while the close button, Sprite2, the completeness label,
    /// both tips and the progress bar are found at the panel root.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIGroup m_Group_Label;
    /// <summary>
    /// Looked up at the root path "Sprite2" and cast to IXUIGroup, so the node there must carry a
    /// group component or the field ends up null.
    /// </summary>
    public IXUIGroup m_Sprite2;
    public IXUILabel m_Label_TitleValue;
    public IXUILabel m_Label_InfoValue;
    public IXUILabel m_Label_Money;
    public IXUILabel m_Label_Gold;
    public IXUILabel m_Label_MoneyMax;
    public IXUILabel m_Label_GoldMax;
    public IXUILabel m_Label_Official;
    /// <summary>
    /// The four value labels pair with the Money, Gold, MoneyMax and GoldMax caption labels above
    /// and share the Group_Label parent with them.
    /// </summary>
    public IXUILabel m_Label_MoneyValue;
    public IXUILabel m_Label_GoldValue;
    public IXUILabel m_Label_MoneyMaxValue;
    public IXUILabel m_Label_GoldMaxValue;
    public IXUILabel m_Label_Completeness;
    public IXUILabel m_Label_Tip1;
    public IXUILabel m_Label_Tip2;
    /// <summary>
    /// The only progress widget in either dialog; it is found at the root path "Completeness".
    /// </summary>
    public IXUIProgress m_Completeness;
    /// <summary>
    /// Every lookup runs before the protection check, so HandleNullException sees the final result
    /// of all eighteen lookups.
    /// </summary>
    public override void Init()
    {
        // Called first so that the base panel's setup is in place before FindUIObject is used.
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        // Group_Label is bound as a field here and also appears as the path prefix for the eleven
        // labels that follow.
        m_Group_Label = FindUIObject("Group_Label") as IXUIGroup;
        if(m_Group_Label == null)
        {
            Debug.Log("Group_Label is null!");
        }
        m_Sprite2 = FindUIObject("Sprite2") as IXUIGroup;
        if(m_Sprite2 == null)
        {
            Debug.Log("Sprite2 is null!");
        }
        // The path is relative to the panel; "Group_Label/Label_TitleValue" succeeds only if
        // Label_TitleValue is a direct child of Group_Label.
        m_Label_TitleValue = FindUIObject("Group_Label/Label_TitleValue") as IXUILabel;
        if(m_Label_TitleValue == null)
        {
            Debug.Log("Label_TitleValue is null!");
        }
        m_Label_InfoValue = FindUIObject("Group_Label/Label_InfoValue") as IXUILabel;
        if(m_Label_InfoValue == null)
        {
            Debug.Log("Label_InfoValue is null!");
        }
        m_Label_Money = FindUIObject("Group_Label/Label_Money") as IXUILabel;
        if(m_Label_Money == null)
        {
            Debug.Log("Label_Money is null!");
        }
        m_Label_Gold = FindUIObject("Group_Label/Label_Gold") as IXUILabel;
        if(m_Label_Gold == null)
        {
            Debug.Log("Label_Gold is null!");
        }
        m_Label_MoneyMax = FindUIObject("Group_Label/Label_MoneyMax") as IXUILabel;
        if(m_Label_MoneyMax == null)
        {
            Debug.Log("Label_MoneyMax is null!");
        }
        m_Label_GoldMax = FindUIObject("Group_Label/Label_GoldMax") as IXUILabel;
        if(m_Label_GoldMax == null)
        {
            Debug.Log("Label_GoldMax is null!");
        }
        m_Label_Official = FindUIObject("Group_Label/Label_Official") as IXUILabel;
        if(m_Label_Official == null)
        {
            Debug.Log("Label_Official is null!");
        }
        m_Label_MoneyValue = FindUIObject("Group_Label/Label_MoneyValue") as IXUILabel;
        if(m_Label_MoneyValue == null)
        {
            Debug.Log("Label_MoneyValue is null!");
        }
        m_Label_GoldValue = FindUIObject("Group_Label/Label_GoldValue") as IXUILabel;
        if(m_Label_GoldValue == null)
        {
            Debug.Log("Label_GoldValue is null!");
        }
        m_Label_MoneyMaxValue = FindUIObject("Group_Label/Label_MoneyMaxValue") as IXUILabel;
        if(m_Label_MoneyMaxValue == null)
        {
            Debug.Log("Label_MoneyMaxValue is null!");
        }
        m_Label_GoldMaxValue = FindUIObject("Group_Label/Label_GoldMaxValue") as IXUILabel;
        if(m_Label_GoldMaxValue == null)
        {
            Debug.Log("Label_GoldMaxValue is null!");
        }
        // The last four lookups go back to the panel root; moving any of these nodes into
        // Group_Label in the layout would make the lookup return null.
        m_Label_Completeness = FindUIObject("Label_Completeness") as IXUILabel;
        if(m_Label_Completeness == null)
        {
            Debug.Log("Label_Completeness is null!");
        }
        m_Label_Tip1 = FindUIObject("Label_Tip1") as IXUILabel;
        if(m_Label_Tip1 == null)
        {
            Debug.Log("Label_Tip1 is null!");
        }
        m_Label_Tip2 = FindUIObject("Label_Tip2") as IXUILabel;
        if(m_Label_Tip2 == null)
        {
            Debug.Log("Label_Tip2 is null!");
        }
        // If the node exists but has no progress component, the `as IXUIProgress` cast returns
        // null, and the same log line is written as for a missing node.
        m_Completeness = FindUIObject("Completeness") as IXUIProgress;
        if(m_Completeness == null)
        {
            Debug.Log("Completeness is null!");
        }
        // With protection off, unresolved fields stay null; with it on, they are replaced below
        // and a second, warning-level message is logged for each.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Repairs only the fields that are null, in declaration order; for example, if Label_Tip2 is
    /// missing, Init logs "Label_Tip2 is null!", then this method logs the mismatch warning and
    /// assigns UIManager's "XUILabel" lookup to m_Label_Tip2.
    /// </summary>
    public void HandleNullException()
    {
        // A field that was bound successfully is never touched, so repeated calls replace only
        // what is still null.
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Group_Label == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Group_Label------ is null. ");
            // Both group fields ask for "XUIGroup"; the result is cast to IXUIGroup and ends up
            // null if that component does not implement it.
            m_Group_Label = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Sprite2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Sprite2------ is null. ");
            m_Sprite2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Label_TitleValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_TitleValue------ is null. ");
            m_Label_TitleValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_InfoValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_InfoValue------ is null. ");
            m_Label_InfoValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_Money------ is null. ");
            m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Gold == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_Gold------ is null. ");
            m_Label_Gold = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_MoneyMax == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_MoneyMax------ is null. ");
            m_Label_MoneyMax = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_GoldMax == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_GoldMax------ is null. ");
            m_Label_GoldMax = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Official == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_Official------ is null. ");
            m_Label_Official = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_MoneyValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_MoneyValue------ is null. ");
            m_Label_MoneyValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_GoldValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_GoldValue------ is null. ");
            m_Label_GoldValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_MoneyMaxValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_MoneyMaxValue------ is null. ");
            m_Label_MoneyMaxValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_GoldMaxValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_GoldMaxValue------ is null. ");
            m_Label_GoldMaxValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Completeness == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_Completeness------ is null. ");
            m_Label_Completeness = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tip1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_Tip1------ is null. ");
            m_Label_Tip1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tip2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Label_Tip2------ is null. ");
            m_Label_Tip2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Completeness == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWage : Completeness------ is null. ");
            // Uses the "XUIProgress" type name to match the IXUIProgress cast; a mismatch between
            // the string and the interface would leave the field null.
            m_Completeness = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
    }
}
