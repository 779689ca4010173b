/*
 * Binds the equip-soul panel's controls to fields during Init by looking up each control by its
 * path under the panel. Each lookup that returns null is logged. The results are cast with as, so
 * a control that exists but has another type also becomes null. After every lookup has been tried,
 * Init asks the UI factory whether protection is enabled. If it is, HandleNullException fills each
 * field that is still null with a new factory-made component of the same kind, so code that calls
 * members on these fields does not hit a null reference. Nothing reads the fields here, so Init
 * must run before any caller uses them.
 */
using UnityEngine;

public class DlgEquipSoulBehaviour : Game.UI.UICommon.XUIPanel 
{
    /// <summary>
    /// The four buttons are looked up by bare names, with no parent group in the path.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Information;
    public Game.UI.UICommon.IXUIButton m_ImageButton_ConFirm;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Inherit;
    public Game.UI.UICommon.IXUIButton m_Button_AddSuccess;
    /// <summary>
    /// These four lists are split between the two equipment groups. The lookup strings must match
    /// the panel hierarchy exactly, including the spellings Propety and Scond. The field names can
    /// change freely, but a string can change only together with the hierarchy it names.
    /// </summary>
    public Game.UI.UICommon.IXUIList m_Group_PropertyText1;
    public Game.UI.UICommon.IXUIList m_List_FirstItem;
    public Game.UI.UICommon.IXUIList m_Group_PropetyText2;
    public Game.UI.UICommon.IXUIList m_List_ScondItem;
    /// <summary>
    /// There are five check boxes per equipment group, each under that group's own
    /// Group_PropertyCheck child. The First and Second sets share the child name and differ only in
    /// the top-level group of the path.
    /// </summary>
    public Game.UI.UICommon.IXUICheckBox m_FirstEquip_Click1;
    public Game.UI.UICommon.IXUICheckBox m_FirstEquip_Click2;
    public Game.UI.UICommon.IXUICheckBox m_FirstEquip_Click3;
    public Game.UI.UICommon.IXUICheckBox m_FirstEquip_Click4;
    public Game.UI.UICommon.IXUICheckBox m_FirstEquip_Click5;
    public Game.UI.UICommon.IXUICheckBox m_SecondEquip_Click1;
    public Game.UI.UICommon.IXUICheckBox m_SecondEquip_Click2;
    public Game.UI.UICommon.IXUICheckBox m_SecondEquip_Click3;
    public Game.UI.UICommon.IXUICheckBox m_SecondEquip_Click4;
    public Game.UI.UICommon.IXUICheckBox m_SecondEquip_Click5;
    /// <summary>
    /// The two labels and the sprite complete the bound set; the sprite is the only control found
    /// under XFrame_Left.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_SR;
    public Game.UI.UICommon.IXUILabel m_Label_Cost;
    public Game.UI.UICommon.IXUISprite m_Sprite_IconFrameLeft;
    /// <summary>
    /// base.Init is called before any lookup. The protection check comes last, so
    /// HandleNullException sees the final set of fields that are still null.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // A missing object and an object of the wrong control type both end as null here, with
        // only a log line and no exception, so the rest of Init still runs.
        m_Button_Information = FindUIObject("Button_Information") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Information == null)
        {
            Debug.Log("Button_Information is null!");
        }
        m_ImageButton_ConFirm = FindUIObject("ImageButton_ConFirm") as Game.UI.UICommon.IXUIButton;
        if (m_ImageButton_ConFirm == null)
        {
            Debug.Log("ImageButton_ConFirm is null!");
        }
        m_ImageButton_Inherit = FindUIObject("ImageButton_Inherit") as Game.UI.UICommon.IXUIButton;
        if (m_ImageButton_Inherit == null)
        {
            Debug.Log("ImageButton_Inherit is null!");
        }
        m_Button_AddSuccess = FindUIObject("Button_AddSuccess") as Game.UI.UICommon.IXUIButton;
        if (m_Button_AddSuccess == null)
        {
            Debug.Log("Button_AddSuccess is null!");
        }
        // A path with a slash goes through parent groups. Renaming or moving Group_FirstEquip
        // makes this lookup and every other one below it null, even if the leaf name is unchanged.
        m_Group_PropertyText1 = FindUIObject("Group_FirstEquip/Group_PropertyText1") as Game.UI.UICommon.IXUIList;
        if (m_Group_PropertyText1 == null)
        {
            Debug.Log("Group_PropertyText1 is null!");
        }
        m_List_FirstItem = FindUIObject("Group_FirstEquip/List_FirstItem") as Game.UI.UICommon.IXUIList;
        if (m_List_FirstItem == null)
        {
            Debug.Log("List_FirstItem is null!");
        }
        // Group_SecondEquip paths mirror the Group_FirstEquip ones. A lookup string changed on one
        // side has no effect on its counterpart.
        m_Group_PropetyText2 = FindUIObject("Group_SecondEquip/Group_PropetyText2") as Game.UI.UICommon.IXUIList;
        if (m_Group_PropetyText2 == null)
        {
            Debug.Log("Group_PropetyText2 is null!");
        }
        m_List_ScondItem = FindUIObject("Group_SecondEquip/List_ScondItem") as Game.UI.UICommon.IXUIList;
        if (m_List_ScondItem == null)
        {
            Debug.Log("List_ScondItem is null!");
        }
        // The ten check-box lookups differ only in group and index. Adding a sixth box per side
        // needs a new field, a lookup here and a matching branch in HandleNullException, or that
        // box stays null even when protection is on.
        m_FirstEquip_Click1 = FindUIObject("Group_FirstEquip/Group_PropertyCheck/FirstEquip_Click1") as Game.UI.UICommon.IXUICheckBox;
        if (m_FirstEquip_Click1 == null)
        {
            Debug.Log("FirstEquip_Click1 is null!");
        }
        m_FirstEquip_Click2 = FindUIObject("Group_FirstEquip/Group_PropertyCheck/FirstEquip_Click2") as Game.UI.UICommon.IXUICheckBox;
        if (m_FirstEquip_Click2 == null)
        {
            Debug.Log("FirstEquip_Click2 is null!");
        }
        m_FirstEquip_Click3 = FindUIObject("Group_FirstEquip/Group_PropertyCheck/FirstEquip_Click3") as Game.UI.UICommon.IXUICheckBox;
        if (m_FirstEquip_Click3 == null)
        {
            Debug.Log("FirstEquip_Click3 is null!");
        }
        m_FirstEquip_Click4 = FindUIObject("Group_FirstEquip/Group_PropertyCheck/FirstEquip_Click4") as Game.UI.UICommon.IXUICheckBox;
        if (m_FirstEquip_Click4 == null)
        {
            Debug.Log("FirstEquip_Click4 is null!");
        }
        m_FirstEquip_Click5 = FindUIObject("Group_FirstEquip/Group_PropertyCheck/FirstEquip_Click5") as Game.UI.UICommon.IXUICheckBox;
        if (m_FirstEquip_Click5 == null)
        {
            Debug.Log("FirstEquip_Click5 is null!");
        }
        m_SecondEquip_Click1 = FindUIObject("Group_SecondEquip/Group_PropertyCheck/SecondEquip_Click1") as Game.UI.UICommon.IXUICheckBox;
        if (m_SecondEquip_Click1 == null)
        {
            Debug.Log("SecondEquip_Click1 is null!");
        }
        m_SecondEquip_Click2 = FindUIObject("Group_SecondEquip/Group_PropertyCheck/SecondEquip_Click2") as Game.UI.UICommon.IXUICheckBox;
        if (m_SecondEquip_Click2 == null)
        {
            Debug.Log("SecondEquip_Click2 is null!");
        }
        m_SecondEquip_Click3 = FindUIObject("Group_SecondEquip/Group_PropertyCheck/SecondEquip_Click3") as Game.UI.UICommon.IXUICheckBox;
        if (m_SecondEquip_Click3 == null)
        {
            Debug.Log("SecondEquip_Click3 is null!");
        }
        m_SecondEquip_Click4 = FindUIObject("Group_SecondEquip/Group_PropertyCheck/SecondEquip_Click4") as Game.UI.UICommon.IXUICheckBox;
        if (m_SecondEquip_Click4 == null)
        {
            Debug.Log("SecondEquip_Click4 is null!");
        }
        m_SecondEquip_Click5 = FindUIObject("Group_SecondEquip/Group_PropertyCheck/SecondEquip_Click5") as Game.UI.UICommon.IXUICheckBox;
        if (m_SecondEquip_Click5 == null)
        {
            Debug.Log("SecondEquip_Click5 is null!");
        }
        // Label_SR and Label_Cost sit at the panel root like the buttons.
        m_Label_SR = FindUIObject("Label_SR") as Game.UI.UICommon.IXUILabel;
        if (m_Label_SR == null)
        {
            Debug.Log("Label_SR is null!");
        }
        m_Label_Cost = FindUIObject("Label_Cost") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Cost == null)
        {
            Debug.Log("Label_Cost is null!");
        }
        // This is the only lookup for an IXUISprite, so it is also the only field that needs the
        // XUISprite type string in HandleNullException.
        m_Sprite_IconFrameLeft = FindUIObject("XFrame_Left/Sprite_IconFrameLeft") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_IconFrameLeft == null)
        {
            Debug.Log("Sprite_IconFrameLeft is null!");
        }
        // The service locator is asked once per Init. When protection is off, fields whose lookups
        // failed stay null, and any caller must check them before use.
        if (Core.ServiceLocator<Platform.UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Every branch tests its own field first, so calling this again creates nothing for fields
    /// that are already set, and it never replaces a control that the lookup found.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Information == null)
        {
            // The warning names the panel and the control, so a mismatch can be traced from the
            // log alone. The type string passed to CreateComponent must be the control kind the
            // field's interface expects, or the as cast leaves the field null again.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Button_Information------ is null. ");
            m_Button_Information = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_ImageButton_ConFirm == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : ImageButton_ConFirm------ is null. ");
            m_ImageButton_ConFirm = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_ImageButton_Inherit == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : ImageButton_Inherit------ is null. ");
            m_ImageButton_Inherit = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_AddSuccess == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Button_AddSuccess------ is null. ");
            m_Button_AddSuccess = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Group_PropertyText1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Group_PropertyText1------ is null. ");
            // Lists get the XUIList type string, so a placeholder stands in for a list the lookup
            // could not find.
            m_Group_PropertyText1 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_FirstItem == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : List_FirstItem------ is null. ");
            m_List_FirstItem = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_Group_PropetyText2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Group_PropetyText2------ is null. ");
            m_Group_PropetyText2 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_ScondItem == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : List_ScondItem------ is null. ");
            m_List_ScondItem = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_FirstEquip_Click1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : FirstEquip_Click1------ is null. ");
            // All ten check boxes use XUICheckBox. Each placeholder is created by its own call, so
            // two missing boxes never share one object.
            m_FirstEquip_Click1 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_FirstEquip_Click2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : FirstEquip_Click2------ is null. ");
            m_FirstEquip_Click2 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_FirstEquip_Click3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : FirstEquip_Click3------ is null. ");
            m_FirstEquip_Click3 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_FirstEquip_Click4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : FirstEquip_Click4------ is null. ");
            m_FirstEquip_Click4 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_FirstEquip_Click5 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : FirstEquip_Click5------ is null. ");
            m_FirstEquip_Click5 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_SecondEquip_Click1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : SecondEquip_Click1------ is null. ");
            m_SecondEquip_Click1 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_SecondEquip_Click2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : SecondEquip_Click2------ is null. ");
            m_SecondEquip_Click2 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_SecondEquip_Click3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : SecondEquip_Click3------ is null. ");
            m_SecondEquip_Click3 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_SecondEquip_Click4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : SecondEquip_Click4------ is null. ");
            m_SecondEquip_Click4 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_SecondEquip_Click5 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : SecondEquip_Click5------ is null. ");
            m_SecondEquip_Click5 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        if (m_Label_SR == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Label_SR------ is null. ");
            // Both labels use XUILabel, and each gets its own placeholder.
            m_Label_SR = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Cost == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Label_Cost------ is null. ");
            m_Label_Cost = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Sprite_IconFrameLeft == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoul : Sprite_IconFrameLeft------ is null. ");
            // The last branch, for the sprite, uses XUISprite and ends the field-by-field pass.
            m_Sprite_IconFrameLeft = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
