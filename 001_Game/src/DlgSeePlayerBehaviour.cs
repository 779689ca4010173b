/*
 * Looks up each widget of the player-profile dialog by its path in the loaded UI, stores it in a
 * public field, and logs the name of any path that yields nothing usable. Init runs the base
 * setup, then all the lookups, and only afterwards, when the UI factory reports GM mode, calls
 * HandleNullException. That method walks the same fields in the same order and gives every one
 * still null a newly allocated widget of the matching kind, so later code reading these fields
 * gets an object instead of null. Outside GM mode a missing widget simply stays null.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

public class DlgSeePlayerBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Each field is overwritten by Init from the lookup result, so a value assigned before Init
    /// does not survive it; after Init a field is null whenever its lookup failed and GM mode is
    /// off.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_SeePet;
    public Game.UI.UICommon.IXUIButton m_Button_SeePetIntegrate;
    public Game.UI.UICommon.IXUIButton m_Button_SeeRide;
    public Game.UI.UICommon.IXUIButton m_Button_InviteGuild;
    public Game.UI.UICommon.IXUIButton m_Button_ShipInfo;
    public Game.UI.UICommon.IXUIButton m_Button_StrengthInfo;
    public Game.UI.UICommon.IXUILabel m_Label_ShipInfo;
    public Game.UI.UICommon.IXUILabel m_Label_StrengthInfo;
    public Game.UI.UICommon.IXUILabel m_Label_LV;
    public Game.UI.UICommon.IXUILabel m_Label_LV1;
    public Game.UI.UICommon.IXUILabel m_Label_Name;
    public Game.UI.UICommon.IXUILabel m_Label_Pro;
    public Game.UI.UICommon.IXUILabel m_Label_PlayerID;
    /// <summary>
    /// The group at path "Info" shares its prefix with the four labels under "Info/", but those
    /// labels are found by their own full paths and do not depend on this field.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_Info;
    public Game.UI.UICommon.IXUIList m_ItemList_Left;
    public Game.UI.UICommon.IXUIList m_ItemList_Right;
    public Game.UI.UICommon.IXUIPicture m_Texture_Me;

    public override void Init()
    {
        // The base setup runs before any lookup, so every FindUIObject call below happens after it
        // has finished.
        base.Init();

        // Only the close button is looked up under "Anchor_Center"; the other paths start
        // elsewhere. Because the cast uses "as", a node that exists but is not an IXUIButton also
        // yields null and logs the same "is null" message as a missing one.
        m_Button_Close = FindUIObject("Anchor_Center/Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }

        m_Button_SeePet = FindUIObject("Button_SeePet") as Game.UI.UICommon.IXUIButton;
        if (m_Button_SeePet == null)
        {
            Debug.Log("Button_SeePet is null!");
        }

        m_Button_SeePetIntegrate = FindUIObject("Button_SeePetIntegrate") as Game.UI.UICommon.IXUIButton;
        if (m_Button_SeePetIntegrate == null)
        {
            Debug.Log("Button_SeePetIntegrate is null!");
        }

        m_Button_SeeRide = FindUIObject("Button_SeeRide") as Game.UI.UICommon.IXUIButton;
        if (m_Button_SeeRide == null)
        {
            Debug.Log("Button_SeeRide is null!");
        }

        m_Button_InviteGuild = FindUIObject("Button_InviteGuild") as Game.UI.UICommon.IXUIButton;
        if (m_Button_InviteGuild == null)
        {
            Debug.Log("Button_InviteGuild is null!");
        }

        // The ship and strength buttons sit inside their own groups, and their labels further down
        // are looked up as children of these buttons, so renaming a group or button breaks both
        // the button and its label.
        m_Button_ShipInfo = FindUIObject("Group_ShipInfo/Button_ShipInfo") as Game.UI.UICommon.IXUIButton;
        if (m_Button_ShipInfo == null)
        {
            Debug.Log("Button_ShipInfo is null!");
        }

        m_Button_StrengthInfo = FindUIObject("Group_StrengthInfo/Button_StrengthInfo") as Game.UI.UICommon.IXUIButton;
        if (m_Button_StrengthInfo == null)
        {
            Debug.Log("Button_StrengthInfo is null!");
        }

        // The label path repeats the full button path above; it must be changed together with the
        // button's path.
        m_Label_ShipInfo = FindUIObject("Group_ShipInfo/Button_ShipInfo/Label_ShipInfo") as Game.UI.UICommon.IXUILabel;
        if (m_Label_ShipInfo == null)
        {
            Debug.Log("Label_ShipInfo is null!");
        }

        m_Label_StrengthInfo = FindUIObject("Group_StrengthInfo/Button_StrengthInfo/Label_StrengthInfo") as Game.UI.UICommon.IXUILabel;
        if (m_Label_StrengthInfo == null)
        {
            Debug.Log("Label_StrengthInfo is null!");
        }

        m_Label_LV = FindUIObject("Info/Label_LV") as Game.UI.UICommon.IXUILabel;
        if (m_Label_LV == null)
        {
            Debug.Log("Label_LV is null!");
        }

        m_Label_LV1 = FindUIObject("Info/Label_LV1") as Game.UI.UICommon.IXUILabel;
        if (m_Label_LV1 == null)
        {
            Debug.Log("Label_LV1 is null!");
        }

        m_Label_Name = FindUIObject("Info/Label_Name") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Name == null)
        {
            Debug.Log("Label_Name is null!");
        }

        m_Label_Pro = FindUIObject("Info/Label_Pro") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Pro == null)
        {
            Debug.Log("Label_Pro is null!");
        }

        // The player ID label is looked up at top level, not under "Info" with the other player
        // labels.
        m_Label_PlayerID = FindUIObject("Label_PlayerID") as Game.UI.UICommon.IXUILabel;
        if (m_Label_PlayerID == null)
        {
            Debug.Log("Label_PlayerID is null!");
        }

        m_Info = FindUIObject("Info") as Game.UI.UICommon.IXUIGroup;
        if (m_Info == null)
        {
            Debug.Log("Info is null!");
        }

        m_ItemList_Left = FindUIObject("Panel_ItemList_Left/ItemList_Left") as Game.UI.UICommon.IXUIList;
        if (m_ItemList_Left == null)
        {
            Debug.Log("ItemList_Left is null!");
        }

        m_ItemList_Right = FindUIObject("Panel_ItemList_Right/ItemList_Right") as Game.UI.UICommon.IXUIList;
        if (m_ItemList_Right == null)
        {
            Debug.Log("ItemList_Right is null!");
        }

        m_Texture_Me = FindUIObject("Texture_Me") as Game.UI.UICommon.IXUIPicture;
        if (m_Texture_Me == null)
        {
            Debug.Log("Texture_Me is null!");
        }

        // This check comes after every lookup, so HandleNullException sees the final results and
        // replaces only the fields that are still null.
        if (ServiceLocator<UIFactory>.Get().IsGMMode())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Handles each field separately and leaves non-null fields untouched, so a second call
    /// allocates nothing for fields filled by the first. The kind name passed to Alloc matches each
    /// field's interface: "XUIButton" for IXUIButton, "XUILabel" for IXUILabel, "XUIGroup",
    /// "XUIList", and "XUIPicture".
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_Close------ is null. ");
            // For example, if "Anchor_Center/Button_Close" was missing, Init logged "Button_Close
            // is null!", and here in GM mode the field gets a new factory button after a warning.
            // If Alloc's result is not an IXUIButton, the "as" cast leaves the field null.
            m_Button_Close = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_SeePet == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_SeePet------ is null. ");
            m_Button_SeePet = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_SeePetIntegrate == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_SeePetIntegrate------ is null. ");
            // Each placeholder is a separate allocation, so two missing buttons never share one
            // object.
            m_Button_SeePetIntegrate = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_SeeRide == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_SeeRide------ is null. ");
            m_Button_SeeRide = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_InviteGuild == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_InviteGuild------ is null. ");
            m_Button_InviteGuild = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_ShipInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_ShipInfo------ is null. ");
            m_Button_ShipInfo = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_StrengthInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Button_StrengthInfo------ is null. ");
            m_Button_StrengthInfo = ServiceLocator<UIFactory>.Get().Alloc("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Label_ShipInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_ShipInfo------ is null. ");
            // The label fields from here on get "XUILabel" objects. The ship and strength labels
            // are replaced on their own even when their parent buttons above were also replaced,
            // so a placeholder label is not attached to a placeholder button.
            m_Label_ShipInfo = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_StrengthInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_StrengthInfo------ is null. ");
            m_Label_StrengthInfo = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_LV == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_LV------ is null. ");
            m_Label_LV = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_LV1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_LV1------ is null. ");
            m_Label_LV1 = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_Name == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_Pro == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_Pro------ is null. ");
            m_Label_Pro = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_PlayerID == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Label_PlayerID------ is null. ");
            // The player ID label is replaced like the others, with no link to the "Info" group.
            m_Label_PlayerID = ServiceLocator<UIFactory>.Get().Alloc("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Info == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Info------ is null. ");
            // A placeholder group does not contain the info labels; those were handled one by one
            // above.
            m_Info = ServiceLocator<UIFactory>.Get().Alloc("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_ItemList_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : ItemList_Left------ is null. ");
            // Both item lists get "XUIList" placeholders, which hold nothing the dialog's layout
            // defines.
            m_ItemList_Left = ServiceLocator<UIFactory>.Get().Alloc("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_ItemList_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : ItemList_Right------ is null. ");
            m_ItemList_Right = ServiceLocator<UIFactory>.Get().Alloc("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_Texture_Me == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePlayer : Texture_Me------ is null. ");
            // The portrait is the last field checked, in the same order as in Init, so the
            // warnings list missing widgets in lookup order.
            m_Texture_Me = ServiceLocator<UIFactory>.Get().Alloc("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
    }
}
