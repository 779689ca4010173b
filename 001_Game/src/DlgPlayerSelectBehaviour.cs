/*
 * Finds the character-selection panel's widgets by their paths in the loaded layout and keeps them
 * in public fields that DlgPlayerSelect reads through ShowDpad(). Init must run before any field
 * is used. It resolves every field with FindUIObject, logs each one that comes back null, and then
 * calls HandleNullException, but only when the UIFactory service's IsProtectionEnabled() check returns true. That
 * method replaces every still-null field with a newly made widget. Without it a missing widget
 * stays null, and the dialog's first call on that field throws a NullReferenceException.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;


public class DlgPlayerSelectBehaviour : XUIPanel
{
	/// <summary>
	/// Every field starts null and gets a value only in Init or HandleNullException. Each name
	/// matches the last segment of its lookup path.
	/// </summary>
	public IXUIButton m_Button_Close = null;
	public IXUIButton m_ImageButton_Back = null;
	public IXUIButton m_ImageButton_Delete = null;
	public IXUIButton m_ImageButton_Start = null;
	public IXUIButton m_ImageButton_CancelDelete = null;
	public IXUILabel m_Label_Name = null;
	public IXUILabel m_Label_AttHP = null;
	public IXUILabel m_Label_AttDamage = null;
	public IXUILabel m_Label_AttPhyDefence = null;
	public IXUILabel m_Label_AttMagicDefence = null;
	public IXUILabel m_Label_DeleteTime = null;
	public IXUILabel m_Label_Lv = null;
	public IXUILabel m_Label_Profession = null;
	public IXUIPicture m_Texture_Role = null;
	public IXUIList m_List_Player = null;
    /// <summary>
    /// base.Init() runs before any lookup. A lookup yields null either when no node matches the
    /// path or when the found widget is not of the field's interface type, because the as cast then
    /// returns null. Either way the only sign is a Debug.Log line.
    /// </summary>
    public override void Init()
    {
        base.Init();

        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_ImageButton_Back = FindUIObject("ImageButton_Back") as IXUIButton;
        if (m_ImageButton_Back == null)
        {
            Debug.Log("ImageButton_Back is null!");
        }
        m_ImageButton_Delete = FindUIObject("ImageButton_Delete") as IXUIButton;
        if (m_ImageButton_Delete == null)
        {
            Debug.Log("ImageButton_Delete is null!");
        }
        m_ImageButton_Start = FindUIObject("ImageButton_Start") as IXUIButton;
        if (m_ImageButton_Start == null)
        {
            Debug.Log("ImageButton_Start is null!");
        }
        m_ImageButton_CancelDelete = FindUIObject("ImageButton_CancelDelete") as IXUIButton;
        if (m_ImageButton_CancelDelete == null)
        {
            Debug.Log("ImageButton_CancelDelete is null!");
        }
        // Paths with a slash are resolved through the Group_Role node, and the four attribute
        // labels through its Group_Attribute child. Renaming or moving either group breaks every
        // lookup beneath it at once.
        m_Label_Name = FindUIObject("Group_Role/Label_Name") as IXUILabel;
        if (m_Label_Name == null)
        {
            Debug.Log("Label_Name is null!");
        }
        m_Label_AttHP = FindUIObject("Group_Role/Group_Attribute/Label_AttHP") as IXUILabel;
        if (m_Label_AttHP == null)
        {
            Debug.Log("Label_AttHP is null!");
        }
        m_Label_AttDamage = FindUIObject("Group_Role/Group_Attribute/Label_AttDamage") as IXUILabel;
        if (m_Label_AttDamage == null)
        {
            Debug.Log("Label_AttDamage is null!");
        }
        m_Label_AttPhyDefence = FindUIObject("Group_Role/Group_Attribute/Label_AttPhyDefence") as IXUILabel;
        if (m_Label_AttPhyDefence == null)
        {
            Debug.Log("Label_AttPhyDefence is null!");
        }
        m_Label_AttMagicDefence = FindUIObject("Group_Role/Group_Attribute/Label_AttMagicDefence") as IXUILabel;
        if (m_Label_AttMagicDefence == null)
        {
            Debug.Log("Label_AttMagicDefence is null!");
        }
        m_Label_DeleteTime = FindUIObject("Group_Role/Label_DeleteTime") as IXUILabel;
        if (m_Label_DeleteTime == null)
        {
            Debug.Log("Label_DeleteTime is null!");
        }
        m_Label_Lv = FindUIObject("Group_Role/Label_Lv") as IXUILabel;
        if (m_Label_Lv == null)
        {
            Debug.Log("Label_Lv is null!");
        }
        m_Label_Profession = FindUIObject("Group_Role/Label_Profession") as IXUILabel;
        if (m_Label_Profession == null)
        {
            Debug.Log("Label_Profession is null!");
        }
        m_Texture_Role = FindUIObject("Group_Role/Texture_Role") as IXUIPicture;
        if (m_Texture_Role == null)
        {
            Debug.Log("Texture_Role is null!");
        }
        // m_List_Player is read by nearly every DlgPlayerSelect method, including Update,
        // OnRefresh and each click handler, so leaving it null here breaks the most code.
        m_List_Player = FindUIObject("List_Player") as IXUIList;
        if (m_List_Player == null)
        {
            Debug.Log("List_Player is null!");
        }

        // The fallback depends on the factory check, so when that check returns false, any widget
        // missing after the lookups stays null.
        if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks the fields in the same order Init assigns them and touches only the null ones, so
    /// widgets that were found are kept. A second call after all fields are filled only repeats the
    /// checks. Each replacement comes from the factory's CreateComponent() keyed by a type name, and the as cast
    /// leaves the field null if the returned object does not implement that interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Button_Close------ is null. ");
            // Buttons get "XUIButton", labels "XUILabel", the role texture "XUIPicture" and the
            // list "XUIList", each matching the field's declared interface so the cast can
            // succeed.
            m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Back == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : ImageButton_Back------ is null. ");
            m_ImageButton_Back = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Delete == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : ImageButton_Delete------ is null. ");
            m_ImageButton_Delete = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Start == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : ImageButton_Start------ is null. ");
            m_ImageButton_Start = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_CancelDelete == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : ImageButton_CancelDelete------ is null. ");
            m_ImageButton_CancelDelete = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_Name == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_AttHP == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_AttHP------ is null. ");
            m_Label_AttHP = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_AttDamage == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_AttDamage------ is null. ");
            m_Label_AttDamage = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_AttPhyDefence == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_AttPhyDefence------ is null. ");
            m_Label_AttPhyDefence = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_AttMagicDefence == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_AttMagicDefence------ is null. ");
            m_Label_AttMagicDefence = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_DeleteTime == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_DeleteTime------ is null. ");
            m_Label_DeleteTime = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Lv == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_Lv------ is null. ");
            m_Label_Lv = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Profession == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Label_Profession------ is null. ");
            m_Label_Profession = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        // A replacement m_Texture_Role still supplies the position and scale that
        // OnActiveRoleCameraCallback reads to place the preview model.
        if (m_Texture_Role == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : Texture_Role------ is null. ");
            m_Texture_Role = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
        // The list is checked last. Any warning above it does not stop the remaining fields from
        // being filled.
        if (m_List_Player == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerSelect : List_Player------ is null. ");
            m_List_Player = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
    }
}
