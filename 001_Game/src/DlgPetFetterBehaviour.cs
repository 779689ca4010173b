/*
 * Binds the pet fetter panel's widgets to typed fields: three head groups, each holding its own
 * icon picture, and four labels. Init looks each widget up by its path under the PetFetter node
 * and logs any that is missing. Then, only when UIManager's protection is enabled,
 * HandleNullException fills each field that is still null with the component UIManager returns for
 * the matching type name, logging a warning. The numbered fields pair up by suffix: head group 01
 * holds icon 01, and so on.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

/// <summary>
/// A field stays null when its lookup fails and protection is off, so code that uses these fields
/// must allow for that.
/// </summary>
public class DlgPetFetterBehaviour : XUIPanel {
    public IXUIGroup m_Group_Head01;
    public IXUIGroup m_Group_Head02;
    public IXUIGroup m_Group_Head03;
    public IXUIPicture m_Text_Icon01;
    public IXUIPicture m_Text_Icon02;
    public IXUIPicture m_Text_Icon03;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_State;
    public IXUILabel m_Label_Tip;
    public IXUILabel m_Label_Attribute;
    public override void Init()
    {
        base.Init();
        // Every path starts at PetFetter, so renaming that node makes every lookup fail at once.
        m_Group_Head01 = FindUIObject("PetFetter/Group_Head01") as IXUIGroup;
        if (null == m_Group_Head01)
        {
            UnityEngine.Debug.Log("Group_Head01 is null!");
        }
        m_Group_Head02 = FindUIObject("PetFetter/Group_Head02") as IXUIGroup;
        if (null == m_Group_Head02)
        {
            UnityEngine.Debug.Log("Group_Head02 is null!");
        }
        m_Group_Head03 = FindUIObject("PetFetter/Group_Head03") as IXUIGroup;
        if (null == m_Group_Head03)
        {
            UnityEngine.Debug.Log("Group_Head03 is null!");
        }
        // Each icon is found inside its own head group, so moving an icon to another group breaks
        // its path even though the name still matches.
        m_Text_Icon01 = FindUIObject("PetFetter/Group_Head01/Text_Icon01") as IXUIPicture;
        if (null == m_Text_Icon01)
        {
            UnityEngine.Debug.Log("Text_Icon01 is null!");
        }
        m_Text_Icon02 = FindUIObject("PetFetter/Group_Head02/Text_Icon02") as IXUIPicture;
        if (null == m_Text_Icon02)
        {
            UnityEngine.Debug.Log("Text_Icon02 is null!");
        }
        m_Text_Icon03 = FindUIObject("PetFetter/Group_Head03/Text_Icon03") as IXUIPicture;
        if (null == m_Text_Icon03)
        {
            UnityEngine.Debug.Log("Text_Icon03 is null!");
        }
        // The four labels are direct children of PetFetter rather than of any head group.
        m_Label_Name = FindUIObject("PetFetter/Label_Name") as IXUILabel;
        if (null == m_Label_Name)
        {
            UnityEngine.Debug.Log("Label_Name is null!");
        }
        m_Label_State = FindUIObject("PetFetter/Label_State") as IXUILabel;
        if (null == m_Label_State)
        {
            UnityEngine.Debug.Log("Label_State is null!");
        }
        m_Label_Tip = FindUIObject("PetFetter/Label_Tip") as IXUILabel;
        if (null == m_Label_Tip)
        {
            UnityEngine.Debug.Log("Label_Tip is null!");
        }
        m_Label_Attribute = FindUIObject("PetFetter/Label_Attribute") as IXUILabel;
        if (null == m_Label_Attribute)
        {
            UnityEngine.Debug.Log("Label_Attribute is null!");
        }
        // The null check runs once, after every lookup, so it sees the whole set of missing
        // widgets.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            this.HandleNullException();
        }
    }

    public void HandleNullException()
    {
        // Each block stands alone: a field that is already bound is left as is, and each missing
        // field makes its own GetComponent call.
        if (null == m_Group_Head01)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Group_Head01------ is null. ");
            // Head groups take the component returned for XUIGroup; the as cast yields null when
            // the result lacks that interface.
            m_Group_Head01 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Head02)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Group_Head02------ is null. ");
            m_Group_Head02 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Head03)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Group_Head03------ is null. ");
            m_Group_Head03 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Text_Icon01)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Text_Icon01------ is null. ");
            // The icons are the only fields here bound as pictures, so they use the XUIPicture
            // type name.
            m_Text_Icon01 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Text_Icon02)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Text_Icon02------ is null. ");
            m_Text_Icon02 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Text_Icon03)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Text_Icon03------ is null. ");
            m_Text_Icon03 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Label_Name)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Label_Name------ is null. ");
            // Labels take the component returned for XUILabel, the same for all four.
            m_Label_Name = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_State)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Label_State------ is null. ");
            m_Label_State = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Tip)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Label_Tip------ is null. ");
            m_Label_Tip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Attribute)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFetter : Label_Attribute------ is null. ");
            m_Label_Attribute = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
