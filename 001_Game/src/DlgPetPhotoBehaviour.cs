/*
 * Binds the pet photo panel's widgets to typed fields. Init looks each widget up by its path in
 * the panel and logs any that is missing. Then, only when UIManager's protection is enabled,
 * HandleNullException fills each field that is still null with the component UIManager returns for
 * the matching type name, logging a warning. The attribute, power and relation labels and the
 * relation list all sit inside Group_PetRelation.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

/// <summary>
/// A field stays null when its lookup fails and protection is off, so code that uses these fields
/// must allow for that.
/// </summary>
public class DlgPetPhotoBehaviour : XUIPanel {
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Right;
    public IXUIButton m_Button_Left;
    public IXUILabel m_Label_Page;
    public IXUILabel m_Label_Attribute01;
    public IXUILabel m_Label_Power;
    public IXUILabel m_Label_PetRelation;
    public IXUIGroup m_Group_PetRelation;
    public IXUIList m_RelationList;
    public override void Init()
    {
        base.Init();
        // The close, left and right buttons and the page label are direct children of the panel,
        // so they are found by their own names.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (null == m_Button_Right)
        {
            UnityEngine.Debug.Log("Button_Right is null!");
        }
        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (null == m_Button_Left)
        {
            UnityEngine.Debug.Log("Button_Left is null!");
        }
        m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
        if (null == m_Label_Page)
        {
            UnityEngine.Debug.Log("Label_Page is null!");
        }
        // From here on, every path goes through Group_PetRelation, so renaming or moving that
        // group breaks all of these lookups together.
        m_Label_Attribute01 = FindUIObject("Group_PetRelation/Label_Attribute01") as IXUILabel;
        if (null == m_Label_Attribute01)
        {
            UnityEngine.Debug.Log("Label_Attribute01 is null!");
        }
        m_Label_Power = FindUIObject("Group_PetRelation/Label_Power") as IXUILabel;
        if (null == m_Label_Power)
        {
            UnityEngine.Debug.Log("Label_Power is null!");
        }
        m_Label_PetRelation = FindUIObject("Group_PetRelation/Label_PetRelation") as IXUILabel;
        if (null == m_Label_PetRelation)
        {
            UnityEngine.Debug.Log("Label_PetRelation is null!");
        }
        m_Group_PetRelation = FindUIObject("Group_PetRelation") as IXUIGroup;
        if (null == m_Group_PetRelation)
        {
            UnityEngine.Debug.Log("Group_PetRelation is null!");
        }
        // The relation list is bound as IXUIList; a node of another widget type at this path casts
        // to null and is logged.
        m_RelationList = FindUIObject("Group_PetRelation/RelationList") as IXUIList;
        if (null == m_RelationList)
        {
            UnityEngine.Debug.Log("RelationList is null!");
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
        if (null == m_Button_Close)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Button_Close------ is null. ");
            // Buttons take the component returned for XUIButton, labels the one for XUILabel and
            // the group the one for XUIGroup; the as cast yields null when the result lacks that
            // interface.
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Right)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Button_Right------ is null. ");
            m_Button_Right = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Left)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Button_Left------ is null. ");
            m_Button_Left = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Label_Page)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Label_Page------ is null. ");
            m_Label_Page = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Attribute01)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Label_Attribute01------ is null. ");
            m_Label_Attribute01 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Power)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Label_Power------ is null. ");
            m_Label_Power = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_PetRelation)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Label_PetRelation------ is null. ");
            m_Label_PetRelation = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Group_PetRelation)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : Group_PetRelation------ is null. ");
            m_Group_PetRelation = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        // The list is the only field here that uses the XUIList type name.
        if (null == m_RelationList)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetPhoto : RelationList------ is null. ");
            m_RelationList = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
