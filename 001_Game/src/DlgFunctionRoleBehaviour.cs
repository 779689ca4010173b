using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Public widget fields are set by Init and stay null when their lookup fails outside safe mode.
/// </summary>
public class DlgFunctionRoleBehaviour : XUIPanel {
    public IXUIGroup m_Group_SkillNum;
    public IXUIGroup m_Group_TitleNum;
    public IXUIGroup m_MainMenu;
    public IXUILabel m_Label_SkillNum;
    public IXUILabel m_Label_TitleNum;
    public IXUILabel m_Label_Attribute;
    public IXUILabel m_Label_Bag;
    public IXUILabel m_Label_Fashion;
    public IXUILabel m_Label_SkillStudy;
    public IXUILabel m_Label_Title;
    public IXUICheckBox m_Checkbox_Attribute;
    public IXUICheckBox m_Checkbox_Bag;
    public IXUICheckBox m_Checkbox_Fashion;
    public IXUICheckBox m_Checkbox_SkillStudy;
    public IXUICheckBox m_Checkbox_Title;

    public override void Init()
    {
        // Runs before any lookup, so the base panel's own setup comes first.
        base.Init();
        // Because of the `as` cast, an object found at the path but of another type also gives
        // null, and it is logged the same way as a missing path.
        m_Group_SkillNum = this.FindUIObject("Group_SkillNum") as IXUIGroup;
        if (m_Group_SkillNum == null)
        {
            Debug.Log("Group_SkillNum is null!");
        }
        m_Group_TitleNum = this.FindUIObject("Group_TitleNum") as IXUIGroup;
        if (m_Group_TitleNum == null)
        {
            Debug.Log("Group_TitleNum is null!");
        }
        m_MainMenu = this.FindUIObject("MainMenu") as IXUIGroup;
        if (m_MainMenu == null)
        {
            Debug.Log("MainMenu is null!");
        }
        // The path runs through Group_SkillNum, so renaming or moving that group in the resources
        // breaks this lookup as well as the group's own.
        m_Label_SkillNum = this.FindUIObject("Group_SkillNum/Label_SkillNum") as IXUILabel;
        if (m_Label_SkillNum == null)
        {
            Debug.Log("Label_SkillNum is null!");
        }
        m_Label_TitleNum = this.FindUIObject("Group_TitleNum/Label_TitleNum") as IXUILabel;
        if (m_Label_TitleNum == null)
        {
            Debug.Log("Label_TitleNum is null!");
        }
        // Each tab label is looked up by its full path under its checkbox, independently of the
        // checkbox lookup below, so a label can be found even when its checkbox is not.
        m_Label_Attribute = this.FindUIObject("MainMenu/Checkbox_Attribute/Label_Attribute") as IXUILabel;
        if (m_Label_Attribute == null)
        {
            Debug.Log("Label_Attribute is null!");
        }
        m_Label_Bag = this.FindUIObject("MainMenu/Checkbox_Bag/Label_Bag") as IXUILabel;
        if (m_Label_Bag == null)
        {
            Debug.Log("Label_Bag is null!");
        }
        m_Label_Fashion = this.FindUIObject("MainMenu/Checkbox_Fashion/Label_Fashion") as IXUILabel;
        if (m_Label_Fashion == null)
        {
            Debug.Log("Label_Fashion is null!");
        }
        m_Label_SkillStudy = this.FindUIObject("MainMenu/Checkbox_SkillStudy/Label_SkillStudy") as IXUILabel;
        if (m_Label_SkillStudy == null)
        {
            Debug.Log("Label_SkillStudy is null!");
        }
        m_Label_Title = this.FindUIObject("MainMenu/Checkbox_Title/Label_Title") as IXUILabel;
        if (m_Label_Title == null)
        {
            Debug.Log("Label_Title is null!");
        }
        // The checkbox path is the prefix of its label's path, e.g. "MainMenu/Checkbox_Bag" and
        // "MainMenu/Checkbox_Bag/Label_Bag".
        m_Checkbox_Attribute = this.FindUIObject("MainMenu/Checkbox_Attribute") as IXUICheckBox;
        if (m_Checkbox_Attribute == null)
        {
            Debug.Log("Checkbox_Attribute is null!");
        }
        m_Checkbox_Bag = this.FindUIObject("MainMenu/Checkbox_Bag") as IXUICheckBox;
        if (m_Checkbox_Bag == null)
        {
            Debug.Log("Checkbox_Bag is null!");
        }
        m_Checkbox_Fashion = this.FindUIObject("MainMenu/Checkbox_Fashion") as IXUICheckBox;
        if (m_Checkbox_Fashion == null)
        {
            Debug.Log("Checkbox_Fashion is null!");
        }
        m_Checkbox_SkillStudy = this.FindUIObject("MainMenu/Checkbox_SkillStudy") as IXUICheckBox;
        if (m_Checkbox_SkillStudy == null)
        {
            Debug.Log("Checkbox_SkillStudy is null!");
        }
        m_Checkbox_Title = this.FindUIObject("MainMenu/Checkbox_Title") as IXUICheckBox;
        if (m_Checkbox_Title == null)
        {
            Debug.Log("Checkbox_Title is null!");
        }
        // Comes after all fifteen lookups so the substitution sees their final results. Outside
        // safe mode, null fields stay null and any code that uses them must check.
        if (ServiceLocator<UIFactory>.GetInstance().IsSafeMode())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces only fields that are still null. If only the Checkbox_Bag path is missing, it logs
    /// one warning, creates one XUICheckBox, and leaves the other fourteen fields untouched. A
    /// second call does nothing new once every field is filled.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Group_SkillNum == null)
        {
            // The panel name in the message is fixed text, so it stays "DlgFunctionRole" even if
            // the class is renamed.
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Group_SkillNum" + "------ is null. ");
            // The factory is asked for the object by type name. The result is cast with `as`, so
            // if the factory returns another type, the field stays null with no further warning.
            m_Group_SkillNum = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIGroup") as IXUIGroup;
        }
        if (m_Group_TitleNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Group_TitleNum" + "------ is null. ");
            m_Group_TitleNum = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIGroup") as IXUIGroup;
        }
        if (m_MainMenu == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "MainMenu" + "------ is null. ");
            m_MainMenu = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIGroup") as IXUIGroup;
        }
        if (m_Label_SkillNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_SkillNum" + "------ is null. ");
            m_Label_SkillNum = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Label_TitleNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_TitleNum" + "------ is null. ");
            m_Label_TitleNum = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_Attribute" + "------ is null. ");
            m_Label_Attribute = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Bag == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_Bag" + "------ is null. ");
            m_Label_Bag = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Fashion == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_Fashion" + "------ is null. ");
            m_Label_Fashion = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Label_SkillStudy == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_SkillStudy" + "------ is null. ");
            m_Label_SkillStudy = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Label_Title" + "------ is null. ");
            m_Label_Title = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel") as IXUILabel;
        }
        if (m_Checkbox_Attribute == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Checkbox_Attribute" + "------ is null. ");
            m_Checkbox_Attribute = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Bag == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Checkbox_Bag" + "------ is null. ");
            m_Checkbox_Bag = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Fashion == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Checkbox_Fashion" + "------ is null. ");
            m_Checkbox_Fashion = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_SkillStudy == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Checkbox_SkillStudy" + "------ is null. ");
            m_Checkbox_SkillStudy = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgFunctionRole" + " : " + "Checkbox_Title" + "------ is null. ");
            // This is the last of the fifteen checks, in the same order as the lookups in Init. A
            // new widget field needs both a lookup there and a matching check here to be covered
            // in safe mode.
            m_Checkbox_Title = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
    }
}
