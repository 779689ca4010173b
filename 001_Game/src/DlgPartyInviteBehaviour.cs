/*
 * Binds the party-invite panel's named child controls to typed fields once, at Init, so dialog
 * logic can use them directly. Init looks each control up by its path under the panel and only
 * logs when one is missing. When the UI manager's ProtectionEnabled flag is set, Init then calls
 * HandleNullException, which fills any field still null with a component fetched from the UI
 * manager by type name. The fields are public and hold whatever these lookups returned, so Init
 * must have run before any caller reads them.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Game;

/// <summary>
/// editor generated. Do not modify please.
/// </summary>
public class DlgPartyInviteBehaviour : Game.UI.UICommon.XUIPanel
{

    /// <summary>
    /// Close sits at the panel's root, while Invite, Left and Right are found under Group_Content.
    /// </summary>
    public IXUIButton                               m_Button_Close;
    public IXUIButton                               m_Button_Invite;
    public IXUIButton                               m_Button_Left;
    public IXUIButton                               m_Button_Right;
    /// <summary>
    /// Parent node of most controls here; its children are looked up by their full path, not
    /// through this field.
    /// </summary>
    public IXUIGroup                                m_Group_Content;
    public IXUILabel                                m_Label_Num;
    /// <summary>
    /// Found under Group_Content/Group_Clause; the three checkboxes below live under a separate
    /// Subtab node.
    /// </summary>
    public IXUIList                                 m_List_Team;
    public IXUICheckBox                             m_Checkbox_Friend;
    public IXUICheckBox                             m_Checkbox_Guild;
    public IXUICheckBox                             m_Checkbox_Recommend;

    public override void Init()
    {
        // Base setup runs first; every lookup below goes through the base FindUIObject.
        base.Init();
        // The as cast yields null both when no node exists at the path and when the node's
        // component doesn't implement the expected interface. Either case is only logged, and Init
        // carries on with the next control.
        m_Button_Close                      = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null)
        {
        	Debug.Log("Button_Close" + " is null!");
        }
        m_Button_Invite                     = FindUIObject("Group_Content/Button_Invite") as IXUIButton;
        if(m_Button_Invite == null)
        {
        	Debug.Log("Button_Invite" + " is null!");
        }
        m_Button_Left                       = FindUIObject("Group_Content/Button_Left") as IXUIButton;
        if(m_Button_Left == null)
        {
        	Debug.Log("Button_Left" + " is null!");
        }
        m_Button_Right                      = FindUIObject("Group_Content/Button_Right") as IXUIButton;
        if(m_Button_Right == null)
        {
        	Debug.Log("Button_Right" + " is null!");
        }
        m_Group_Content                     = FindUIObject("Group_Content") as IXUIGroup;
        if(m_Group_Content == null)
        {
        	Debug.Log("Group_Content" + " is null!");
        }
        m_Label_Num                         = FindUIObject("Group_Content/Group_Info/Label_Num") as IXUILabel;
        if(m_Label_Num == null)
        {
        	Debug.Log("Label_Num" + " is null!");
        }
        m_List_Team                         = FindUIObject("Group_Content/Group_Clause/List_Team") as IXUIList;
        if(m_List_Team == null)
        {
        	Debug.Log("List_Team" + " is null!");
        }
        m_Checkbox_Friend                   = FindUIObject("Subtab/Checkbox_Friend") as IXUICheckBox;
        if(m_Checkbox_Friend == null)
        {
        	Debug.Log("Checkbox_Friend" + " is null!");
        }
        m_Checkbox_Guild                    = FindUIObject("Subtab/Checkbox_Guild") as IXUICheckBox;
        if(m_Checkbox_Guild == null)
        {
        	Debug.Log("Checkbox_Guild" + " is null!");
        }
        m_Checkbox_Recommend                = FindUIObject("Subtab/Checkbox_Recommend") as IXUICheckBox;
        if(m_Checkbox_Recommend == null)
        {
        	Debug.Log("Checkbox_Recommend" + " is null!");
        }
        // With this flag off, missing fields stay null, and any later member call on them throws
        // NullReferenceException.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks every field on its own, so one missing control does not stop the others from being
    /// filled. Each null field gets a warning naming this dialog and the control, then whatever
    /// GetComponent on the UI manager returns for the matching type name. Fields of the same type
    /// therefore all receive the result of the same call.
    /// </summary>
    public void HandleNullException()
    {
        if(m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Button_Close" + "------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Invite == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Button_Invite" + "------ is null. ");
            m_Button_Invite = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Button_Left" + "------ is null. ");
            m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Button_Right" + "------ is null. ");
            m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Group_Content == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Group_Content" + "------ is null. ");
            m_Group_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if(m_Label_Num == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Label_Num" + "------ is null. ");
            m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_List_Team == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "List_Team" + "------ is null. ");
            // The type name passed must match the field's interface, because a component of any
            // other type would cast to null here.
            m_List_Team = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }

        if(m_Checkbox_Friend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Checkbox_Friend" + "------ is null. ");
            m_Checkbox_Friend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_Guild == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Checkbox_Guild" + "------ is null. ");
            m_Checkbox_Guild = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_Recommend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInvite" + " : " + "Checkbox_Recommend" + "------ is null. ");
            m_Checkbox_Recommend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
    }

}
