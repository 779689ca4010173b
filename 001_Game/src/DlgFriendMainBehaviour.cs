/*
 * Binds the friend main panel's widgets to typed fields by looking up each one by its path under
 * the panel root, after base initialization has run. Each lookup that yields nothing writes a log
 * line and leaves its field null. When the UI factory's BLongTest returns true,
 * HandleNullException then fills every field that is still null with a new object from the same
 * factory. Code that uses these fields can therefore rely on them being non-null only when that
 * branch ran.
 */
using Core;
using Game.UI;
using Game.UI.UICommon;
using Platform;

/// <summary>
/// Field layout follows the panel tree: four checkboxes under Group_Title, and under three of them
/// (not FriendlyDegree) a group holding a label.
/// </summary>
public class DlgFriendMainBehaviour : Game.UI.UICommon.XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUICheckBox m_Checkbox_Check;
    public IXUICheckBox m_Checkbox_FriendlyDegree;
    public IXUICheckBox m_Checkbox_Reward;
    public IXUICheckBox m_Checkbox_Search;
    /// <summary>
    /// Each award group is a child of the checkbox with the same suffix, e.g. Group_AwardNum_Check
    /// sits inside Checkbox_Check.
    /// </summary>
    public IXUIGroup m_Group_AwardNum_Check;
    public IXUIGroup m_Group_AwardNum_Reward;
    public IXUIGroup m_Group_AwardNum_Search;
    /// <summary>
    /// Each label sits one level deeper, inside the group with the same suffix, so the label path
    /// repeats the checkbox and group names.
    /// </summary>
    public IXUILabel m_Label_AwardNum_Check;
    public IXUILabel m_Label_AwardNum_Reward;
    public IXUILabel m_Label_AwardNum_Search;
    /// <summary>
    /// Binds every field, logging each failed lookup, and runs the fallback only when BLongTest is
    /// true.
    /// </summary>
    public override void Init()
    {
        // Base initialization runs before any FindUIObject lookup below.
        base.Init();

        // The `as` cast gives null both when nothing is found at the path and when the object
        // found is not an IXUIButton, so a widget of the wrong type logs the same message as a
        // missing one.
        m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        // Paths are relative to the panel root; the checkboxes live under the Group_Title node.
        m_Checkbox_Check = (FindUIObject("Group_Title/Checkbox_Check") as IXUICheckBox);
        if (m_Checkbox_Check == null)
        {
            UnityEngine.Debug.Log("Checkbox_Check is null!");
        }
        m_Checkbox_FriendlyDegree = (FindUIObject("Group_Title/Checkbox_FriendlyDegree") as IXUICheckBox);
        if (m_Checkbox_FriendlyDegree == null)
        {
            UnityEngine.Debug.Log("Checkbox_FriendlyDegree is null!");
        }
        m_Checkbox_Reward = (FindUIObject("Group_Title/Checkbox_Reward") as IXUICheckBox);
        if (m_Checkbox_Reward == null)
        {
            UnityEngine.Debug.Log("Checkbox_Reward is null!");
        }
        m_Checkbox_Search = (FindUIObject("Group_Title/Checkbox_Search") as IXUICheckBox);
        if (m_Checkbox_Search == null)
        {
            UnityEngine.Debug.Log("Checkbox_Search is null!");
        }
        // Full nested path: a renamed or moved checkbox node also breaks this lookup and the label
        // lookup below it.
        m_Group_AwardNum_Check = (FindUIObject("Group_Title/Checkbox_Check/Group_AwardNum_Check") as IXUIGroup);
        if (m_Group_AwardNum_Check == null)
        {
            UnityEngine.Debug.Log("Group_AwardNum_Check is null!");
        }
        m_Group_AwardNum_Reward = (FindUIObject("Group_Title/Checkbox_Reward/Group_AwardNum_Reward") as IXUIGroup);
        if (m_Group_AwardNum_Reward == null)
        {
            UnityEngine.Debug.Log("Group_AwardNum_Reward is null!");
        }
        m_Group_AwardNum_Search = (FindUIObject("Group_Title/Checkbox_Search/Group_AwardNum_Search") as IXUIGroup);
        if (m_Group_AwardNum_Search == null)
        {
            UnityEngine.Debug.Log("Group_AwardNum_Search is null!");
        }
        m_Label_AwardNum_Check = (FindUIObject("Group_Title/Checkbox_Check/Group_AwardNum_Check/Label_AwardNum_Check") as IXUILabel);
        if (m_Label_AwardNum_Check == null)
        {
            UnityEngine.Debug.Log("Label_AwardNum_Check is null!");
        }
        m_Label_AwardNum_Reward = (FindUIObject("Group_Title/Checkbox_Reward/Group_AwardNum_Reward/Label_AwardNum_Reward") as IXUILabel);
        if (m_Label_AwardNum_Reward == null)
        {
            UnityEngine.Debug.Log("Label_AwardNum_Reward is null!");
        }
        m_Label_AwardNum_Search = (FindUIObject("Group_Title/Checkbox_Search/Group_AwardNum_Search/Label_AwardNum_Search") as IXUILabel);
        if (m_Label_AwardNum_Search == null)
        {
            UnityEngine.Debug.Log("Label_AwardNum_Search is null!");
        }
        // Without this branch, a failed lookup leaves its field null for the rest of the panel's
        // life.
        if (ServiceLocator<UIFactory>.Get().BLongTest())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces only fields that are still null, so calling it again does not replace widgets
    /// already bound by Init.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            // Logs at warning level, unlike the plain log in Init, and names the panel and widget
            // that did not match.
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Button_Close------ is null. ");
            // The type name passed to CreateUINewObject matches the interface in the cast; if the
            // factory returned another type, `as` would leave the field null again.
            m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIButton") as IXUIButton;
        }
        if (m_Checkbox_Check == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Checkbox_Check------ is null. ");
            m_Checkbox_Check = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_FriendlyDegree == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Checkbox_FriendlyDegree------ is null. ");
            m_Checkbox_FriendlyDegree = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Reward == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Checkbox_Reward------ is null. ");
            m_Checkbox_Reward = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Search == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Checkbox_Search------ is null. ");
            m_Checkbox_Search = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Group_AwardNum_Check == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Group_AwardNum_Check------ is null. ");
            // Groups get a bare XUIGroup object with no label under it; the label fields are
            // filled independently below.
            m_Group_AwardNum_Check = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIGroup") as IXUIGroup;
        }
        if (m_Group_AwardNum_Reward == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Group_AwardNum_Reward------ is null. ");
            m_Group_AwardNum_Reward = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIGroup") as IXUIGroup;
        }
        if (m_Group_AwardNum_Search == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Group_AwardNum_Search------ is null. ");
            m_Group_AwardNum_Search = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIGroup") as IXUIGroup;
        }
        if (m_Label_AwardNum_Check == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Label_AwardNum_Check------ is null. ");
            m_Label_AwardNum_Check = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
        if (m_Label_AwardNum_Reward == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Label_AwardNum_Reward------ is null. ");
            m_Label_AwardNum_Reward = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
        if (m_Label_AwardNum_Search == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMain : Label_AwardNum_Search------ is null. ");
            m_Label_AwardNum_Search = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
    }
};
